/*
 * Signs a user in. Submit1_ServerClick hashes the entered password with MD5, and Check looks for a
 * king_user row with that name and hash. On a match it issues the UserInfo cookie with UserNo,
 * GroupCode, UserType and a Sign value from app.APP.CookieSign, then redirects to
 * user_manage.aspx. Otherwise it shows an alert and reloads the login page.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;
	 using System.Web.Security;

	public class user_login : System.Web.UI.Page {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;
		protected System.Web.UI.WebControls.TextBox Textbox2;
		protected System.Web.UI.WebControls.TextBox Textbox1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// If checkEmpty returns false, the browser does not post the form.
			Submit1.Attributes.Add("OnClick","return checkEmpty();");

		}

		private void Check (string name,string pass){
			// pass is a hex MD5 digest and contains no quotes, so only name has its quotes
			// doubled. The digest is compared with the stone column.
			dr1=DAL.DA.dataReader ("select *  from king_user where user_no='"+name.Replace("'","''")+"' and stone='"+pass+"'");
			if (dr1.Read()){
				HttpCookie cookie1=new HttpCookie("UserInfo");
				cookie1.Values.Add("UserNo",dr1["user_no"].ToString());
				cookie1.Values.Add("GroupCode",dr1["groupcode"].ToString());
				cookie1.Values.Add("UserType",dr1["usertype"].ToString());
				// CookieSign receives the cookie after the three values are already in it.
				cookie1.Values.Add("Sign",app.APP.CookieSign(cookie1));

				Response.AppendCookie(cookie1);

				cookie1.Expires = System.DateTime.MaxValue ;
				// The reader is closed before Redirect, because Redirect ends the request.
				dr1.Close();
				Response.Redirect("user_manage.aspx");
			}else{
				dr1.Close();
				Response.Write ("<script language='javascript'>alert('登陆失败');location.href=('user_login.aspx');</script>");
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
			//用户名
			string txtUserName;
			txtUserName = Textbox1.Text.Trim();

			//密码
			string txtPwd;
			// The password is trimmed before hashing, so leading and trailing spaces are not part
			// of it. user_user hashes new passwords the same way, so they match here.
			txtPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Textbox2.Text.Trim (), "MD5");

			Check(txtUserName,txtPwd);
		}

	}
}
