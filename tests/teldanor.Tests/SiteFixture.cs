/*
 * Runs the site under test and gives tests the means to drive it. SiteFixture finds the folder
 * holding the start script, deletes the database files, starts the site on a free port and waits
 * until the home page renders. xUnit shares one instance across the "site" collection and disposes
 * it at the end, which kills the process. Sql opens the same database file directly. Browser wraps
 * HttpClient with a cookie jar and rebuilds ASP.NET postbacks from the hidden fields of the last
 * page fetched, so PostBack, Row and Click must follow a Get or Send of that page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

namespace teldanor.Tests
{
    // Starts the site with ./start on a free loopback port and a fresh database; stops it after the tests.
    public class SiteFixture : IDisposable
    {
        public readonly string Root, WebRoot, BaseUrl;
        private readonly Process site;

        public SiteFixture()
        {
            // Starts at the test binary folder and walks up one parent at a time until a folder
            // holds the start script. TrimEnd drops the trailing slash so GetDirectoryName yields
            // the parent rather than the same folder.
            Root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "start"))) Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            WebRoot = Path.Combine(Root, "teldanor");
            // The glob also matches the -wal and -shm files SQLite keeps beside a WAL-mode
            // database.
            foreach (string f in Directory.GetFiles(Path.Combine(WebRoot, "App_Data"), "teldanor.db*")) File.Delete(f);
            int port = FreePort();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            // The port is the start script's only argument; UseShellExecute false makes
            // Process.Start run bash directly.
            site = Process.Start(new ProcessStartInfo("bash", "start " + port) { WorkingDirectory = Root, UseShellExecute = false });
            using (Browser b = new Browser(this))
            {
                // Polls once a second until index.aspx returns a full page. Exceptions are
                // swallowed for the first 120 tries while the site boots; after that the next one
                // propagates and fails the fixture. A response without </html> just waits and
                // retries.
                for (int i = 0; ; i++)
                {
                    try { if (b.Get("index.aspx").Contains("</html>")) break; }
                    catch (Exception) when (i < 120) { }
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        private static int FreePort()
        {
            for (int tries = 0; ; tries++)
            {
                // Binding port 0 lets the OS pick a free port, which is read back and released at
                // once so the site can bind it.
                TcpListener l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int port = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                // A port of 64000 or above is drawn again.
                if (port < 64000) return port;
            }
        }

        // Runs SQL on the site's database; returns the first column of the first row.
        public object Sql(string sql, params object[] values)
        {
            // Each call opens its own WAL-mode connection and closes it on return, so no test
            // holds the file open between calls.
            using (SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(WebRoot, "App_Data", "teldanor.db") + ";Journal Mode=Wal"))
            {
                c.Open();
                SqliteCommand cmd = new SqliteCommand(sql, c);
                // Values bind in order to the ? placeholders.
                foreach (object v in values) cmd.Parameters.Add(new SqliteParameter { Value = v });
                // Integer results come back as long, hence the (long) casts and 0L/1L comparisons
                // in the tests.
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Eight hex characters of a new GUID keep names apart across tests and runs.
        /// </summary>
        public static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        // A browser logged in through the login page as a user (UserInfo) or an admin (AdminInfo), made if new; the password is the name.
        public Browser As(string cookie, string name)
        {
            // Admins and users live in different tables with different name and password columns.
            bool admin = cookie == "AdminInfo";
            string table = admin ? "king_admin" : "king_user", user = admin ? "username" : "user_no";
            // The account is inserted only if missing. Its password hash is then always reset to
            // the MD5 of the name, so As can be called twice with one name.
            if ((long)Sql("select count(*) from " + table + " where " + user + "=?", name) == 0) Sql("insert into " + table + "(" + user + ") values(?)", name);
            Sql("update " + table + " set " + (admin ? "[password]" : "stone") + "=? where " + user + "=?", System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(name, "MD5"), name);
            Browser b = new Browser(this);
            // The login page is fetched first so PostBack has its hidden fields and address.
            b.Get(admin ? "admin_login.aspx" : "user_login.aspx");
            b.PostBack(admin ? new Dictionary<string, string> { { "userName", name }, { "passWord", name }, { "Submit", "登录" } }
                : new Dictionary<string, string> { { "Textbox1", name }, { "Textbox2", name }, { "Submit1", "登录" } });
            return b;
        }

        public void Dispose()
        {
            // kill sends SIGTERM to the bash process started above; the fixture then waits up to
            // 20 seconds for it to exit.
            Process.Start("kill", site.Id.ToString()).WaitForExit();
            site.WaitForExit(20000);
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    // A browser: keeps cookies, follows redirects, and posts forms back with their hidden fields.
    public class Browser : IDisposable
    {
        /// <summary>
        /// Handed to the handler, so cookies set by responses go out on later requests and tests
        /// can add their own.
        /// </summary>
        public readonly CookieContainer Cookies = new CookieContainer();
        private readonly HttpClient client;
        public string Html = "";
        /// <summary>
        /// The final URI after any redirects; PostBack posts back to it.
        /// </summary>
        public Uri Address;

        public Browser(SiteFixture site, bool followRedirects = true)
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = followRedirects });
            client.BaseAddress = new Uri(site.BaseUrl);
            // A long timeout leaves room for slow first requests while pages compile.
            client.Timeout = TimeSpan.FromSeconds(120);
        }

        public HttpResponseMessage Send(HttpRequestMessage request)
        {
            // Blocks on the async call. Every send replaces Html and Address, so forms are always
            // taken from the latest response.
            HttpResponseMessage r = client.SendAsync(request).Result;
            Address = r.RequestMessage.RequestUri;
            Html = r.Content.ReadAsStringAsync().Result;
            return r;
        }

        public string Get(string url)
        {
            Send(new HttpRequestMessage(HttpMethod.Get, url));
            return Html;
        }

        // The current page's form: its hidden fields, then the given fields (control name => value).
        private Dictionary<string, string> Form(IDictionary<string, string> fields, string eventTarget)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            // Scrapes hidden inputs such as the view state, matching the exact attribute order the
            // page writes. Values are HTML-decoded because the page encodes them.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // __EVENTTARGET names the control raising the postback. When it is empty, the button
            // field passed in fields decides which handler runs.
            form["__EVENTTARGET"] = eventTarget;
            // Given fields come last, so they override a hidden field of the same name.
            foreach (KeyValuePair<string, string> f in fields) form[f.Key] = f.Value;
            return form;
        }

        public string PostBack(IDictionary<string, string> fields, string eventTarget = "")
        {
            // The form goes back to the current page's path and query, made relative to the base
            // address.
            return Post(Address.PathAndQuery.TrimStart('/'), new FormUrlEncodedContent(Form(fields, eventTarget)));
        }

        // Posts the form back as a browser does where it uploads: multipart, with a file (empty where none is chosen).
        public string PostFile(IDictionary<string, string> fields, string fileField, string fileName, byte[] file, string contentType)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (KeyValuePair<string, string> f in Form(fields, "")) form.Add(new StringContent(f.Value), f.Key);
            ByteArrayContent part = new ByteArrayContent(file);
            part.Headers.ContentType = new MediaTypeHeaderValue(contentType);
            // Name and filename are quoted by hand, as the form-data disposition header expects.
            part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + fileField + "\"", FileName = "\"" + fileName + "\"" };
            form.Add(part);
            return Post(Address.PathAndQuery.TrimStart('/'), form);
        }

        // Pages the current grid forward until a row holds text; returns that row's postback targets.
        public string[] Row(string text)
        {
            Match row;
            // A row matches when the text lies between a <tr> and the next </tr> without crossing
            // another row's close.
            while (!(row = Regex.Match(Html, "<tr>((?!</tr>).)*" + Regex.Escape(text) + "((?!</tr>).)*</tr>", RegexOptions.Singleline)).Success)
            {
                // The pager's next link renders as a postback whose text is &gt;. When there is
                // none left, the assertion fails and reports the sought text.
                Match next = Regex.Match(Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">&gt;");
                Assert.True(next.Success, text);
                PostBack(new Dictionary<string, string>(), next.Groups[1].Value);
            }
            // Collects every postback target inside the row, in document order, for Click to
            // index.
            return Regex.Matches(row.Value, "__doPostBack\\(&#39;([^&]+)&#39;").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        // Clicks the n-th link button of the grid row that holds text.
        public string Click(string text, int n = 0)
        {
            // n picks among the row's targets in the order Row returns them; Row fails the test if
            // the text never turns up.
            return PostBack(new Dictionary<string, string>(), Row(text)[n]);
        }

        public string Post(string url, HttpContent content)
        {
            Send(new HttpRequestMessage(HttpMethod.Post, url) { Content = content });
            return Html;
        }

        public void Dispose() { client.Dispose(); }
    }
}
