/*
 * A product row as listed and edited in the admin area; P_Price is nullable, and p_image holds the
 * app-relative picture path set by AddProducts.
 */
namespace Online_Mobile_Store.Models
{
    using System;
    
    public partial class Product
    {
        public int Id { get; set; }
        public string P_Name { get; set; }
        public string P_Serial { get; set; }
        public string P_Company { get; set; }
        public Nullable<int> P_Price { get; set; }
        public string P_Model { get; set; }
        public string P_Brand { get; set; }
        public string p_image { get; set; }
    }
}
