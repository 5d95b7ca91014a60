/*
 * Edits one king_user row chosen by the id query parameter. On the first request it shows the
 * user's user_no and mail. On submit it updates mail and, when a new password was typed, the stone
 * column, then sends the browser back to admin_user.aspx.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using teldanor.DAL;
using teldanor.app;

namespace teldanor {
	public class admin_user_modify : pop_admin {
	  protected System.Web.UI.HtmlControls.HtmlInputText Text1;
	  protected System.Web.UI.HtmlControls.HtmlInputText Password1;
	  protected System.Web.UI.HtmlControls.HtmlInputText Password2;
	  protected System.Web.UI.HtmlControls.HtmlInputText Text2;
	  protected System.Web.UI.HtmlControls.HtmlInputText Text3;
	  protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

	  private string UserId {
		// A missing or non-numeric id leaves TryParse at 0, so the value put into SQL is always an
		// integer; for example, "7x" yields "0" and "15" yields "15".
		get { int id; int.TryParse(Request["id"], out id); return id.ToString(); }
	  }

	  private void Page_Load(object sender, System.EventArgs e) {
		if (!this.Page.IsPostBack) {
		 AdminCookie();
		 Text1.Value=teldanor.app.APP.getString("select user_no from king_user where user_id=" + UserId + "") ;
		 Text3.Value=teldanor.app.APP.getString("select mail from king_user where user_id=" + UserId + "") ;
		}
	  }

	   #region Web 窗体设计器生成的代码
	  override protected void OnInit(EventArgs e) {
		InitializeComponent();
		base.OnInit(e);
	  }
	  
	  private void InitializeComponent() {    
		this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
		this.Load += new System.EventHandler(this.Page_Load);

	  }
	  #endregion

	  private void Submit1_ServerClick(object sender, System.EventArgs e) {
		string myupdate="";
		// An empty first password box leaves the stored password alone, and only mail changes.
		if (Password1.Value=="") { myupdate="update king_user set mail='" + Text3.Value.Trim().Replace("'","''") + "' where user_id=" + UserId + "";}
		else{      
		  // The trimmed password is hashed with MD5 by the framework helper, which returns a hex
		  // string that is stored in stone instead of the typed text.
		  string password = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Password1.Value.Trim(),"MD5");
		  myupdate="update king_user set stone='" + password + "',mail='" + Text3.Value.Trim().Replace("'","''") +"' where user_id=" + UserId + "";
		  }

		DA.excuteSql(myupdate);
		base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_user.aspx');</script>");
		}
	}
}
