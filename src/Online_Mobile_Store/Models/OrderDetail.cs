/*
 * One order record with a nullable price, date and buyer id; the virtual User lets Entity
 * Framework load the buyer on demand.
 */
namespace Online_Mobile_Store.Models
{
    using System;
    
    public partial class OrderDetail
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Nullable<double> Price { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<int> UserID { get; set; }
    
        public virtual User User { get; set; }
    }
}
