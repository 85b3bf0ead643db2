/*
 * Order status lookup entity; Oders is the virtual collection of orders with that status.
 */
using System.Collections.Generic;
namespace BookStore2.Models.EntityModel

{
    public class StatusOrder
    {
        public int StatusOrderID { get; set; }
        public string StatusOrderName { get; set; }
        public virtual List<Order> Oders { get; set; }
    }
}
