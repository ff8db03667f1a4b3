/*
 * Implements IProducts over one entity context held for the instance's lifetime. AddProducts
 * inserts the product. UpdateProducts loads the stored row by Id and copies in the name, serial,
 * company, price and model before saving, so brand and picture keep their stored values.
 */
using System.Linq;


namespace Online_Mobile_Store.Models
{
    public class ProductsData : IProducts
    {
        MobileStoreEntities2 db = new MobileStoreEntities2();

        public void AddProducts(Product p)
        {
            
            db.Products.Add(p);
            db.SaveChanges();
        }
        public void UpdateProducts(Product p)
        {
            Product y = db.Products.SingleOrDefault(C => C.Id == p.Id);

            y.P_Name = p.P_Name;
            y.P_Serial = p.P_Serial;
            y.P_Company = p.P_Company;
            y.P_Price = p.P_Price;
            y.P_Model = p.P_Model;

            db.SaveChanges();
        }
    }
}
