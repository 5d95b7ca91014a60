/*
 * Shows king_vote rows newest first in a paged admin grid with a delete button on each row. Bind
 * fills the inherited dt1 and rebinds on the first request and after each page change. Format and
 * Topic are public so the grid's templates can shorten vote text and show the title of the
 * king_info item a vote refers to.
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
  public class admin_vote : pop_admin{
    protected System.Web.UI.WebControls.DataGrid grid;
	
    private void Page_Load(object sender, System.EventArgs e) {
      if (!this.Page.IsPostBack){
        AdminCookie();
        Bind();
      }
    }
	
    private void Bind(){
      dt1=DA.dataTable("select * from king_vote order by Votetime desc");
      grid.DataSource=dt1;
      grid.DataBind();
    }
	
    public string Format(object a) {
      string str= a.ToString();
      // Text longer than 100 characters is cut; for example, a 150-character string becomes its
      // first 100 characters plus "...".
      if  (str.Length> 100)
        str = str.Substring(0, 100) + "...";
      return str;
    }
	
    public string Topic(object a){
      // mid(title,1,20) returns at most the first 20 characters of the matching title, which is
      // HTML-encoded before output.
      return HttpUtility.HtmlEncode(APP2.getString("select mid(title,1,20) as title2 from king_info where mat_no=" + a.ToString() +""));
    }

    override protected void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }
	
    private void InitializeComponent() {
      this.grid.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grid_ItemCreated);
      this.grid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.grid_PageIndexChanged);
      this.grid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grid_DeleteCommand);
      this.Load += new System.EventHandler(this.Page_Load);
    }
	
    private void grid_PageIndexChanged(object source, DataGridPageChangedEventArgs e){
      grid.CurrentPageIndex=e.NewPageIndex;
      Bind();   
    }

    private void grid_DeleteCommand(object source, DataGridCommandEventArgs e){
      // Takes the clicked row's key from DataKeys for the current page.
      string voteid=grid.DataKeys[e.Item.ItemIndex].ToString();
      string delsql= "delete from king_vote where vid=" + voteid + ""; 
      DA.excuteSql(delsql);
      base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('admin_vote.aspx');</script>");
    }
    
    private void grid_ItemCreated(object sender, DataGridItemEventArgs e){
      if (e.Item.ItemType==ListItemType.AlternatingItem ||
        e.Item.ItemType==ListItemType.Item ||
        e.Item.ItemType==ListItemType.EditItem){
        // In this grid the delete button sits in the fifth cell, and a confirm prompt that returns
        // false cancels its postback.
        TableCell tc= e.Item.Cells[4];
		LinkButton lb=(LinkButton)tc.Controls[0];
        lb.Attributes.Add("onclick","return confirm('确定删除选定记录吗?')");
        lb.Text="删除";
      }
    }
  }
}
