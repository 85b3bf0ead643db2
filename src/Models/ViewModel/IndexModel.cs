/*
 * Carries a list of books, a list of categories and one book's details for a single view.
 */
using System.Collections.Generic;
using BookStore2.Models.EntityModel;
namespace BookStore2.Models.ViewModel
{
    public class IndexModel
    {
        public List<Book> ListBooks { get; set; }
        public List<Category> ListCategories { get; set; }
        public Book BookDetail { get; set; }
    }
}
