/*
 * Saves a new user through a context that is created for the call and disposed right after
 * SaveChanges.
 */
namespace Online_Mobile_Store.Models
{
    public class UserData : IUser
    {
        public void save(User u)
        {
            using (MobileStoreEntities2 db = new MobileStoreEntities2())
            {
                db.Users.Add(u);
                db.SaveChanges();
            }
        }
    }
}
