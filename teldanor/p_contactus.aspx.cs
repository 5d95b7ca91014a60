/*
 * Shows the contact page and saves a message. Page_Load reads the site name on the first request.
 * Button1_Click inserts the name, email and message from the three text boxes into king_contactus.
 * It then shows an alert and reloads p_contactus.aspx.
 */
using System;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// p_contactus 的摘要说明。
	/// </summary>
	public class p_contactus : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator v1;
		protected System.Web.UI.WebControls.RequiredFieldValidator v6;
		protected System.Web.UI.WebControls.RegularExpressionValidator v7;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
	protected string ad_title="";

	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		if (!this.IsPostBack)
		{
		this.ad_title=teldanor.app.APP.getString("select sitename from king_setup");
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string cmdText;
				// Every field is trimmed. Line breaks in the message become <br> before quotes are
				// doubled, and doubling each single quote keeps it inside its SQL string literal.
				cmdText="insert into king_contactus(c_name,c_email,c_content)values('"+TextBox1.Text.Trim().Replace("'","''")+"','"+TextBox2.Text.Trim().Replace("'","''")+"','"+TextBox3.Text.Trim().Replace("\r\n","<br>").Replace("'","''")+"')  ";
			teldanor.DAL.DA.excuteSql(cmdText);
			// The script both confirms the send and redirects, so the page comes back as a fresh
			// GET with empty boxes rather than as a postback.
			Response.Write("<script language='javascript'>alert('已经成功发送您的联系！我们将梢后与您取得联系！');location.href=('p_contactus.aspx');</script>");
		}
	}
}
