/*
 * Exercises the public pages end to end through the Browser: entry and category pages, voting,
 * replies, the guestbook, info pages, uploads and the test pages. Each test seeds rows with
 * SiteFixture.Sql, mostly through Entry, which makes a new category and a checked entry so that
 * tests on the shared database do not see each other's rows. Pages are driven by GET and by
 * posting their forms back, and both the HTML and the stored rows are checked. Tests that need a
 * logged-in user take their Browser from site.As.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace teldanor.Tests
{
    [Collection("site")]
    public class PublicTests
    {
        private readonly SiteFixture site;
        public PublicTests(SiteFixture site) { this.site = site; }

        // hot: dated just ahead, so that the hot list (newest 12) surely holds it
        private long Entry(string title, int top1 = 0, bool hot = false)
        {
            site.Sql("insert into king_cla(cla1_name) values(?)", "类" + title);
            long cid = (long)site.Sql("select max(cla1_no) from king_cla");
            site.Sql("insert into king_info(cla1_no,title,desp,[check],top1,ispic,pic_path,votecount) values(?,?,'说明',1,?,0,'upimage/p.jpg',4)", cid, title, top1);
            long mid = (long)site.Sql("select max(mat_no) from king_info");
            // A req_dt two seconds ahead sorts the entry above rows stamped with the current time.
            if (hot) site.Sql("update king_info set req_dt=datetime('now','+2 seconds') where mat_no=?", mid);
            return mid;
        }

        [Fact]
        public void EntryPageShowsEntryVoteRepliesAndHotList()
        {
            long mid = Entry("入口作品");
            // With ispic set to 1, the page shows the picture above the description.
            site.Sql("update king_info set ispic=1 where mat_no=?", mid);
            long cid = (long)site.Sql("select cla1_no from king_info where mat_no=?", mid);
            // A reply's body column holds the id of the entry it belongs to.
            site.Sql("insert into king_reply(replyname,body,huifu) values('路人',?,'不错')", mid);
            site.Sql("insert into king_vote(mid,publisher) values(?,'voter1')", mid);
            using (Browser b = new Browser(site))
            {
                string html = b.Get("show.aspx?mid=" + mid);
                Assert.Contains("<h3>入口作品</h3>", html);
                Assert.Contains("<a href=sort.aspx?cid=" + cid + ">类入口作品</a>", html);
                Assert.Contains("<img src='upimage/p.jpg'><p></p>说明", html);
                Assert.Contains(">4</span>", html);
                Assert.Contains("<a href=vote.aspx?mid=" + mid + "&type=1>投票</a>", html);
                Assert.Contains("1．不错(路人", html);
            }
            // A second browser, logged in as the voter who already has a king_vote row, sees the
            // vote link turned into the already-voted label.
            using (Browser b = site.As("UserInfo", "voter1"))
                Assert.Contains("&type=1>已投票</a>", b.Get("show.aspx?mid=" + mid));
        }

        [Fact]
        public void ReplyIsStoredAndShown()
        {
            long mid = Entry("评论作品");
            using (Browser b = new Browser(site))
            {
                b.Get("show.aspx?mid=" + mid);
                // The form is posted back to show.aspx with its hidden fields; ReplyAd1$ is the
                // naming prefix of the reply control's inputs.
                b.PostBack(new Dictionary<string, string> { { "ReplyAd1$Text1", "题" }, { "ReplyAd1$Text2", "回复人" },
                    { "ReplyAd1$TEXTAREA1", "第一行\r\n第二行" }, { "ReplyAd1$Submit1", "提交" } });
                // The textarea's line break comes out as <br>, and the reply shows on both
                // show.aspx and show_reply.aspx.
                Assert.Contains("alert('提交成功！');location.href=('show.aspx?mid=" + mid + "')", b.Html);
                Assert.Contains("1．第一行<br>第二行(回复人", b.Get("show.aspx?mid=" + mid));
                Assert.Contains("1．第一行<br>第二行(回复人", b.Get("show_reply.aspx?mid=" + mid));
            }
        }

        [Fact]
        public void CategoryPageListsCheckedEntriesPaged()
        {
            long first = Entry("分类作品");
            long cid = (long)site.Sql("select cla1_no from king_info where mat_no=?", first);
            // Ten more entries dated far in the past sort behind the first, 11 in all. That pushes
            // the last one off the first page, and Row pages forward until it turns up.
            for (int i = 2; i <= 11; i++)
                site.Sql("insert into king_info(cla1_no,title,[check],req_dt) values(?,?,1,'2000-01-01')", cid, "分类作品" + i);
            // An unchecked entry in the same category must stay off every page.
            site.Sql("insert into king_info(cla1_no,title,[check]) values(?,'未审分类作品',0)", cid);
            using (Browser b = new Browser(site))
            {
                string html = b.Get("sort.aspx?cid=" + cid);
                Assert.Contains("<TD><a href=sort.aspx?cid=" + cid + ">类分类作品</a></TD>", html);
                Assert.Contains("<a href=show.aspx?mid=" + first + " target=_blank>分类作品</a>", html);
                Assert.Contains("vote.aspx?mid=" + first + "&type=2&cid=" + cid, html);
                Assert.DoesNotContain("分类作品11<", html);
                Assert.DoesNotContain("未审分类作品", html);
                b.Row("target=_blank>分类作品11</a>");
                // A cid with markup appended must not be echoed back as raw markup.
                Assert.DoesNotContain("<q>", b.Get("sort.aspx?cid=" + cid + "%3Cq%3E"));
            }
        }

        [Fact]
        public void VoteCountsOnceAndSendsTheBrowserBack()
        {
            long mid = Entry("投票作品");
            using (Browser b = site.As("UserInfo", "votebob"))
            {
                // The cid carries a quote and markup; the redirect uses cid=0 instead of echoing
                // it.
                Assert.Contains("alert('投票成功！');location.href=('sort.aspx?cid=0')", b.Get("vote.aspx?mid=" + mid + "&type=2&cid=%27%3Cq%3E"));
                // Repeat votes are refused. Type 1 returns to the entry page, and type 2 returns
                // to the category named by cid.
                Assert.Contains("您已对次投过票！');location.href=('show.aspx?mid=" + mid + "')", b.Get("vote.aspx?mid=" + mid + "&type=1"));
                Assert.Contains("您已对次投过票！');location.href=('sort.aspx?cid=9')", b.Get("vote.aspx?mid=" + mid + "&type=2&cid=9"));
                Assert.Contains("您已对次投过票！');location.href=('sort.aspx?cid=0')", b.Get("vote.aspx?mid=" + mid + "&type=2&cid=%27%3Cq%3E"));
                // Only one vote row is stored, and the count moves from Entry's 4 to 5.
                Assert.Equal(1L, site.Sql("select count(*) from king_vote where mid=? and publisher='votebob'", mid));
                Assert.Equal(5L, site.Sql("select votecount from king_info where mat_no=?", mid));
            }
        }

        [Fact]
        public void VoteWithoutLoginRedirectsToLogin()
        {
            long mid = Entry("未登录投票");
            // Redirects are off so the 302 itself can be checked.
            using (Browser b = new Browser(site, false))
            {
                HttpResponseMessage r = b.Send(new HttpRequestMessage(HttpMethod.Get, "vote.aspx?mid=" + mid + "&type=0"));
                Assert.Equal(HttpStatusCode.Found, r.StatusCode);
                Assert.EndsWith("user_login.aspx", r.Headers.Location.ToString());
                // The anonymous request stores no vote.
                Assert.Equal(0L, site.Sql("select count(*) from king_vote where mid=?", mid));
            }
        }

        [Fact]
        public void HotReplyAndVotePagesServeTheirParts()
        {
            // The title holds markup so the test can check that the hot lists HTML-encode it.
            long mid = Entry("热门<q>甲", hot: true);
            // top1 is 9 here. Though this entry is also dated as newest, the assertion below shows
            // the hot list leaves it out.
            Entry("置顶作品乙", 9, true);
            site.Sql("insert into king_reply(replyname,body,huifu) values('甲评',?,'甲好')", mid);
            using (Browser b = new Browser(site))
            {
                string html = b.Get("hot.aspx");
                Assert.Contains("<a href=show.aspx?mid=" + mid + " style=color:red;font-size:12px>热门&lt;q&gt;甲</a>", html);
                Assert.DoesNotContain("置顶作品乙", html);
                // show.aspx renders the same hot link with its style attribute quoted, unlike
                // hot.aspx.
                Assert.Contains("<a href=show.aspx?mid=" + mid + " style='color:red;font-size:12px'>热门&lt;q&gt;甲</a>", b.Get("show.aspx?mid=" + mid));
                Assert.Contains("1．甲好(甲评", b.Get("show_reply.aspx?mid=" + mid));
                html = b.Get("show_vote.aspx?mid=" + mid);
                Assert.Contains(">4</span>", html);
                Assert.Contains("<a href=vote.aspx?mid=" + mid + "&type=1>投票</a>", html);
            }
        }

        [Fact]
        public void GuestbookPagesWithButtonsAndJumpList()
        {
            // The oldest row is dated before every other, and ten newer ones follow, so it is
            // absent from the first page and appears only further on.
            site.Sql("insert into guest_book(name,title,addtime) values('老','最旧留言','1900-01-01 00:00:00')");
            long id = (long)site.Sql("select max(id) from guest_book");
            for (int i = 0; i < 10; i++) site.Sql("insert into guest_book(name,title,addtime) values('老','旧留言','1900-01-02 00:00:00')");
            // Two replies give the count of 2 at the end of the row.
            site.Sql("insert into guest_reply(body,huifu) values(?,'一'),(?,'二')", id, id);
            string row = "<a href=guest_show.aspx?id=" + id + " target=_blank>最旧留言</a></td><td>老</td><td>1900-01-01 00:00:00</td><td>2</td>";
            using (Browser b = new Browser(site))
            {
                Assert.DoesNotContain(row, b.Get("guest.aspx"));
                // After posting b4, the label shows current page equal to total pages, so b4 jumps
                // to the last page, where the oldest row sits.
                b.PostBack(new Dictionary<string, string>(), "b4");
                Assert.Contains(row, b.Html);
                string last = Regex.Match(b.Html, "<span id=\"CurrentPage\">第(\\d+)页").Groups[1].Value;
                Assert.Contains("共" + last + "页", b.Html);
                // Choosing 1 in the Lb_jp jump list goes back to the first page, where the oldest
                // row is absent.
                b.PostBack(new Dictionary<string, string> { { "Lb_jp", "1" } }, "Lb_jp");
                Assert.Contains("第1页", b.Html);
                Assert.DoesNotContain(row, b.Html);
            }
        }

        [Fact]
        public void GuestbookPostListsOnGuestPage()
        {
            using (Browser b = new Browser(site))
            {
                b.Get("guest_add.aspx");
                // The rich text content is checked below as stored verbatim, markup included.
                b.PostBack(new Dictionary<string, string> { { "TextBox2", "访客甲" }, { "RadioButtonList1", "女" }, { "Textbox3", "a@b.cn" },
                    { "textbox1", "新留言标题" }, { "freetextbox2", "<p>留言内容</p>" }, { "Submit1", "提交" } });
                Assert.Contains("alert('添加成功！');location.href=('guest.aspx')", b.Html);
                Assert.Equal("女", site.Sql("select sex from guest_book where title='新留言标题' and content='<p>留言内容</p>'"));
                Assert.Contains(">新留言标题</a></td><td>访客甲</td>", b.Get("guest.aspx"));
            }
        }

        [Fact]
        public void GuestEntryShowsRepliesAndTakesOneUpTo500Chars()
        {
            site.Sql("insert into guest_book(name,email,title,content) values('留客','k@x.cn','看留言','<b>正文</b>')");
            long id = (long)site.Sql("select max(id) from guest_book");
            site.Sql("insert into guest_reply(body,name,huifu) values(?,'admin','站长答')", id);
            using (Browser b = new Browser(site))
            {
                string html = b.Get("guest_show.aspx?id=" + id);
                Assert.Contains("标题：看留言", html);
                Assert.Contains("姓名：留客　email：k@x.cn", html);
                // The guest's own content is shown HTML-encoded rather than as markup.
                Assert.Contains("&lt;b&gt;正文&lt;/b&gt;", html);
                Assert.Contains("管理员回复: <br>站长答", html);
                // 501 characters is one over the limit: the page alerts, and no visitor reply row
                // is stored for this entry.
                b.PostBack(new Dictionary<string, string> { { "Textbox3", new string('长', 501) }, { "Submit1", "回复" } });
                Assert.Contains("字数超过500字)！');location.href=('guest_show.aspx?id=" + id + "')", b.Html);
                Assert.Equal(0L, site.Sql("select count(*) from guest_reply where body=? and name is null", id));
                b.PostBack(new Dictionary<string, string> { { "Textbox3", "网友说" }, { "Submit1", "回复" } });
                Assert.Contains("alert('添加成功！');location.href=('guest_show.aspx?id=" + id + "')", b.Html);
                Assert.Contains("1．网友说(", b.Get("guest_show.aspx?id=" + id));
            }
        }

        [Fact]
        public void InfoPagesAndContactForm()
        {
            using (Browser b = new Browser(site))
            {
                // Each of the four info pages carries the contact link.
                foreach (string p in new[] { "p_about", "p_mz", "p_link", "p_contactus" })
                    Assert.Contains("<a href=\"p_contactus.aspx\">联系我们</a>", b.Get(p + ".aspx"));
                Assert.Contains("是一个在线投票网站", b.Get("p_about.aspx"));
                Assert.Contains("与星河投票无关", b.Get("p_mz.aspx"));
                Assert.Contains("<div><a href=index.aspx>星河投票</a></div>", b.Get("p_link.aspx"));
                b.Get("p_contactus.aspx");
                // The message's line break is stored as <br>.
                b.PostBack(new Dictionary<string, string> { { "TextBox1", "联系人" }, { "TextBox2", "c@d.cn" },
                    { "TextBox3", "行一\r\n行二" }, { "Button1", "发送" } });
                Assert.Contains("alert('已经成功发送您的联系！", b.Html);
                Assert.Equal("行一<br>行二", site.Sql("select c_content from king_contactus where c_name='联系人'"));
            }
        }

        /// <summary>
        /// Loads the upload page for its form state, then posts the same three bytes as
        /// octet-stream under the given name, so only the file name differs between calls.
        /// </summary>
        private string Upload(Browser b, string name)
        {
            b.Get("UpLoad_img.aspx");
            return b.PostFile(new Dictionary<string, string> { { "btnUpload", "上传" } }, "src", name, new byte[] { 71, 73, 70 }, "application/octet-stream");
        }

        [Fact]
        public void UploadSavesPicturesAndRefusesOtherFiles()
        {
            using (Browser b = new Browser(site))
            {
                // The saved name is read from the script the page writes back. The file is deleted
                // after the check so it does not stay in upimage.
                string saved = Regex.Match(Upload(b, "pic.gif"), @"arr\['filename'\]='([^']+\.gif)'").Groups[1].Value;
                string file = Path.Combine(site.WebRoot, "upimage", saved);
                Assert.True(saved != "" && File.Exists(file), b.Html);
                File.Delete(file);
                // A .txt name is refused with an alert.
                Assert.Contains("alert('对不起！请您选择jpg或者gif格式的图片！')", Upload(b, "doc.txt"));
            }
        }

        [Fact]
        public void TestPagesShowSiteNameAndLabel()
        {
            using (Browser b = new Browser(site))
            {
                // test1's time label renders empty.
                Assert.Contains("<body>星河投票</body>", b.Get("webUI/test.aspx"));
                Assert.Contains("<span id=\"lblTime\"></span>", b.Get("webUI/test1.aspx"));
            }
        }
    }
}
