/*
 * Book entity queried by the storefront. Status, NewArrival and BestSeller are nullable flags, and
 * the controller only matches true, so null counts as off. Authors and Categories each hold a
 * single entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
namespace BookStore2.Models.EntityModel

{
    public class Book
    {
        [Key]
        public int BookID { get; set; }
        public string BookName { get; set; }
        public Nullable<System.DateTime> DateRelease { get; set; }
        public Nullable<double> Price { get; set; }
        public string Description { get; set; }
        public string Img { get; set; }
        public Nullable<bool> Status { get; set; }
        public Nullable<bool> NewArrival { get; set; }
        public Nullable<bool> BestSeller { get; set; }
        public virtual Author Authors { get; set; }
        public virtual Category Categories { get; set; }
    }
}
