/*
 * End-to-end tests drive the running site through a Site helper that chains requests and exposes
 * the last status, body and redirect. One test covers the whole sign-in cycle for a staff page: a
 * wrong password, a correct one, then log-off. The other turns the Public setting off, checks that
 * anonymous visitors are sent to Constructor, and restores the setting.
 */
using System.Net;
using Xunit;

namespace telvoFen.Tests
{
    public class SiteTests
    {
        [Fact]
        public void StaffPagesAskForSignInAndRefuseAWrongPassword()
        {
            var site = new Site().Get("Constructor/Edit").Redirected("/Account/Login?ReturnUrl=");
            site.Post("Account/Login?returnUrl=%2FConstructor%2FEdit", "userName", "admin", "password", "wrong");
            Assert.Equal(HttpStatusCode.OK, site.Status);
            Assert.Contains("Tên đăng nhập hoặc mật khẩu không đúng.", site.Body);
            site.Post("Account/Login?returnUrl=%2FConstructor%2FEdit", "userName", "admin", "password", "telvoFen-staff").Redirected("/Constructor/Edit");
            Assert.Contains("name=\"Public\"", site.Get("Constructor/Edit").Body);
            site.Get("Account/LogOff").Redirected("/");
            site.Get("Constructor/Edit").Redirected("/Account/Login");
        }

        [Fact]
        public void WhileNotPublicTheHomePageSendsVisitorsToConstructor()
        {
            var site = Site.SignedIn();
            Assert.Equal(HttpStatusCode.OK, site.Get("").Status);
            try
            {
                site.Post("Constructor/Edit", "Public", "false", "English", "false").Redirected("/");
                Assert.DoesNotContain("checked=\"checked\" id=\"Public\"", site.Get("Constructor/Edit").Body);
                // A new Site carries no sign-in, so this checks what an anonymous visitor gets.
                new Site().Get("").Redirected("/Constructor");
            }
            finally
            {
                // Runs even when an assertion fails, so later tests that fetch the home page
                // anonymously still find it public.
                site.Post("Constructor/Edit", "Public", "true", "English", "false");
            }
            Assert.Contains("<h1>Trang chủ</h1>", new Site().Get("").Body);
        }
    }
}
