/*
 * Exercises the site's user pages end to end through a Browser, and checks both the returned HTML
 * and the rows or files left behind. Each test seeds rows with site.Sql and logs in by cookie
 * through site.As, or by posting the login form. It then posts the page's form and queries
 * king_user, king_info and related tables, or the files under site.WebRoot. Passwords are compared
 * as FormsAuthentication MD5 digests, so stored columns are checked against Md5 of the plain text.
 * NewUser and NewEntry create rows under fresh names, so each test's filtered queries only match
 * its own data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Web.Security;
using Xunit;

namespace teldanor.Tests
{
    /// <summary>
    /// xUnit gives every class in the "site" collection the same SiteFixture instance and runs
    /// those classes one after another, not in parallel.
    /// </summary>
    [Collection("site")]
    public class UserTests
    {
        private readonly SiteFixture site;
        public UserTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// HashPasswordForStoringInConfigFile returns the digest as a hex string. The register and
        /// profile tests compare the stored columns with this string exactly, so the pages must
        /// store the same format.
        /// </summary>
        private static string Md5(string s) { return FormsAuthentication.HashPasswordForStoringInConfigFile(s, "MD5"); }

        // A new user (unique name) in the database; a browser logged in as that user.
        private string NewUser(string pass = "pw")
        {
            string name = SiteFixture.Unique("u");
            // The password goes into the stone column as its MD5 digest. Mail and tel get fixed
            // values that ProfileShowsAndSavesMailTelAndNewPassword expects to see prefilled in
            // its form.
            site.Sql("insert into king_user(user_no,stone,mail,tel) values(?,?,'a@b.cn','123')", name, Md5(pass));
            return name;
        }

        /// <summary>
        /// Logs the browser in through the UserInfo cookie, the same cookie the login test reads
        /// back after a real login.
        /// </summary>
        private Browser As(string user) { return site.As("UserInfo", user); }

        private long NewEntry(string user, string title)
        {
            // Each entry gets a category of its own, and the insert below links to it through
            // max(cla1_no), the row just added. The entry is stored with [check]=1.
            site.Sql("insert into king_cla(cla1_name) values('c')");
            site.Sql("insert into king_info(cla1_no,title,desp,publisher,[check]) values((select max(cla1_no) from king_cla),?,'desp',?,1)", title, user);
            // Reads the new entry's id back as the largest mat_no. This relies on no other insert
            // into king_info coming between.
            return (long)site.Sql("select max(mat_no) from king_info");
        }

        // Posts the current page's form with a picture named fileName (or none: "").
        private static string Upload(Browser b, Dictionary<string, string> fields, string fileName)
        {
            // An empty name posts the src2 file field with no file name and zero bytes, as a form
            // submitted without a chosen picture would be.
            if (fileName == "") return b.PostFile(fields, "src2", "", new byte[0], "application/octet-stream");
            MemoryStream jpeg = new MemoryStream();
            // A blank 300×200 bitmap is encoded as real JPEG data. Only the file name changes
            // between tests, so a name like p.png sends JPEG bytes under a png extension.
            using (Bitmap bmp = new Bitmap(300, 200)) bmp.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
            return b.PostFile(fields, "src2", fileName, jpeg.ToArray(), "image/jpeg");
        }

        [Fact]
        public void RegisterStoresTheUserAndRefusesTakenNames()
        {
            string name = SiteFixture.Unique("r");
            using (Browser b = new Browser(site))
            {
                Dictionary<string, string> f = new Dictionary<string, string> { { "textbox1", name }, { "Textbox3", "secret" },
                    { "Textbox4", "secret" }, { "Textbox5", "r@x.cn" }, { "Textbox6", "555" }, { "Submit1", "注册" } };
                // Every PostBack here comes after a fresh Get of the form page, because PostBack
                // posts the page the browser has loaded.
                b.Get("reg.aspx");
                Assert.Contains("alert('注册成功，请登陆')", b.PostBack(f));
                // Both stone and pass2 must hold the MD5 of the password. Joining four columns
                // with '|' checks them all in one scalar query.
                Assert.Equal(Md5("secret") + "|" + Md5("secret") + "|r@x.cn|555", site.Sql("select stone||'|'||pass2||'|'||mail||'|'||tel from king_user where user_no=?", name));
                // Tries the name just registered and "guest". Each attempt must be refused with
                // the "already exists" alert.
                foreach (string taken in new[] { name, "guest" })
                {
                    b.Get("reg.aspx");
                    f["textbox1"] = taken;
                    Assert.Contains("alert('已存在此用户名", b.PostBack(f));
                }
                // A count of 1 over the just-registered name and 'guest' shows two things. The
                // name was not stored twice, and "guest" was refused even though no king_user row
                // holds it.
                Assert.Equal(1L, site.Sql("select count(*) from king_user where user_no in (?,'guest')", name));
            }
        }

        // Posted as a browser under Mono posts them, with no client-side check: the server's validators must stop the handler.
        [Fact]
        public void FormsWhoseValidatorsFailStoreNothing()
        {
            string name = SiteFixture.Unique("r");
            using (Browser b = new Browser(site))
            {
                b.Get("reg.aspx");
                // Textbox3 and Textbox4 differ ("one" and "two"), so the password-match validator
                // v5 must fail. The page must then render its message instead of registering.
                string html = b.PostBack(new Dictionary<string, string> { { "textbox1", name }, { "Textbox3", "one" },
                    { "Textbox4", "two" }, { "Textbox5", "r@x.cn" }, { "Textbox6", "555" }, { "Submit1", "注册" } });
                Assert.DoesNotContain("注册成功", html);
                Assert.Contains("<span id=\"v5\" style=\"color:Red;\">两次密码不一致</span>", html);
            }
            Assert.Equal(0L, site.Sql("select count(*) from king_user where user_no=?", name));
            string user = NewUser();
            using (Browser b = As(user))
            {
                b.Get("user_info_add.aspx");
                // An empty DropDownList1 leaves the category unchosen. The page must answer with
                // its category-required message and insert no king_info row.
                Assert.Contains("请选择分类", b.PostBack(new Dictionary<string, string> { { "DropDownList1", "" }, { "textbox1", "无分类" }, { "Freetextbox1", "正文" }, { "Submit1", "发布" } }));
            }
            Assert.Equal(0L, site.Sql("select count(*) from king_info where publisher=?", user));
            // The same check on the admin side: the AdminInfo cookie logs in as "admin", and
            // mismatched Password1 and Password2 must add no king_admin row.
            using (Browser b = site.As("AdminInfo", "admin"))
            {
                b.Get("admin_admin_add.aspx");
                Assert.DoesNotContain("添加成功", b.PostBack(new Dictionary<string, string> { { "Text1", name }, { "Password1", "one" }, { "Password2", "two" }, { "Submit1", "添加" } }));
            }
            Assert.Equal(0L, site.Sql("select count(*) from king_admin where username=?", name));
        }

        [Fact]
        public void LoginRefusesAWrongPasswordSetsTheCookieAndLogoutExpiresIt()
        {
            string name = NewUser("right");
            using (Browser b = new Browser(site))
            {
                // The wrong password is posted first and must give the failure alert. Only the
                // second, correct post should move the browser on to user_manage.aspx.
                foreach (string pass in new[] { "wrong", "right" })
                {
                    b.Get("user_login.aspx");
                    b.PostBack(new Dictionary<string, string> { { "Textbox1", name }, { "Textbox2", pass }, { "Submit1", "登录" } });
                    if (pass == "wrong") Assert.Contains("alert('登陆失败')", b.Html);
                }
                Assert.EndsWith("/user_manage.aspx", b.Address.AbsolutePath);
                Assert.Contains("UserNo=" + name, b.Cookies.GetCookies(new Uri(site.BaseUrl))["UserInfo"].Value);
                b.Get("user_loginout.aspx");
                // After logout the cookie jar must no longer hold UserInfo, so the server expired
                // it.
                Assert.Null(b.Cookies.GetCookies(new Uri(site.BaseUrl))["UserInfo"]);
                b.Get("user_info.aspx");
                Assert.EndsWith("/user_login.aspx", b.Address.AbsolutePath);
                // A hand-made UserInfo cookie carrying only UserNo, with empty GroupCode and
                // UserType, must still be sent back to the login page. A valid user name alone
                // does not log anyone in.
                b.Cookies.Add(new Uri(site.BaseUrl), new System.Net.Cookie("UserInfo", "UserNo=" + name + "&GroupCode=&UserType="));
                b.Get("user_info.aspx");
                Assert.EndsWith("/user_login.aspx", b.Address.AbsolutePath);
            }
        }

        [Fact]
        public void UserCentreGreetsTheUserAndLinksToTheUserPages()
        {
            string name = NewUser();
            using (Browser b = As(name))
            {
                string html = b.Get("user_manage.aspx");
                Assert.Contains("你好，<span style=color:red>" + name + "</span>", html);
                // The user centre must link to each of these five pages by relative href.
                foreach (string page in new[] { "user_user", "user_info", "user_info_add", "user_vote", "user_loginout" })
                    Assert.Contains("href=\"" + page + ".aspx\"", html);
            }
        }

        [Fact]
        public void ProfileShowsAndSavesMailTelAndNewPassword()
        {
            string name = NewUser("old");
            using (Browser b = As(name))
            {
                string html = b.Get("user_user.aspx");
                Assert.Contains("value=\"a@b.cn\"", html);
                Assert.Contains("value=\"123\"", html);
                // A second user loads the same profile page between b's Get and b's post. The row
                // check below then shows that b's save went to name's row, not the one loaded
                // last.
                using (Browser other = As(NewUser())) other.Get("user_user.aspx");
                // Only Textbox3 carries the new password here. The row check expects both stone
                // and pass2 to become its MD5.
                b.PostBack(new Dictionary<string, string> { { "Textbox3", "new" }, { "Textbox5", "n@b.cn" }, { "Textbox6", "999" }, { "Submit1", "保存" } });
                Assert.Contains("alert('修改成功！')", b.Html);
                Assert.Equal(Md5("new") + "|" + Md5("new") + "|n@b.cn|999", site.Sql("select stone||'|'||pass2||'|'||mail||'|'||tel from king_user where user_no=?", name));
            }
        }

        [Fact]
        public void OwnEntriesListNewestFirstAndDeleteMovesOneToTheRecycleBin()
        {
            string name = NewUser();
            long older = NewEntry(name, "旧作品");
            // Dating the older entry back to 2000-01-01 gives it an earlier req_dt than the entry
            // made next. The newest-first check then has a fixed order.
            site.Sql("update king_info set req_dt='2000-01-01' where mat_no=?", older);
            long newer = NewEntry(name, "新作品");
            // A vote and a reply tied to the newer entry; the checks after the click require the
            // delete to remove both.
            site.Sql("insert into king_vote(mid,publisher) values(?,'x')", newer);
            site.Sql("insert into king_reply(body,huifu) values(?,'r')", newer);
            // An entry by another user that must not show in this user's list.
            NewEntry(NewUser(), "别人的作品");
            using (Browser b = As(name))
            {
                string html = b.Get("user_info.aspx");
                Assert.DoesNotContain("别人的作品", html);
                Assert.True(html.IndexOf("新作品") < html.IndexOf("旧作品"));
                Assert.Contains("<a href=user_info_modify.aspx?id=" + older + ">修改</a>", html);
                // The delete answer must alert success and send the browser back to
                // user_info.aspx.
                Assert.Contains("alert('删除成功！');location.href=('user_info.aspx')", b.Click("新作品"));
            }
            Assert.Equal(0L, site.Sql("select count(*) from king_info where mat_no=?", newer));
            // Adds the vote and reply counts for the deleted entry; both must be zero.
            Assert.Equal(0L, site.Sql("select (select count(*) from king_vote where mid=?)+(select count(*) from king_reply where body=?)", newer, newer));
            // The deleted entry must reappear once in king_info_recycle, keeping its title and
            // publisher, while the older entry stays in king_info.
            Assert.Equal(1L, site.Sql("select count(*) from king_info_recycle where title='新作品' and publisher=?", name));
            Assert.Equal(1L, site.Sql("select count(*) from king_info where mat_no=?", older));
        }

        [Fact]
        public void PostingAnEntryWithAPictureWritesItsThumbnailAndShowsItOnTheHomePage()
        {
            string name = NewUser();
            site.Sql("insert into king_cla(cla1_name) values('c')");
            // The category id is read as a string so it can be posted as the DropDownList1 value.
            string cid = site.Sql("select max(cla1_no) from king_cla").ToString();
            using (Browser b = As(name))
            {
                b.Get("user_info_add.aspx");
                Upload(b, new Dictionary<string, string> { { "DropDownList1", cid }, { "textbox1", "带图作品" }, { "Freetextbox1", "正文" }, { "Submit1", "发布" } }, "p.jpg");
                Assert.Contains("alert('发布成功！')", b.Html);
                // The query only matches if the post stored ispic=1 and the chosen category. With
                // no match, spic is null and Path.Combine throws, failing the test.
                string spic = (string)site.Sql("select spic_path from king_info where publisher=? and title='带图作品' and desp='正文' and ispic=1 and cla1_no=?", name, cid);
                using (Image thumb = Image.FromFile(Path.Combine(site.WebRoot, spic)))
                    Assert.Equal(100, thumb.Width);
                // The full-size file's path is the thumbnail path with "/s" replaced by "/". For
                // example, x/sy.jpg maps to x/y.jpg. That file must exist as well.
                Assert.True(File.Exists(Path.Combine(site.WebRoot, spic.Replace("/s", "/"))));
                // The home page must show the thumbnail with a root-relative src.
                Assert.Contains("<img src='/" + spic + "'", b.Get("index.aspx"));
            }
        }

        [Fact]
        public void PictureOfAnotherKindIsRefused()
        {
            string name = NewUser();
            long mid = NewEntry(name, "原标题");
            using (Browser b = As(name))
            {
                b.Get("user_info_modify.aspx?id=" + mid);
                // The bytes are JPEG but the name ends in .png, so the page must refuse the upload
                // by its extension. The entry's title must stay as it was.
                Upload(b, new Dictionary<string, string> { { "DropDownList1", "1" }, { "textbox1", "改" }, { "freetextbox2", "x" }, { "Submit1", "保存" } }, "p.png");
                Assert.Contains("alert('对不起！请您选择jpg或者gif格式的图片！')", b.Html);
            }
            Assert.Equal("原标题", site.Sql("select title from king_info where mat_no=?", mid));
        }

        [Fact]
        public void EditingAnEntryUpdatesItAndANewPictureReplacesBothPaths()
        {
            string name = NewUser();
            long mid = NewEntry(name, "原标题");
            string cid = site.Sql("select cla1_no from king_info where mat_no=?", mid).ToString();
            site.Sql("insert into king_cla(cla1_name) values('c2')");
            string cid2 = site.Sql("select max(cla1_no) from king_cla").ToString();
            using (Browser b = As(name))
            {
                string html = b.Get("user_info_modify.aspx?id=" + mid);
                Assert.Contains("value=\"原标题\"", html);
                // The edit form must preselect the entry's current category and fill in its title
                // and body.
                Assert.Contains("<option selected=\"selected\" value=\"" + cid + "\">", html);
                Assert.Contains("desp</textarea>", html);
                // Saving with no picture moves the entry to cid2 and must leave ispic at 0.
                Upload(b, new Dictionary<string, string> { { "DropDownList1", cid2 }, { "textbox1", "新标题" }, { "freetextbox2", "新内容" }, { "Submit1", "保存" } }, "");
                Assert.Contains("alert('修改成功！');location.href=('user_info.aspx')", b.Html);
                Assert.Equal(cid2 + "|新标题|新内容|0", site.Sql("select cla1_no||'|'||title||'|'||desp||'|'||ispic from king_info where mat_no=?", mid));
                b.Get("user_info_modify.aspx?id=" + mid);
                // An upper-case .JPG extension must be accepted like .jpg. The save then sets the
                // picture fields and moves the entry back to cid.
                Upload(b, new Dictionary<string, string> { { "DropDownList1", cid }, { "textbox1", "图标题" }, { "freetextbox2", "图内容" }, { "Submit1", "保存" } }, "p.JPG");
                Assert.Contains("alert('修改成功！')", b.Html);
            }
            // The pic_path=replace(spic_path,'/s','/') condition requires the save to rewrite both
            // paths together, keeping the full-size path paired with its thumbnail.
            string spic = (string)site.Sql("select spic_path from king_info where mat_no=? and title='图标题' and desp='图内容' and ispic=1 and cla1_no=? and pic_path=replace(spic_path,'/s','/')", mid, cid);
            Assert.True(File.Exists(Path.Combine(site.WebRoot, spic)));
        }

        [Fact]
        public void OwnVotesLinkToTheirEntries()
        {
            string name = NewUser();
            // The entry belongs to "someone", so only the king_vote row below ties it to this
            // user. It still must appear in the user's vote list, linked by its mat_no.
            long mid = NewEntry("someone", "投过的作品");
            site.Sql("insert into king_vote(mid,publisher) values(?,?)", mid, name);
            using (Browser b = As(name))
                Assert.Contains("<a href=show.aspx?mid=" + mid + " target=_blan>投过的作品</a>", b.Get("user_vote.aspx"));
        }
    }
}
