/*
 * Collects static helpers for the admin pages: single-value database reads through DA.dataReader,
 * HTML tag stripping and text truncation, a page guard that checks a signed grade cookie, and
 * thumbnail generation. CookieSign and IsSigned share the per-process random cookieKey. A cookie
 * passes CheckCookies only if its Sign value equals the CookieSign result computed in the same
 * process. The database helpers open a reader, use only column 0 of the first row, and close it.
 */
using System;
using System.Text;
using System.Data.OleDb;
using teldanor.DAL;
using System.Web;
using System.Drawing;
using System.Text.RegularExpressions;
namespace teldanor.app
{
    public class APP
    {
        public static int grade;
        public APP()
        {

        }
        public static string verName
        {
            get {
                return "李白";
            }

        }
 public static  string getString(string sql)
    {    string getString="";
         OleDbDataReader dr = DA.dataReader(sql);
            if (dr.Read())
       getString = dr.GetString(0);
         dr.Close();
       return getString;
       }

    //判断是否为null
    public static bool IsFieldnull(string sql)
    {  
      OleDbDataReader dr= DA.dataReader(sql);
      try {
      dr.Read();
      if (dr.IsDBNull(0))
          return true;
      else
          return false;
      } finally { dr.Close(); }
    
    }
  
      public static int getInt(string sql)
      {
          int getInt = 0;
          OleDbDataReader dr = DA.dataReader(sql);
          if (dr.Read())
          getInt = int.Parse(dr.GetValue(0).ToString());
          dr.Close();
          return getInt;
      }

     //过滤全部html标签
      public static  string ParseTags(string HTMLStr)
{
   
 // Removes every span from a < to the next >, so "<b>Hi</b>" becomes "Hi" while text between tags
 // is kept.
 return Regex.Replace(HTMLStr, @"<[^>]*>", "");
}
      //截取文章字数
      public static string Format(string a)
      {

          string strReturn = "";
          // Keeps the first 300 characters and adds "...", so a 450-character string becomes 303
          // characters; strings of 300 or fewer come back unchanged.
          if (a.Length > 300)
              strReturn = a.Substring(0, 300)+"...";
          else
              strReturn = a.ToString();
          return strReturn;
      }
      //总后台显示左边
      public static void ShowLeft()
      {
          HttpContext.Current.Response.Write("<div align='center'>示例系统</div>");
      }
      public static void CheckCookies(int check_grade)
      {
          // A missing cookie, or one whose Sign does not match the HMAC of its values, is sent to
          // the login page, and Redirect ends the response there.
          if (!IsSigned(HttpContext.Current.Request.Cookies["UserInfo"]))
              HttpContext.Current.Response.Redirect("admin_login.aspx");
          else
          {
              HttpCookie cookie = HttpContext.Current.Request.Cookies["UserInfo"];
              // This local hides the static grade field, which stays unchanged; a non-numeric
              // grade value makes int.Parse throw.
              int grade = int.Parse(cookie.Values["grade"].ToString());
              // For example, a cookie grade of 1 on a page needing 2 shows the alert, sends the
              // browser to the admin main page, and End stops the page.
              if(grade<check_grade)
              {
                  HttpContext.Current.Response.Write("<script>alert('你的权限不够');location.href=('admin_index_main.aspx')</script>");
                  HttpContext.Current.Response.End();
              }
          
          }
      
          HttpContext.Current.Response.Write("<div align='center'>示例系统V1.2</div>");
      
      }
      //cookie签名的密钥,每次启动随机生成
      private static readonly byte[] cookieKey = NewKey();
      /// <summary>
      /// Fills 32 bytes from the cryptographic random generator once per process, so every cookie
      /// signed before a restart fails IsSigned afterwards.
      /// </summary>
      private static byte[] NewKey()
      {
          byte[] key = new byte[32];
          new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(key);
          return key;
      }
      //cookie各值的签名,登录时存为Sign,客户端自造或改动的cookie验证不通过
      public static string CookieSign(HttpCookie cookie)
      {
          // Signs the cookie name followed by "&key=value" for each value except Sign,
          // URL-encoded, e.g. "UserInfo&grade=3". The order of keys is part of the signed text.
          // The result is 64 uppercase hex digits.
          StringBuilder values = new StringBuilder(cookie.Name);
          foreach (string key in cookie.Values.AllKeys)
              if (key != "Sign") values.Append("&" + HttpUtility.UrlEncode(key) + "=" + HttpUtility.UrlEncode(cookie.Values[key]));
          using (System.Security.Cryptography.HMACSHA256 hmac = new System.Security.Cryptography.HMACSHA256(cookieKey))
              return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(values.ToString()))).Replace("-", "");
      }
      public static bool IsSigned(HttpCookie cookie)
      {
          // A null cookie returns false without signing, and a cookie with no Sign value never
          // equals the 64-digit signature.
          return cookie != null && cookie.Values["Sign"] == CookieSign(cookie);
      }
      //生成略缩图
      public static void myGetThumbnailImage(string type, string strServerFile, string strSavePathFile, int iWidth, int iHeight, string BgColor)
      {
          System.Drawing.Image objImage = System.Drawing.Image.FromFile(strServerFile);
          int Width;
          int Height;
          // Landscape images are fitted to iWidth, and all others, square ones included, to
          // iHeight, with integer division. For example, 800x600 with iWidth 200 gives 200x150,
          // while images already within the limit keep their size.
          if (objImage.Width > objImage.Height)
          {
              if (objImage.Width > iWidth)
              {
                  Width = iWidth;
                  Height = objImage.Height * iWidth / objImage.Width;
              }
              else
              {
                  Width = objImage.Width;
                  Height = objImage.Height;
              }
          }
          else
          {
              if (objImage.Height > iHeight)
              {
                  Width = objImage.Width * iHeight / objImage.Height;
                  Height = iHeight;
              }
              else
              {
                  Width = objImage.Width;
                  Height = objImage.Height;
              }
          }
          System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Width, Height);

          System.Drawing.Graphics objGraphics;
          objGraphics = System.Drawing.Graphics.FromImage(bitmap);

          System.Drawing.Color backColor = System.Drawing.Color.FromName(BgColor == null ? "" : BgColor);
          objGraphics.Clear(backColor);

          objGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
          objGraphics.DrawImage(objImage, new System.Drawing.Rectangle(0, 0, Width, Height),
                                                new System.Drawing.Rectangle(0, 0, objImage.Width, objImage.Height),
                                                System.Drawing.GraphicsUnit.Pixel);

          // The MIME type picks the saved format: image/gif is written as JPEG, and a type not
          // listed here saves no file.
          switch (type)
          {
              case "image/pjpeg":
              case "image/jpeg":
                  bitmap.Save(strSavePathFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                  break;
              case "image/gif":
                  bitmap.Save(strSavePathFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                  break;
              case "image/x-png":
                  bitmap.Save(strSavePathFile, System.Drawing.Imaging.ImageFormat.Png);
                  break;
              case "image/bmp":
                  bitmap.Save(strSavePathFile, System.Drawing.Imaging.ImageFormat.Bmp);
                  break;
          }

          objGraphics.Dispose();
          bitmap.Dispose();
          objImage.Dispose();
      }
      
    }
}
