using System.Web.Mvc;

namespace telvoFen.Controllers
{
    /// <summary>
    /// Home page; while the site is not public, visitors get the page of /Constructor instead.
    /// </summary>
    public class HomeController : Controller
    {
        //
        // GET: /
        public ActionResult Index()
        {
            if (!Helper.CommonHelper.Public)
            {
                return RedirectToAction("Index", "Constructor");
            }
            return View();
        }
    }
}
