/*
 * Serves the admin area: listing, viewing, editing, adding and deleting products, plus listing
 * orders. Reads and deletions go straight through the controller's own entity context. Adds and
 * updates go through the injected IProducts, which keeps a separate context over the same tables.
 * The Authorize attribute covers every action, so only a user signed in by forms authentication
 * reaches them.
 */
using Online_Mobile_Store.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;

namespace Online_Mobile_Store.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        IProducts ip;
        MobileStoreEntities2 db = new MobileStoreEntities2();


        public AdminController(IProducts p)
        {
            ip = p;
        }

        public ActionResult AddProducts()
        {
            return View();
        }
        public ActionResult Edit(int? id)
        {
            // An id with no matching product gives the view a null model.
            var u = db.Products.SingleOrDefault(x => x.Id == id);
            return View(u);
        }
       
        public ActionResult Create()
        {
            return RedirectToAction("AddProducts");
        }

       
        [HttpPost]
        public ActionResult Edit(Product p)
        {
            ip.UpdateProducts(p);
            return RedirectToAction("AdminPanel");
        }
        public ActionResult OrderPanel()
        {
            var res = db.OrderDetails.ToList();
            return View(res);
        }
        public ActionResult Single()
        {
            return View();
        }
        public ActionResult AdminPanel()
        {
            var res = db.Products.ToList();
            return View(res);
        }
        public ActionResult Details(int? id)
        {
            var u = db.Products.SingleOrDefault(x => x.Id == id);
            return View(u);
        }
        
        [HttpGet]
        public ActionResult Delete(int? id)
        {
            var u = db.Products.SingleOrDefault(x => x.Id == id);
            db.Products.Remove(u);
            db.SaveChanges();
            return RedirectToAction("AdminPanel");
        }
        

        [HttpPost]
        public ActionResult AddProducts(Product p)
        {
            // Only the first uploaded file is used as the product picture.
            HttpPostedFileBase ms = Request.Files[0];
            string name = Path.GetFileName(ms.FileName);
            // The extension is lower-cased before the check, so "Phone.PNG" passes as ".png".
            // "phone.bmp" adds an error under the "picture" key and re-shows the form with the
            // entered data.
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(name).ToLower()))
            {
                ModelState.AddModelError("picture", "Only .jpg, .jpeg, .png or .gif pictures");
                return View(p);
            }
            ms.SaveAs(Server.MapPath("~/Images/" + name));
            // The stored path is app-relative, for the views to resolve.
            p.p_image = "~/Images/" + name;
            ip.AddProducts(p);
            return RedirectToAction("AdminPanel");
        }
    }
}
