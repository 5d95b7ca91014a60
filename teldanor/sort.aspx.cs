/*
 * Lists the checked items of one category. Page_Load parses cid, and on the first request looks up
 * the category name for the title and link. Bind then loads all matching king_info rows into
 * ClassDataGrid. A paging event sets the new page index and calls Bind again, because a DataGrid's
 * data source is not kept between requests. class1 writes the full category list, and Link builds
 * anchors with encoded text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace teldanor
{
	/// <summary>
	/// sort 的摘要说明。
	/// </summary>
	public class sort : System.Web.UI.Page
	{
		protected System.Data.DataTable dt1,dt2;
		protected System.Data.OleDb.OleDbDataReader dr1,dr2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label CurrentPage;
		protected System.Web.UI.WebControls.Label PageCount1;
    protected int page1;
    protected url urlFormat = new url();
    protected int cid;
		protected int show1;
		protected string classname="";
		protected string classname2="";
		protected string kg_title="";
		protected System.Web.UI.WebControls.DataGrid ClassDataGrid;


	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		int.TryParse(Request["cid"], out cid);
		// The TryParse above leaves cid at 0 for a missing or non-numeric value.
		if (!this.IsPostBack)
		{
		this.kg_title=teldanor.app.APP.getString("select cla1_name from king_cla  where cla1_no="+cid+"");	
                classname = kg_title;
	   classname2="<a href=sort.aspx?cid="+cid+">"+classname+"</a>";
		   
		
		Bind();
			
		}
	}
	public void class1()
		//大类列表
	{
		dr1=teldanor.DAL.DA.dataReader("select * from king_cla order by  ordercode");		
		// Each category cell closes the current row and opens a new one, so the categories stack
		// one per row.
		while(dr1.Read())
		{Response.Write("<TD><a href=sort.aspx?cid="+dr1["cla1_no"].ToString()+">"+dr1["cla1_name"].ToString()+"</a></TD>");
			Response.Write("</TR>") ;
			Response.Write("<TR>");
			}
		dr1.Close();
	}
	
	private void Bind()
	{		
		// Reloads the whole result set on every call; the grid then shows only the slice for
		// CurrentPageIndex.
		dt1=teldanor.DAL.DA.dataTable("select * from king_info where [check]=1 and cla1_no="+cid+"");
		this.ClassDataGrid.DataSource=dt1;
		this.ClassDataGrid.DataBind();
	}
	public string Link(object a,object b)
	{
		// b is HTML-encoded for the link text, while a is placed into href as given.
		return "<a href="+a.ToString()+" target=_blank>"+HttpUtility.HtmlEncode(b.ToString())+"</a>";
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
		this.ClassDataGrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.ClassDataGrid_PageIndexChanged);
		this.Load += new System.EventHandler(this.Page_Load);

	}
	#endregion

		private void ClassDataGrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The index must be set before Bind, so that DataBind renders the requested page.
			this.ClassDataGrid.CurrentPageIndex=e.NewPageIndex;
			this.Bind();
		}
}
}
