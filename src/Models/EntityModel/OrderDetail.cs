/*
 * One line of an Order with a nullable Quantity; Books is a collection, so a single line can
 * reference several books.
 */
using System;
using System.Collections.Generic;
namespace BookStore2.Models.EntityModel

{
    public class OrderDetail
    {
        public int OrderDetailID { get; set; }
        public Nullable<int> Quantity { get; set; }
        public virtual Order Order { get; set; }
        public virtual List<Book> Books { get; set; }
    }
}
