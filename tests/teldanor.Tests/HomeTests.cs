/*
 * Checks the rendered home page against rows seeded straight into the database, and checks the
 * skin drop-down's postback. The data test inserts a category, a checked picture entry, an
 * unchecked entry and vote rows, then looks for each in the HTML. The skin test posts the
 * drop-down back, then checks that a later plain GET from the same Browser still carries the
 * chosen stylesheet.
 */
using System.Collections.Generic;
using Xunit;

namespace teldanor.Tests
{
    [Collection("site")]
    public class HomeTests
    {
        private readonly SiteFixture site;
        public HomeTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void HomePageShowsEntriesCategoriesLeadersAndHonourMembers()
        {
            site.Sql("insert into king_cla(cla1_name) values('风景摄影')");
            long cid = (long)site.Sql("select max(cla1_no) from king_cla");
            site.Sql("insert into king_info(cla1_no,title,desp,publisher,[check],ispic,spic_path,votecount) values(?,'湖光山色','desp','alice',1,1,'upimage/s9.jpg',7)", cid);
            long mid = (long)site.Sql("select max(mat_no) from king_info");
            site.Sql("insert into king_info(cla1_no,title,desp,publisher,[check]) values(?,'未审核作品','desp','bob',0)", cid);
            // Two votes by one publisher and one by another. The honour list shows the first with
            // a count of 2 and leaves out the publisher with a single vote.
            site.Sql("insert into king_vote(mid,publisher) values(?,'honoured'),(?,'honoured'),(?,'once')", mid, mid, mid);
            using (Browser b = new Browser(site))
            {
                string html = b.Get("index.aspx");
                Assert.Contains("<title>星河投票</title>", html);
                Assert.Contains("欢迎参加投票！", html);
                Assert.Contains("版权所有 星河投票", html);
                Assert.Contains("<a href=sort.aspx?cid=" + cid + ">风景摄影</a>", html);
                Assert.Contains("<strong>湖光山色</strong>", html);
                // The votecount of 7 seeded above.
                Assert.Contains(">7</span>", html);
                // The stored spic_path has no leading slash; the page prefixes one to make it
                // root-relative.
                Assert.Contains("<A href=show.aspx?mid=" + mid + " target='_blank'><img src='/upimage/s9.jpg'", html);
                Assert.DoesNotContain("未审核作品", html);
                Assert.Contains("<td width=50%>honoured</td><td>2</td>", html);
                Assert.DoesNotContain("<td width=50%>once</td>", html);
            }
        }

        [Fact]
        public void SkinSwitchChangesTheStylesheet()
        {
            using (Browser b = new Browser(site))
            {
                Assert.Contains("href=\"css/blue.css\"", b.Get("index.aspx"));
                // Naming the drop-down as __EVENTTARGET mimics its autopostback. The new
                // stylesheet must appear in the postback response and again on a fresh GET, so the
                // choice outlives the request.
                b.PostBack(new Dictionary<string, string> { { "header1$ddl_css", "css/green.css" } }, "header1$ddl_css");
                Assert.Contains("href=\"css/green.css\"", b.Html);
                Assert.Contains("href=\"css/green.css\"", b.Get("index.aspx"));
            }
        }
    }
}
