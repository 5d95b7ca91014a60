/*
 * Handles the reply form on an item page. On each load it works out the current user from the
 * UserInfo cookie. On submit it stores the reply text for the item named by the mid query value,
 * then sends the browser back to that item's show page.
 */
namespace teldanor
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		ReplyAd 的摘要说明。
	/// </summary>
	public class ReplyAd : System.Web.UI.UserControl
	{
		protected url urlFormat=new url();
		protected System.Web.UI.HtmlControls.HtmlInputText Text2;
		protected System.Web.UI.HtmlControls.HtmlTextArea TEXTAREA1;
		protected System.Web.UI.HtmlControls.HtmlInputText Text1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected string user_no;
	

	private void Page_Load(object sender, System.EventArgs e)
	{
		// The user stays "guest" when the cookie is absent, when its string form is empty, or when
		// APP.IsSigned returns false; only otherwise is the UserNo value read.
		HttpCookie jar=HttpContext.Current.Request.Cookies["UserInfo"];
		if(jar==null || jar.ToString()=="" || !teldanor.app.APP.IsSigned(jar))
			user_no="guest";
		else
			user_no=jar.Values["UserNo"].ToString();
		// 在此处放置用户代码以初始化页面
		if (!this.IsPostBack)
		{
			// The attribute is added on the first request only. If checkReplyEmpty returns false
			// in the browser, the click is cancelled and the form is never posted.
			Submit1.Attributes.Add("OnClick", "return checkReplyEmpty();");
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
			this.Text1.ServerChange += new System.EventHandler(this.Text1_ServerChange);
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string ReplyName="",huifu="";

			// int.Parse throws when mid is missing or not an integer, so the insert never runs for
			// such a request.
			int mid=int.Parse(Request["mid"].ToString());
			ReplyName=Text2.Value.Trim();
			// Windows line breaks become <br> before storage. The reply lists later HTML-encode
			// the text and turn the encoded &lt;br&gt; back into <br>, so only these breaks show
			// as markup.
			huifu=TEXTAREA1.Value.Trim().Replace("\r\n","<br>"); 
			// Doubling each single quote keeps a quote typed in the name or text inside its SQL
			// string literal. mid is already an int, and the client address is appended as it
			// comes.
			string cmdText="insert into king_reply(ReplyName,body,huifu,lastip)values('"+ReplyName.Replace("'","''")+"',"+mid+",'"+huifu.Replace("'","''")+"','" + Request.UserHostAddress.ToString() + "')";
			teldanor.DAL.DA.excuteSql(cmdText);
            Response.Write("<script language='javascript'>alert('提交成功！');location.href=('show.aspx?mid=" + Request["mid"].ToString() + "');</script>");
		
		}

		private void Text1_ServerChange(object sender, System.EventArgs e)
		{
		
		}

	}
}
