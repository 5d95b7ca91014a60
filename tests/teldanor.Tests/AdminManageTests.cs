/*
 * End-to-end checks of the admin management pages, driven through a Browser against the site the
 * site collection shares. Each test seeds rows through site.Sql with positional ? values and tags
 * its data with a value from SiteFixture.Unique, so its asserts match only its own rows. It then
 * drives the pages as admin and reads the tables back to check what the page changed. Tests that
 * edit the king_setup texts run inside KeepSetup, so later tests see the seeded values.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace teldanor.Tests
{
    [Collection("site")]
    public class AdminManageTests
    {
        private readonly SiteFixture site;
        public AdminManageTests(SiteFixture site) { this.site = site; }

        private Browser Admin() { return site.As("AdminInfo", "admin"); }

        private static string U() { return SiteFixture.Unique(""); }

        private long Count(string sql, params object[] values) { return (long)site.Sql(sql, values); }

        [Fact]
        public void RecycleBinSearchesRestoresAndDeletes()
        {
            string u = U();
            // The two recycle rows differ only in their title suffix, so the test can check that
            // the keyword search keeps one and drops the other.
            site.Sql("insert into king_info_recycle(cla1_no,title,desp,publisher) values(1,?,'d','bob'),(1,?,'d','bob')", u + "甲", u + "乙");
            using (Browser b = Admin())
            {
                Assert.Contains(u + "乙", b.Get("admin_recycle.aspx"));
                b.PostBack(new Dictionary<string, string> { { "keyword", u + "甲" }, { "Submit", "搜索" } });
                Assert.Contains(u + "甲", b.Html);
                Assert.DoesNotContain(u + "乙", b.Html);
                // Clicking 甲's row uses its default link, restore, which moves the entry back into
                // king_info; the list reloaded below must no longer show it.
                Assert.Contains("alert('还原成功！')", b.Click(u + "甲"));
                Assert.Equal(1L, Count("select count(*) from king_info where title=?", u + "甲"));
                b.Get("admin_recycle.aspx");
                Assert.DoesNotContain(u + "甲", b.Html);
                // Index 1 takes the row's second link, delete; the checks below show the row has
                // left the bin and was not restored.
                Assert.Contains("alert('删除成功！')", b.Click(u + "乙", 1));
                Assert.Equal(0L, Count("select count(*) from king_info_recycle where title like ?", u + "%"));
                Assert.Equal(0L, Count("select count(*) from king_info where title=?", u + "乙"));
            }
        }

        [Fact]
        public void RepliesListNewestFirstWithTheEntryTitleAndDelete()
        {
            string u = U();
            // The <q> in the title checks that the reply list HTML-encodes the entry title.
            site.Sql("insert into king_info(cla1_no,title,desp) values(1,?,'d')", "<q>题" + u);
            long mid = (long)site.Sql("select max(mat_no) from king_info");
            // king_reply keeps the entry id in body and the reply text in huifu; the two fixed
            // times make 新 the newer reply, which must be listed first.
            site.Sql("insert into king_reply(replyname,body,huifu,replytime) values('ann',?,?,'2030-01-01 10:00:00'),('ann',?,?,'2030-01-02 10:00:00')", mid, "旧" + u, mid, "新" + u);
            using (Browser b = Admin())
            {
                string html = b.Get("admin_reply.aspx");
                Assert.Contains("<td>新" + u + "</td><td><a href=# target=_blank>&lt;q&gt;题" + u + "</a></td>", html);
                Assert.True(html.IndexOf("新" + u) < html.IndexOf("旧" + u));
                Assert.Contains("alert('删除成功！')", b.Click("旧" + u));
                Assert.Equal(0L, Count("select count(*) from king_reply where huifu=?", "旧" + u));
                Assert.Equal(1L, Count("select count(*) from king_reply where huifu=?", "新" + u));
            }
        }

        [Fact]
        public void VotesListWithTheEntryTitleAndDelete()
        {
            string u = U();
            site.Sql("insert into king_info(cla1_no,title,desp) values(1,?,'d')", "票" + u);
            long mid = (long)site.Sql("select max(mat_no) from king_info");
            site.Sql("insert into king_vote(mid,publisher) values(?,?)", mid, "v" + u);
            using (Browser b = Admin())
            {
                b.Get("admin_vote.aspx");
                // b.Row looks for the listed row by this markup: the entry title, then the voter
                // name.
                b.Row("<td>票" + u + "</td><td>v" + u + "</td>");
                Assert.Contains("alert('删除成功！')", b.Click("v" + u));
                Assert.Equal(0L, Count("select count(*) from king_vote where publisher=?", "v" + u));
            }
        }

        [Fact]
        public void UsersAreListedModifiedAndDeleted()
        {
            string u = "u" + U();
            // stone holds the password hash; OLDHASH shows whether a save kept the hash or
            // replaced it.
            site.Sql("insert into king_user(user_no,stone,mail) values(?,'OLDHASH','old@x.com')", u);
            long id = (long)site.Sql("select user_id from king_user where user_no=?", u);
            using (Browser b = Admin())
            {
                b.Get("admin_user.aspx");
                b.Row("<td>" + u + "</td><td><a href=admin_user_modify.aspx?id=" + id + ">修改</a>");
                Assert.Contains("value=\"old@x.com\"", b.Get("admin_user_modify.aspx?id=" + id));
                // A blank Password1 leaves the hash unchanged, while the mail is still saved.
                b.PostBack(new Dictionary<string, string> { { "Text3", "new@x.com" }, { "Password1", "" }, { "Submit1", "修改" } });
                Assert.Contains("alert('修改成功！')", b.Html);
                Assert.Equal("OLDHASH", site.Sql("select stone from king_user where user_id=?", id));
                Assert.Equal("new@x.com", site.Sql("select mail from king_user where user_id=?", id));
                b.Get("admin_user_modify.aspx?id=" + id);
                b.PostBack(new Dictionary<string, string> { { "Text3", "new@x.com" }, { "Password1", "admin" }, { "Password2", "admin" }, { "Submit1", "修改" } });
                // This is the value AdminTests stores for the password admin, so a filled-in
                // password is hashed the same way as admin passwords.
                Assert.Equal("21232F297A57A5A743894A0E4A801FC3", site.Sql("select stone from king_user where user_id=?", id));
                b.Get("admin_user.aspx");
                Assert.Contains("alert('删除成功！')", b.Click("<td>" + u + "</td>"));
                Assert.Equal(0L, Count("select count(*) from king_user where user_no=?", u));
            }
        }

        [Fact]
        public void GuestbookAdminRepliesOnceAndDeletesWithReplies()
        {
            string u = U();
            site.Sql("insert into guest_book(name,title,content,email) values('gn',?,'<q>gc','g@x')", "留" + u);
            long id = (long)site.Sql("select max(id) from guest_book");
            site.Sql("insert into guest_reply(body,huifu) values(?,'网友说')", id);
            // A browser without the AdminInfo cookie must land on the login page for both the list
            // and the reply page.
            using (Browser b = new Browser(site))
                foreach (string page in new[] { "admin_guest.aspx", "admin_guest_reply.aspx?id=" + id })
                {
                    b.Get(page);
                    Assert.EndsWith("/admin_login.aspx", b.Address.AbsolutePath);
                }
            using (Browser b = Admin())
            {
                Assert.Contains("<a href=admin_guest_reply.aspx?id=" + id + " target=_blank>回复</a>", b.Get("admin_guest.aspx"));
                Assert.Contains("网友说", b.Get("admin_guest_reply.aspx?id=" + id));
                // The guest's <q> content comes back encoded.
                Assert.Contains("内容：&lt;q&gt;gc", b.Html);
                b.PostBack(new Dictionary<string, string> { { "Textbox3", "第一" }, { "Submit1", "回复" } });
                Assert.Contains("alert('添加成功！')", b.Html);
                Assert.Contains("第一</textarea>", b.Get("admin_guest_reply.aspx?id=" + id));
                // A second reply updates the admin's existing reply instead of adding one, as 修改成功
                // and the single admin row counted below show; the line break is shown as <br>.
                b.PostBack(new Dictionary<string, string> { { "Textbox3", "第二\r\n行" }, { "Submit1", "回复" } });
                Assert.Contains("alert('修改成功！')", b.Html);
                Assert.Contains("管理员回复: <br>第二<br>行", b.Get("admin_guest_reply.aspx?id=" + id));
                Assert.Equal(1L, Count("select count(*) from guest_reply where body=? and name='admin'", id));
                b.Get("admin_guest.aspx");
                // Deleting the message also removes the guest_reply rows whose body holds its id.
                Assert.Contains("alert('删除成功')", b.Click("留" + u));
                Assert.Equal(0L, Count("select count(*) from guest_reply where body=?", id));
                Assert.Equal(0L, Count("select count(*) from guest_book where id=?", id));
            }
        }

        [Fact]
        public void ContactMessagesListNewestFirstAndDelete()
        {
            string u = U();
            site.Sql("insert into king_contactus(c_name,c_email,c_content,c_date) values(?,'a@x','旧','2030-01-01'),(?,'b@x','新','2030-01-02')", "甲" + u, "乙" + u);
            using (Browser b = Admin())
            {
                string html = b.Get("admin_contactus.aspx");
                // IndexOf(乙) > 0 makes sure 乙 is on the page; if 甲 were missing, its IndexOf of -1
                // would fail the second comparison. So both rows must appear, with the newer 乙
                // first.
                Assert.True(html.IndexOf("乙" + u) > 0 && html.IndexOf("乙" + u) < html.IndexOf("甲" + u));
                Assert.Contains("alert('删除成功！')", b.Click("甲" + u));
                Assert.Equal(0L, Count("select count(*) from king_contactus where c_name=?", "甲" + u));
                Assert.Equal(1L, Count("select count(*) from king_contactus where c_name=?", "乙" + u));
            }
        }

        // Site texts change what the public pages show; each test puts the seeded row back.
        private void KeepSetup(Action test)
        {
            // Each of the seven columns is read on its own before the test and written back in
            // finally, even when an assert throws.
            object[] row = new object[7];
            string[] cols = { "sitename", "sitetitle", "webmastername", "webmasteremail", "siteplacard", "sitefriends", "copyright" };
            for (int i = 0; i < 7; i++) row[i] = site.Sql("select " + cols[i] + " from king_setup");
            try { test(); }
            finally { site.Sql("update king_setup set " + string.Join("=?,", cols) + "=?", row); }
        }

        [Fact]
        public void SetupSavesTheSiteNameThatTheHomePageShows()
        {
            KeepSetup(() =>
            {
                string u = U();
                using (Browser b = Admin())
                {
                    string form = b.Get("admin_setup.aspx");
                    Assert.Contains("value=\"" + site.Sql("select sitename from king_setup") + "\"", form);
                    // Only SiteName changes. The other three fields are copied back from the form,
                    // HTML-decoded because their value attributes are encoded, so posting the
                    // shown values keeps them.
                    Dictionary<string, string> shown = new Dictionary<string, string> { { "SiteName", "名" + u }, { "cmdSave", "保存" } };
                    foreach (string f in new[] { "SiteTitle", "WebmasterName", "WebmasterEmail" })
                        shown[f] = WebUtility.HtmlDecode(Regex.Match(form, "name=\"" + f + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
                    b.PostBack(shown);
                    Assert.Contains("alert('保存成功！')", b.Html);
                    Assert.Equal("名" + u, site.Sql("select sitename from king_setup"));
                    b.PostBack(new Dictionary<string, string> { { "SiteName", "站" + u }, { "SiteTitle", "题" + u }, { "WebmasterName", "wm" }, { "WebmasterEmail", u + "@x.com" }, { "cmdSave", "保存" } });
                    Assert.Contains("alert('保存成功！')", b.Html);
                    Assert.Equal(u + "@x.com", site.Sql("select webmasteremail from king_setup"));
                    // The home page title follows the saved site name.
                    Assert.Contains("<title>站" + u + "</title>", b.Get("index.aspx"));
                }
            });
        }

        [Fact]
        public void PlacardLinksAndCopyrightAreSavedAndShown()
        {
            KeepSetup(() =>
            {
                string u = U();
                using (Browser b = Admin())
                {
                    foreach (string p in new[] { "placard", "link", "copyright" })
                    {
                        // Each editor renders as a textarea. Its HTML is saved as typed, shown
                        // encoded inside the editor and shown raw on the home page.
                        Assert.Contains("</textarea>", b.Get("admin_" + p + ".aspx"));
                        b.PostBack(new Dictionary<string, string> { { "FreeTextBox1", "<b>" + p + u + "</b>" }, { "Submit1", "保存" } });
                        Assert.Contains("alert('修改成功！')", b.Html);
                        Assert.Contains("&lt;b&gt;" + p + u, b.Get("admin_" + p + ".aspx"));
                    }
                    string home = b.Get("index.aspx");
                    Assert.Contains("<b>placard" + u + "</b>", home);
                    Assert.Contains("<b>copyright" + u + "</b>", home);
                    // The friends links are checked in king_setup, not on the home page.
                    Assert.Equal("<b>link" + u + "</b>", site.Sql("select sitefriends from king_setup"));
                }
            });
        }
    }
}
