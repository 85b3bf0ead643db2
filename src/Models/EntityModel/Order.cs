/*
 * Order entity linking a User to its OrderDetail rows. StatusOrder holds a plain nullable int
 * rather than a reference to a StatusOrder entity.
 */
using System;
using System.Collections.Generic;
namespace BookStore2.Models.EntityModel

{
    public class Order
    {
        public int OrderID { get; set; }
        public Nullable<System.DateTime> DateOrder { get; set; }
        public Nullable<double> Total { get; set; }
        public Nullable<System.DateTime> ShipDateOrder { get; set; }
        public Nullable<int> StatusOrder { get; set; }
        public virtual User User { get; set; }
        public virtual List<OrderDetail> OrderDetail { get; set; }
    }
}
