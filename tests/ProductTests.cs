/*
 * Exercises the product pages of the running site through Site. Each test makes its own group and
 * sub-group, posts multipart forms built by Form, and reads that sub-group's admin list back. The
 * tests cover refusing uploads that are not images, replacing, keeping and deleting a product's
 * stored file, and turning away a visitor who is not signed in. They also cover the public
 * sub-group page's order, its language and its not-found answer.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace telvoFen.Tests
{
    public class ProductTests
    {
        /// <summary>
        /// These are the bytes the tests upload wherever the site must accept the image. The text
        /// bytes posted as note.png are the case it must refuse.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        /// <summary>The product form, with fields given as name, value... and the file when there is one.</summary>
        static MultipartFormDataContent Form(string fileName, byte[] file, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            // Fields come in name, value pairs, each sent as UTF-8 text; an odd count reads past
            // the end of the array and throws.
            for (var i = 0; i < fields.Length; i += 2)
                form.Add(new StringContent(fields[i + 1], Encoding.UTF8), fields[i]);
            // With a null file no file part is sent: Create then refuses the form, while Edit
            // keeps the stored image, as the tests below expect.
            if (file != null)
                form.Add(new ByteArrayContent(file), "file", fileName);
            return form;
        }

        static string NewSubGroup(Site site)
        {
            // Each call makes a fresh group and sub-group with unique names, so each test reads a
            // product list that no other test writes to.
            return site.NewSubGroup(site.NewGroup(Site.Unique("Ngành")), Site.Unique("Nhóm"));
        }

        static string ImageInRow(Site site, string subId, string name)
        {
            // Single throws unless exactly one row of the sub-group's list holds the name; the
            // first src attribute in that row is taken as the product's image URL.
            return Regex.Match(site.Get("Product?SubID=" + subId).Rows().Single(r => r.Contains(name)), "src=\"([^\"]+)\"").Groups[1].Value;
        }

        [Fact]
        public void AProductNeedsAnImageFile()
        {
            var site = Site.SignedIn();
            var subId = NewSubGroup(site);
            site.Post("Product/Create", Form(null, null, "SubID", subId, "ProductNameVN", "Không có ảnh"));
            Assert.Contains("File bạn tải lên không đúng. Vui lòng tải lại", site.Body);
            // Text bytes under a .png name are refused too, so a matching extension alone does not
            // pass.
            site.Post("Product/Create", Form("note.png", Encoding.UTF8.GetBytes("not an image"), "SubID", subId, "ProductNameVN", "Không phải ảnh"));
            Assert.Contains("File bạn tải lên không đúng. Vui lòng tải lại", site.Body);
            // The sub-group is new, so any row here could only come from the refused posts.
            Assert.Empty(site.Get("Product?SubID=" + subId).Rows());
        }

        [Fact]
        public void AProductKeepsOrReplacesItsImageAndIsDeletedWithIt()
        {
            var site = Site.SignedIn();
            var subId = NewSubGroup(site);
            var name = Site.Unique("Máy bơm");
            site.Post("Product/Create", Form("pump.png", Png, "SubID", subId, "ProductNameVN", name)).Redirected("/Product");
            var id = site.IdInRow("Product?SubID=" + subId, name);
            var image = ImageInRow(site, subId, name);
            Assert.Equal(HttpStatusCode.OK, site.Get(image).Status);
            // A second product with the same name in another sub-group. Its image URL is posted
            // below as ProductUrl, and that image must survive this product's edits and deletion.
            var otherSubId = NewSubGroup(site);
            site.Post("Product/Create", Form("other.png", Png, "SubID", otherSubId, "ProductNameVN", name)).Redirected("/Product");
            var otherImage = ImageInRow(site, otherSubId, name);

            // The stored image is the one replaced and kept, whatever image the form names.
            var fields = new[] { "ProductID", id, "SubID", subId, "ProductNameVN", name, "ProductUrl", otherImage };
            site.Post("Product/Edit/" + id, Form("new.png", Png, fields)).Redirected("/Product");
            var newImage = ImageInRow(site, subId, name);
            // Uploading on Edit stores a new file and removes the old one, which now answers 404.
            Assert.NotEqual(image, newImage);
            Assert.Equal(HttpStatusCode.OK, site.Get(newImage).Status);
            Assert.Equal(HttpStatusCode.NotFound, site.Get(image).Status);

            // With no file part on Edit, the stored image URL stays as it was.
            site.Post("Product/Edit/" + id, Form(null, null, fields)).Redirected("/Product");
            Assert.Equal(newImage, ImageInRow(site, subId, name));

            // A new Site holds no sign-in cookie, so each of these changes is sent to the login
            // page instead.
            var visitor = new Site();
            visitor.Post("Product/Create", Form("a.png", Png, "SubID", subId, "ProductNameVN", name)).Redirected("/Account/Login");
            visitor.Post("Product/Edit/" + id, Form(null, null, "ProductID", id, "SubID", subId, "ProductNameVN", "Đổi tên")).Redirected("/Account/Login");
            visitor.Post("Product/Delete/" + id).Redirected("/Account/Login");
            // Single shows that no second product was created, and the name shows that the rename
            // was not applied.
            Assert.Contains(name, site.Get("Product?SubID=" + subId).Rows().Single());

            // Deleting removes the row and this product's image, but not the other product's
            // image, though both products share a name.
            site.Post("Product/Delete/" + id).Redirected("/Product");
            Assert.Empty(site.Get("Product?SubID=" + subId).Rows());
            Assert.Equal(HttpStatusCode.NotFound, site.Get(newImage).Status);
            Assert.Equal(HttpStatusCode.OK, site.Get(otherImage).Status);
        }

        [Fact]
        public void TheVisitorPageShowsASubGroupsProductsLatestUpdateFirst()
        {
            var site = Site.SignedIn();
            var subId = NewSubGroup(site);
            // This product sits in another sub-group, so the public page must leave it out.
            site.Post("Product/Create", Form("a.png", Png, "SubID", NewSubGroup(site), "ProductNameVN", "Sản phẩm khác")).Redirected("/Product");
            foreach (var name in new[] { "Sản phẩm 1", "Sản phẩm 2" })
                site.Post("Product/Create", Form("a.png", Png, "SubID", subId, "ProductNameVN", name, "SpecificationVN", "Thông số", "ProductNameEN", name + " EN"))
                    .Redirected("/Product");
            Assert.Equal(2, site.Get("Product?SubID=" + subId).Rows().Count);
            // Editing the first product after the second was created makes it the latest updated,
            // so it must come first on the public page.
            var first = site.IdInRow("Product?SubID=" + subId, "Sản phẩm 1");
            site.Post("Product/Edit/" + first, Form(null, null, "ProductID", first, "SubID", subId, "ProductNameVN", "Sản phẩm 1", "SpecificationVN", "Thông số",
                "ProductUrl", ImageInRow(site, subId, "Sản phẩm 1"))).Redirected("/Product");

            var page = new Site().Get("SubCategory/Index/" + subId).Body;
            // IndexOf gives -1 when text is missing. Product 1 must appear (lower bound 0) and
            // start before product 2. Product 2 must appear too, or the upper bound becomes -2 and
            // the check fails.
            Assert.InRange(page.IndexOf("Tên sản phẩm: Sản phẩm 1"), 0, page.IndexOf("Tên sản phẩm: Sản phẩm 2") - 1);
            Assert.Contains("Thông số kỹ thuật: Thông số", page);
            Assert.DoesNotContain("Sản phẩm khác", page);
            // The language switch is shared by the whole site, so finally turns English off again
            // even when the assertion fails.
            try
            {
                site.Post("Constructor/Edit", "Public", "true", "English", "true");
                Assert.Contains("Sản phẩm 2 EN", new Site().Get("SubCategory/Index/" + subId).Body);
            }
            finally
            {
                site.Post("Constructor/Edit", "Public", "true", "English", "false");
            }
            // An id that matches no sub-group answers 404.
            Assert.Equal(HttpStatusCode.NotFound, new Site().Get("SubCategory/Index/999999999").Status);
        }
    }
}
