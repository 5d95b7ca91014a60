/*
 * Adds a category name to king_cla from one text box. Submit_Click first looks up the trimmed
 * name. If a row matches, it alerts and reloads; otherwise it inserts the name and reloads.
 * Page_Load only calls AdminCookie on the first request.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace teldanor
{
    public class admin_classadd : pop_admin
    {
        protected System.Web.UI.WebControls.TextBox LbNews_ClassName;
        protected System.Web.UI.WebControls.RequiredFieldValidator required1;
        protected System.Web.UI.WebControls.Button Submit;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
            }
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Submit.Click += new System.EventHandler(this.Submit_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Submit_Click(object sender, System.EventArgs e)
        {
            // The lookup and the insert both use the trimmed name with quotes doubled, so " news "
            // and "news" count as the same category.
            dr1 = DAL.DA.dataReader("select * from king_cla where cla1_name='" + LbNews_ClassName.Text.Trim().Replace("'", "''") + "'");
            if (dr1.Read())
            {
                // The reader is closed in both branches before the next database call.
                dr1.Close();
                Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('已存在此分类,请填写其它');location.href=('admin_class_add.aspx');</script>");
            }
            else
            {
                dr1.Close();
                string sql;
                sql = "insert into king_cla(cla1_name) values('" + LbNews_ClassName.Text.Trim().Replace("'", "''") + "')";
                DAL.DA.excuteSql(sql);
                // Response.Write puts this script ahead of the page markup, while the duplicate
                // branch uses RegisterStartupScript instead.
                Response.Write("<script language='javascript'>alert('添加分类成功');location.href=('admin_class_add.aspx');</script>");
            }
        }
    }
}
