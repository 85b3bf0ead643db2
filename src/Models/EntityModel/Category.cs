/*
 * Category entity; Books is the inverse of Book.Categories, and Status follows the same
 * nullable-flag rule as Book.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BookStore2.Models.EntityModel
{
    public class Category
    {
        public int CategoryID { get; set; }
        public string CategoryName { get; set; }
        public Nullable<bool> Status { get; set; }
        public virtual List<Book> Books { get; set; }
    }
}
