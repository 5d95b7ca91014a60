/*
 * Lets an admin view and edit the site name, site title, webmaster name and webmaster email stored
 * in the king_setup table. On the first request Page_Load calls AdminCookie and fills the four
 * inputs from king_setup. A save postback runs the page validators and writes all four values back
 * in one UPDATE. It then sends the browser back to this page so the saved values are read again.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using teldanor.DAL;
using teldanor.app;
using System.Data.OleDb;
	
namespace teldanor {
	public class admin_setup : pop_admin {
	  protected System.Web.UI.HtmlControls.HtmlInputText SiteName;
	  protected System.Web.UI.HtmlControls.HtmlInputText SiteTitle;
	  protected System.Web.UI.HtmlControls.HtmlInputText WebmasterName;
	  protected System.Web.UI.HtmlControls.HtmlInputText WebmasterEmail;
	  protected System.Web.UI.HtmlControls.HtmlInputText show_num;
	  protected System.Web.UI.WebControls.RangeValidator r1;
	  protected System.Web.UI.WebControls.RequiredFieldValidator v1;
	  protected System.Web.UI.WebControls.RequiredFieldValidator v2;
	  protected System.Web.UI.WebControls.RequiredFieldValidator v3;
	  protected System.Web.UI.WebControls.RequiredFieldValidator v6;
	  protected System.Web.UI.WebControls.RegularExpressionValidator v7;
	  protected System.Web.UI.HtmlControls.HtmlInputButton cmdSave;
		
	  private void Page_Load(object sender, System.EventArgs e) {
		if (!this.Page.IsPostBack) {
		 AdminCookie();
		 // Each field is read with its own query, and iif(isnull(col),'',col) turns a NULL column
		 // into an empty string before it reaches the input.
		 SiteName.Value=APP.getString("select iif(isnull(SiteName),'',SiteName)  from king_setup");
		 SiteTitle.Value=APP.getString("select iif(isnull(SiteTitle),'',SiteTitle)  from king_setup");
		 WebmasterName.Value=APP.getString("select  iif(isnull(WebmasterName),'',WebmasterName)  from king_setup");
		 WebmasterEmail.Value=APP.getString("select iif(isnull(WebmasterEmail),'',WebmasterEmail)   from king_setup");
		}
	  }

	  override protected void OnInit(EventArgs e) {
		// Wiring the handlers before base.OnInit means the Load handler is registered before the
		// Load event fires.
		InitializeComponent();
		base.OnInit(e);
	  }
	  
	  private void InitializeComponent() {    
		this.cmdSave.ServerClick += new System.EventHandler(this.cmdSave_ServerClick);
		this.Load += new System.EventHandler(this.Page_Load);
	  }
		
		
	  private void cmdSave_ServerClick(object sender, System.EventArgs e)
	  {
		// Returns without writing anything if any validator on the page failed.
		if (!Page.IsValid) return;
		// Inputs are trimmed and each ' is doubled so a value stays inside its SQL string literal;
		// for example, O'Neil becomes O''Neil. The statement has no WHERE, so it sets every row of
		// king_setup.
		string updatesql= "update king_setup set SiteName='"+SiteName.Value.Trim().Replace("'","''")+"',SiteTitle='"+SiteTitle.Value.Trim().Replace("'","''")+"',WebmasterName='"+WebmasterName.Value.Trim().Replace("'","''")+"',WebmasterEmail='"+WebmasterEmail.Value.Trim().Replace("'","''")+"'"; 
		DA.excuteSql(updatesql);
		// The startup script shows a success alert and then loads admin_setup.aspx as a fresh
		// request, so Page_Load reads the saved values back.
		base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('保存成功！');location.href=('admin_setup.aspx');</script>");
		}
	}
}
