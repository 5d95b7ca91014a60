/*
 * Lists guest_book entries, newest first, in a DataGrid with its own pager: first, prev, next and
 * last link buttons, a page-number drop-down and a page label. LbNews loads and binds the table
 * and refreshes the label. JpData rebuilds the drop-down from the grid's PageCount, so it must run
 * after LbNews has bound. Deleting an entry also deletes its guest_reply rows. LbNews_Edit and
 * Link build anchor HTML for a title link and a reply link.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace teldanor
{
    public class admin_guest : pop_admin
    {
        protected System.Web.UI.WebControls.DataGrid LbNews_Article;
        protected System.Web.UI.WebControls.LinkButton b1;
        protected System.Web.UI.WebControls.LinkButton b2;
        protected System.Web.UI.WebControls.LinkButton b3;
        protected System.Web.UI.WebControls.LinkButton b4;
        protected System.Web.UI.WebControls.Label CurrentIndex1;
        protected System.Web.UI.WebControls.Label PageCount1;
        protected System.Web.UI.WebControls.Label CurrentPage;
        protected System.Web.UI.WebControls.DropDownList Lb_jp;
        protected System.Data.OleDb.OleDbDataReader rd;
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
                this.LbNews("def");
                this.JpData(-1);
            }
        }

        /// <summary>
        /// def is the 1-based page to select, or -1 for none. With PageCount 3 the list holds 1, 2,
        /// 3; FindByValue returns null for a def outside that range, and setting Selected then
        /// throws.
        /// </summary>
        private void JpData(int def)
        {
            ArrayList datapage = new ArrayList();
            for (int i = 1; i < LbNews_Article.PageCount + 1; i++)
            {
                datapage.Add(i);
            }
            Lb_jp.DataSource = datapage;
            Lb_jp.DataBind();
            if (def != -1)
            {
                Lb_jp.Items.FindByValue(def.ToString()).Selected = true;
            }
        }


        public void PageButtonClick(object sender, EventArgs e)
        {
            // The clicked button's CommandArgument picks the move; any other argument leaves the
            // index unchanged.
            string arg = ((LinkButton)sender).CommandArgument;
            switch (arg)
            {
                case "next":
                    // next and prev stay within 0 to PageCount-1; last and first jump directly.
                    // With PageCount 5 and index 4, next does nothing.
                    if (LbNews_Article.CurrentPageIndex < (LbNews_Article.PageCount - 1))
                        LbNews_Article.CurrentPageIndex += 1;
                    break;
                case "prev":
                    if (LbNews_Article.CurrentPageIndex > 0)
                        LbNews_Article.CurrentPageIndex -= 1;
                    break;
                case "last":
                    LbNews_Article.CurrentPageIndex = LbNews_Article.PageCount - 1;
                    break;
                case "first":
                    LbNews_Article.CurrentPageIndex = 0;
                    break;
            }
            // def is 1-based to match the drop-down values. The grid is rebound before JpData, so
            // PageCount reflects the current data.
            int def = LbNews_Article.CurrentPageIndex + 1;
            this.LbNews("def");
            this.JpData(def);
        }
        // 数据绑定
        private void LbNews(string ShowType)
        {

            string sqlstr = "";
            // Only "def" sets a query, and every caller in this class passes "def".
            if (ShowType == "def")
                sqlstr = "select * from guest_book order by addtime desc";
            try
            {

                dt1 = DAL.DA.dataTable(sqlstr);
                LbNews_Article.DataSource = dt1;
                LbNews_Article.DataBind();
                //显示翻页信息
                this.CurrentPage.Text = "第" + (LbNews_Article.CurrentPageIndex + 1) + "页";
                this.CurrentPage.Text = CurrentPage.Text + "/共" + LbNews_Article.PageCount + "页";

            }
            catch (System.Data.OleDb.OleDbException ex)
            {
                // Only OleDbException is caught, and its full text is written into the response;
                // other exceptions propagate.
                Response.Write(ex.ToString());
            }
        }

        public string LbNews_Edit(object a, object b)
        {
            // The title is HTML-encoded before it becomes link text, and b is appended as the id
            // query value of guest_show.aspx.
            string title = HttpUtility.HtmlEncode(a.ToString());
            return "<a href=guest_show.aspx?id=" + b.ToString() + " target=_blank>" + title + "</a>";
        }
        public string Link(object a)
        {
            // a becomes the id value that admin_guest_reply.aspx reads through BookId.
            return "<a href=admin_guest_reply.aspx?id=" + a.ToString() + " target=_blank>回复</a>";
        }



        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.LbNews_Article.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.LbNews_Article_ItemCreated);
            this.LbNews_Article.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LbNews_Article_PageIndexChanged);
            this.LbNews_Article.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LbNews_Article_DeleteCommand);
            this.Lb_jp.SelectedIndexChanged += new System.EventHandler(this.Lb_jp_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        private void LbNews_Article_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            // Replies are matched on body equal to the entry id, so deleting the entry first does
            // not change which replies are removed.
            int bookId = int.Parse(LbNews_Article.DataKeys[e.Item.ItemIndex].ToString());
            string sqlString = "delete from guest_book WHERE id = " + bookId + "";
            string sqlString2 = "delete from guest_reply where body=" + bookId + "";
            DAL.DA.excuteSql(sqlString);
            DAL.DA.excuteSql(sqlString2);
            Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功');location.href=('admin_guest.aspx');</script>");

        }

        private void LbNews_Article_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == (ListItemType.Item) || e.Item.ItemType == (ListItemType.AlternatingItem) || e.Item.ItemType == (ListItemType.EditItem))
            {
                // Column 3 must hold the delete LinkButton; header, footer and pager items are
                // excluded above.
                TableCell tc = e.Item.Cells[3];
                LinkButton lb;
                lb = (LinkButton)tc.Controls[0];
                lb.Attributes.Add("onclick", "return confirm('确定删除选定记录吗?')");
                lb.Text = "删除";
            }
        }

        private void Lb_jp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down text is the 1-based page number, so 1 is subtracted. The drop-down is
            // not rebuilt here, so it keeps the selection just made.
            LbNews_Article.CurrentPageIndex = int.Parse(Lb_jp.SelectedItem.Text.Trim()) - 1;
            LbNews("def");
        }

        private void LbNews_Article_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // This path rebinds without calling JpData, so the drop-down keeps its previous
            // selection.
            this.LbNews_Article.CurrentPageIndex = e.NewPageIndex;
            LbNews("def");
        }
    }
}
