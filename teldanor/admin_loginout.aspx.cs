/*
 * Logs out by sending the AdminInfo cookie back with an expiry ten days in the past, so the
 * browser discards it, then redirects to admin_login.aspx. With no such cookie, it only redirects.
 */
namespace teldanor
{
	using System;
	using System.Web;


	/// <summary>
	///	admin_loginout 的摘要说明。
	/// </summary>
	public class admin_loginout : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["AdminInfo"] == null)
			{
				Response.Redirect("admin_login.aspx");
			}
			else
			{
				HttpCookie c1 = Request.Cookies["AdminInfo"];
				c1.Expires = System.DateTime.Now.AddDays(-10);
				Response.Cookies.Add(c1);
				Response.Redirect("admin_login.aspx");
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
