/*
 * Generates static HTML by replacing $name$ placeholders in a template string and writing the
 * result as a gb2312 file under a path mapped from the current request. It can also save a fetched
 * remote page to a local file. The three WriteFile methods share the same steps: map the path,
 * replace placeholders, overwrite the file, and on failure print the exception message and end the
 * response. They depend on HttpContext.Current, so they work only during a request.
 */
using System;
using System.Text;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;
using System.Net;
using System.Web;
using System.Data.OleDb;
using teldanor.DAL;
namespace teldanor
{
  //  当前模块的模板处理
    public class templet
    {       
        public   templet()
	        {
	        }

               public static string GetPath()
               {
                   // Reads the connpath entry from appSettings; a missing entry gives null.
                   return ConfigurationSettings.AppSettings["connpath"];
               }
     /// <summary>
     /// 导入文章模板
     /// </summary>
     /// <param name="path2">生成路径</param>
     /// <param name="temp">模板内容</param>
     /// <param name="strAuthor">作者</param>
     /// <param name="strTitle">标题</param>
     /// <param name="strContent">文章内容</param>
     /// <param name="date">发布时间</param>
     /// <returns></returns>
        public static bool WriteFile(string path2, string temp, string strAuthor, string strTitle, string strContent, string date)
        {
            string path = System.Web.HttpContext.Current.Server.MapPath(path2);
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("gb2312");
            string html = temp;
            StreamWriter objStreamWriter = null;
            // Replacements run in this order, so a value holding a later placeholder is replaced
            // too; an author of "$title$" ends up showing the title.
            html = html.Replace("$author$", strAuthor);
            html = html.Replace("$title$", strTitle);
            html = html.Replace("$content$", strContent);
            html = html.Replace("$date$", date);
            //把模块的模板的变量替换了内容，然后保存指定的文件名生成html
            try
            {
                // The false argument overwrites any existing file instead of appending.
                objStreamWriter = new StreamWriter(path, false, gb);
                objStreamWriter.Write(html);
                objStreamWriter.Flush();
            }
            catch (Exception ex)
            {
                // Response.End stops the request here, so return true is reached only after a
                // successful write.
                System.Web.HttpContext.Current.Response.Write(ex.Message);
#pragma warning disable CS0618 // 类型或成员已过时
                System.Web.HttpContext.Current.Response.End();
#pragma warning restore CS0618 // 类型或成员已过时
            }
            finally
            {
                if (objStreamWriter != null)
                    objStreamWriter.Close();
            }
            return true;
        }
        /// <summary>
        /// 生成学校的文章页
        /// </summary>
        /// <param name="path2"></param>
        /// <param name="temp"></param>
        /// <param name="title"></param>
        /// <param name="title1"></param>
        /// <param name="strContent"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static bool WriteFile2(string path2, string temp, string title,string title1, string strContent, string filename)
        {
            // Maps ../pxjg/organ/path2/ relative to the current request, and filename is then
            // appended to that folder.
            string path = System.Web.HttpContext.Current.Server.MapPath("../pxjg/organ/"+path2+"/");
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("gb2312");
            // The stylesheet link is added after the template and before replacement, so it ends
            // every generated page.
            string html = temp + "<link href=../css/school_a.css rel=stylesheet type=text/css>";
            StreamWriter objStreamWriter = null;
            html = html.Replace("$school_title$", title);
            html = html.Replace("$school_title2$", title1);
            html = html.Replace("$school_content$", strContent);
            //把模块的模板的变量替换了内容，然后保存指定的文件名生成html
            try
            {
                objStreamWriter = new StreamWriter(path+filename, false, gb);
                objStreamWriter.Write(html);
                objStreamWriter.Flush();
            }
            catch (Exception ex)
            {
                System.Web.HttpContext.Current.Response.Write(ex.Message);
#pragma warning disable CS0618 // 类型或成员已过时
                System.Web.HttpContext.Current.Response.End();
#pragma warning restore CS0618 // 类型或成员已过时
            }
            finally
            {
                if (objStreamWriter != null)
                    objStreamWriter.Close();
            }
            return true;
        }

        public static bool WriteFile3(string path2, string temp, string title, string strContent, string filename)
        {
            // No separator is added after path2 here, so any separator between the folder and
            // filename must come from path2 or filename.
            string path = System.Web.HttpContext.Current.Server.MapPath("../organ/" + path2 + "");
            System.Text.Encoding gb = System.Text.Encoding.GetEncoding("gb2312");
            string html = temp + "<link href=../css/school_a.css rel=stylesheet type=text/css>";
            StreamWriter objStreamWriter = null;
            html = html.Replace("$school_title$", title);
            // Only these two placeholders are filled; $school_title2$, which WriteFile2 uses, is
            // left in place.
            html = html.Replace("$school_content$", strContent);
            //把模块的模板的变量替换了内容，然后保存指定的文件名生成html
            try
            {
                objStreamWriter = new StreamWriter(path + filename, false, gb);
                objStreamWriter.Write(html);
                objStreamWriter.Flush();
            }
            catch (Exception ex)
            {
                System.Web.HttpContext.Current.Response.Write(ex.Message);
#pragma warning disable CS0618 // 类型或成员已过时
                System.Web.HttpContext.Current.Response.End();
#pragma warning restore CS0618 // 类型或成员已过时
            }
            finally
            {
                if (objStreamWriter != null)
                    objStreamWriter.Close();
            }
            return true;
        }
        /// <summary>
        /// Downloads argurls and writes its text to localhtml, a physical path used without
        /// MapPath. Reading and writing both use the system default encoding, and FileMode.Create
        /// overwrites an existing file.
        /// </summary>
        public static void Transformhtml(string argurls, string localhtml)
        {
            System.Uri url = new Uri(argurls);
            System.Net.WebRequest wReq = System.Net.WebRequest.Create(url);
            // A failed request throws here, before localhtml is created.
            System.Net.WebResponse wRes = wReq.GetResponse();
            System.IO.Stream sr = wRes.GetResponseStream();
            System.IO.StreamReader read = new StreamReader(sr, System.Text.Encoding.Default);
            string ss = read.ReadToEnd();
            read.Close();
            wRes.Close();
            FileStream f = new FileStream(localhtml, FileMode.Create);

            StreamWriter write = new StreamWriter(f, System.Text.Encoding.Default);
            write.Write(ss);
            write.Close();
        }
    }
}
