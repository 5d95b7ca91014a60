/*
 * Renders only the reply list for one item. Page_Load calls show on every request. show reads the
 * king_reply rows whose body equals the mid value and appends numbered, encoded entries to the
 * public content string.
 */
namespace teldanor
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		show_reply 的摘要说明。
	/// </summary>
	public class show_reply : System.Web.UI.Page
	{
		protected System.Data.DataTable dt1,dt2;
		protected System.Data.OleDb.OleDbDataReader dr1,dr2;
		public string content="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			this.show();
		}
	public void show()
	{
		int body;
		// A missing or non-numeric mid leaves body at 0, and the query then runs for body 0.
		int.TryParse(Request["mid"], out body);
		dr1=teldanor.DAL.DA.dataReader("select * from king_reply where body="+body+"");
		int i=1;
		while(dr1.Read())
		{
			// As in show.show_reply, the text is HTML-encoded and only &lt;br&gt; is turned back
			// into a real line break.
			content+="<TR><TD colspan=2>"+i+"．"+HttpUtility.HtmlEncode(dr1["huifu"].ToString()).Replace("&lt;br&gt;","<br>")+"("+HttpUtility.HtmlEncode(dr1["ReplyName"].ToString())+"　"+dr1["replytime"]+")</a></TD></TR>";	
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
