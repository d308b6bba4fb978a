/*
 * Tests the create, edit and delete rules for sub-groups, their paged list, and the public menu.
 * Each test signs in and creates a fresh group with a Site.Unique name so runs do not collide.
 * NewGroup and NewSubGroup return ids that later requests put into URLs and form fields. The menu
 * test switches the English setting and restores it in a finally block.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace telvoFen.Tests
{
    public class SubCategoryTests
    {
        [Fact]
        public void ASubGroupNeedsAGroupTakesItsVietnameseNameForEnglishAndIsEditedAndDeleted()
        {
            var site = Site.SignedIn();
            var catId = site.NewGroup(Site.Unique("Ngành"));
            var name = Site.Unique("Bơm ly tâm");
            // CatID 0 selects no group, so the form comes back with status 200 and an error, and
            // the sub-group never reaches the list.
            site.Post("SubCategory/Create", "CatID", "0", "SubNameVN", name, "SubDescriptionVN", "Mô tả");
            Assert.Equal(HttpStatusCode.OK, site.Status);
            Assert.Contains("Vui lòng chọn nhóm sản phẩm chính.", site.Body);
            Assert.DoesNotContain(name, site.Get("SubCategory/List").Body);

            var id = site.NewSubGroup(catId, name);
            // No English name was posted, so the row must show the Vietnamese name in two cells:
            // once as itself and once in the English column.
            Assert.Equal(2, Regex.Matches(site.Rows().Single(r => r.Contains(name)), "<td>" + name + "</td>").Count);

            var renamed = Site.Unique("Bơm chìm");
            site.Post("SubCategory/Edit/" + id, "SubID", id, "CatID", catId, "SubNameVN", renamed, "SubNameEN", "Pump", "SubDescriptionVN", "Mô tả")
                .Redirected("/SubCategory/List");
            Assert.Contains("Pump", site.Get("SubCategory/List?CatID=" + catId).Rows().Single(r => r.Contains(renamed)));

            site.Post("SubCategory/Delete/" + id).Redirected("/SubCategory/List");
            Assert.Empty(site.Get("SubCategory/List?CatID=" + catId).Rows());
        }

        [Fact]
        public void TheListShowsOneGroupsSubGroupsTwentyAPage()
        {
            var site = Site.SignedIn();
            var catId = site.NewGroup(Site.Unique("Ngành"));
            // 21 entries is one more than the page size of 20, so page 1 holds 20 rows and page 2
            // holds the single leftover row.
            for (var i = 0; i < 21; i++)
                site.Post("SubCategory/Create", "CatID", catId, "SubNameVN", "Nhóm " + i, "SubDescriptionVN", "Mô tả").Redirected("/SubCategory/List");
            site.Get("SubCategory/List?CatID=" + catId);
            Assert.Equal(20, site.Rows().Count);
            Assert.Contains("Trang 1 / 2", site.Body);
            Assert.Contains("/SubCategory/List?page=2&CatID=" + catId, site.Body);
            Assert.Single(site.Get("SubCategory/List?page=2&CatID=" + catId).Rows());
        }

        [Fact]
        public void AGroupThatStillHasSubGroupsIsNotDeleted()
        {
            var site = Site.SignedIn();
            var group = Site.Unique("Ngành");
            var catId = site.NewGroup(group);
            site.NewSubGroup(catId, Site.Unique("Nhóm"));
            // The delete fails because a sub-group still belongs to the group. The redirect
            // carries saveChangesError=True, and the group stays in the Category list.
            site.Post("Category/Delete/" + catId).Redirected("/Category/Delete/" + catId + "?saveChangesError=True");
            Assert.Contains("Xóa không thành công.", site.Get(site.Location).Body);
            Assert.Contains(group, site.Get("Category").Body);
        }

        [Fact]
        public void TheMenuListsEachGroupBeforeItsSubGroupsInTheChosenLanguage()
        {
            var site = Site.SignedIn();
            var group = Site.Unique("Ngành");
            var catId = site.NewGroup(group, group + " EN");
            var first = Site.Unique("Nhóm");
            var second = Site.Unique("Nhóm");
            var firstId = site.NewSubGroup(catId, first, first + " EN");
            site.NewSubGroup(catId, second, second + " EN");
            var menu = new Site().Get("").Body;
            // An upper bound one below the next name's index means the group must appear before
            // its first sub-group. A missing name gives -1 and fails the range.
            Assert.InRange(menu.IndexOf(group), 0, menu.IndexOf(first) - 1);
            Assert.InRange(menu.IndexOf(first), 0, menu.IndexOf(second) - 1);
            Assert.Contains("<a href=\"/SubCategory/Index/" + firstId + "\">" + first + "</a>", menu);
            try
            {
                // With English on, the menu must use the EN names, and the Vietnamese link text
                // must disappear.
                site.Post("Constructor/Edit", "Public", "true", "English", "true");
                menu = new Site().Get("").Body;
                Assert.Contains(group + " EN", menu);
                Assert.Contains(first + " EN</a>", menu);
                Assert.DoesNotContain(first + "</a>", menu);
            }
            finally
            {
                // Restores Vietnamese even if an assertion fails, because other menu checks expect
                // the Vietnamese names.
                site.Post("Constructor/Edit", "Public", "true", "English", "false");
            }
        }
    }
}
