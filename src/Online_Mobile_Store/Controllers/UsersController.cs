/*
 * Handles account pages for shoppers and administrators. Register's POST checks that an email and
 * a password are present and the email is well formed, then acts as a sign-in: it looks the pair
 * up among users first and then among admins. Only an admin match gets a forms-authentication
 * cookie, which opens the Authorize-protected admin controller. Create stores a new user through
 * the injected IUser, and CheckUname answers a name check with JSON.
 */
using Online_Mobile_Store.Models;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
namespace Online_Mobile_Store.Controllers
{
    public class UsersController : Controller
    {
        IUser Urepo;
        MobileStoreEntities2 db = new MobileStoreEntities2();
        public UsersController(IUser u)
        {
            Urepo = u;
        }
      
        #region User Login,Create,Singleuser


        public ActionResult Register()
        {

            return View();
        }
        [HttpPost]
        public ActionResult Register(User model)
        {
            if (string.IsNullOrEmpty(model.U_Password))
            {
                ModelState.AddModelError("Password", "Password is required");
            }

            if (!string.IsNullOrEmpty(model.U_Email))
            {
                string pattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                  @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))" +
                  @"([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
                Regex reg = new Regex(pattern);
                if (!reg.IsMatch(model.U_Email))
                {
                    ModelState.AddModelError("Email", "Email is not valid");
                }
            }
            else
            {
                ModelState.AddModelError("Email", "Email is required");
            }

            if (ModelState.IsValid)
            {
                //Check if the email and paswword is correct
                ViewBag.Email = model.U_Email;
                ViewBag.Password = model.U_Password;
                string email = model.U_Email;
                string password = model.U_Password;
                var ad = db.Users.SingleOrDefault(user =>
                    user.U_Email == email && user.U_Password == password);

                // A matching shopper is sent home without an authentication cookie.
                if (ad != null)
                {
                    return RedirectToAction("Index", "Home");
                }
                else
                {
                    var ag = db.Admins.SingleOrDefault(user =>
                   user.A_Email == email && user.A_Password == password);
                    if (ag != null)
                    {
                        // The cookie is not persistent, so it ends with the browser session.
                        FormsAuthentication.SetAuthCookie(email, false);

                        return RedirectToAction("AdminPanel", "Admin");

                    }
                }

            }

            // A validation error or a failed lookup re-shows the form with the entered values.
            return View(model);
        }
        public ActionResult MyAccount()
        {
            return View();
        }
       
        [HttpPost]
        public ActionResult Create(User u)
        {
            Urepo.save(u);
            // The route value adds count=99 to the home page's query string.
            return RedirectToAction("Index", "Home", new { count = 99 });
        }

        public JsonResult CheckUname()
        {
            string un = Request["chkUname"];
            User u = db.Users.SingleOrDefault(x => x.U_Name == un);
            if (u == null)
            {
                // False means no user has that name; true means one does.
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }

        }
        public ActionResult slide()
        {
            return View();
        }
        #endregion

    }
}
