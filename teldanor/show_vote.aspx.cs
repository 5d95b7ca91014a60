/*
 * Renders only the vote box for one item. Page_Load reads the item's vote count, then sets the
 * link label by whether the cookie's user already has a king_vote row for the item. showvote then
 * builds the box into the public vote string. Unlike show.aspx, this runs on every request,
 * postbacks included.
 */
namespace teldanor
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		show_vote 的摘要说明。
	/// </summary>
	public class show_vote : System.Web.UI.Page
	{
	protected System.Data.DataTable dt1,dt2;
	protected System.Data.OleDb.OleDbDataReader dr1,dr2;
	public string vote="";	
	public string show1="";
	protected int votecount=0;
	protected int mid2=0;
	private void Page_Load(object sender, System.EventArgs e)
	{
		// int.Parse throws on a missing or non-numeric mid, which stops the page before any query
		// runs.
		mid2=int.Parse(Request["mid"].ToString());
		votecount=teldanor.app.APP.getInt("select votecount from king_info where mat_no = "+mid2+"");
		HttpCookie jar=HttpContext.Current.Request.Cookies["UserInfo"];
		show1="投票";
		if(jar!=null)
		{
			string publisher=jar.Values["UserNo"].ToString();
			dr1=teldanor.DAL.DA.dataReader("select * from king_vote where publisher='"+publisher.Replace("'","''")+"' and mid= "+mid2+"");
			if (dr1.Read())
				show1="已投票";
			// Closed whether or not a vote row was found.
			dr1.Close();
		}
		this.showvote();
	}
	public void showvote()
	{
		vote+="<table width=65 height=55 border=0 cellpadding=0 cellspacing=0>";
		vote+="<tr>";	
		vote+="<td background=images/board2.gif align=center><span style=font-size:15px;font-weight:bolder;color:#666666;>"+votecount+"</span></td>";
		vote+="</tr>";
		vote+="</table>";
		vote+="<table border=0 cellpadding=0 cellspacing=0>";
		vote+="<tr>";
		// The link passes type=1, the same as on show.aspx.
		vote+="<td align=center bgcolor=#f2f8ff width=65 height=30>&nbsp;<a href=vote.aspx?mid="+mid2+"&type=1>"+show1+"</a></td>";
		vote+="</tr>";
		vote+="</table>";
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
