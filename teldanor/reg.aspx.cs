/*
 * Registers a new user. Submit1_ServerClick stops when page validation fails. It refuses a name
 * that already exists in king_user, and also the name "guest", which is the value ReplyAd gives
 * visitors without a valid UserInfo cookie. Otherwise it stores the user with an MD5 hash of the
 * password and sends the browser to the login page.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// reg 的摘要说明。
	/// </summary>
	public class reg : System.Web.UI.Page
	{
		protected System.Data.DataTable dt1,dt2;
		protected System.Data.OleDb.OleDbDataReader dr1,dr2;
		

		protected System.Web.UI.WebControls.TextBox textbox1;
		protected System.Web.UI.WebControls.TextBox Textbox3;
		protected System.Web.UI.WebControls.TextBox Textbox4;
		protected System.Web.UI.WebControls.TextBox Textbox5;
		protected System.Web.UI.WebControls.RequiredFieldValidator v1;
		protected System.Web.UI.WebControls.RequiredFieldValidator v3;
		protected System.Web.UI.WebControls.RequiredFieldValidator v4;
		protected System.Web.UI.WebControls.CompareValidator v5;
		protected System.Web.UI.WebControls.RequiredFieldValidator v6;
		protected System.Web.UI.WebControls.RegularExpressionValidator v7;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.TextBox Textbox6;
	

	protected string ad_title="";
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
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

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			// Ends the handler when any validator on the page has failed, so an invalid post never
			// reaches the lookup or the insert.
			if (!Page.IsValid) return;
			dr1=teldanor.DAL.DA.dataReader("select * from king_user where user_no='"+textbox1.Text.Trim().Replace("'","''")+"'");
			// The reader is closed first in both branches, before the response is written or the
			// insert runs.
			if(dr1.Read()|| textbox1.Text.Trim()=="guest")
			{
				dr1.Close();
				Response.Write("<script language='javascript'>alert('已存在此用户名,请用其它');location.href=('reg.aspx');</script>");
			}	
			else
			{
				dr1.Close();

				// The password is trimmed before hashing, so leading or trailing spaces are not
				// part of the stored hash.
				string pass2=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Textbox3.Text.Trim(),"MD5");

				string cmdText;
                // The same hash is stored in both stone and pass2. Textbox4 is not stored.
                cmdText = "insert into king_user(user_no,stone,mail,tel,pass2) values('" + textbox1.Text.Trim().Replace("'","''") + "','" + pass2 + "','" + Textbox5.Text.Trim().Replace("'","''") + "','" + Textbox6.Text.Trim().Replace("'","''") + "','" + pass2 + "')";
                teldanor.DAL.DA.excuteSql(cmdText);
				Response.Write("<script language='javascript'>alert('注册成功，请登陆');location.href=('user_login.aspx');</script>");
			}
		}
	}
}
