/*
 * Edits an existing king_info record chosen by the id query value. On first load the title, the
 * category list and the body are filled from that record. Submit1_ServerClick updates category,
 * title and body. When a new picture is uploaded it also saves the file under upimage, builds a
 * thumbnail and points the row at both files. RequestInt turns a missing or malformed id into 0,
 * so the queries then use mat_no 0.
 */
namespace teldanor {
	 using System;
	 using System.Data;
	 using System.Drawing;
	 using System.IO;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;
	 using FreeTextBoxControls;

	public class user_info_modify : pop_user {
		protected System.Data.DataTable dt1 = null;
		protected System.Data.DataTable dt2 = null;
		protected System.Data.OleDb.OleDbDataReader dr1 = null;
		protected System.Data.OleDb.OleDbDataReader dr2 = null;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.TextBox textbox1;
		protected FreeTextBoxControls.FreeTextBox freetextbox2;
		protected System.Web.UI.WebControls.RequiredFieldValidator v1;
		protected System.Web.UI.HtmlControls.HtmlInputFile src2;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) {
				UserCookie();
				// Each field is read by its own query with the same id. The list must be bound
				// before the stored cla1_no can be selected in it.
				textbox1.Text=app.APP.getString ("select title from king_info where mat_no="+ RequestInt("id") +"");
				dt1=	DAL.DA.dataTable("select * from king_cla");
				DropDownList1.DataSource=dt1;
				DropDownList1.DataTextField="cla1_name";
				DropDownList1.DataValueField="cla1_no";
				DropDownList1.DataBind();
				ListItem item = DropDownList1.Items.FindByValue( app.APP.getInt("select cla1_no from king_info  where mat_no="+ RequestInt("id") +"").ToString());
				// FindByValue returns null when no list item has the stored category value. In
				// that case nothing is preselected.
				if (item != null) item.Selected=true;
				freetextbox2.Text= app.APP.getString ("select desp from king_info  where mat_no="+ RequestInt("id") +"");
			}
		}

		/// <summary>
		/// Any parse failure, including a missing value or an overflowing number, returns 0.
		/// </summary>
		private int RequestInt(string name)
		{
			try {
				return Int32.Parse(Request[name]);
			} catch {
				return 0;
			}
		}

		#region 图片浏览器
		/// <summary>
		/// 根据原始上传图片生成缩略图
		/// </summary>
		/// <param name="strServerFile">原图片上传后在服务器上的全路径和文件名</param>
		/// <param name="strSavePathFile">缩略图保存全路径和文件名</param>
		/// <param name="iWidth">缩略图宽度</param>
		/// <param name="iHeight">缩略图高度</param>
		/// <param name="BgColor">缩略图背景色</param>

		public static void myGetThumbnailImage(string type, string strServerFile,string strSavePathFile,int iWidth,int iHeight,string BgColor)
		{
			// Same sizing rule as in user_info_add: the longer side is capped. With 100x100, a
			// 600x400 image gives 100x66, because 400*100/600 truncates 66.67 to 66.
			System.Drawing.Image oImage = System.Drawing.Image.FromFile(strServerFile);
			int thumW = 0;
			int thumH = 0;

			if(oImage.Width > oImage.Height)
			{
				if(oImage.Width > iWidth)
				{
					thumW = iWidth;
					thumH = oImage.Height * iWidth / oImage.Width;
				}
				else
				{
					thumW = oImage.Width;
					thumH = oImage.Height;
				}
			}
			else
			{
				if(oImage.Height > iHeight)
				{
					// Square and tall images have their height capped: 200x200 gives 100x100, and
					// 150x300 gives 50x100.
					thumW = oImage.Width * iHeight / oImage.Height;
					thumH = iHeight;
				}
				else
				{
					thumW = oImage.Width;
					thumH = oImage.Height;
				}
			}

			//创建框架
			System.Drawing.Bitmap dImage = new System.Drawing.Bitmap(thumW,thumH);
			//设置生成图片的相关特征
			Graphics g = Graphics.FromImage(dImage);
			Color bgColor = (BgColor == null || BgColor == "")?Color.FromName("") : Color.FromName(BgColor);
			g.Clear(bgColor);
			//图形格式
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			//图片格式
			g.DrawImage(oImage,new Rectangle(0,0,thumW,thumH),new Rectangle(0,0,oImage.Width,oImage.Height),GraphicsUnit.Pixel);
			//压缩图片质量
			switch(type)
			{
				// Only these content types produce a thumbnail, and GIF input is written as JPEG.
				case "image/pjpeg":
				case "image/jpeg":
				case "image/gif":
					dImage.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Jpeg);
					break;
				case "image/x-png":
					dImage.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Png);
					break;
				case "image/bmp":
					dImage.Save(strSavePathFile,System.Drawing.Imaging.ImageFormat.Bmp);
					break;
			}

			// Disposing oImage releases the lock GDI+ keeps on the original file after
			// Image.FromFile.
			g.Dispose();
			dImage.Dispose();
			oImage.Dispose();
		}
		#endregion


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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The category is parsed first, so an empty selected value throws before any file is
		/// saved. The record to update is read again from the id query value.
		/// </summary>
		private void Submit1_ServerClick(object sender, System.EventArgs e) {
			//----------------------------图片
			int class1 = Int32.Parse (DropDownList1.SelectedItem.Value);
			string spic_path = "";
			string pic_path = "";
			// Without a new upload the else branch leaves spic_path, pic_path and ispic in the row
			// unchanged.
			if (src2.PostedFile.FileName != "" ) {
				string filename = System.IO.Path.GetFileName(src2.PostedFile.FileName);
				string file_ext=System.IO.Path.GetExtension (filename);
				// Case-sensitive check: only these four exact extensions pass. Any other extension
				// returns before the update.
				if ( file_ext != ".jpg" && file_ext != ".gif" && file_ext != ".JPG" && file_ext != ".GIF") {
					Response.Write ("<script language='javascript'> alert('对不起！请您选择jpg或者gif格式的图片！');</script>");
					return;
				}
				//保存
				string img_name = DateTime.Now.ToString().Replace (" ","").Replace (":","").Replace ("-","").Replace ("/","");
				// Time digits plus a Guid make a unique name. It is always stored with .jpg.
				img_name = img_name+Guid.NewGuid().ToString("N");
				img_name = img_name+".jpg";
				//缩略图
				string myType = src2.PostedFile.ContentType.ToLower();	
				// The original must be saved before myGetThumbnailImage reads it back from
				// strServerFile.
				src2.PostedFile.SaveAs(HttpContext.Current.Server.MapPath("upimage/"+img_name));
				//获取上传目录的文件夹名及完整的路径
				string hostPath = Server.MapPath("upimage");
				//获取文件名
				string strServerFile = hostPath + "/" + img_name;
				string strSavePathFile = hostPath + "/s" + img_name;
				// The row is pointed at the new pair of files. The thumbnail has the s prefix
				// beside the original.
				spic_path = "upimage/s"+img_name;
				pic_path = "upimage/"+img_name;

				//生成缩略图
				myGetThumbnailImage(myType, strServerFile,strSavePathFile, 100, 100, "#FFFFFF");
				//处理插入sql语句
				string strSql;
				// Sets ispic to 1 together with the new paths. Single quotes in title and body are
				// doubled.
				strSql= "update king_info set cla1_no="+class1+
								",title='"+textbox1.Text.Trim().Replace("'","''")+"',desp='"+(freetextbox2.Text+"").Replace("'","''")+"',spic_path='"+spic_path+"',pic_path='"+pic_path+"',ispic=1 where mat_no=" + RequestInt("id") +"";
				DAL.DA.excuteSql(strSql);									

			}else{
				//处理插入sql语句
				string strSql;
				// Only category, title and body change on this path.
				strSql= "update king_info set cla1_no="+class1+
								",title='"+textbox1.Text.Trim().Replace("'","''")+"',desp='"+(freetextbox2.Text+"").Replace("'","''")+"' where mat_no=" + RequestInt("id") +"";
				DAL.DA.excuteSql(strSql);									
			}

			// Both update paths end by returning the user to the record list.
			Response.Write ("<script language='javascript'>alert('修改成功！');location.href=('user_info.aspx');</script>");
		}
	}
}
