/*
 * Lists every king_user row in a paged grid for an admin, with an edit link to
 * admin_user_modify.aspx and a delete button on each row. Bind reloads the whole table into the
 * inherited dt1 and rebinds the grid. It runs on the first request and again after each page
 * change, while a delete removes the row and sends the browser back here.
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
	public class admin_user : pop_admin {
	   protected System.Web.UI.WebControls.DataGrid grid;
	   private void Page_Load(object sender, System.EventArgs e) {
		if (!this.Page.IsPostBack) {
		 AdminCookie();
		 Bind();
		}
	  }
	  
	  private void Bind() {
		// All rows are fetched on each bind, and the grid's paging picks the slice shown for
		// CurrentPageIndex.
		dt1 = DA.dataTable("select * from king_user");
		grid.DataSource=dt1;
		grid.DataBind();
	  }
	  
	  public string Link(object a) {
		// Builds the edit link, passing the row's value as the id query parameter.
		return "<a href=admin_user_modify.aspx?id=" + a.ToString() + ">修改</a>";
	  }

 #region Web 窗体设计器生成的代码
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
 #endregion
	  
	  private void grid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
	  {
		// DataKeys holds the key of each row on the current page, so ItemIndex selects the clicked
		// row's key.
		string uid=grid.DataKeys[e.Item.ItemIndex].ToString();
		string delsql= "delete from king_user where user_id=" + uid + ""; 
		DA.excuteSql(delsql);
		base.Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('admin_user.aspx');</script>");
		}
	  
	  private void grid_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
	  {
		if (e.Item.ItemType==ListItemType.AlternatingItem ||
		 e.Item.ItemType==ListItemType.Item ||
		 e.Item.ItemType==ListItemType.EditItem)
			{
			  // The third cell holds the delete button; its confirm dialog returns false on
			  // cancel, which stops the postback.
			  TableCell tc= e.Item.Cells[2];
			  LinkButton lb=(LinkButton)tc.Controls[0];
			  lb.Attributes.Add("onclick","return confirm('确定删除选定记录吗?')");
			  lb.Text="删除";
			}
	  }
	  
	  private void grid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
	  {
		// The new index must be set before Bind so that DataBind renders that page.
		grid.CurrentPageIndex=e.NewPageIndex;
		Bind();
	  }
	}
}
