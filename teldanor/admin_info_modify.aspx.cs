/*
 * Edits one king_info row chosen by the id request value. The first load fills the title box,
 * category list, top1 list, rich-text description and both check boxes, each from its own
 * single-column query. Submitting builds one UPDATE. When a file is posted, it must have a jpg or
 * gif extension and is saved under upimage with a generated name. A thumbnail of at most 100
 * pixels on its long side is then written beside it with an s prefix, and both relative paths are
 * stored in the row. The back button returns to admin_info.aspx and carries the cityid value.
 */
namespace teldanor
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;	
	using DAL;
	using app;

	/// <summary>
	///	admin_info_modify 的摘要说明。
	/// </summary>
	public class admin_info_modify : pop_admin 
	{
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox textbox1;
		protected FreeTextBoxControls.FreeTextBox freetextbox2;
        protected System.Web.UI.WebControls.DropDownList Dropdownlist4;
		protected System.Web.UI.WebControls.DropDownList Dropdownlist5;
		protected System.Web.UI.WebControls.RequiredFieldValidator v4;
		protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.CheckBox Checkbox2;
        protected System.Web.UI.HtmlControls.HtmlInputFile src2;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
        protected string imagePath;
        protected string imageType;
        protected string imageName;
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.RequiredFieldValidator v15;
        protected System.Web.UI.WebControls.TextBox Textbox3;
        protected System.Web.UI.WebControls.RequiredFieldValidator v16;
        protected System.Web.UI.WebControls.TextBox Textbox4;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected string mPath ="";
		protected string pathAll="";

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(! Page.IsPostBack ) {
				AdminCookie(); 
				textbox1.Text=APP.getString("select title from king_info where mat_no=" + MatNo +"");
				dt1=DA.dataTable("select * from king_cla");
				DropDownList1.DataSource=dt1;
				DropDownList1.DataTextField="cla1_name";
				DropDownList1.DataValueField="cla1_no";
				DropDownList1.DataBind();
				// FindByValue returns null when the stored value has no matching list item, and
				// setting Selected on null throws; the same applies to Dropdownlist4 on the next
				// line.
				DropDownList1.Items.FindByValue(APP.getInt("select cla1_no from king_info  where mat_no=" + MatNo +"").ToString()).Selected=true;
				Dropdownlist4.Items.FindByValue(APP.getInt("select top1 from king_info  where mat_no=" + MatNo +"").ToString()).Selected=true;
				freetextbox2.Text=APP.getString("select desp from king_info  where mat_no=" + MatNo +"");
                // The check and ispic columns are read as integers and compared as text with "1";
                // any other value leaves the box unchecked.
                if (APP.getInt("select [check] from king_info  where mat_no=" + MatNo + "").ToString() == "1") CheckBox1.Checked = true;
                else CheckBox1.Checked = false;
                if (APP.getInt("select ispic from king_info  where mat_no=" + MatNo + "").ToString() == "1") Checkbox2.Checked = true;
                else Checkbox2.Checked = false;
			}	
		}

		private string MatNo
		{
			get
			{
				int id;
				// Parses id as an integer and returns it as text. A missing or non-numeric id
				// becomes "0", so id=12abc yields "0" and only digits reach the SQL strings.
				return int.TryParse(Request["id"], out id) ? id.ToString() : "0";
			}
		}

		/// <summary>
		/// Scales the image at strServerFile to fit inside iWidth by iHeight, keeping its aspect
		/// ratio and never enlarging it. It saves the result to strSavePathFile in a format picked
		/// from the MIME type in type; an unmatched type saves nothing.
		/// </summary>
		public static void myGetThumbnailImage(string type, string strServerFile,string strSavePathFile, int iWidth, int iHeight, string BgColor)
		{
			System.Drawing.Image iSource = System.Drawing.Image.FromFile(strServerFile);
			//创建图片对象
			int iWidthH,iHeightH;
			// The longer side decides which bound applies. With a 100x100 box, 400x300 takes the
			// first branch and becomes 100x75, while 300x400 becomes 75x100. A square image falls
			// into the height branch.
			if (iSource.Width>iSource.Height)
			{
				if(iSource.Width>iWidth)
				{
					iWidthH = iWidth;
					// Multiplying before dividing keeps integer precision, and the result is
					// truncated, so 333x200 scaled to width 100 gives a height of 60.
					iHeightH =iSource.Height*iWidth/iSource.Width;
				}
				else
				{
					iWidthH = iSource.Width;
					iHeightH = iSource.Height;
				}
			}
			else
			{
				if(iSource.Height>iHeight)
				{
					iWidthH = iSource.Width*iHeight/iSource.Height;
					iHeightH = iHeight;
				}
				else
				{
					iWidthH = iSource.Width;
					iHeightH = iSource.Height;
				}
			}

			Bitmap iDestination = new Bitmap(iWidthH, iHeightH);

			Graphics oGraphic = Graphics.FromImage(iDestination);
			Color bgcolor;
			if(BgColor==null)
				bgcolor = Color.FromName("");
			else
				bgcolor = Color.FromName(BgColor);

			// Clearing first fills the whole canvas with the background colour before the scaled
			// source is drawn over it.
			oGraphic.Clear(bgcolor);
			// The interpolation mode must be set before DrawImage for the downscale to use it.
			oGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			//实例化一个画布
			oGraphic.DrawImage(iSource, new Rectangle(0, 0, iWidthH, iHeightH), new Rectangle(0, 0, iSource.Width, iSource.Height), GraphicsUnit.Pixel);
            switch (type)
			{
				// Some browsers send image/pjpeg for JPEG uploads, so it shares the JPEG case.
				case "image/pjpeg":
				case "image/jpeg":
					iDestination.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Jpeg);
					break;
				case "image/gif":
					iDestination.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Jpeg);
					break;
				case "image/x-png":
					iDestination.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Png);
					break;
				case "image/bmp":
					iDestination.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Bmp);
					break;
				default:
					break;
			}
			//释放资源
			oGraphic.Dispose();
			iDestination.Dispose();
			iSource.Dispose();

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Button1.ServerClick += new System.EventHandler(this.Button1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			int check;
			int ispic;
			string attUrl="";
			string spic_path="";
			string sql;
            if (CheckBox1.Checked)
                check = 1;
            else
                check = 0;
            if (Checkbox2.Checked)
                ispic = 1;
            else
                ispic = 0;
			int a = int.Parse(DropDownList1.SelectedItem.Value);
			int top = int.Parse(Dropdownlist4.SelectedItem.Value);
            // An empty FileName means no file was chosen. Only the text fields and flags are then
            // updated, and the stored image paths keep their old values.
            if (src2.PostedFile.FileName != "")
            {
                string filename = System.IO.Path.GetFileName(src2.PostedFile.FileName);
                string file_ext = System.IO.Path.GetExtension(filename);
                string pic_path = "";//写入数据库的路径
                // Only the extension of the client file name is checked, in all-lower or all-upper
                // case. A mismatch shows an alert and returns before any SQL runs.
                if (file_ext != ".jpg" && file_ext != ".gif" && file_ext != ".JPG" && file_ext != ".GIF")
                {
                    Response.Write("<script language='javascript'> alert('对不起！请您选择jpg或者gif格式的图片！');</script>");
                    return;
                }
                else
                {
                    // The name joins the current time with its separators stripped, a 32-digit hex
                    // GUID and .jpg, so two uploads in the same second still get distinct names.
                    // The saved name always ends in .jpg, whatever was uploaded.
                    string attname = System.DateTime.Now.ToString().Replace(" ", "").Replace(":", "").Replace("-", "").Replace("/", "");
                    attname += Guid.NewGuid().ToString("N");
                    attname += ".jpg";
                    string contentType = src2.PostedFile.ContentType.ToLower();

                    // The full-size upload has to exist on disk first, because myGetThumbnailImage
                    // reads it from attUrl_big.
                    src2.PostedFile.SaveAs(HttpContext.Current.Server.MapPath("upimage/" + attname));

                    string attUrlServer = Server.MapPath("upimage");

                    string attUrl_big = attUrlServer + "/" + attname;
                    // attUrl is the physical thumbnail path; spic_path and pic_path are the
                    // relative forms written to the database.
                    attUrl = attUrlServer + "/s" + attname;
                    spic_path = "upimage/s" + attname;
                    pic_path = "upimage/" + attname;
                    // contentType comes from the browser's upload header and decides the
                    // thumbnail's save format.
                    myGetThumbnailImage(contentType, attUrl_big, attUrl, 100, 100, "#FFFFFF");
                    sql = "update king_info set top1 =" + top + ", cla1_no=" + a + ",title='" + textbox1.Text.Trim().Replace("'", "''") + "',desp='" + freetextbox2.Text.Replace("'", "''") + "',[check]=" + check + ",ispic=" + ispic + ",spic_path='" + spic_path + "',pic_path='" + pic_path + "'  where mat_no=" + MatNo + "";
                }

            }
            else
            {
                sql="update king_info set top1 ="+ top +", cla1_no="+ a +",title='"+ textbox1.Text.Trim().Replace("'", "''") +"',desp='"+ freetextbox2.Text.Replace("'", "''") +"',[check]=" + check + ",ispic=" + ispic + "  where mat_no=" + MatNo + "";
            }
				
			// Every path that reaches this line has assigned sql, because the extension-mismatch
			// branch returned earlier.
			DA.excuteSql(sql);
			Page.RegisterStartupScript("btnSave_Click", "<script language='javascript'>alert('修改成功！');location.href=('admin_info.aspx');</script>");
			
		}

		private void Button1_ServerClick(object sender, System.EventArgs e)
		{
			// Forwards the incoming cityid to the list page.
			Response.Redirect("admin_info.aspx?cityid=" + Request["cityid"] +"");
		}

	}
}
