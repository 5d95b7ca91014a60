/*
 * Lists the signed-in user's own king_info records in a paged DataGrid and lets the user delete
 * one. Page_Load calls the inherited UserCookie first and then Bind, which filters by the
 * inherited user_no. Paging also calls Bind. Deleting moves the record to a recycle table and
 * clears its replies and votes. Link and Format are row helpers that take a bound field value.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;

	public class user_info : pop_user {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;
		protected System.Web.UI.WebControls.DataGrid grid;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label CurrentPage;
		protected System.Web.UI.WebControls.Label PageCount1;
		protected string ad_title = "";


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack){
				UserCookie();
				Bind();
			}
		}

		private void Bind(){
			// Newest records come first (req_dt desc). Doubling single quotes keeps a quote in
			// user_no inside the string literal, and +"" turns a null user_no into an empty
			// string.
			dt1 = DAL.DA.dataTable ("select * from king_info where publisher='"+(user_no+"").Replace("'","''")+"' order by req_dt desc");
			grid.DataSource = dt1;
			grid.DataBind();
		}

		/// <summary>
		/// Builds the edit link. The value is passed as id, which user_info_modify uses as mat_no.
		/// </summary>
		public string Link(object a){
			return "<a href=user_info_modify.aspx?id="+ a +">修改</a>";
		}

		/// <summary>
		/// Cuts the text to 100 characters plus "...": a 150-character text becomes its first 100
		/// characters and an ellipsis. A null argument throws.
		/// </summary>
		public string Format(object a) {
			string r2=a.ToString();
			if (r2.Length>100) r2=r2.Substring (0,100)+"...";
			return r2;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.grid.ItemCreated += new DataGridItemEventHandler(this.grid_ItemCreated);
			this.grid.PageIndexChanged += new DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
			this.grid.DeleteCommand += new DataGridCommandEventHandler(this.grid_DeleteCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void grid_ItemCreated(object sender, DataGridItemEventArgs e) {
			// Header, footer and pager rows are skipped, because only data rows carry the delete
			// LinkButton.
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.EditItem) {
				// Assumes the fourth column (index 3) holds a LinkButton as its first control.
				// Moving that column makes the cast throw.
				TableCell tc = e.Item.Cells[3];
				LinkButton DeleteButton = (LinkButton)tc.Controls[0];
				// If the user cancels the client confirm, no postback happens, so DeleteCommand
				// runs only after the user agrees.
				DeleteButton.Attributes.Add("onclick","return confirm('确定删除选定记录吗?')");
				DeleteButton.Text = "删除";
			}
		}

		private void grid_DeleteCommand(object source, DataGridCommandEventArgs e) {
			// DataKeys holds the key of each row on the current page, and ItemIndex is
			// page-relative. The key is used below as mat_no.
			object mat = grid.DataKeys[e.Item.ItemIndex];
			// The row is copied into king_info_recycle first because the last statement deletes
			// it. Replies and votes that refer to it are removed in between.
			DAL.DA.excuteSql("insert into king_info_recycle(cla1_no,title,desp,req_dt,[check],publisher,hit,lastip) select cla1_no,title,desp,req_dt,[check],publisher,hit,lastip from king_info where mat_no=?", mat);
			DAL.DA.excuteSql("delete from king_reply where body=?", mat);
			DAL.DA.excuteSql("delete from king_vote where mid=?", mat);
			DAL.DA.excuteSql("delete from king_info where mat_no=?", mat);
			// Reloading the page with a plain GET rebinds the list without the deleted row.
			Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('user_info.aspx');</script>");
		}

		private void grid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Setting the page index does not change the rows by itself; Bind must run again to
			// refill the grid.
			grid.CurrentPageIndex = e.NewPageIndex;
			Bind();
		}

	}
}
