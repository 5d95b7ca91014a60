/*
 * Accepts a new guest book entry from a public form and inserts it into guest_book together with
 * the poster's IP address. It then sends the browser to the guest book list. A client-side check
 * runs before the form is posted.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FreeTextBoxControls;
using teldanor.DAL;
using teldanor.app;

namespace teldanor {
	public class guest_add : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
		protected System.Web.UI.WebControls.TextBox Textbox3;
		protected System.Web.UI.WebControls.TextBox textbox1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected FreeTextBoxControls.FreeTextBox freetextbox2;

	    private void Page_Load(object sender, System.EventArgs e){
		 // The browser runs check_empty on the form when the button is clicked, and if that
		 // returns false the form is not posted.
		 Submit1.Attributes.Add("OnClick","return check_empty(this.form)");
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
		private void Submit1_ServerClick(object sender, System.EventArgs e)
	     {
		  // Each text value is trimmed and its ' doubled so it stays inside its SQL literal. The
		  // rich-text body is not trimmed, and lastip comes from Request.UserHostAddress.
		  string addsql= 
		  "INSERT INTO guest_book(name, sex, email, title, content, lastip)VALUES ('"
		  +TextBox2.Text.Trim().Replace("'","''") + "','" 
		  +RadioButtonList1.SelectedItem.Value.Trim().Replace("'","''") + "','" 
		  +Textbox3.Text.Trim().Replace("'","''") + "','"
		  +textbox1.Text.Trim().Replace("'","''") + "','" 
		  +freetextbox2.Text.Replace("'","''") + "','"
		  +Request.UserHostAddress.ToString() + "')" ; 
		  DA.excuteSql(addsql);
		  // After inserting, the script alerts success and redirects to guest.aspx.
		  base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('添加成功！');location.href=('guest.aspx');</script>");
		} 
		}
	}
