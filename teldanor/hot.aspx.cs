/*
 * Builds the list of recent entries as HTML table rows in hotad when the page loads. hot1 takes up
 * to 12 checked entries with top1 below 9, newest req_dt first, cuts each title to its first 20
 * characters with mid, and links each one to show.aspx by its mat_no.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using teldanor.DAL;
using teldanor.app;
using System.Data.OleDb;

namespace teldanor {
  	/// <summary>
	/// hot 的摘要说明。
	/// </summary>
	public class hot : System.Web.UI.Page {
		public string hotad="";
		
		protected System.Data.DataTable dt1;
	    protected System.Data.DataTable dt2;
		protected System.Data.OleDb.OleDbDataReader dr1;
	    protected System.Data.OleDb.OleDbDataReader dr2;

		private void Page_Load(object sender, System.EventArgs e){
		  hot1();
		}

		public void hot1()
		{
         dr1=DA.dataReader("select top 12 mid(title,1,20) as title2,mat_no,cla1_no from king_info where top1<9 and [check]=1 order by  req_dt desc");
         
         while(dr1.Read())
		 {
		 hotad+= "<tr  height=12>";
		 // The title is HTML-encoded, so markup in it shows as text.
		 hotad+= "<td><a href=show.aspx?mid=" + dr1["mat_no"].ToString() + " style=color:red;font-size:12px>"+HttpUtility.HtmlEncode(dr1["title2"].ToString())+"</a></td>";
		 hotad+= "</tr>";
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
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
