/*
 * Manages the categories in king_cla through one DataGrid: listing, paging, inline rename and
 * delete. Page_Load calls AdminCookie and binds on the first request. Each command handler sets
 * EditItemIndex or CurrentPageIndex and then rebinds through LbNewsClass. KingCount counts the
 * king_info rows for a given cla1_no. Deleting a category also deletes its king_info rows and the
 * king_vote and king_reply rows linked to them.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace teldanor
{
    public class admin_class : pop_admin
    {
        protected System.Web.UI.WebControls.Label myLabel;
        protected System.Web.UI.WebControls.DataGrid LbNews_Class;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
                LbNewsClass();
            }
        }
        private void LbNewsClass()
        {
            dt1 = DAL.DA.dataTable("select * from king_cla");
            LbNews_Class.DataSource = dt1;
            LbNews_Class.DataBind();
        }
        /// <summary>
        /// a is appended unquoted after cla1_no=, so it must format as a number, and a null a
        /// throws on ToString.
        /// </summary>
        public int KingCount(object a)
        {
            return app.APP.getInt("select count(*) from king_info where cla1_no=" + a.ToString() + "");
        }
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.LbNews_Class.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.LbNews_Class_ItemCreated);
            this.LbNews_Class.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LbNews_Class_PageIndexChanged);
            this.LbNews_Class.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LbNews_Class_CancelCommand);
            this.LbNews_Class.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LbNews_Class_EditCommand);
            this.LbNews_Class.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LbNews_Class_UpdateCommand);
            this.LbNews_Class.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LbNews_Class_DeleteCommand);
            this.Load += new System.EventHandler(this.Page_Load);
        }



        private void LbNews_Class_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Puts the clicked row into edit mode; the rebind is what makes the grid render the
            // TextBox editors for it.
            LbNews_Class.EditItemIndex = e.Item.ItemIndex;
            LbNewsClass();
        }

        private void LbNews_Class_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // -1 means no row is in edit mode.
            LbNews_Class.EditItemIndex = -1;
            LbNewsClass();
        }

        private void LbNews_Class_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            // int.Parse throws if the key is not an integer.
            int classId = int.Parse(LbNews_Class.DataKeys[e.Item.ItemIndex].ToString());
            string sqlString = "delete from king_cla WHERE cla1_no = " + classId + "";
            string sqlString2 = "delete from king_info where cla1_no= " + classId + "";
            string sqlString3 = "delete from king_vote where mid in (select mat_no from king_info where cla1_no= " + classId + ")";
            string sqlString4 = "delete from king_reply where Body in (select mat_no from king_info where cla1_no= " + classId + ")";
            // Replies and votes are deleted first because their subqueries select mat_no from this
            // category's king_info rows. If king_info were deleted before them, those subqueries
            // would match nothing and the replies and votes would stay. king_cla goes last.
            DAL.DA.excuteSql(sqlString4);
            DAL.DA.excuteSql(sqlString3);
            DAL.DA.excuteSql(sqlString2);
            DAL.DA.excuteSql(sqlString);
            Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('删除成功！');location.href=('admin_class.aspx');</script>");

        }

        private void LbNews_Class_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // While the row is in edit mode, Cells[1] holds the name column's TextBox; changing
            // the column layout breaks this cast.
            TextBox txtCol0 = (TextBox)e.Item.Cells[1].Controls[0];
            int classId = int.Parse(LbNews_Class.DataKeys[e.Item.ItemIndex].ToString());
            // An empty name is rejected and the browser steps back, so nothing is written.
            if (txtCol0.Text == "" || txtCol0.Text == null)
                Response.Write("<script>alert('不能输入空内容');history.back();</script>");
            else
            {
                // Single quotes are doubled so the name stays inside the SQL string literal.
                DAL.DA.excuteSql("UPDATE king_cla SET cla1_name = '" + txtCol0.Text.Replace("'", "''") + "' WHERE  cla1_no = " + classId + "");
                Response.Write("<script>alert('更改成功');location.href=('admin_class.aspx');</script>");
                // Edit mode is cleared and the grid rebound for this response; the script written
                // above also reloads the page.
                LbNews_Class.EditItemIndex = -1;
                LbNewsClass();
            }
        }

        private void LbNews_Class_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == (ListItemType.Item) || e.Item.ItemType == (ListItemType.AlternatingItem) || e.Item.ItemType == (ListItemType.EditItem))
            {
                // Column 3 must be the delete column whose first control is a LinkButton.
                // Returning false from confirm cancels the postback.
                TableCell tc = e.Item.Cells[3];
                LinkButton lb;
                lb = (LinkButton)tc.Controls[0];
                lb.Attributes.Add("onclick", "return confirm('真的要删除吗？此分类下的新闻将全都删除！')");
                lb.Text = "删除";
            }
        }

        private void LbNews_Class_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The new index only takes effect once LbNewsClass rebinds the grid.
            this.LbNews_Class.CurrentPageIndex = e.NewPageIndex;
            LbNewsClass();
        }
    }
}
