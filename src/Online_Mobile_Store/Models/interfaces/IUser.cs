/*
 * User-saving operation that UsersController calls; RegisterServices binds it to UserData.
 */
namespace Online_Mobile_Store.Models
{
    public interface IUser
    {
        void save(User u);
    }
}
