/*
 * Serves authorized list, create, edit and delete pages for category rows through one Entity
 * Framework context held by the controller instance and released in Dispose. The Create and Edit
 * posts copy CatNameVN into a blank CatNameEN, stamp dates with local time, save and redirect to
 * Index. A data-layer failure puts a form-wide error on the redisplayed form, a failed delete
 * returns to the Delete page, and any other exception yields a 404 result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Web.Mvc;
using telvoFen.Models;

namespace telvoFen.Controllers
{
    public class CategoryController : Controller
    {
        private AlterioDBContext db = new AlterioDBContext();

        //
        // GET: /Category/
        [Authorize]
        public ActionResult Index()
        {
            try
            {
                var Category = db.Category.ToList();
                return View(Category);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            
        }

        //
        // GET: /Category/Create
        [Authorize]
        public ActionResult Create()
        {
            try
            {
                return View();
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Category/Create
        [HttpPost]
        [Authorize]
        public ActionResult Create(tbCategory tbcategory)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // A null, empty or whitespace-only EN name takes the VN value. For example, "
                    // " with CatNameVN "Sofa" is saved as "Sofa".
                    if (string.IsNullOrWhiteSpace(tbcategory.CatNameEN) || string.IsNullOrEmpty(tbcategory.CatNameEN))
                    {
                        tbcategory.CatNameEN = tbcategory.CatNameVN;
                    }
                    
                    // set createDate, updateDate
                    tbcategory.CreateDate = DateTime.Now;
                    tbcategory.UpdateDate = DateTime.Now;

                    db.Category.Add(tbcategory);
                    db.SaveChanges();
                    return RedirectToAction("Index");
                }
            }
            catch (DataException)
            {
                // The empty key makes the message apply to the whole form. Control then falls
                // through to redisplay the posted values with this error.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }
            catch (Exception)
            {
                // The DataException clause must stay above this one, because C# rejects a general
                // catch placed before a more specific one.
                return HttpNotFound();
            }
            // Reached when validation fails or a DataException was caught, so the user gets the
            // form back with their input and messages.
            return View(tbcategory);
        }


        //
        // GET: /Category/Edit/5
        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
                var tbcategory = db.Category.Find(id);

                return View(tbcategory);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Category/Edit/5
        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbCategory tbcategory)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    if (string.IsNullOrWhiteSpace(tbcategory.CatNameEN) || string.IsNullOrEmpty(tbcategory.CatNameEN))
                    {
                        tbcategory.CatNameEN = tbcategory.CatNameVN;
                    }
                    
                    // set UpdateDate
                    tbcategory.UpdateDate = DateTime.Now;

                    // update object
                    db.Entry(tbcategory).State = System.Data.Entity.EntityState.Modified;
                    // Because the entity was marked Modified, SaveChanges updates every mapped
                    // column from the posted object, including CreateDate exactly as the form sent
                    // it.
                    db.SaveChanges();
                    return RedirectToAction("Index");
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
            return View(tbcategory);
        }

        //
        // GET: /Category/Delete/5
        [Authorize]
        public ActionResult Delete(int id)
        {
            try
            {
                var tbcategory = db.Category.Find(id);
                return View(tbcategory);
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Category/Delete/5
        [HttpPost, ActionName("Delete")]
        [Authorize]
        public ActionResult DeleteConfirmed(int id)
        {
            // ActionName("Delete") lets this POST answer the same URL as the GET Delete page. The
            // C# name has to differ because both methods take a single int.
            try
            {
                // delete catrgory item by catid
                var tbcategory = db.Category.Find(id);
                db.Category.Remove(tbcategory);
                db.SaveChanges();
            }
            catch (DataException)
            {
                // Returns to the confirmation page for the same id, with saveChangesError=true as
                // an extra route value.
                return RedirectToAction("Delete", new System.Web.Routing.RouteValueDictionary { { "id", id }, { "saveChangesError", true } });
            }
            catch (Exception)
            {
                return HttpNotFound();
            }
            return RedirectToAction("Index");
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed before the base controller so that its connection is
            // released along with the controller.
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
