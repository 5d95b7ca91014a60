namespace teldanor {
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using teldanor.DAL;
using teldanor.app;
using System.Data.OleDb;


	public class footer : System.Web.UI.UserControl {
	public string Copyright = "";
	protected System.Data.DataTable dt1;
	protected System.Data.DataTable dt2;
	protected System.Data.OleDb.OleDbDataReader dr1;
	protected System.Data.OleDb.OleDbDataReader dr2;
	protected System.Web.UI.WebControls.Label Label1;

  private void Page_Load(object sender, System.EventArgs e) { bottom(); }
  	//网站版权

  private void bottom()
  {
    dr1=DA.dataReader("select * from king_Setup");
    if (dr1.Read()) Copyright=dr1["copyright"].ToString(); 
    // The reader is closed right after the single read.
    dr1.Close();
    Copyright +="<p><a href=http://vote.example target=_blank>星河投票V1.2</a>";
    Label1.Text = Copyright;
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
