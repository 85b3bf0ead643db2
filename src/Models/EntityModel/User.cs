/*
 * User entity with contact details, a Roll and its Orders. Because Roll and Orders are not
 * virtual, EF does not lazy-load them, and they must be loaded explicitly, for example with
 * Include.
 */
using System;
using System.Collections.Generic;
namespace BookStore2.Models.EntityModel

{
    public class User
    {
        public int UserID { get; set; }
        public string FullName { get; set; }
        public string Phone { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
        public Nullable<bool> Sex { get; set; }
        public Roll Roll { get; set; }
        public List<Order> Orders { get; set; }
    }
}
