/*
 * Shows the friendly-links page. ad_title gets the site name on the first request, and link1
 * writes the sitefriends value from king_setup into the response wherever it is called.
 */
using System;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// p_link 的摘要说明。
	/// </summary>
	public class p_link : System.Web.UI.Page
	{
	

	protected string ad_title="";
		
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		if (!this.IsPostBack)
		{
		this.ad_title=teldanor.app.APP.getString("select sitename from king_setup");
		}
	}
	public void link1()
		//友情链接
	{
		// The value is written without encoding, so whatever HTML is stored in sitefriends is
		// emitted as markup.
		Response.Write(teldanor.app.APP.getString("select sitefriends from king_setup")); 
		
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
