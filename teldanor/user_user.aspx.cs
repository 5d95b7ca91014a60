/*
 * Lets the signed-in user change mail and phone, and optionally the password. On first load both
 * contact boxes are filled from the user's king_user row. Submit1_ServerClick updates that row for
 * user_no and changes the password only when Textbox3 is not empty.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;
	 using System.Data.OleDb;
	 using System.Data.SqlClient;
	using System.Web.Security;


	public class user_user : pop_user {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;
		protected System.Web.UI.WebControls.TextBox Textbox3;
		protected System.Web.UI.WebControls.TextBox Textbox4;
		protected System.Web.UI.WebControls.TextBox Textbox5;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected string ad_title = "";
		protected System.Web.UI.WebControls.TextBox Textbox6;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) {
				UserCookie();
				// The iif(isnull(...)) expression returns an empty string for a null column, so
				// the box gets text even when no mail or phone is stored.
				Textbox5.Text =app.APP.getString ("select iif(isnull(mail),'',mail) from king_user where user_no='"+(user_no+"").Replace("'","''")+"'");
				Textbox6.Text =app.APP.getString ("select iif(isnull(tel),'',tel) from king_user where user_no='"+(user_no+"").Replace("'","''")+"'");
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e) {

			//定义局部变量
			string strSql = "";
			// Only an exactly empty box keeps the current password. A box of spaces takes the
			// other branch and, after Trim, stores the MD5 of an empty string.
			if(Textbox3.Text==""){
				//修改sql语句
				strSql = "update king_user set mail='"+Textbox5.Text.Trim ().Replace("'","''")+"',tel='"+Textbox6.Text.Trim ().Replace("'","''")+
				"' where user_no='"+(user_no+"").Replace("'","''")+"'";
			}else{
				//密码
				string txtPwd;
				// Trim and then MD5, as in user_login, so the new password works at the next
				// sign-in. stone and pass2 both receive this digest.
				txtPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Textbox3.Text.Trim (), "MD5");

				//修改sql语句
				strSql = "update king_user set stone='"+txtPwd+"',mail='"+Textbox5.Text.Trim ().Replace("'","''")+
					"',tel='"+Textbox6.Text.Trim ().Replace("'","''")+
					"',pass2='"+txtPwd+"'"+
					" where user_no='"+(user_no+"").Replace("'","''")+"'";
			}
			// After the update the page reloads, and its first load shows the stored mail and
			// phone again.
			DAL.DA.excuteSql(strSql);
			Response.Write ("<script language='javascript'>alert('修改成功！');location.href=('user_user.aspx');</script>");
		}
	}
}
