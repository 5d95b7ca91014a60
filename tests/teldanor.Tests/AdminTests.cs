/*
 * End-to-end checks of admin sign-in, the admin frames, admin accounts, passwords, categories and
 * entries, run against the shared site. Helpers seed rows through site.Sql: NewAdmin makes an
 * account, and Entry makes a category with one entry, vote and reply, so the delete tests can
 * count what goes with it. Browsers come either from site.As, carrying an AdminInfo cookie, or
 * from a form login through Login. Each test names its rows with SiteFixture.Unique.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace teldanor.Tests
{
    [Collection("site")]
    public class AdminTests
    {
        private readonly SiteFixture site;
        public AdminTests(SiteFixture site) { this.site = site; }

        // A king_admin row whose password is "admin"; returns its id.
        private long NewAdmin(string name)
        {
            site.Sql("insert into king_admin(username,[password]) values(?,'21232F297A57A5A743894A0E4A801FC3')", name);
            return (long)site.Sql("select id from king_admin where username=?", name);
        }

        // A category and an entry, both named name, with a vote and a reply; returns the entry's id.
        private long Entry(string name, out long cid)
        {
            site.Sql("insert into king_cla(cla1_name) values(?)", name);
            cid = (long)site.Sql("select cla1_no from king_cla where cla1_name=?", name);
            site.Sql("insert into king_info(cla1_no,title,desp,publisher) values(?,?,'text','bob')", cid, name);
            long mid = (long)site.Sql("select mat_no from king_info where title=?", name);
            // king_vote links to the entry by mid and king_reply by body; the delete tests count
            // both.
            site.Sql("insert into king_vote(mid) values(?)", mid);
            site.Sql("insert into king_reply(body) values(?)", mid);
            return mid;
        }

        private Browser AsAdmin(string name = "admin") { return site.As("AdminInfo", name); }

        private static string Login(Browser b, string name, string password)
        {
            // The form is loaded first because PostBack posts back the page fetched last.
            b.Get("admin_login.aspx");
            return b.PostBack(new Dictionary<string, string> { { "userName", name }, { "passWord", password }, { "Submit", "登录" } });
        }

        [Fact]
        public void LoginCountsTheVisitAndLogoutLocksThePagesAgain()
        {
            string name = SiteFixture.Unique("adm");
            NewAdmin(name);
            using (Browser b = new Browser(site))
            {
                // A good login sends the whole frameset to admin_index.aspx and sets a cookie
                // carrying UserName.
                Assert.Contains("top.location.href=('admin_index.aspx')", Login(b, name, "admin"));
                Assert.Contains("UserName=" + name, b.Cookies.GetCookieHeader(new Uri(site.BaseUrl)));
                // logintimes is 1 after one login to a new account, and the address is the
                // loopback one the tests connect from.
                Assert.Equal(1L, site.Sql("select logintimes from king_admin where username=?", name));
                Assert.Equal("127.0.0.1", site.Sql("select lastloginip from king_admin where username=?", name));
                Assert.NotNull(site.Sql("select lastlogintime from king_admin where username=?", name));
                Assert.Contains(name, b.Get("admin_modify_password.aspx"));
                b.Get("admin_loginout.aspx");
                Assert.DoesNotContain("AdminInfo", b.Cookies.GetCookieHeader(new Uri(site.BaseUrl)));
                b.Get("admin_info.aspx");
                Assert.EndsWith("/admin_login.aspx", b.Address.AbsolutePath);
                // A hand-made AdminInfo cookie with plausible values but no signature must still
                // be sent to the login page.
                b.Cookies.Add(new Uri(site.BaseUrl), new System.Net.Cookie("AdminInfo", "UserName=admin&UserID=1"));
                b.Get("admin_info.aspx");
                Assert.EndsWith("/admin_login.aspx", b.Address.AbsolutePath);
            }
        }

        [Fact]
        public void WrongPasswordFails()
        {
            using (Browser b = new Browser(site))
                Assert.Contains("alert('登陆失败')", Login(b, "admin", "wrong"));
        }

        [Fact]
        public void FramesShowTheAdminAndAMenuOfEveryPage()
        {
            using (Browser b = AsAdmin("frameadmin"))
            {
                string html = b.Get("admin_index.aspx");
                foreach (string f in new[] { "admin_index_top.aspx", "admin_index_left.aspx", "<frame name=\"main\" src=\"admin_index_main.aspx\">" })
                    Assert.Contains(f, html);
                html = b.Get("admin_index_left.aspx");
                // ShowLeft's link must appear once, the Label shows the signed-in name, and the
                // menu holds 17 admin_ links that open in the main frame.
                Assert.Single(Regex.Matches(html, "示例系统"));
                Assert.Contains("<span id=\"Label1\">frameadmin</span>", html);
                Assert.Equal(17, Regex.Matches(html, "<a href=\"admin_\\w+\\.aspx\" target=\"main\">").Count);
            }
        }

        [Fact]
        public void AdminsAreAddedOnceAndDeletedButNotOneself()
        {
            string name = SiteFixture.Unique("new");
            using (Browser b = AsAdmin())
            {
                Dictionary<string, string> add = new Dictionary<string, string> { { "Text1", name }, { "Password1", "pw" }, { "Password2", "pw" }, { "Submit1", "添加" } };
                b.Get("admin_admin_add.aspx");
                Assert.Contains("alert('添加成功！')", b.PostBack(add));
                // The stored value is the uppercase MD5 hex that the add page computes for pw.
                Assert.Equal("8FB7591891E4D63C893B163D8876640A", site.Sql("select [password] from king_admin where username=?", name));
                b.Get("admin_admin_add.aspx");
                // Posting the same name again brings up the existing-name alert, and the count
                // stays at 1.
                Assert.Contains("alert('已存在此用户名", b.PostBack(add));
                Assert.Equal(1L, site.Sql("select count(*) from king_admin where username=?", name));

                b.Get("admin_admin.aspx");
                // Trying to delete the signed-in admin's own row must not succeed.
                b.Click("<td>admin</td>");
                Assert.DoesNotContain("删除成功", b.Html);
                b.Get("admin_admin.aspx");
                Assert.Contains("alert('删除成功！')", b.Click(name));
                Assert.Equal(0L, site.Sql("select count(*) from king_admin where username=?", name));
                Assert.Equal(1L, site.Sql("select count(*) from king_admin where username='admin'"));
            }
        }

        [Fact]
        public void ChangedPasswordReplacesTheOldOne()
        {
            string name = SiteFixture.Unique("pw");
            using (Browser b = AsAdmin(name))
            {
                b.Get("admin_modify_password.aspx");
                // Another admin loads the same page between b's load and b's post. The login
                // checks below show the change still went to name and left admin's password as it
                // was.
                using (Browser other = AsAdmin()) other.Get("admin_modify_password.aspx");
                Assert.Contains("alert('修改成功！')", b.PostBack(new Dictionary<string, string> { { "Password1", "new1" }, { "Password2", "new1" }, { "Submit1", "修改" } }));
            }
            using (Browser b = new Browser(site))
            {
                Assert.Contains("登陆失败", Login(b, name, "admin"));
                Assert.Contains("admin_index.aspx", Login(b, name, "new1"));
                Assert.Contains("admin_index.aspx", Login(b, "admin", "admin"));
            }
        }

        [Fact]
        public void CategoriesAreCountedRenamedAndDeletedWithTheirEntries()
        {
            string name = SiteFixture.Unique("cat");
            long cid, mid = Entry(name, out cid);
            // A second entry in the category, so the list must count 2.
            site.Sql("insert into king_info(cla1_no) values(?)", cid);
            using (Browser b = AsAdmin())
            {
                b.Get("admin_class.aspx");
                b.Click(name);
                Assert.Matches("value=\"" + name + "\".*删除</a></td><td>2</td>", b.Html);
                // box is the rename input's name, and update is the first postback target b.Row
                // reports for the category's row.
                string box = Regex.Match(b.Html, "value=\"" + name + "\" name=\"([^\"]+)\"").Groups[1].Value, update = b.Row(name)[0];
                // An empty name is refused before anything changes.
                Assert.Contains("alert('不能输入空内容')", b.PostBack(new Dictionary<string, string> { { box, "" } }, update));
                Assert.Contains("alert('更改成功')", b.PostBack(new Dictionary<string, string> { { box, name + "x" } }, update));
                Assert.Equal(name + "x", site.Sql("select cla1_name from king_cla where cla1_no=?", cid));
                // Index 1 picks the row's delete link. The sum below must be 0, so the category,
                // both entries and the first entry's vote and reply are all gone.
                Assert.Contains("alert('删除成功！')", b.Click(name + "x", 1));
                Assert.Equal(0L, site.Sql("select (select count(*) from king_cla where cla1_no=?)+(select count(*) from king_info where cla1_no=?)+(select count(*) from king_vote where mid=?)+(select count(*) from king_reply where body=?)", cid, cid, mid, mid));
            }
        }

        [Fact]
        public void CategoryIsAddedOnce()
        {
            string name = SiteFixture.Unique("cat");
            Dictionary<string, string> add = new Dictionary<string, string> { { "LbNews_ClassName", name }, { "Submit", "添加" } };
            using (Browser b = AsAdmin())
            {
                b.Get("admin_class_add.aspx");
                Assert.Contains("alert('添加分类成功')", b.PostBack(add));
                b.Get("admin_class_add.aspx");
                // The second add of the same name is refused, leaving one row.
                Assert.Contains("alert('已存在此分类", b.PostBack(add));
                Assert.Equal(1L, site.Sql("select count(*) from king_cla where cla1_name=?", name));
            }
        }

        [Fact]
        public void EntriesAreSearchedModifiedAndRecycled()
        {
            string title = SiteFixture.Unique("entry");
            long cid, mid = Entry(title, out cid);
            using (Browser b = AsAdmin())
            {
                b.Get("admin_info.aspx");
                b.PostBack(new Dictionary<string, string> { { "keyword", title }, { "Submit", "搜索" } });
                // A fresh entry is listed as 未审核, and the single modify link shows the search
                // matched only this entry.
                Assert.Contains("<td>" + title + "</td><td>text</td><td>bob</td><td>未审核</td><td><a href=admin_info_modify.aspx?id=" + mid + "&cityid=>修改</a></td>", b.Html);
                Assert.Single(Regex.Matches(b.Html, "admin_info_modify"));

                Assert.Contains("value=\"" + title + "\"", b.Get("admin_info_modify.aspx?id=" + mid));
                // The form is posted as multipart with an empty src2 file, which leaves ispic at
                // 0; CheckBox1 sets check to 1, and Dropdownlist4 sets top1 to 3.
                b.PostFile(new Dictionary<string, string> { { "DropDownList1", cid.ToString() }, { "textbox1", title + "x" }, { "freetextbox2", "new text" }, { "Dropdownlist4", "3" }, { "CheckBox1", "on" }, { "Submit1", "修改" } }, "src2", "", new byte[0], "application/octet-stream");
                Assert.Contains("alert('修改成功！')", b.Html);
                Assert.Equal("new text|3|1|0", site.Sql("select desp||'|'||top1||'|'||[check]||'|'||ispic from king_info where title=?", title + "x"));
                b.Get("admin_info_modify.aspx?id=" + mid);
                // Button1, posted with no fields, returns to the entry list.
                b.PostBack(new Dictionary<string, string>(), "Button1");
                Assert.EndsWith("/admin_info.aspx", b.Address.AbsolutePath);

                b.PostBack(new Dictionary<string, string> { { "keyword", title + "x" }, { "Submit", "搜索" } });
                Assert.Contains("已审核", b.Html);
                // Deleting from the list moves the entry, with its text, into king_info_recycle.
                Assert.Contains("alert('删除成功！')", b.Click(title + "x"));
                Assert.Equal("new text", site.Sql("select desp from king_info_recycle where title=?", title + "x"));

                // Eleven matching rows, p0 to p10. p10 alone on the second page means the list
                // shows 10 rows per page.
                for (int i = 0; i <= 10; i++) site.Sql("insert into king_info(cla1_no,title) values(?,?)", cid, title + "p" + i);
                b.PostBack(new Dictionary<string, string> { { "keyword", title + "p" }, { "Submit", "搜索" } });
                // The regex takes the __doPostBack target of the > pager link, which the markup
                // encodes with &#39; and &gt;.
                Match next = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">&gt;");
                b.PostBack(new Dictionary<string, string> { { "keyword", title + "p" } }, next.Groups[1].Value);
                Assert.Contains("<td>" + title + "p10</td>", b.Html);
                Assert.Single(Regex.Matches(b.Html, "admin_info_modify"));
                // Recycling also removed the original entry's king_info row, its vote and its
                // reply.
                Assert.Equal(0L, site.Sql("select (select count(*) from king_info where mat_no=?)+(select count(*) from king_vote where mid=?)+(select count(*) from king_reply where body=?)", mid, mid, mid));
            }
        }
    }
}
