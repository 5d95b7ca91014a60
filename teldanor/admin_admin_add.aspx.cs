/*
 * Adds an administrator account from a postback form. The cookie check runs once per request: this
 * page's Page_Load calls AdminCookie on the first GET, and the Load handler wired by pop_admin
 * calls it on postbacks. On submit the validators must pass, and then the trimmed name is looked
 * up in king_admin. A taken name shows an alert and reloads the form; otherwise the row is
 * inserted with the MD5 hash of the trimmed password and the group admins.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace teldanor
{
    public class admin_admin_add : pop_admin
    {
        protected System.Web.UI.HtmlControls.HtmlInputText Text1;
        protected System.Web.UI.HtmlControls.HtmlInputText Password1;
        protected System.Web.UI.WebControls.RequiredFieldValidator v1;
        protected System.Web.UI.WebControls.RequiredFieldValidator v3;
        protected System.Web.UI.WebControls.RequiredFieldValidator v4;
        protected System.Web.UI.WebControls.CompareValidator v5;
        protected System.Web.UI.HtmlControls.HtmlInputText Password2;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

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
            // InitializeComponent runs first, so this page's Load handler is attached, and runs,
            // before the one pop_admin's OnInit adds.
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }


        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            if (!Page.IsValid) return;
            string name;
            string pass;

            name = Text1.Value.Trim();
            pass = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(Password1.Value.Trim(), "MD5");
            // Doubling single quotes keeps a name like o'neil inside the SQL string literal; dr1
            // is the reader field inherited from pop_admin.
            dr1 = DAL.DA.dataReader("select * from king_admin where username='" + name.Replace("'", "''") + "'");
            if (dr1.Read())
            {
                Page.RegisterStartupScript("Click1", "<script language='javascript'>alert('已存在此用户名,请用其它');location.href=('admin_admin_add.aspx');</script>");
                dr1.Close();
            }
            else
            {
                dr1.Close();
                string sql;
                sql = "insert into king_admin(username,[password],groupcode) values('" + name.Replace("'", "''") + "','" + pass + "','admins')";
                DAL.DA.excuteSql(sql);
                Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('添加成功！');location.href=('admin_admin.aspx');</script>");
            }
        }
    }
}
