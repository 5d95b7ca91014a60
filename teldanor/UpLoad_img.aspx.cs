/*
 * Takes an image upload from a page opened inside a parent window and hands the saved file name
 * back to that window through script. OnInit runs InitializeComponent, which wires
 * btnUpload_Click; Page_Load does nothing. On click the posted file is checked by extension, saved
 * under upimage with a generated name, and the parent window is closed.
 */
namespace teldanor {
	 using System;
	 using System.Web;
	 using System.Web.UI.WebControls;
	 using System.Web.UI.HtmlControls;
	 using System.IO;

	public class UpLoad_img : System.Web.UI.Page {
		
		protected System.Web.UI.WebControls.Button btnUpload;
		protected System.Web.UI.HtmlControls.HtmlInputFile src;

		private void Page_Load(object sender, System.EventArgs e)
		{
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnUpload_Click(object sender, System.EventArgs e) {
			// An empty FileName means no file was chosen, so the else branch only closes the
			// parent window and sets no return value.
			if (src.PostedFile.FileName != "" ) {
				string filename = System.IO.Path.GetFileName(src.PostedFile.FileName);
				string file_ext=System.IO.Path.GetExtension (filename);
				// The check is case-sensitive: only .jpg, .gif, .JPG and .GIF pass, so a name such
				// as photo.Jpg is rejected.
				if ( file_ext != ".jpg" && file_ext != ".gif" && file_ext != ".JPG" && file_ext != ".GIF") {
					Response.Write ("<script language='javascript'> alert('对不起！请您选择jpg或者gif格式的图片！');window.parent.close();</script>");
				} else {

					// The current time with its separators stripped is followed by a 32-hex-digit
					// Guid, so two uploads in the same second still get different names. The
					// original extension is kept.
					string img_name = DateTime.Now.ToString().Replace (" ","").Replace (":","").Replace ("-","").Replace ("/","");
					img_name = img_name+Guid.NewGuid().ToString("N");
					img_name = img_name+file_ext;
					src.PostedFile.SaveAs(System.Web.HttpContext.Current.Server.MapPath("upimage/"+img_name));
					// Only the bare file name, without the upimage/ prefix, is passed back as
					// returnValue's filename entry before the parent closes.
					Response.Write ("<script>var arr = new Array();arr['filename']='"+img_name+"';window.parent.returnValue = arr;window.parent.close();</script>");
				}
			}else{
				Response.Write ("<script language='javascript'> window.parent.close();</script>");
			}
		}
	}
}
