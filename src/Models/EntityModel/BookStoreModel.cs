using System.Data.Entity;
namespace BookStore2.Models.EntityModel

{
    /// <summary>
    /// Entity Framework context exposing one DbSet per entity and connecting through the connection
    /// string named BookStoreDBConnectionString.
    /// </summary>
    public class BookStoreModel : DbContext
    {
        public BookStoreModel() : base("BookStoreDBConnectionString")
        {
            // Set on every construction. With this initializer, the database is dropped and
            // recreated, losing its data, whenever the entity classes no longer match the stored
            // model.
            Database.SetInitializer(new DropCreateDatabaseIfModelChanges<BookStoreModel>());
        }
        public DbSet<Book> Books { get; set; }
        public DbSet<Author> Authors { get; set; }
        public DbSet<Category> Categories { get; set; }
        public virtual DbSet<Order> Orders { get; set; }
        public virtual DbSet<OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<Roll> Rolls { get; set; }
        public virtual DbSet<StatusOrder> StatusOrders { get; set; }
        public virtual DbSet<User> Users { get; set; }
        
    }
}
