/*
 * Lists king_info rows in a paged DataGrid, with an optional title search. Deleting a row copies
 * it into king_info_recycle, removes its reply and vote rows, and then removes the row itself. The
 * first load calls AdminCookie and then Bind("def"). The Submit button and page changes call Bind
 * again, which uses the search query whenever the keyword request value is non-empty. Link, Format
 * and Check are public helpers that turn a row value into display text.
 */
namespace teldanor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DAL;


	/// <summary>
	///	admin_info 的摘要说明。
	/// </summary>
	public class admin_info : pop_admin {

        protected DataGrid grid;
		protected int page1 = 0;
		protected int c1 = 0;
		protected System.Web.UI.WebControls.TextBox keyword;
		protected System.Web.UI.WebControls.Button Submit;
		protected string b1="";
		protected string b2="";
		protected string b3="";
		protected string pot1="";
		protected string areaid="";

		private void Page_Load(object sender, System.EventArgs e) {

			if(!Page.IsPostBack) {
				AdminCookie(); 
				Bind("def");
			}	
		}

		private void Bind (string b) {
			string a = "";
			if(b=="def"){
				a="select * from king_info";
			}
			else{
				// Any value other than "def" builds a LIKE filter from the keyword request value.
				// Prefixing "" turns a missing value into an empty string, and doubling each
				// single quote keeps it inside the SQL literal, so O'Neil becomes O''Neil.
				a="select * from king_info where  title like '%" + ("" + Request["keyword"]).Replace("'", "''") + "%'";
			}
			grid.DataSource = DA.dataTable(a);
			grid.DataBind();
        }

		/// <summary>
		/// Builds the edit link for a row id and appends pot1 as the cityid query value.
		/// </summary>
		public string Link (object a){
			return "<a href=admin_info_modify.aspx?id=" + a.ToString() + "&cityid="+ pot1 +">修改</a>";
		}
		public string Format(object a)
		{
			string c;
			c=a.ToString();
			// Text longer than 100 characters is cut to its first 100 and followed by an ellipsis,
			// so a 130-character description shows as 103 characters.
			if (c.Length>100) c=c.Substring(0,100) + "...";
			return c;
		}
		public string Check (object a) {
			string status;
				status="";
				// Maps "1" and "0" to the reviewed and unreviewed labels; any other value yields
				// an empty string.
				if(a.ToString()=="1") status="已审核";
				else if (a.ToString()=="0") status="未审核";
			return status;
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e) {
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
		private void InitializeComponent() {    
			Submit.Click += new System.EventHandler(Submit_Click);
			this.grid.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grid_ItemCreated);
			this.grid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
			this.grid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grid_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grid_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType== ListItemType.Item || e.Item.ItemType== ListItemType.AlternatingItem || e.Item.ItemType== ListItemType.SelectedItem)
			{
				TableCell MyTableCell; 
				// Only data rows reach this point. The cast expects the first control of the
				// seventh cell to be the delete LinkButton, and the confirm prompt lets the user
				// cancel the postback in the browser.
				MyTableCell =e.Item.Cells[6];

				LinkButton lb=(LinkButton)MyTableCell.Controls[0];
				lb.Attributes.Add("onclick","return confirm('确定删除选定记录吗?')");
				lb.Text="删除";
			}
		}

		private void grid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// DataKeys is indexed by the row's position on the current page and gives the key used
			// as mat_no.
			string mat=grid.DataKeys[e.Item.ItemIndex].ToString();
			string sql="insert into king_info_recycle(cla1_no,title,desp,req_dt,[check],publisher,hit,lastip) select  cla1_no,title,desp,req_dt,[check],publisher,hit,lastip from king_info where  mat_no=" + mat  +"";
			string sql2="delete from king_info where mat_no=" + mat + "";
			string sql3="delete from king_vote where mid="+ mat +"";
			string sql4="delete from king_reply where body="+ mat +"";
			// The copy into king_info_recycle runs before the king_info delete so the row still
			// exists to be copied. Replies and votes keyed by the same number are removed in
			// between.
			DA.excuteSql(sql);
			DA.excuteSql(sql4);
			DA.excuteSql(sql3);
			DA.excuteSql(sql2);
			// The alert is followed by a reload of admin_info.aspx, which binds the grid again
			// without the deleted row.
			Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('admin_info.aspx');</script>");
				
		}

		private void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void Submit_Click(object sender, System.EventArgs e)
		{
				Bind("search");
		}

		private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			grid.CurrentPageIndex = e.NewPageIndex;
			// The grid must be bound again after the page index changes. The query kind is chosen
			// again from the keyword, so a search result keeps its filter while paging.
			Bind(("" + Request["keyword"]) == "" ? "def" : "search");
		}
	}
}
