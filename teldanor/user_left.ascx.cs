/*
 * Greets a signed-in user in a user control. On the first request of the hosting page, and only
 * when the UserInfo cookie exists, it makes three labels visible and shows the UserNo value in
 * Label2. Without the cookie the labels keep the visibility set in markup.
 */
namespace teldanor {
	 using System;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;
	

	public class user_left : System.Web.UI.UserControl {
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label4;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack && Request.Cookies["UserInfo"]!=null){
				HttpCookie cookie=Request.Cookies["UserInfo"];
				string  user_no = cookie.Values["UserNo"].ToString();
				// This read throws if the cookie lacks a UserType value.
				string  user_type = cookie.Values["UserType"].ToString();
				Label2.Visible=true;
				Label4.Visible=true;
				Label1.Visible=true;
				// The user number is shown in a red span after the greeting text.
				Label2.Text="你好，<span style=color:red>"+user_no+"</span>";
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
