/*
 * Base page for the admin pages. It holds the data fields and the current administrator's name and
 * id, which subclasses fill and use. A page calls AdminCookie on its first load, and the Load
 * handler here calls it on postbacks, so the cookie check runs on every request. A missing or
 * unsigned AdminInfo cookie redirects to admin_login.aspx.
 */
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
        public string Publisher;
        public string group1;
        public string user1;
        public string id1;
        private void Page_Load(object sender, System.EventArgs e)
        {
            //回发时各页不再调用AdminCookie,在此取当前管理员
            if (IsPostBack) AdminCookie();
        }
        public void AdminCookie()
        {
            HttpCookie objCookie;
            objCookie = HttpContext.Current.Request.Cookies["AdminInfo"];
            if (objCookie == null || objCookie.ToString() == "" || !app.APP.IsSigned(objCookie))
            {
                // Redirect ends the request, so the cookie values below are read only for a signed
                // cookie.
                HttpContext.Current.Response.Redirect("admin_login.aspx");
            }
            else
            {
                user1 = objCookie.Values["UserName"].ToString();
                id1 = objCookie.Values["UserID"].ToString();
            }
        }
        /// <summary>
        /// Same check as AdminCookie, but it also reads GroupCode into group1; a missing key throws
        /// on ToString.
        /// </summary>
        public void AdminCookie2()
        {
            HttpCookie objCookie;
            objCookie = HttpContext.Current.Request.Cookies["AdminInfo"];
            if (objCookie == null || objCookie.ToString() == "" || !app.APP.IsSigned(objCookie))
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
