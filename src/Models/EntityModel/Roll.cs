/*
 * Roll entity grouping users; Users is not virtual, so EF never lazy-loads it.
 */
using System.Collections.Generic;
namespace BookStore2.Models.EntityModel

{
    public class Roll
    {
        public int RollID { get; set; }
        public string RollName { get; set; }
        public List<User> Users { get; set; }
    }
}
