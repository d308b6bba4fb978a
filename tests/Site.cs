using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// The site's switches are shared by every request, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace telvoFen.Tests
{
    /// <summary>
    /// A visitor of the running site (SITE_URL): keeps its cookies, leaves redirects to the test.
    /// </summary>
    public class Site
    {
        static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
        readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = Root };

        public HttpStatusCode Status;
        public string Location;
        public string Body;

        public static Site SignedIn()
        {
            var site = new Site().Post("Account/Login", "userName", "admin", "password", "telvoFen-staff");
            Assert.Equal(HttpStatusCode.Found, site.Status);
            return site;
        }

        public static string Unique(string name)
        {
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public Site Get(string path)
        {
            return Send(client.GetAsync(path));
        }

        /// <summary>Posts a form given as name, value, name, value...</summary>
        public Site Post(string path, params string[] form)
        {
            return Post(path, new FormUrlEncodedContent(Enumerable.Range(0, form.Length / 2)
                .Select(i => new KeyValuePair<string, string>(form[2 * i], form[2 * i + 1]))));
        }

        public Site Post(string path, HttpContent content)
        {
            return Send(client.PostAsync(path, content));
        }

        Site Send(Task<HttpResponseMessage> request)
        {
            var response = request.Result;
            Status = response.StatusCode;
            Location = response.Headers.Location == null ? null : response.Headers.Location.ToString();
            Body = WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result);
            return this;
        }

        /// <summary>Asserts a redirect whose target contains the given text.</summary>
        public Site Redirected(string to)
        {
            Assert.Equal(HttpStatusCode.Found, Status);
            Assert.Contains(to, Location, StringComparison.OrdinalIgnoreCase);
            return this;
        }

        /// <summary>The id in the Edit link of the table row of the list page that holds text.</summary>
        public string IdInRow(string listPath, string text)
        {
            var row = Get(listPath).Rows().First(r => r.Contains(text));
            return Regex.Match(row, "/Edit/(\\d+)").Groups[1].Value;
        }

        /// <summary>Creates a product group and returns its id.</summary>
        public string NewGroup(string name, string nameEN = "")
        {
            Post("Category/Create", "CatNameVN", name, "CatNameEN", nameEN).Redirected("/Category");
            return IdInRow("Category", name);
        }

        /// <summary>Creates a sub-group of the group and returns its id.</summary>
        public string NewSubGroup(string catId, string name, string nameEN = "")
        {
            Post("SubCategory/Create", "CatID", catId, "SubNameVN", name, "SubNameEN", nameEN, "SubDescriptionVN", "Mô tả " + name, "SubDescriptionEN", "")
                .Redirected("/SubCategory/List");
            return IdInRow("SubCategory/List?CatID=" + catId, name);
        }

        public List<string> Rows()
        {
            return Regex.Matches(Body, "<tr>.*?</tr>", RegexOptions.Singleline).Cast<Match>().Skip(1).Select(m => m.Value).ToList();
        }
    }
}
