/*
 * Lists, in a paged DataGrid, the votes the signed-in user has cast: the king_vote rows whose
 * publisher is user_no. Title and Format are row helpers. Title looks up the voted record's title
 * and links to it on show.aspx.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;

	public class user_vote : pop_user {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;
		protected System.Web.UI.WebControls.DataGrid grid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack){
				UserCookie();
				Bind();
			}
		}
		private void Bind(){
			dt1 = DAL.DA.dataTable ("select * from king_vote where publisher='"+(user_no+"").Replace("'","''")+"'");
			grid.DataSource = dt1;
			grid.DataBind();
		}
		public string Title(object a){
			// The title is HTML-encoded before it goes into the link. The same value serves as
			// mat_no in the query and as mid in the link.
			string title=HttpUtility.HtmlEncode(app.APP.getString("select title from king_info where mat_no="+ a +""));
			return "<a href=show.aspx?mid="+ a +" target=_blan>"+ title +"</a>";
		}
		/// <summary>
		/// Cuts the text to 100 characters plus "..."; a null argument throws.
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
			this.grid.PageIndexChanged += new DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void grid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// The new page index shows other rows only after Bind refills the grid.
			grid.CurrentPageIndex = e.NewPageIndex;
			Bind();
		}

	}
}
