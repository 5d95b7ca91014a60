/*
 * Provides a header variant without the style drop-down. It hides two labels when a UserInfo
 * cookie is present. It picks the stylesheet from the mycss cookie or, failing that, from the
 * default skin in king_Skins. Unlike header, it resolves the style on every request, postbacks
 * included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using teldanor.DAL;
using teldanor.app;
using System.Data.OleDb;

namespace teldanor {
	public class header2 : System.Web.UI.UserControl {
		public string Style_css="";
		public string cityname="";
		public string areaid="";
		public string city="";
		public string cityurl="";
		public string n1="";
		public string n2="";
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label2;

		protected System.Data.DataTable dt1;
	    protected System.Data.DataTable dt2;
		protected System.Data.OleDb.OleDbDataReader dr1;
	    protected System.Data.OleDb.OleDbDataReader dr2;
		public string addurl="";
		protected System.Web.UI.WebControls.Label CssTest;

	    private void Page_Load(object sender, System.EventArgs e) {
		if(Request.Cookies["UserInfo"] != null){
		 Label1.Visible=false;
		 Label3.Visible=false;
		}
        // Called on every load, so Style_css is set for postbacks as well.
        King_Css();
	 }
	  
	  private void King_Css() {
		//读取默认样式
		if(Request.Cookies["mycss"] == null)
		Style_css=teldanor.app.APP.getString("select S_Css from king_Skins where S_Isdef=1");
		else 
		{
		System.Web.HttpCookie mycss=Request.Cookies["mycss"];
		Style_css=mycss.Values["css2"].ToString();
		}

	  }	  

	  override protected void OnInit(EventArgs e) {
		InitializeComponent();
		base.OnInit(e);
	  }
	  
	  private void InitializeComponent() {    
		this.Load += new System.EventHandler(this.Page_Load);
	  }

  }
}
