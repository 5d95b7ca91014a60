/*
 * Lists every king_reply row in a paged DataGrid, newest Replytime first, and lets each row be
 * deleted by its sysid. Format shortens text to 50 characters. Topic turns a king_info key into a
 * link whose label is up to 20 characters of that row's title, HTML-encoded. A delete ends with an
 * alert and a reload, which binds the list again.
 */
namespace teldanor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DAL;
	using app;

	/// <summary>
	///	admin_reply 的摘要说明。
	/// </summary>
    public class admin_reply : pop_admin
    {
        protected DataGrid grid;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
                Bind();
            }
        }

        private void Bind()
        {
            // Binding the whole ordered table lets the DataGrid's own paging pick the rows of the
            // current page.
            dt1 = DA.dataTable("select * from king_reply order by Replytime desc");
            grid.DataSource = dt1;
            grid.DataBind();
        }

        public string Format(object a)
        {
            string c;
            c = a.ToString();
            // A 70-character reply shows as its first 50 characters plus an ellipsis, 53
            // characters in all.
            if (c.Length > 50) c = c.Substring(0, 50) + "...";
            return c;
        }
        public string Topic(object a)
        {
            // mid(title,1,20) keeps at most the first 20 characters in the query itself.
            // HtmlEncode makes any markup in the title display as text inside the link.
            return "<a href=# target=_blank>" + HttpUtility.HtmlEncode(APP2.getString("select mid(title,1,20) as title2 from king_info where mat_no=" + a.ToString() + "")) + "</a>";
        }
        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }


        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.grid.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grid_ItemCreated);
            this.grid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
            this.grid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grid_DeleteCommand);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void grid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            // For this grid the data key is sysid, read by the row's position on the current page.
            string sysid = grid.DataKeys[e.Item.ItemIndex].ToString();
            string sql = "delete from king_reply where sysid=" + sysid + "";
            DA.excuteSql(sql);
            Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('admin_reply.aspx');</script>");

        }

        private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            grid.CurrentPageIndex = e.NewPageIndex;
            // Binding again after the index change is what makes the grid display the new page.
            Bind();
        }

        private void grid_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.SelectedItem)
            {
                TableCell MyTableCell;
                // Only data rows reach this point. The cast expects the first control of the sixth
                // cell to be the delete LinkButton, which gets the label and confirm prompt.
                MyTableCell = e.Item.Cells[5];

                LinkButton lb = (LinkButton)MyTableCell.Controls[0];
                lb.Attributes.Add("onclick", "return confirm('确定删除选定记录吗?')");
                lb.Text = "删除";

            }


        }
    }
}
