/*
 * Edits the sitefriends text in king_setup. The first load fills the rich-text box from it, and
 * submitting writes the box back with single quotes doubled, then shows an alert and reloads
 * admin_link.aspx.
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
	///	admin_link 的摘要说明。
	/// </summary>
	public class admin_link : pop_admin 
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected FreeTextBoxControls.FreeTextBox FreeTextBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! Page.IsPostBack ) {
				AdminCookie(); 
				FreeTextBox1.Text =APP.getString("select sitefriends from king_setup");
				
			}	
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// With no WHERE clause, every king_setup row receives the text.
			string sql="update king_setup set sitefriends='"+ FreeTextBox1.Text.Replace("'", "''") +"'";
			DA.excuteSql(sql);
			Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_link.aspx');</script>");
		}

	}
}
