/*
 * Signs staff in and out with forms authentication. The GET shows the form with the return
 * address; the POST checks name and password against the configured users, sets a non-persistent
 * cookie and redirects, or shows the form again with an error. Log-off clears the cookie and goes
 * home.
 */
using System.Web.Mvc;
using System.Web.Security;

namespace telvoFen.Controllers
{
    /// <summary>
    /// Staff sign-in against the users kept in Web.config.
    /// </summary>
    public class AccountController : Controller
    {
        //
        // GET: /Account/Login
        public ActionResult Login(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        //
        // POST: /Account/Login
        [HttpPost]
        public ActionResult Login(string userName, string password, string returnUrl)
        {
            if (FormsAuthentication.Authenticate(userName, password))
            {
                FormsAuthentication.SetAuthCookie(userName, false);
                // Addresses on other hosts are not followed; they fall through to the home page.
                if (Url.IsLocalUrl(returnUrl))
                {
                    return Redirect(returnUrl);
                }
                return RedirectToAction("Index", "Home");
            }
            ModelState.AddModelError("", "Tên đăng nhập hoặc mật khẩu không đúng.");
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        //
        // GET: /Account/LogOff
        public ActionResult LogOff()
        {
            FormsAuthentication.SignOut();
            return RedirectToAction("Index", "Home");
        }
    }
}
