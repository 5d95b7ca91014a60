/*
 * Renders one item page for the mat_no given by mid. On the first request, Page_Load reads the
 * vote count and checks the UserInfo cookie for an existing vote. It then builds the vote box and
 * reply list into the vote and content2 strings, and loads the item's title, body and category
 * link. Order matters: votecount and show1 must be set before showvote joins them in, and the
 * reply query closes dr1 before the item query reopens it. hot1 writes its own list straight into
 * the response.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// show 的摘要说明。
	/// </summary>
	public class show : System.Web.UI.Page
	{

	protected System.Data.DataTable dt1,dt2;
	protected System.Data.OleDb.OleDbDataReader dr1,dr2;
		
	protected string title="";
	protected string content="";
	protected string content2="";
	protected string classname="";
	protected string mat_no="";
	protected string date1="";
	protected string class1name="",class2name="";
	protected string areaid="";
	protected string cityname="";
	protected string pot="";
	protected string mid="";
	
	protected string singer="";
	protected string url1="";
	protected string url2="";
	protected string vote="";
	protected string show1="";
	protected int cid1=0,cid2=0;
	protected int votecount=0;
	protected int mid2=0;
	protected url urlFormat=new url();
	protected System.Web.UI.HtmlControls.HtmlForm Form1;

	private void Page_Load(object sender, System.EventArgs e)
	{
		// The raw mid string is kept on every request; it is only parsed on the first.
		mid=Request["mid"];
		if (!this.IsPostBack)
		{
		// int.Parse throws on a missing or non-numeric mid.
		mid2=int.Parse(Request["mid"].ToString());
		votecount=teldanor.app.APP.getInt("select votecount from king_info where mat_no = "+mid2+"");
		HttpCookie jar=HttpContext.Current.Request.Cookies["UserInfo"];
		show1="投票";
		// Only the cookie's presence is checked. With no cookie, show1 keeps "投票".
		if(jar!=null)
		{
		string publisher=jar.Values["UserNo"].ToString();
		dr1=teldanor.DAL.DA.dataReader("select * from king_vote where publisher='"+publisher.Replace("'","''")+"' and mid= "+mid2+"");
		// Any matching row for this user and item changes the label. dr1 is closed whether or not
		// a row was found.
		if (dr1.Read())
			show1="已投票";
			dr1.Close();
		}
		this.showvote();
		this.show_reply();
		// cla1_no is the first column, so GetInt32(0) below reads the category number.
		dr1=teldanor.DAL.DA.dataReader("select cla1_no,mat_no,title,desp,req_dt,ispic,pic_path from king_info where mat_no="+mid2+"");
		if (dr1.Read())	
		{            
			title=HttpUtility.HtmlEncode(dr1["title"].ToString());
			// When ispic is 0, only the description is shown; any other number puts the full
			// picture from pic_path above it.
			if((int.Parse(dr1["ispic"].ToString()))==0)
			content=dr1["desp"].ToString();
			else
			content="<img src='"+dr1["pic_path"].ToString()+"'><p></p>"+dr1["desp"].ToString();
			mat_no=dr1["mat_no"].ToString();
			date1=dr1["req_dt"].ToString();
			// If no item matches, cid1 stays 0 and the category lookup below runs with 0.
			cid1=dr1.GetInt32(0);

		}
		dr1.Close();
		class1name=teldanor.app.APP.getString("select cla1_name from king_cla where cla1_no="+cid1+"");
		classname="<a href=sort.aspx?cid="+cid1+">"+class1name+"</a>";
		}
	}
	public void hot1()
		//文章列表
	{
		// Lists the 12 newest checked items with top1 below 9, each title cut to 20 characters.
		dr1 = teldanor.DAL.DA.dataReader("select top 12 mid(title,1,20) as title2,mat_no,cla1_no,file_path from king_info where top1<9 and [check]=1 order by  req_dt desc");
		while(dr1.Read())
		{
			
			Response.Write("<tr  height=12>");

			Response.Write("<td><a href=show.aspx?mid=" + dr1["mat_no"].ToString() + " style='color:red;font-size:12px'>" + HttpUtility.HtmlEncode(dr1["title2"].ToString()) + "</a></td>");
			Response.Write("</tr>");
		}

		dr1.Close();

	}
	public void showvote()
	{
		vote+="<table width=65 height=55 border=0 cellpadding=0 cellspacing=0>";
		vote+="<tr>";
	
		// votecount is the value read in Page_Load; if this ran earlier, it would show 0.
		vote+="<td background=images/board2.gif align=center><span style=font-size:15px;font-weight:bolder;color:#666666;>"+votecount+"</span></td>";

		vote+="</tr>";
			  vote+="</table>";
			  vote+="<table border=0 cellpadding=0 cellspacing=0>";

			vote+="<tr>";

			// show1 is the label set in Page_Load, so this method must run after the cookie check.
			vote+="<td align=center bgcolor=#f2f8ff width=65 height=30>&nbsp;<a href=vote.aspx?mid="+mid2+"&type=1>"+show1+"</a></td>";
			vote+="</tr>";
			vote+="</table>";

	}
	public void show_reply()
	{
		int body;
		// TryParse leaves body at 0 when mid is bad, so this query does not throw on it.
		int.TryParse(Request["mid"], out body);
		dr1=teldanor.DAL.DA.dataReader("select * from king_reply where body="+body+"");
		int i=1;
		while(dr1.Read())
		{
			// Encoding turns a stored <br> into &lt;br&gt;, and the Replace restores only those.
			// Line breaks saved by ReplyAd therefore render, while any other tags stay as text.
			// Replies are numbered from 1 in query order; for example, the third row starts "3．".
			content2+="<TR><TD colspan=2>"+i+"．"+HttpUtility.HtmlEncode(dr1["huifu"].ToString()).Replace("&lt;br&gt;","<br>")+"("+HttpUtility.HtmlEncode(dr1["ReplyName"].ToString())+"　"+dr1["replytime"]+")</a></TD></TR>";	
			i=i+1;
		}
		dr1.Close();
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

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
		
		}
	}
}
