/*
 * Product write operations that AdminController calls; RegisterServices binds them to
 * ProductsData.
 */
namespace Online_Mobile_Store.Models
{
    public interface IProducts
    {
        void AddProducts(Product p);
        void UpdateProducts(Product p);
    }
}
