using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using FreeTextBoxControls;

namespace teldanor
{
    public class admin_copyright : pop_admin
    {
        protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
                FreeTextBox1.Text = app.APP.getString("select  copyright from king_setup");
            }
        }

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }


        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            string sql;
            // The update has no WHERE clause, so every row of king_setup gets this text. Quotes
            // are doubled so the HTML stays inside the literal.
            sql = "update king_setup set copyright='" + FreeTextBox1.Text.Replace("'", "''") + "'";
            DAL.DA.excuteSql(sql);
            // Reloading the page makes Page_Load read back the stored value.
            Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_copyright.aspx');</script>");
        }
    }
}
