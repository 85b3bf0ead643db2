/*
 * Serves the storefront pages. Each public action fills the shared IndexModel with the active
 * categories and a list of books chosen by a private query helper, then renders either the Index
 * view or its own view. The cart is kept in session as a list of book IDs through
 * SessionManagement. AddToCart appends an ID to that list, and ShoppingCart looks each ID back up
 * in the database. The BookStoreModel context belongs to the controller instance and is released
 * in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BookStore2;
using BookStore2.Models.EntityModel;
using BookStore2.Models.ViewModel;
namespace BookStore2.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// One context per controller instance, disposed in Dispose below.
        /// </summary>
        BookStoreModel db = new BookStoreModel();
        /// <summary>
        /// Shared view model; each action overwrites only the properties its view reads.
        /// </summary>
        IndexModel model = new Models.ViewModel.IndexModel();
        BookStore2.Models.SessionManagement ss = new BookStore2.Models.SessionManagement();
        public HomeController()
        {
        }
        /// <summary>
        /// Returns books whose Status is true; a null Status is excluded just like false.
        /// </summary>
        List<Book> _ListAllBooks()
        {
            var allBooks = from pr in db.Books
                           where pr.Status == true
                           select pr;
            return allBooks.ToList();
        }
        List<Category> _ListAllCategory()
        {
            var categories = from c in db.Categories
                             where c.Status == true
                             select c;
            return categories.ToList();
        }
        List<Book> _ListBooksBestSeller()
        {
            var booksBestSeller = from pr in db.Books
                                  where pr.Status == true && pr.BestSeller == true
                                  select pr;
            return booksBestSeller.ToList();
        }
        List<Book> _ListNewBooks()
        {
            var newBooks = from pr in db.Books
                           where pr.Status == true && pr.NewArrival == true
                           select pr;
            return newBooks.ToList();
        }
        /// <summary>
        /// Joins categories to books on CategoryID. Unlike the other lists, this query does not
        /// filter on Status, so inactive books in the category are included.
        /// </summary>
        List<Book> _ListBooksByCategory(int id)
        {
            var booksByCategory = from cat in db.Categories
                                  from b in db.Books
                                  where cat.CategoryID == id && b.Categories.CategoryID == cat.CategoryID
                                  select b;
            return booksByCategory.ToList();
        }
        /// <summary>
        /// Returns null when no book has the given ID.
        /// </summary>
        Book _ProductDetail(int id)
        {
            return db.Books.Where(b => b.BookID == id).FirstOrDefault();
        }
        public ActionResult Index()
        {
            model.ListBooks = _ListAllBooks();
            model.ListCategories = _ListAllCategory();
            return View(model);
        }

        public ActionResult NewArrivals()
        {
            model.ListCategories = _ListAllCategory();
            model.ListBooks = _ListNewBooks();
            return View("Index", model);
        }

        public ActionResult BestSeller()
        {
            model.ListCategories = _ListAllCategory();
            model.ListBooks = _ListBooksBestSeller();
            return View("Index", model);
        }
        public ActionResult ListBooksByCategory(int id)
        {
            model.ListCategories = _ListAllCategory();
            model.ListBooks = _ListBooksByCategory(id);
            return View("Index", model);
        }
        public ActionResult DetailProduct(int id)
        {
            
            model.ListCategories = _ListAllCategory();
            model.BookDetail = _ProductDetail(id);
            return View(model);
        }
        public ActionResult PayMethod()
        {
            return View();
        }

        public ActionResult OrderProduct(int id)
        {
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Builds the cart from the session IDs with one query per ID. Duplicates repeat, so a
        /// ListOrder of [3, 3, 5] yields three books, with book 3 listed twice.
        /// </summary>
        public ActionResult ShoppingCart()
        {
            model.ListCategories = _ListAllCategory();
            ss = new Models.SessionManagement();
            List<Book> listBook = new List<Book>();
            if (ss.ListOrder != null)
            {
                foreach (var item in ss.ListOrder)
                {
                    listBook.Add(_ProductDetail(item));
                }
            }
            model.ListBooks = listBook;
            return View(model);
        }
        /// <summary>
        /// On the first add, the setter stores a new list in session and the getter returns that
        /// same list, so the ID lands in the stored list. Later adds append to it and keep
        /// duplicates.
        /// </summary>
        public ActionResult AddToCart(int id)
        {
            if (ss.ListOrder == null)
            {
                ss.ListOrder = new List<int>();
                ss.ListOrder.Add(id);
            }
            else
            {
                ss.ListOrder.Add(id);
            }
            return RedirectToAction("Index");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                db.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
