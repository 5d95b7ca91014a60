/*
 * Base page for the member pages, following pop_admin but with the UserInfo cookie. Pages call
 * UserCookie on their first load, and the Load handler here calls it on postbacks. An absent or
 * unsigned cookie redirects to user_login.aspx; otherwise UserNo, GroupCode and UserType fill
 * user_no, group1 and usertype.
 */
namespace teldanor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		pop_user 的摘要说明。
	/// </summary>
	public class pop_user : System.Web.UI.Page
	{
	public string n1="";
	public string n2="";
	public string Publisher;
	public string user_no;
	public string group1;
	public string usertype;

	private void Page_Load(object sender, System.EventArgs e)
	{
		// 回发时各页不再调用UserCookie,在此取当前用户
		if (IsPostBack) UserCookie();
	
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
	public void UserCookie()
	{
		HttpCookie jar=HttpContext.Current.Request.Cookies["UserInfo"];
		if(jar==null || jar.ToString()=="" || !teldanor.app.APP.IsSigned(jar))
			HttpContext.Current.Response.Redirect("user_login.aspx");
		else
		{
			user_no=jar.Values["UserNo"].ToString();
			group1=jar.Values["GroupCode"].ToString();
			usertype=jar.Values["UserType"].ToString();
		
		}
	}
	}
}
