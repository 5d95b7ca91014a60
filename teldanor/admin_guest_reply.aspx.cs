/*
 * Shows one guest_book entry with its replies and lets the administrator write or change the one
 * reply stored with name 'admin'. The entry id comes from the id query value through BookId. On
 * the first request Page_Load copies any existing admin reply into Textbox3, turning <br> back
 * into line breaks. Submit1 does the reverse, updating that row when it exists and inserting it
 * otherwise. show writes the entry and its replies straight to the response with Response.Write.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



namespace teldanor
{
    public class admin_guest_reply : pop_admin
    {
        protected System.Web.UI.WebControls.TextBox Textbox3;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        protected System.Data.OleDb.OleDbDataReader rd;

        private string BookId()
        {
            // An id that is missing or not an integer becomes "0", so every query built from it
            // gets a number; ?id=12 yields "12".
            int id;
            return int.TryParse(Request["id"], out id) ? id.ToString() : "0";
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                AdminCookie();
                string sqlstr;
                sqlstr = "select * from guest_reply where body=" + BookId() + " and name='admin'";
                dr1 = DAL.DA.dataReader(sqlstr);
                // The reader only tests whether an admin reply exists, and it is closed before the
                // next query.
                if (dr1.Read())
                {
                    dr1.Close();
                    // iif/isnull turns a null huifu into an empty string, and <br> becomes CRLF so
                    // the text box shows the stored line breaks.
                    Textbox3.Text = app.APP2.getString("select iif(isnull(huifu),'',huifu)  from guest_reply where  body=" + BookId() + " and name='admin'").Replace("<br>", "\r\n");
                }
                else
                    dr1.Close();
            }
        }

        public void show()
        {
            dr1 = DAL.DA.dataReader("select * from guest_book where id=" + BookId() + "");
            // If no entry has this id, nothing is written.
            if (!dr1.Read()) { dr1.Close(); return; }
            Response.Write("<table cellSpacing=0 cellPadding=0 style='BORDER-COLLAPSE: collapse' width=600 align=center border=1>");
            // Title, name, email and content are HTML-encoded; addtime is written as it is.
            Response.Write("<tr height=25><td class=title><b>标题：" + HttpUtility.HtmlEncode(dr1["title"].ToString()) + "</b></td></tr>");
            Response.Write("<tr height=25><td class=tdbg>姓名：" + HttpUtility.HtmlEncode(dr1["name"].ToString()) + "　email" + HttpUtility.HtmlEncode(dr1["email"].ToString()) + "　发表于" + dr1["addtime"].ToString() + "</td></tr>");
            Response.Write("<tr><td class=tdbg>内容：" + HttpUtility.HtmlEncode(dr1["content"].ToString()) + "</td></tr>");
            dr1.Close();

            //管理员回复
            string sqlstr;
            sqlstr = "select * from guest_reply where body=" + BookId() + " and name='admin'";
            dr1 = DAL.DA.dataReader(sqlstr);
            if (dr1.Read())
                Response.Write("<tr><td><span style='color:blue'>管理员回复: <br>" + dr1["huifu"] + "</spn></td></tr>");
            dr1.Close();
            Response.Write("</table>");

            //网友回复
            Response.Write("<br><table cellSpacing=0 cellPadding=0 width=600 align=center border=0><tr><td>网友回复</td></tr></table>");
            // Replies whose name is null are listed here, numbered from 1 by i.
            dr1 = DAL.DA.dataReader("select * from guest_reply where body=" + BookId() + " and name is null");
            int i = 1;
            while (dr1.Read())
            {
                Response.Write("<table cellSpacing=0 cellPadding=0 width=600 align=center border=0>");
                Response.Write("<TR><TD>" + i + "．" + HttpUtility.HtmlEncode(dr1["huifu"].ToString()) + "(" + dr1["replytime"] + ")</a></TD></TR>");
                Response.Write("</table>");
                i++;
            }
            dr1.Close();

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
            // Stops when any validator on the page, such as Requiredfieldvalidator1, reports
            // invalid input.
            if (!Page.IsValid) return;
            // Line breaks are stored as <br>, and single quotes are replaced by spaces rather than
            // doubled, so a typed apostrophe is saved as a space.
            string replycont = Textbox3.Text.Trim().Replace("\r\n", "<br>").Replace("'", " ");
            string sqlstr;
            sqlstr = "select * from guest_reply where body=" + BookId() + " and name='admin'";
            dr1 = DAL.DA.dataReader(sqlstr);
            // An existing admin reply is updated in place, so this page keeps one admin row per
            // entry rather than adding another.
            if (dr1.Read())
            {
                // replytime gets the server's current time in the default culture's string format.
                sqlstr = "update guest_reply set huifu='" + replycont + "',replytime='" + System.DateTime.Now.ToString() + "' where  body=" + BookId() + " and name='admin'";
                dr1.Close();
                DAL.DA.excuteSql(sqlstr);
                Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_guest_reply.aspx?id=" + BookId() + "');</script>");
            }
            else
            {
                dr1.Close();
                // The insert records the client address as lastip and sets no replytime.
                sqlstr = "insert into guest_reply(name,body,huifu,lastip)values('admin'," + BookId() + ",'" + replycont + "','" + Request.UserHostAddress.ToString() + "')";
                DAL.DA.excuteSql(sqlstr);
                // The reload carries the same id, so the page reopens on this entry with the saved
                // reply.
                Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('添加成功！');location.href=('admin_guest_reply.aspx?id=" + BookId() + "');</script>");
            }
        }
    }
}
