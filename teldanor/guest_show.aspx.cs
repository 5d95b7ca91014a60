/*
 * Displays one guest book entry chosen by the id query parameter, together with any admin reply
 * and the visitors' replies, and accepts new visitor replies. title1 fills the title field on the
 * first request. show writes the entry as HTML straight into the response when the page markup
 * calls it. Submitting a reply inserts a guest_reply row and reloads the same entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using teldanor.DAL;
using System.Data.OleDb;

namespace teldanor {
	/// <summary>
	/// guest_show 的摘要说明。
	/// </summary>
	public class guest_show : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox Textbox3;
		protected string title="";
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        
		protected System.Data.OleDb.OleDbDataReader dr1;
	    protected System.Data.OleDb.OleDbDataReader rd;
	    protected System.Data.DataTable dt1;
	    protected System.Data.DataTable dt2;

		private string GuestId {
		  // Parsing keeps the id numeric: a missing or non-numeric value becomes "0".
		  get { int id; int.TryParse(Request["id"], out id); return id.ToString(); }
		}

		private void Page_Load(object sender, System.EventArgs e){
		if (!this.Page.IsPostBack){ title1();}
	  }
		
		private void title1()
		{
		rd=DA.dataReader("select * from guest_book where id=" + GuestId + "");
		// The title is HTML-encoded here, so the markup can output the title field directly.
		if (rd.Read()) title=HttpUtility.HtmlEncode(rd["title"].ToString());
		rd.Close();
		} 
		 public void show(){
		  dr1=DA.dataReader("select * from guest_book where id=" + GuestId + "");
		  // When no entry matches the id, nothing at all is written.
		  if (!dr1.Read()) { dr1.Close(); return; }
		  Response.Write("<table cellSpacing=0 cellPadding=0 width=600 align=center border=0>");
		  Response.Write("<tr height=25 align=center><td class=title><span style='color:#FFFFFF;font-weight:bold'>标题：" + HttpUtility.HtmlEncode(dr1["title"].ToString()) + "</span></td></tr>");
		  Response.Write("<tr height=25 align=center><td class=tdbg>姓名：" + HttpUtility.HtmlEncode(dr1["name"].ToString()) + "　email：" + HttpUtility.HtmlEncode(dr1["email"].ToString()) + "　发表于" + HttpUtility.HtmlEncode(dr1["addtime"].ToString()) + "</td></tr>");
		  Response.Write("<tr><td class=tdbg height=100 align=top>&nbsp;&nbsp;" + HttpUtility.HtmlEncode(dr1["content"].ToString()) + "</td></tr>");
          dr1.Close();
		  
		  //显示站长回复
		  string reply1="select * from guest_reply where body=" + GuestId + " and name='admin'";
          dr1=DA.dataReader(reply1);
          if  (dr1.Read())
		  Response.Write("<tr><td class=tdbg><span style='color:blue'>管理员回复: <br>" + dr1["huifu"] +"</spn></td></tr>");
		  dr1.Close();
		  Response.Write("</table>");
          
		  //显示网友跟帖回复
		  dr1=DA.dataReader("select * from guest_reply where body=" + GuestId + " and name is null");

		  Response.Write("<br><table cellSpacing=0 cellPadding=0 width=600 align=center border=0><tr><td>网友回复</td></tr></table>");
		  int i=1;
		  while(dr1.Read())
		  {
		  Response.Write("<table cellSpacing=0 cellPadding=0 width=600 align=center border=0>");
		  Response.Write("<TR><TD>"+ i +"．"+ HttpUtility.HtmlEncode(dr1["huifu"].ToString()) + "(" + HttpUtility.HtmlEncode(dr1["replytime"].ToString()) + ")</a></TD></TR>");
		  Response.Write("</table>");
		  i=i+1;
		  }
          dr1.Close();
		 
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e){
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
		private void InitializeComponent(){    
		  this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
		  this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
		// The 500-character limit is checked on the trimmed text after quotes are turned into
		// spaces, which is the same form that gets stored.
		if (Textbox3.Text.Trim().Replace("'"," ").Length>500)
			base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('字数超过500字)！');location.href=('guest_show.aspx?id=" + GuestId + "');</script>");
		else
		{
		string sqlstr;
        // Each ' becomes a space rather than being doubled, so no quote character reaches the SQL
        // literal.
        string replycont=Textbox3.Text.Trim().Replace("'"," ");
		     // name is not among the inserted columns, and body ties the reply to the entry by its
		     // id.
		     sqlstr="insert into guest_reply(body,huifu,lastip)values(" + GuestId + ",'" + replycont +"','"+ Request.UserHostAddress.ToString() +"')";
		DA.excuteSql(sqlstr);
        // Reloads the same entry so the new reply is read back.
        base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('添加成功！');location.href=('guest_show.aspx?id=" + GuestId + "');</script>");
		}
		}
	}
}
