using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace teldanor
{
    public class pop_admin : System.Web.UI.Page
    {
        protected DataTable dt1;
        protected DataTable dt2;
        protected System.Data.OleDb.OleDbDataReader dr1;
        protected System.Data.OleDb.OleDbDataReader dr2;
        public static string Publisher;
        public static string group1;
        public static string user1;
        public static string id1;
        private void Page_Load(object sender, System.EventArgs e)
        {
        }
        public static void AdminCookie()
        {
            HttpCookie objCookie;
            objCookie = HttpContext.Current.Request.Cookies["AdminInfo"];
            if (objCookie == null || objCookie.ToString() == "")
            {
                HttpContext.Current.Response.Redirect("admin_login.aspx");
            }
            else
            {
                user1 = objCookie.Values["UserName"].ToString();
                id1 = objCookie.Values["UserID"].ToString();
            }
        }
        public static void AdminCookie2()
        {
            HttpCookie objCookie;
            objCookie = HttpContext.Current.Request.Cookies["AdminInfo"];
            if (objCookie == null || objCookie.ToString() == "")
            {
                HttpContext.Current.Response.Redirect("admin_login.aspx");
            }
            else
            {
                user1 = objCookie.Values["UserName"].ToString();
                group1 = objCookie.Values["GroupCode"].ToString();
                id1 = objCookie.Values["UserID"].ToString();
            }
        }
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
