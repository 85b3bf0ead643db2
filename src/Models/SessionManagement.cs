/*
 * Gives typed access to two ASP.NET session entries: the logged-in User and the cart's list of
 * book IDs. Each getter returns null when its entry is unset, and both need a current HTTP
 * context.
 */
using System.Collections.Generic;
using System.Web;
using BookStore2.Models.EntityModel;
namespace BookStore2.Models
{
    public class SessionManagement
    {
        public User UserLogin
        {
            get { return (User)HttpContext.Current.Session["UserLogin"]; }
            set
            {
                HttpContext.Current.Session["UserLogin"] = value;
            }
        }
        public List<int> ListOrder
        {
            get { return (List<int>)HttpContext.Current.Session["ListOrder"]; }
            set
            {
                HttpContext.Current.Session["ListOrder"] = value;
            }
        }
    }
}
