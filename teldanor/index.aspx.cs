/*
 * Builds the home page. Page_Load fetches the site name on the first request. The public methods
 * each query the database and write HTML table rows straight into the response at the point they
 * are called. They share the reader fields dr1 and dr2, each opening and closing its own reader,
 * so one method must finish before another reuses the same field. Most lists keep only items with
 * check=1, order them newest or most-voted first, and link each one to show.aspx by its mat_no.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Data.DataTable dt1,dt2;
		protected System.Data.OleDb.OleDbDataReader dr1,dr2;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected string kg_title="";
		protected string c1="",c2="",n1="",n2="";
		protected int p=0;
		protected url urlFormat=new url();
		

	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		if (!this.IsPostBack)
		{
		// Loaded only when the page is not a postback, so kg_title stays empty on a postback.
		this.kg_title=teldanor.app.APP.getString("select sitename from king_setup");
		}	
		
	}
	public void ShowImages()
	{
		int i = 0;
		// Takes up to 4 picture items (ispic=1), newest first.
		dr1 = teldanor.DAL.DA.dataReader("select top 4 *  from king_info where [check]=1 and ispic=1 order by  req_dt desc");
		Response.Write("<tr>");
		while (dr1.Read())
		{
			Response.Write("<td>");
			Response.Write("<TABLE cellSpacing=0 cellPadding=0 border=0>");
			Response.Write("<TBODY>");
			Response.Write("<TR>");
			Response.Write("<TD class=BgImgP colSpan=2><A href=show.aspx?mid=" + dr1["mat_no"].ToString() + " target='_blank'><img src='/"+dr1["spic_path"].ToString() +"' "+ 
				" border=0></a></TD>");
			Response.Write("</TR>");
			Response.Write("</TBODY>");
			Response.Write("</TABLE>");
			Response.Write("</td>");
			// A spacer cell follows every image.
			Response.Write("<td>&nbsp;</td>");
			i++;
			// With at most 4 rows, i never reaches 5, so all images stay in a single table row;
			// the break only takes effect if the query returns more rows.
			if ((i % 5) == 0)
				Response.Write("</tr><tr>");

		}
		// Closes the row opened before the loop. When no rows come back, this leaves an empty
		// <tr></tr>.
		Response.Write("</tr>");
		dr1.Close();
	}
	public void info1()
	{
		// Takes the ten items with the most votes; ties go to the newest first.
		dr1 = teldanor.DAL.DA.dataReader("select top 10 spic_path,ispic,mat_no,title,req_dt,publisher,file_path,desp,cla1_no,votecount   from king_info  where [check]=1  order by  votecount desc,req_dt desc");

		while(dr1.Read())
		  {
			 Response.Write("<table cellSpacing=0 cellPadding=0  width=568 align=center border=0><tr>");

			  Response.Write("<td  width=72 valign=top>");
		

			  Response.Write("<table width=65 height=55 border=0 cellpadding=0 cellspacing=0>");
			  Response.Write("<tr>");
			
			  // The vote count is drawn over the board2.gif background image.
			  Response.Write("<td background=images/board2.gif align=center><span style='font-size: 15px;font-weight: bolder;color: #666666;'>" + dr1["votecount"].ToString() + "</span></td>");

			  Response.Write("</tr>");
			  Response.Write("</table>");
			  Response.Write("<table border=0 cellpadding=0 cellspacing=0 valign=top >");

			  Response.Write("<tr>");

			  // The vote link passes type=0, while show and show_vote pass type=1.
			  Response.Write("<td align=center class='navsub' width=65 height=30>&nbsp;<a href=vote.aspx?mid=" + dr1["mat_no"].ToString() +
				  "&type=0 style='color: red;font-weight:bold'>投票</a></td>");
			  Response.Write("</tr>");
			  Response.Write("</table>");

			  Response.Write("</td>");
			  Response.Write("<td valign=top>");

			  Response.Write("<table width=100% border=0 cellpadding=3 cellspacing=0>");
			  Response.Write("<tr  class=navsub>");
			  // The title is HTML-encoded before it is placed inside the link.
			  Response.Write("<td width=100% colspan=4  height=22><a href=show.aspx?mid=" + dr1["mat_no"].ToString() + "><strong>" + HttpUtility.HtmlEncode(dr1["title"].ToString()) +
				  "</strong></a></td>");
			  Response.Write("</tr>");
			  Response.Write("<tr>");
			  Response.Write("<td width=45%>" + dr1["publisher"].ToString() + "&nbsp;发表于 " + dr1["req_dt"].ToString()   + " </td>");
			  Response.Write("<td width=20%>&nbsp;</td>");
			  Response.Write("<td width=10%>&nbsp;</td> <td>&nbsp;</td>");


			  Response.Write("</tr>");
			  Response.Write("<tr>");


			  // ispic is compared as text, so a stored 1 shows the spic_path thumbnail and any
			  // other value gives an empty full-width cell. Unlike ShowImages, this src has no
			  // leading slash, so the path resolves relative to the page.
			  if (dr1["ispic"].ToString() == "1")
			  {
				  Response.Write("<td colspan=4><A href=show.aspx?mid=" + dr1["mat_no"].ToString() +
					  " target='_blank'><img src='" + dr1["spic_path"].ToString() + "'  border=0></a></td>");

			  }

			  else
			  {
				  Response.Write("<td width=100% colspan=4></td>");
			  }
			  Response.Write("</tr></table></td></tr></table>");
			  Response.Write("<br>");
		  }
		dr1.Close();
		
	}
	//公告
	public void board1()
	{
		// The placard value from king_setup is written as it is stored.
		Response.Write(teldanor.app.APP.getString("select siteplacard from king_setup")); 
		
	}
	public void news1()
		//文章列表
	{
		// mid(title,1,10) cuts each title to its first 10 characters inside the query; the 8
		// newest checked items are listed.
		dr1 = teldanor.DAL.DA.dataReader("select top 8 mid(title,1,10) as title2,mat_no,req_dt,cla1_no,file_path from king_info where [check]=1 order by  req_dt desc");
		
		while(dr1.Read())
		{
			
			Response.Write("<tr valign=top  height=12>");

			Response.Write("<td><a href=show.aspx?mid=" + dr1["mat_no"] + ">" + HttpUtility.HtmlEncode(dr1["title2"].ToString()) + "</a></td>");
			Response.Write("</tr>");
		}

		dr1.Close();

	}
	//荣誉会员
	public void User()
	{
		// Counts king_vote rows per publisher and keeps the top ten with at least 2 rows, highest
		// count first.
		dr1 = teldanor.DAL.DA.dataReader("select top 10 publisher,count(*) as c1 from king_vote   group by publisher having count(*)>=2 order by  count(*) desc");
		while (dr1.Read())
		{

			Response.Write("<tr valign=top  height=12>");


			Response.Write("<td width=50%>" + dr1["publisher"].ToString() + "</td>");
			Response.Write("<td>" + dr1["c1"].ToString() + "</td>");
			Response.Write("</tr>");
		}

		dr1.Close();
	}
//参赛分类
	public void ViewClass()
	{
		int i=0;
		dr2=teldanor.DAL.DA.dataReader("select * from king_cla");
		Response.Write("<tr>");
		while(dr2.Read())
		{
			Response.Write("<TD><IMG height=11 src='images/index_left1.gif' width=11 border=0><a href=sort.aspx?cid=" + dr2["cla1_no"].ToString() + ">" + dr2["cla1_name"] + "</a></TD><td width=2></td>");
		
			
			i++;
			// Two categories go in each row: after the 2nd, 4th and later cells the row is closed
			// and a new one opened. For example, 3 categories give two rows, the second holding
			// one cell.
			if((i%2)==0)
			Response.Write("</tr><tr>");
		}

		// Closes the last row; when the count is even, this leaves an empty trailing <tr></tr>.
		Response.Write("</tr>");

		dr2.Close();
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
