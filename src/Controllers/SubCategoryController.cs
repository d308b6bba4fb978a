/*
 * Serves the public sub-category page and the admin screens that list, create, edit and delete
 * sub-categories, all through one database context owned by the controller. The admin actions need
 * an authenticated user and pair a GET that fills the form with a POST that saves it. Each form
 * view gets a category drop-down in ViewBag.CatID, and each POST rebuilds it when the form has to
 * be shown again. Create and Edit copy the VN name and description into empty EN fields before
 * saving. Any unexpected exception becomes a 404 response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using System.Data;
using PagedList;
using telvoFen.Models;

namespace telvoFen.Controllers
{
    public class SubCategoryController : Controller
    {
        /// <summary>
        /// One context per controller instance, released in Dispose, so every action in a request
        /// shares the same tracked entities.
        /// </summary>
        private AlterioDBContext db = new AlterioDBContext();

        public ActionResult Index(int id)
        {
            try
            {
                tbSubCategory subCategory = db.SubCategory.Find(id);
                // Find returns null for an unknown id, so this assignment throws and the catch
                // turns it into a 404. Products are listed newest update first.
                subCategory.Product = (from s in db.Product.Where(s => s.SubID == id) orderby s.UpdateDate descending select s).ToList();
                return View(subCategory);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        #region Admin site

        // List sub category
        [Authorize]
        public ActionResult List(int? CatID, int? page)
        {
            try
            {
                // Include loads each row's Category in the same query so the list view can show
                // the parent name.
                var subCat = from s in db.SubCategory.Include(t => t.Category) select s;
                // A CatID of 0 is treated like no filter, so both null and 0 list every
                // sub-category.
                if (CatID != null && CatID != 0)
                {
                    // Passing CatID as the selected value keeps the chosen category shown in the
                    // drop-down after filtering.
                    ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN", CatID);
                    subCat = subCat.Where(s => s.CatID == CatID);
                    ViewBag.currentFilter = CatID;
                }
                else
                {
                    ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN");
                }
                // Ordering comes before paging so each page is a stable slice. A null page means
                // page 1, and pages hold 20 rows, so page 3 skips 40 rows and shows rows 41 to 60.
                return View(subCat.OrderByDescending(s => s.UpdateDate).ToPagedList(page ?? 1, 20));
            }
            catch (Exception)
            {
                return HttpNotFound();
            }

        }

        // Create new subCategory
        [Authorize]
        public ActionResult Create()
        {
            try
            {
                ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN");
                return View();
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost]
        [Authorize]
        public ActionResult Create(tbSubCategory tbsubcategory)
        {
            try
            {
                //Validate
                if (ModelState.IsValid)
                {
                    #region check name vn and en
                    // IsNullOrWhiteSpace already covers the empty case. For example, an EN name of
                    // "  " is replaced with the VN name.
                    if (string.IsNullOrEmpty(tbsubcategory.SubNameEN) || String.IsNullOrWhiteSpace(tbsubcategory.SubNameEN))
                    {
                        tbsubcategory.SubNameEN = tbsubcategory.SubNameVN;
                    }

                    if (string.IsNullOrEmpty(tbsubcategory.SubDescriptionEN) || String.IsNullOrWhiteSpace(tbsubcategory.SubDescriptionEN))
                    {
                        tbsubcategory.SubDescriptionEN = tbsubcategory.SubDescriptionVN;
                    }

                    #endregion
                    // Both stamps come from the server clock, so any posted dates are ignored on
                    // create.
                    tbsubcategory.CreateDate = DateTime.Now;
                    tbsubcategory.UpdateDate = DateTime.Now;

                    //add db
                    db.SubCategory.Add(tbsubcategory);
                    //save change
                    db.SaveChanges();
                    //redirect index
                    return RedirectToAction("List");
                }
            }
            catch (DataException)
            {
                // A database error keeps the user on the form with a general message instead of a
                // 404.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            // Reached when validation fails or a DataException is caught. ViewBag does not survive
            // the post, so the list is rebuilt with the posted CatID selected.
            ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN", tbsubcategory.CatID);
            return View(tbsubcategory);
        }

        //Edit 

        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
                //Get object
                tbSubCategory tbsubcategory = db.SubCategory.Find(id);
                // An unknown id makes tbsubcategory null, so reading CatID throws and the catch
                // returns a 404.
                ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN", tbsubcategory.CatID);
                return View(tbsubcategory);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbSubCategory tbsubcategory)
        {
            try
            {
                //Validate
                if (ModelState.IsValid)
                {
                    #region check name vn and en
                    if (string.IsNullOrEmpty(tbsubcategory.SubNameEN) || String.IsNullOrWhiteSpace(tbsubcategory.SubNameEN))
                    {
                        tbsubcategory.SubNameEN = tbsubcategory.SubNameVN;
                    }

                    if (string.IsNullOrEmpty(tbsubcategory.SubDescriptionEN) || String.IsNullOrWhiteSpace(tbsubcategory.SubDescriptionEN))
                    {
                        tbsubcategory.SubDescriptionEN = tbsubcategory.SubDescriptionVN;
                    }
                    #endregion
                    // Only UpdateDate is set here. CreateDate keeps whatever value the form
                    // posted.
                    tbsubcategory.UpdateDate = DateTime.Now;

                    //attach db
                    db.Entry(tbsubcategory).State = System.Data.Entity.EntityState.Modified;
                    //save changes
                    db.SaveChanges();
                    //redirect Index
                    return RedirectToAction("List");
                }
            }
            catch (DataException)
            {
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            ViewBag.CatID = new SelectList(db.Category, "CatID", "CatNameVN", tbsubcategory.CatID);
            return View(tbsubcategory);
        }

        //Delete action
        [Authorize]
        public ActionResult Delete(int id)
        {
            try
            {
                tbSubCategory subCate = db.SubCategory.Find(id);
                // An unknown id gives no exception here: the view receives a null model.
                return View(subCate);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        [HttpPost, ActionName("Delete")]
        [Authorize]
        public ActionResult DeleteConfirmed(int id)
        {
            try
            {
                tbSubCategory subCategory = db.SubCategory.Find(id);
                db.SubCategory.Remove(subCategory);
                db.SaveChanges();
            }
            catch (DataException)
            {
                // Sends the user back to the confirm page, adding a saveChangesError flag to the
                // route values.
                return RedirectToAction("Delete", new System.Web.Routing.RouteValueDictionary { { "id", id }, { "saveChangesError", true } });
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            return RedirectToAction("List");
        }

        #endregion 
        //Clean up
        protected override void Dispose(bool disposing)
        {
            // Disposes the context that was created with the controller, before the base class
            // cleans up.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
