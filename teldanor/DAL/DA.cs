/*
 * Wraps the site's database calls. Each helper builds a connection from ConnString and runs one
 * SQL text. dataReader hands back an open reader, which its caller owns and must Close, because
 * closing it is what releases the connection; the other two helpers finish their work and dispose
 * the connection themselves.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
namespace teldanor.DAL
{
    //数据访问,连接串取自Web.config的connpath
    public class DA
    {
        public DA()
        {

        }
        public static string ConnString
        {
            // The path is mapped against the current request on every call, so this needs an
            // HttpContext.
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Server.MapPath(templet.GetPath()); }
        }
        //返回打开的DataReader,关闭它时连接一同关闭
        public static OleDbDataReader dataReader(string sql)
        {
            OleDbConnection conn = new OleDbConnection(ConnString);
            conn.Open();
            OleDbCommand cmd = new OleDbCommand(sql, conn);
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        public static DataTable dataTable(string sql)
        {
            DataTable dt = new DataTable();
            // The connection is not opened here; Fill opens and closes it itself.
            using (OleDbConnection conn = new OleDbConnection(ConnString))
            {
                OleDbDataAdapter da = new OleDbDataAdapter(sql, conn);
                da.Fill(dt);
            }
            return dt;
        }
        //执行语句,values按顺序绑定到?参数
        public static void excuteSql(string sql, params object[] values)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnString))
            {
                conn.Open();
                OleDbCommand cmd = new OleDbCommand(sql, conn);
                foreach (object v in values)
                    cmd.Parameters.AddWithValue("?", v);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
