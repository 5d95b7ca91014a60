/*
 * Logs an administrator in. Submit_Click trims the name and password and hashes the password to
 * MD5 hex. Check then looks up a king_admin row with that name and hash. On a match, it writes an
 * AdminInfo cookie with the user name, id and a signature from APP.CookieSign, records the login
 * time, count and IP, and sends the top frame to admin_index.aspx. Otherwise it shows an alert and
 * reloads the login page.
 */
namespace teldanor
{
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.Security;
	using DAL;
	using app;


	public class admin_login : System.Web.UI.Page
	{
		protected System.Data.DataTable dt1;
		protected System.Data.DataTable dt2;
		protected OleDbDataReader dr1;
		protected OleDbDataReader dr2;
		protected System.Web.UI.WebControls.TextBox userName;
		protected System.Web.UI.WebControls.TextBox passWord;
		protected System.Web.UI.WebControls.Button Submit;

	
		private void Page_Load(object sender, System.EventArgs e) {

		}
	
		private void Check( string name, string pass ) {
			dr1 = DA.dataReader("select *  from king_admin where username='" + name.Replace("'", "''") + "' and [password]='" + pass + "'");
			if (dr1.Read()) {
				//验证成功代码
				HttpCookie c1 = new HttpCookie("AdminInfo");
				c1.Values.Add("UserName",dr1["username"].ToString());
				c1.Values.Add("UserID",dr1["id"].ToString());
				// The signature is added after UserName and UserID, so CookieSign receives a
				// cookie that already holds both values.
				c1.Values.Add("Sign",APP.CookieSign(c1));
				Response.AppendCookie(c1);
				string sql="update king_admin set lastlogintime='"+ System.DateTime.Now.ToString()+ "' where id=" + dr1["id"].ToString() + "";
				string sql2="update king_admin set logintimes=logintimes+1 where id=" + dr1["id"].ToString() + "";
				string sql3="update king_admin set lastloginip='"+ Request.UserHostAddress.ToString()+ "' where id=" + dr1["id"].ToString() + "";
				// The reader is closed before the updates run; its id value has already been
				// copied into the three SQL strings.
				dr1.Close();
				DA.excuteSql(sql);
				DA.excuteSql(sql2);
				DA.excuteSql(sql3);
				Response.Write("<script>top.location.href=('admin_index.aspx');</script>");
			} 
			else { 
				dr1.Close(); 
				Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('登陆失败');location.href=('admin_login.aspx');</script>");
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
		

		private void InitializeComponent()
		{    
			this.Submit.Click += new System.EventHandler(this.Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit_Click(object sender, System.EventArgs e)
		{
			// Trimming happens before hashing, so leading or trailing spaces in the password are
			// ignored here and in admin_modify_password alike.
			string name = userName.Text.Trim();
			//md5加密算法
			string pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(passWord.Text.Trim(),"MD5");
			Check(name,pass);
		}
	}
}
