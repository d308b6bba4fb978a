/*
 * Admin pages for listing, creating, editing and deleting products. Every action needs an
 * authenticated user and works through the one AlterioDBContext held by the controller. Each view
 * that picks a product group gets a subcategory dropdown in ViewBag.SubID. Create and Edit check
 * that an upload is a readable image, save it under ~/Content/Upload and keep its URL in
 * ProductUrl, and they fill blank English fields from the Vietnamese ones. Old image files are
 * deleted only after SaveChanges succeeds, and most failures other than database errors end as a
 * 404.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using telvoFen.Models;
using PagedList;
using telvoFen.Helper;
using System.Drawing;

namespace telvoFen.Controllers
{ 
    public class ProductController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by all actions of a request and released in
        /// Dispose.
        /// </summary>
        private AlterioDBContext db = new AlterioDBContext();

        //
        // GET: /Product/

        [Authorize]
        public ActionResult Index(int ? SubID,int ?page)
        {
           
            try
            {
                var product = db.Product.Include(t => t.SubCategory);
                // A null or 0 SubID means no filter, so every product is listed.
                if (SubID != null && SubID !=0)
                {
                    // The fourth argument preselects the current subcategory in the dropdown.
                    ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN",SubID);
                    ViewBag.currentFilter = SubID;
                    product = product.Where(s => s.SubID == SubID);
                }
                else
                {
                    ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                }
                // Newest IDs come first, 20 per page, and a missing page means page 1; page 3, for
                // example, shows the 41st to 60th products.
                return View(product.OrderByDescending(p => p.ProductID).ToPagedList(page??1,20));
                
            }catch(Exception)
            {
                return HttpNotFound();
            }
        }

        //
        // GET: /Product/Create

        [Authorize]
        public ActionResult Create()
        {
            try
            {
                ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                return View();
            }catch(Exception)
            {
                return HttpNotFound();
            }
        } 

        //
        // POST: /Product/Create

        [HttpPost]
        [Authorize]
        public ActionResult Create(tbProduct tbproduct,HttpPostedFileBase file)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // A new product must come with an image, so a missing or empty file shows the
                    // form again with an error.
                    if (file == null || file.FileName == "" || file.ContentLength == 0)
                    {
                        ModelState.AddModelError("ProductUrl", "File bạn tải lên không đúng. Vui lòng tải lại");
                        ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                        return View(tbproduct);
                    }
                    else
                    {
                        try
                        {
                            // Decoding the stream as an image rejects non-image files before
                            // anything is written to disk; the image is disposed at once because
                            // only the check is needed.
                            Image.FromStream(file.InputStream).Dispose();
                            // ProductUrl is built from the upload and an absolute URL resolved
                            // against the current request, then passed to savePath with the
                            // physical upload folder to get the disk path.
                            tbproduct.ProductUrl = CommonHelper.getFileName(file, new Uri(Request.Url, CommonHelper.virtualPath).AbsoluteUri);
                            file.SaveAs(CommonHelper.savePath(tbproduct.ProductUrl, Server.MapPath("~/Content/Upload")));
                        }
                        catch (Exception)
                        {
                            ModelState.AddModelError("ProductUrl", "File bạn tải lên không đúng. Vui lòng tải lại");
                            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN");
                            return View(tbproduct);
                        }
                    }
                    // A blank or whitespace-only English field takes the Vietnamese value, so both
                    // languages always have text when the Vietnamese one is filled.
                    if ((String.IsNullOrWhiteSpace(tbproduct.DescriptionEN) || String.IsNullOrEmpty(tbproduct.DescriptionEN)))
                    {
                        tbproduct.DescriptionEN = tbproduct.DescriptionVN;
                    }
                    if (String.IsNullOrEmpty(tbproduct.ProductNameEN) || String.IsNullOrWhiteSpace(tbproduct.ProductNameEN))
                    {
                        tbproduct.ProductNameEN = tbproduct.ProductNameVN;
                    }
                    if (String.IsNullOrWhiteSpace(tbproduct.SpecificationEN) || String.IsNullOrEmpty(tbproduct.SpecificationEN))
                    {
                        tbproduct.SpecificationEN = tbproduct.SpecificationVN;
                    }
                    tbproduct.CreateDate = DateTime.Now;
                    tbproduct.UpdateDate = DateTime.Now;
                    db.Product.Add(tbproduct);
                    db.SaveChanges();
                    return RedirectToAction("Index");  
                }
            }catch(DataException)
            {
                // Database errors show the form again with a general error; the dropdown is
                // rebuilt below with the posted SubID selected.
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }catch(Exception){
                // Invalid model state also falls through to the redisplay below.
                return HttpNotFound();
            }
            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
            return View(tbproduct);
        }

        //
        // GET: /Product/Edit/5

        [Authorize]
        public ActionResult Edit(int id)
        {
            try
            {
                tbProduct tbproduct = db.Product.Find(id);
                // If no product has this id, tbproduct is null, reading SubID throws, and the
                // catch returns a 404.
                ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
                return View(tbproduct);
            }catch(Exception)
            {
                return HttpNotFound();
            }
        }

        //
        // POST: /Product/Edit/5

        [HttpPost]
        [Authorize]
        public ActionResult Edit(tbProduct tbproduct, HttpPostedFileBase file)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    // The current URL is read without tracking so that attaching tbproduct as
                    // Modified later does not clash with a tracked copy of the same key. The
                    // posted ProductUrl is replaced by the stored one, so the form alone cannot
                    // change it.
                    var storedUrl = tbproduct.ProductUrl = db.Product.AsNoTracking().Where(p => p.ProductID == tbproduct.ProductID).Select(p => p.ProductUrl).FirstOrDefault();
                    // With no new file the stored image is kept; an upload goes through the same
                    // image check and save as in Create.
                    if (file != null && file.FileName != "" && file.ContentLength > 0)
                    {
                        try
                        {
                            Image.FromStream(file.InputStream).Dispose();
                            tbproduct.ProductUrl = CommonHelper.getFileName(file, new Uri(Request.Url, CommonHelper.virtualPath).AbsoluteUri);
                            file.SaveAs(CommonHelper.savePath(tbproduct.ProductUrl, Server.MapPath("~/Content/Upload")));
                        }
                        catch (Exception)
                        {
                            ModelState.AddModelError("ProductUrl", "Đã có lỗi xảy ra khi tải file. Vui lòng thử lại sau.");
                            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
                            return View(tbproduct);
                        }

                    }

                    if ((String.IsNullOrWhiteSpace(tbproduct.DescriptionEN) || String.IsNullOrEmpty(tbproduct.DescriptionEN)))
                    {
                        tbproduct.DescriptionEN = tbproduct.DescriptionVN;
                    }
                    if (String.IsNullOrEmpty(tbproduct.ProductNameEN) || String.IsNullOrWhiteSpace(tbproduct.ProductNameEN))
                    {
                        tbproduct.ProductNameEN = tbproduct.ProductNameVN;
                    }
                    if (String.IsNullOrWhiteSpace(tbproduct.SpecificationEN) || String.IsNullOrEmpty(tbproduct.SpecificationEN))
                    {
                        tbproduct.SpecificationEN = tbproduct.SpecificationVN;
                    }
                    tbproduct.UpdateDate = DateTime.Now;
                    // Modified marks every property as changed, so all columns are written from
                    // the posted object.
                    db.Entry(tbproduct).State = System.Data.Entity.EntityState.Modified;
                    db.SaveChanges();
                    // The replaced file is deleted only after the save, so a failed save still
                    // leaves the old image in place.
                    if (tbproduct.ProductUrl != storedUrl)
                    {
                        CommonHelper.deleteUpload(CommonHelper.savePath(storedUrl, Server.MapPath("~/Content/Upload")));
                    }
                    return RedirectToAction("Index");
                }
            }catch(DataException)
            {
                ModelState.AddModelError("", "Có vấn đề xảy ra với server. Vui lòng thử lại sau");
            }catch(Exception)
            {
                return HttpNotFound();
            }
            ViewBag.SubID = new SelectList(db.SubCategory, "SubID", "SubNameVN", tbproduct.SubID);
            return View(tbproduct);
        }

        //
        // GET: /Product/Delete/5

        [Authorize]
        public ActionResult Delete(int id)
        {
            try
            {
                // A missing id yields a null model passed to the confirmation view.
                tbProduct tbproduct = db.Product.Find(id);
                return View(tbproduct);
            } catch(Exception)
            {
                return HttpNotFound();
            }
            
        }

        //
        // POST: /Product/Delete/5

        [HttpPost, ActionName("Delete")]
        [Authorize]
        public ActionResult DeleteConfirmed(int id)
        {
            // Declared outside the try so that it is still in scope after Find.
            tbProduct tbproduct = null;
            try
            {
                tbproduct = db.Product.Find(id);
                db.Product.Remove(tbproduct);
                db.SaveChanges();
                // The image file is removed only after the row is deleted, so a database failure
                // keeps the file.
                CommonHelper.deleteUpload(CommonHelper.savePath(tbproduct.ProductUrl, Server.MapPath("~/Content/Upload")));
            }catch(DataException)
            {
                // A database error sends the user back to the confirmation page with
                // saveChangesError=true in the route values.
                return RedirectToAction("Delete", new System.Web.Routing.RouteValueDictionary() { { "id", id }, {"saveChangesError",true}});
            }catch(Exception)
            {
                return HttpNotFound();
            }
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Disposes the context together with the controller.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }

        
    }
}
