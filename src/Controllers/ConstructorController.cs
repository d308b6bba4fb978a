/*
 * Shows and changes two switches, Public and English, held as static members of
 * Helper.CommonHelper. The GET edit copies them into a Config model, and the POST writes the
 * posted values back before redirecting to the home page.
 */
using System;
using System.Web;
using System.Web.Mvc;


namespace telvoFen.Controllers
{
    public class ConstructorController : Controller
    {
        //
        // GET: /Constructor/
        public ActionResult Index()
        {
            return View();
        }

        Models.Config config = new Models.Config();

        [Authorize]
        public ActionResult Edit()
        {
            config.Public = Helper.CommonHelper.Public;
            config.English = Helper.CommonHelper.English;
            return View(config);
        }

        [HttpPost]
        [Authorize]
        public ActionResult Edit(Models.Config config)
        {
            Helper.CommonHelper.Public = config.Public;
            Helper.CommonHelper.English = config.English;
            return RedirectToAction("Index", "Home");
        }
    }
}
