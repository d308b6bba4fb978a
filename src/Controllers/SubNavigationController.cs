/*
 * Renders the _SubNav partial from every vSubNavigation row, sorted by CatID and then SubID, so
 * that one category's entries stay together in SubID order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web.Mvc;
using telvoFen.Models;


namespace telvoFen.Controllers
{
    public class SubNavigationController : Controller
    {
        private AlterioDBContext db = new AlterioDBContext();

        //
        // GET: /SubNavigation/
        public ActionResult Index()
        {
            try
            {
                // ToList runs the query here, inside the try, so database errors are caught rather
                // than surfacing later while the partial renders.
                List<vSubNavigation> subNavigation = db.SubNavigation.OrderBy(c => c.CatID).ThenBy(s => s.SubID).ToList();
                return PartialView("_SubNav", subNavigation);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }

    }
}
