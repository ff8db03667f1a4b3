/*
 * Serves the public store pages, each rendering its view without a model, plus a product search by
 * name prefix.
 */
using Online_Mobile_Store.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Online_Mobile_Store.Controllers
{
    public class HomeController : Controller
    {
        MobileStoreEntities2 db = new MobileStoreEntities2();

        public ActionResult Index()
        {
            return View();
        }
 
            public ActionResult About()
        {
            return View();

        }
        public ActionResult Blog()
        {
            return View();
        }
        public ActionResult Store()
        {
            return View();
        }
        public ActionResult Contact()
        {
            return View();
        }
        public ActionResult GetSearch(string term)
        {
        

                // Matches names that begin with the term, so "Gal" finds "Galaxy S9", and loads
                // the matches into a list for the view.
                List<Product> p = db.Products.Where(x => x.P_Name.StartsWith(term)).ToList();
                return View(p);
            }
        }
 
}
