/*
 * Entity Framework entity for an author; Books is a virtual navigation, so EF can lazy-load the
 * author's books.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace BookStore2.Models.EntityModel

{
    public class Author
    {
        public int AuthorID { get; set; }
        public string AuthorName { get; set; }
        public Nullable<bool> Status { get; set; }
        public string Description { get; set; }
        public virtual List<Book> Books { get; set; }
       
    }
}
