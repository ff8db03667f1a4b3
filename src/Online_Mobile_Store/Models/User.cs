/*
 * A shopper account row with name, email, password fields and an optional date, linked to that
 * user's orders.
 */
namespace Online_Mobile_Store.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class User
    {
        public User()
        {
            // Starts with an empty set, so orders can be added to a new user without a null check.
            this.OrderDetails = new HashSet<OrderDetail>();
        }
    
        public int Id { get; set; }
        public string U_Name { get; set; }
        public string U_Email { get; set; }
        public string U_Password { get; set; }
        public string U_ConfirmPassword { get; set; }
        public Nullable<System.DateTime> U_Date { get; set; }
    
        public virtual ICollection<OrderDetail> OrderDetails { get; set; }
    }
}
