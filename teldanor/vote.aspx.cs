/*
 * Records one vote by the signed-in user for the king_info record named by mid, then sends the
 * browser back. Page_Load looks in king_vote for a vote with the same publisher and mid. If one
 * exists it only shows an alert; otherwise Addvote inserts the vote and raises votecount. The type
 * query value picks the return page: 1 for show.aspx, 2 for sort.aspx, 3 for sort2.aspx, and
 * index.aspx for anything else.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;

	public class vote : pop_user {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) {
				UserCookie();
				HttpCookie cookie=Request.Cookies["UserInfo"];
				// Replaces user_no with the cookie's UserNo. This throws if the cookie is missing.
				user_no=cookie.Values["UserNo"].ToString(); 
				
				// RequestInt turns a missing or malformed mid into 0, and both the check and the
				// insert then use mid 0.
				dr1=DAL.DA.dataReader ("select * from king_vote where publisher='"+(user_no+"").Replace("'","''")+"' and mid= "+ RequestInt("mid") +"");
				string redurl;
				if (dr1.Read()){
				if (Request["type"]=="1") redurl="show.aspx?mid="+ RequestInt("mid") +""; 
				else if (Request["type"]=="2") redurl="sort.aspx?cid="+ RequestInt("cid") +"";
				else if (Request["type"]=="3") redurl="sort2.aspx?cid="+ RequestInt("cid") +"";
				else redurl="index.aspx"; 
				// The reader is closed before the script is registered, and on the other branch
				// before Addvote runs its own statements.
				dr1.Close();
				RegisterStartupScript("btnSave_Click","<script language='javascript'>alert('谢谢你的支持,但您已对次投过票！');location.href=('"+redurl+"');</script>");
				}else{
					dr1.Close();
					Addvote();
				}
			}
		}
		/// <summary>
		/// Any parse failure, including a missing value, returns 0.
		/// </summary>
		private int RequestInt(string name){
			try {
				return Int32.Parse(Request[name]);
			} catch {
				return 0;
			}
		}
		public void Addvote(){
			string addvote="insert into king_vote(mid,publisher,Lastip) values("+ RequestInt("mid") +",'"+(user_no+"").Replace("'","''")+"','"+ Request.UserHostAddress.ToString() +"')";
			string addvote2="update king_info set votecount=votecount+1 where mat_no = "+ RequestInt("mid") +"";
			// The vote row is inserted first, then the record's counter is raised. Both use the
			// same mid.
			DAL.DA.excuteSql(addvote);
			DAL.DA.excuteSql(addvote2);
			
				string redurl;
				if (Request["type"]=="1") redurl="show.aspx?mid="+ RequestInt("mid") +""; 
				else if (Request["type"]=="2") redurl="sort.aspx?cid="+ RequestInt("cid") +"";
				else if (Request["type"]=="3") redurl="sort2.aspx?cid="+ RequestInt("cid") +"";
				else redurl="index.aspx"; 
				// The return happens in the browser: the startup script shows an alert and then
				// changes location.href.
				RegisterStartupScript("btnSave_Click","<script language='javascript'>alert('投票成功！');location.href=('"+redurl+"');</script>");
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
