/*
 * Administrator credentials that Register checks during sign-in.
 */
namespace Online_Mobile_Store.Models
{
    public partial class Admin
    {
        public int Id { get; set; }
        public string A_Email { get; set; }
        public string A_Password { get; set; }
    }
}
