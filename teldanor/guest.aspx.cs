/*
 * Shows guest book entries newest first in a paged grid, with a page label, first/prev/next/last
 * buttons and a drop-down for jumping to a page. Each paging path sets CurrentPageIndex first and
 * then calls LbNews to rebind. PageButtonClick also calls JpData to rebuild the drop-down and
 * select the current page number. LbNews_Edit and ReplyCount are public so the grid can build each
 * entry's link and reply count.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using teldanor.DAL;
using teldanor.app;
using FreeTextBoxControls;

namespace teldanor {
	/// <summary>
	/// guest 的摘要说明。
	/// </summary>
	public class guest : System.Web.UI.Page {
		protected System.Web.UI.WebControls.DataGrid LbNews_Article;
	    protected System.Web.UI.WebControls.LinkButton b1;
		protected System.Web.UI.WebControls.LinkButton b2;
		protected System.Web.UI.WebControls.LinkButton b3;
		protected System.Web.UI.WebControls.LinkButton b4;
		protected System.Web.UI.WebControls.Label CurrentIndex1;
		protected System.Web.UI.WebControls.Label PageCount1;
		protected System.Web.UI.WebControls.Label CurrentPage;
		protected System.Web.UI.WebControls.DropDownList Lb_jp;
		protected System.Data.OleDb.OleDbDataReader dr1;
	    protected System.Data.OleDb.OleDbDataReader rd;
	    protected System.Data.DataTable dt1;
	    protected System.Data.DataTable dt2;
		
		private void Page_Load(object sender, System.EventArgs e){
		 if (!this.Page.IsPostBack){
   		  // The grid is bound before JpData runs, since the drop-down's page list comes from the
   		  // PageCount that binding sets.
   		  LbNews("def");
		  JpData(-1);
		 }
		}
		
   	    private void LbNews(string ShowType){
        string SqlString_ShowAll="";
        //默认情况下显示所有的文章
        if(ShowType=="def")
        SqlString_ShowAll="select * from guest_book order by addtime desc";
        try{
          dt1=DA.dataTable(SqlString_ShowAll);
          LbNews_Article.DataSource=dt1;
          LbNews_Article.DataBind();
          // The label reads page N of M; for example, index 0 with 5 pages gives page 1 of 5.
          CurrentPage.Text="第"+ (LbNews_Article.CurrentPageIndex+1) +"页";
          CurrentPage.Text=CurrentPage.Text+"/"+"共"+LbNews_Article.PageCount+"页";
 		  }catch(System.Data.OleDb.OleDbException err){
		    // A database error is written into the response instead of being rethrown.
		    Response.Write(err.ToString());
          }            
      }
	    
	    private void JpData(int def){ //填充页面
      //产生绑定数据源
      System.Collections.ArrayList myArrayList=new System.Collections.ArrayList();
      // Adds the numbers 1 to PageCount; for example, 3 pages give 1, 2, 3.
      for(int i=1;i<LbNews_Article.PageCount+1;i++)   myArrayList.Add(i);
      Lb_jp.DataSource=myArrayList;
      Lb_jp.DataBind();
      // -1 means select nothing; otherwise the item whose value equals the page number is
      // selected.
      if(def!=-1)  Lb_jp.Items.FindByValue(def.ToString()).Selected=true;

    }

		 public string LbNews_Edit(object a,object b)
		 {
		   // a is the title and b the id: the id is URL-encoded for the link and the title
		   // HTML-encoded for display.
		   return "<a href=guest_show.aspx?id=" + HttpUtility.UrlEncode(b.ToString()) + " target=_blank>" + HttpUtility.HtmlEncode(a.ToString()) + "</a>";
		 } 
		  public string ReplyCount(object a)
		 {
		  // Counts guest_reply rows whose body column equals this entry's value.
		  return teldanor.app.APP2.getInt("select count(*) from guest_reply where body=" + a.ToString() + "").ToString();
		}
	   
		
        public void PageButtonClick(object sender, System.EventArgs e) {
            // The button's CommandArgument names the move: next, prev, last or first.
            string arg = ((LinkButton)sender).CommandArgument;
            
           switch (arg)
            {
                case "next":
                    // Next and prev stay inside the page range; for example, on index 2 of 3
                    // pages, next leaves the index at 2.
                    if (LbNews_Article.CurrentPageIndex < (LbNews_Article.PageCount -1))
                        LbNews_Article.CurrentPageIndex += 1;
                    break;
                case "prev":
                    if (LbNews_Article.CurrentPageIndex >0)
                        LbNews_Article.CurrentPageIndex -= 1;
                    break;
                case "last":
                    LbNews_Article.CurrentPageIndex = (LbNews_Article.PageCount -1) ;
                    break;
                case "first":
                    LbNews_Article.CurrentPageIndex = 0;
                    break;
            }
            // The drop-down uses 1-based page numbers, so the 0-based index is shifted by one.
            int CurrentShowIndex=LbNews_Article.CurrentPageIndex+1;
           LbNews("def");
          JpData(CurrentShowIndex);
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e) {
	     InitializeComponent();
	     base.OnInit(e);
	    }
		
	   private void InitializeComponent() {    
	     this.LbNews_Article.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LbNews_Article_PageIndexChanged);
	     this.Load += new System.EventHandler(this.Page_Load);
	     this.Lb_jp.SelectedIndexChanged += new System.EventHandler(this.Lb_jp_SelectedIndexChanged);
	   }
		
		private void LbNews_Article_PageIndexChanged(object source, DataGridPageChangedEventArgs e){
	     LbNews_Article.CurrentPageIndex = e.NewPageIndex;
	     LbNews("def");
	   }

	   private void Lb_jp_SelectedIndexChanged(object sender, System.EventArgs e){
	     // The selected text is a 1-based page number, so "3" becomes index 2.
	     LbNews_Article.CurrentPageIndex=int.Parse(Lb_jp.SelectedItem.Text.Trim())-1;
	      LbNews("def");
	   }
	   #endregion
	}
}
