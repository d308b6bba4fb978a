/*
 * As a signed-in user, one test creates, renames and deletes a group and checks the list page
 * after each step. The other test posts an empty Vietnamese name and expects the form back with
 * status 200 and the message, and no row added.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace telvoFen.Tests
{
    public class CategoryTests
    {
        [Fact]
        public void AGroupIsListedWithItsVietnameseNameForAnEmptyEnglishOneThenEditedAndDeleted()
        {
            var site = Site.SignedIn();
            var name = Site.Unique("Máy bơm");
            var id = site.NewGroup(name);
            // Two cells equal to the Vietnamese name show that the list falls back to it when the
            // English name is empty.
            Assert.Equal(2, Regex.Matches(site.Rows().Single(r => r.Contains(name)), "<td>" + name + "</td>").Count);

            var renamed = Site.Unique("Máy nén");
            site.Post("Category/Edit/" + id, "CatID", id, "CatNameVN", renamed, "CatNameEN", "Compressor").Redirected("/Category");
            Assert.Contains("Compressor", site.Get("Category").Rows().Single(r => r.Contains(renamed)));

            site.Post("Category/Delete/" + id).Redirected("/Category");
            Assert.DoesNotContain(renamed, site.Get("Category").Body);
        }

        [Fact]
        public void AGroupWithoutAVietnameseNameIsRefused()
        {
            var site = Site.SignedIn();
            var name = Site.Unique("English only");
            site.Post("Category/Create", "CatNameVN", "", "CatNameEN", name);
            Assert.Equal(HttpStatusCode.OK, site.Status);
            Assert.Contains("Vui lòng nhập tên.", site.Body);
            Assert.DoesNotContain(name, site.Get("Category").Body);
        }
    }
}
