/*
 * Database context that passes the connection name MobileStoreEntities2 to its base and exposes
 * the admin, order detail, product and user tables as sets.
 */
namespace Online_Mobile_Store.Models
{
    using System.Data.Entity;

    public partial class MobileStoreEntities2 : DbContext
    {
        public MobileStoreEntities2()
            : base("name=MobileStoreEntities2")
        {
        }

        public virtual DbSet<Admin> Admins { get; set; }
        public virtual DbSet<OrderDetail> OrderDetails { get; set; }
        public virtual DbSet<Product> Products { get; set; }
        public virtual DbSet<User> Users { get; set; }
    }
}
