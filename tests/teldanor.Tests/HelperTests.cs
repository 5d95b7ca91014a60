/*
 * Tests the app's helper classes, calling the pure ones directly and running the rest inside the
 * live site. Probe writes a one-line .aspx page holding the code under test into a new folder of
 * the shared web root; a Browser requests it, and the test reads back the response body or the
 * files that code wrote. All classes in the "site" collection share one server and one database,
 * so these tests run one after another. Each probe folder is deleted in a finally block.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using teldanor.app;
using Xunit;

namespace teldanor.Tests
{
    [Collection("site")]
    public class HelperTests
    {
        /// <summary>
        /// Injected by xUnit from the collection fixture; the same instance serves every test class
        /// in the "site" collection.
        /// </summary>
        private readonly SiteFixture site;
        public HelperTests(SiteFixture site) { this.site = site; }

        // Writes a probe page with the given inline code into a new folder under the web root.
        private string Probe(string code)
        {
            // Unique appends eight random hex characters, so repeated runs and other tests do not
            // reuse a probe folder.
            string dir = SiteFixture.Unique("probe");
            Directory.CreateDirectory(Path.Combine(site.WebRoot, dir));
            // The site compiles the page on its first request. The code runs in a <% %> block, so
            // it must be complete C# statements ending in a semicolon. Types are fully qualified
            // because the directive adds no Import.
            File.WriteAllText(Path.Combine(site.WebRoot, dir, "p.aspx"), "<%@ Page Language=\"C#\" %><% " + code + " %>");
            return dir;
        }

        /// <summary>
        /// Deletes each named folder under the web root recursively and skips missing ones, so it
        /// can run in a finally block even when setup stopped partway.
        /// </summary>
        private void Remove(params string[] dirs)
        {
            foreach (string d in dirs)
                if (Directory.Exists(Path.Combine(site.WebRoot, d))) Directory.Delete(Path.Combine(site.WebRoot, d), true);
        }

        [Fact]
        public void UrlsAndTextHelpersGiveTheirText()
        {
            // The page name is a prefix letter plus the id: news 5 gives n5.aspx and class 3 gives
            // c3.aspx.
            Assert.Equal("n5.aspx", new url().NewsUrl(5));
            Assert.Equal("c3.aspx", new url().ClassUrl(3));
            // Every tag is stripped, nested ones included, leaving only the text between them.
            Assert.Equal("ab", APP.ParseTags("<p class='x'>a<br/></p>b"));
            // A 301-character string comes back as its first 300 characters plus "...", while a
            // short string is returned unchanged.
            Assert.Equal(new string('x', 300) + "...", APP.Format(new string('x', 301)));
            Assert.Equal("short", APP.Format("short"));
            Assert.Equal("李白", APP.verName);
        }

        [Fact]
        public void ThumbnailFitsTheBox()
        {
            string src = Path.GetTempFileName(), dst = Path.GetTempFileName();
            try
            {
                using (Bitmap b = new Bitmap(200, 100)) b.Save(src, System.Drawing.Imaging.ImageFormat.Png);
                // A 200x100 source boxed into 50x50 keeps its 2:1 shape. The width limits, so the
                // scale is 50/200 = 0.25 and the height becomes 25, not 50.
                APP.myGetThumbnailImage("image/jpeg", src, dst, 50, 50, "White");
                // The image is disposed before the finally block deletes the file, because
                // Image.FromFile keeps the file open while the image lives.
                using (Image t = Image.FromFile(dst)) Assert.Equal(new Size(50, 25), t.Size);
            }
            finally { File.Delete(src); File.Delete(dst); }
        }

        [Fact]
        public void TempletFillsTemplatesInGb2312AndSavesAPage()
        {
            string id = SiteFixture.Unique("t");
            // WriteFile2 writes into pxjg/organ/<id>/ and WriteFile3 into organ/ with the id
            // prefixed to the file name, so the test creates both folders first.
            Directory.CreateDirectory(Path.Combine(site.WebRoot, "pxjg", "organ", id));
            Directory.CreateDirectory(Path.Combine(site.WebRoot, "organ"));
            string dir = Probe("teldanor.templet.WriteFile(\"a.htm\", \"$author$|$title$|$content$|$date$\", \"\\u674e\\u767d\", \"T\", \"C\", \"D\");"
                + "teldanor.templet.WriteFile2(\"" + id + "\", \"$school_title$|$school_title2$|$school_content$\", \"S\", \"S2\", \"SC\", \"b.htm\");"
                + "teldanor.templet.WriteFile3(\"" + id + "\", \"$school_title$|$school_content$\", \"S\", \"SC\", \"c.htm\");");
            string saved = Path.GetTempFileName();
            try
            {
                using (Browser b = new Browser(site)) b.Get(dir + "/p.aspx");
                Encoding gb = Encoding.GetEncoding("gb2312");
                // Each $name$ placeholder is replaced by its matching argument. The files are read
                // as gb2312, the encoding the test name says templet writes.
                Assert.Equal("李白|T|C|D", File.ReadAllText(Path.Combine(site.WebRoot, dir, "a.htm"), gb));
                // WriteFile2 and WriteFile3 both append this stylesheet link after the filled
                // template.
                string link = "<link href=../css/school_a.css rel=stylesheet type=text/css>";
                Assert.Equal("S|S2|SC" + link, File.ReadAllText(Path.Combine(site.WebRoot, "pxjg", "organ", id, "b.htm"), gb));
                Assert.Equal("S|SC" + link, File.ReadAllText(Path.Combine(site.WebRoot, "organ", id + "c.htm"), gb));
                // The target is first filled with 100000 characters longer than the page. The
                // EndsWith check then shows Transformhtml replaced the whole file: a write over
                // only its start would leave x's after </html>.
                File.WriteAllText(saved, new string('x', 100000));
                templet.Transformhtml(site.BaseUrl + "index.aspx", saved);
                Assert.Contains("<title>星河投票</title>", File.ReadAllText(saved));
                Assert.EndsWith("</html>", File.ReadAllText(saved).TrimEnd());
            }
            finally { Remove(dir, "pxjg", "organ"); File.Delete(saved); }
        }

        [Fact]
        public void AppReadsTheDatabaseWritesItsTextAndChecksTheCookie()
        {
            string title = SiteFixture.Unique("helper");
            // A fresh entry with a unique title and votecount 7. Its pic_path is left null, so
            // APP.IsFieldnull gives True, while the filled title gives False from APP2.
            site.Sql("insert into king_info(title,votecount) values(?,7)", title);
            long mid = (long)site.Sql("select mat_no from king_info where title=?", title);
            // q ends in a double quote, closing the C# string literal that each generated
            // getString/getInt call opens with "select ....
            string q = " from king_info where mat_no=" + mid + "\"";
            string dir = Probe("Response.Write(teldanor.app.APP.getString(\"select title" + q + ") + \"|\" + teldanor.app.APP.getInt(\"select votecount" + q + ")"
                + " + \"|\" + teldanor.app.APP.IsFieldnull(\"select pic_path" + q + ") + \"|\" + teldanor.app.APP2.getString(\"select title" + q + ")"
                + " + \"|\" + teldanor.app.APP2.getInt(\"select votecount" + q + ") + \"|\" + teldanor.app.APP2.IsFieldnull(\"select title" + q + ") + \"|\");"
                + "teldanor.app.APP.ShowLeft(); teldanor.app.APP2.ShowLeft(); teldanor.app.APP.CheckCookies(2); teldanor.app.APP2.CheckCookies(2);");
            try
            {
                // A page of the site's own that hands out a signed cookie of grade 1.
                File.WriteAllText(Path.Combine(site.WebRoot, dir, "s.aspx"), "<%@ Page Language=\"C#\" %><% HttpCookie c = new HttpCookie(\"UserInfo\"); c.Values[\"grade\"] = \"1\";"
                    + " c.Values[\"Sign\"] = teldanor.app.APP.CookieSign(c); Response.AppendCookie(c); %>");
                // Redirects are not followed, so the Location header of the CheckCookies redirect
                // can be read.
                using (Browser b = new Browser(site, false))
                {
                    // With no cookie at all, CheckCookies sends the request to the admin login.
                    Assert.EndsWith("/admin_login.aspx", b.Send(new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, dir + "/p.aspx")).Headers.Location.ToString());
                    // A UserInfo cookie without a matching Sign value is refused the same way,
                    // however high its grade.
                    b.Cookies.Add(new Uri(site.BaseUrl), new Cookie("UserInfo", "grade=9"));
                    Assert.EndsWith("/admin_login.aspx", b.Send(new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, dir + "/p.aspx")).Headers.Location.ToString());
                    // s.aspx sets the signed grade-1 cookie through the site itself, and the
                    // shared CookieContainer sends it with the next request.
                    b.Get(dir + "/s.aspx");
                    // The body holds the six helper results joined by |, then the ShowLeft output,
                    // then the CheckCookies alert that grade 1 falls short of the required 2.
                    Assert.Equal(title + "|7|True|" + title + "|7|False|<div align='center'>示例系统</div>"
                        + "<div align='center'><a href='http://www.vote-demo.example' target='_blank' style='font-size:15px;color:#000000;'>示例系统</a></div>"
                        + "<script>alert('你的权限不够');location.href=('admin_index_main.aspx')</script>", b.Get(dir + "/p.aspx"));
                    // IsFieldnull closes its reader: nothing holds the database, so a checkpoint goes through.
                    Assert.Equal(0L, site.Sql("pragma wal_checkpoint(TRUNCATE)"));
                }
            }
            finally { Remove(dir); }
        }
    }
}
