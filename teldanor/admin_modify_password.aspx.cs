/*
 * Changes an admin password. The first load calls AdminCookie and shows user1 in label1.
 * Submitting stores the MD5 hex hash of the trimmed new password in the king_admin row whose id is
 * id1.
 */
namespace teldanor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.UI;
	using DAL;


	/// <summary>
	///	admin_modify_password 的摘要说明。
	/// </summary>
	public class admin_modify_password : pop_admin
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.HtmlControls.HtmlInputText Password1;
		protected System.Web.UI.HtmlControls.HtmlInputText Password2;
		protected System.Web.UI.WebControls.RequiredFieldValidator v1;
		protected System.Web.UI.WebControls.RequiredFieldValidator v4;
		protected System.Web.UI.WebControls.CompareValidator v5;
		protected System.Web.UI.WebControls.Label label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! Page.IsPostBack ) {
				AdminCookie(); 
				label1.Text=user1;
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
			// Page.IsValid reflects the page's validators; if any of them fails, nothing is
			// written.
			if (!Page.IsValid) return;
			//md5加密算法
			string pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Password1.Value.Trim(),"MD5");
			// The hash contains hex digits only, so it needs no quote escaping. It has the same
			// form admin_login compares against, so the new password works at the next login.
			string sql="update king_admin set [password]='"+ pass +"' where id="+ id1 +"";
			DA.excuteSql(sql);
			Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_modify_password.aspx');</script>");
		}
		

	}
}
