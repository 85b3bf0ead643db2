/*
 * Registers URL routing. Requests for .axd handlers are ignored, and every other path maps to
 * controller/action/id, defaulting to Home/Index. For example, /Home/AddToCart/7 calls AddToCart
 * with id 7.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
namespace BookStore2
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
