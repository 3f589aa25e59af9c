/*
 * Runs SQL text against a Jet OLE DB database file and hands back a row count flag, a DataSet, a
 * reader or a single value. Every method builds the same connection string from Server.MapPath, so
 * the file is found relative to the request being served. Each call opens its own connection and
 * closes it in finally, so no connection is shared between calls. The reader method is the one
 * exception: it leaves the connection open until the caller closes the reader. OleDbException is
 * caught and rethrown as a plain Exception that carries only the message text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace jalrilin
{
    /// <summary>
    /// Deriving from Page gives these helpers the Server property used to map the database path.
    /// </summary>
    public class DBclass : System.Web.UI.Page
    {
        /// <summary>
        /// This static field is shared by every instance and request. Each method takes a strSQL
        /// parameter that hides it, so none of the methods shown here read it.
        /// </summary>
        protected static string strSQL;
        public DBclass()
        {
        }
        #region 数据库连接和返回的方法
        /// <summary>
        /// Returns 1 whenever ExecuteNonQuery finishes, whatever the affected row count, even 0. A
        /// failed statement never returns 0; it throws instead.
        /// </summary>
        public int ExecuteSql(string strSQL)
        {
            // The relative path climbs four directory levels from the current request's location,
            // so it only reaches the file from pages at the matching depth.
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                mycom.ExecuteNonQuery();
                return 1;
            }
            catch (OleDbException E)
            {
                // Only OleDbException is rewrapped, and the new Exception has no inner exception.
                // Any other exception type passes through unchanged.
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        /// <summary>
        /// Same steps as ExecuteSql, but returns nothing, so only an exception shows that the
        /// statement failed.
        /// </summary>
        public void ExecuteSql0(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                mycom.ExecuteNonQuery();
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        //execute sql,return 1 if any row is found, else 0
        public int ExecuteSqlDr(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                OleDbDataReader dr = mycom.ExecuteReader();
                // Only the first Read is checked, so 1 means at least one row came back. Any other
                // rows are not read.
                if (dr.Read())
                { return 1; }
                else
                { return 0; }
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        /// <summary>
        /// Replaces each single quote with a double quote and then wraps the text in single quotes,
        /// so O'Brien becomes 'O"Brien'. Null input throws a NullReferenceException from Replace.
        /// </summary>
        public string str(string str)
        {
            string ab = "'" + str.Replace("'", "\"") + "'";
            return ab;
        }
        /// <summary>
        /// Does the same quote replacement as str but adds no surrounding quotes, for text the
        /// caller puts inside quotes it writes itself.
        /// </summary>
        public string sear(string str)
        {
            string ab = str.Replace("'", "\"");
            return ab;
        }
        /// <summary>
        /// The table inside the returned DataSet is named by tablename. The DataSet stays usable
        /// after the connection is closed in finally.
        /// </summary>
        public DataSet ExecuteSqlDs(string strSQL, string tablename)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            try
            {
                mycon.Open();
                OleDbDataAdapter dasreport = new OleDbDataAdapter(strSQL, mycon);
                DataSet dtsreport = new DataSet();
                dasreport.Fill(dtsreport, tablename);
                return dtsreport;
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycon.Close();
            }
        }
        /// <summary>
        /// Same steps and result as ExecuteSqlDs.
        /// </summary>
        public DataSet ExecuteSqlDs0(string strSQL, string tablename)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            try
            {
                mycon.Open();
                OleDbDataAdapter dasreport = new OleDbDataAdapter(strSQL, mycon);
                DataSet dtsreport = new DataSet();
                dasreport.Fill(dtsreport, tablename);
                return dtsreport;
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycon.Close();
            }
        }

        /// <summary>
        /// 分页返回dataset数据集
        /// </summary>
        /// <param name="strSQL">sql表达式</param>
        /// <param name="repeatestr1">起始点</param>
        /// <param name="repeatestr2">截至数量</param>
        /// <param name="tablename">表名称</param>
        /// <returns></returns>
        public DataSet ExecuteSqlDsReapter(string strSQL, int repeatestr1, int repeatestr2, string tablename)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                OleDbDataAdapter dasreport = new OleDbDataAdapter(mycom);
                DataSet dtsreport = new DataSet();
                // Skips the first repeatestr1 rows and keeps at most repeatestr2. For example, 20
                // and 10 keep zero-based rows 20 to 29. The skipped rows are still read from the
                // query.
                dasreport.Fill(dtsreport, repeatestr1, repeatestr2, tablename);
                return dtsreport;
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycon.Close();
            }
        }
        /// <summary>
        /// 执行sql语句返回OleDbDataReader数据集
        /// </summary>
        /// <param name="strSQL">sql语句</param>
        /// <returns></returns>
        public OleDbDataReader ExecuteOleDbDataReader(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection conn = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, conn);
            try
            {
                conn.Open();
                // CloseConnection ties the connection to the reader, so the caller must close the
                // reader to release the connection.
                OleDbDataReader dr = mycom.ExecuteReader(CommandBehavior.CloseConnection);
                return dr;
            }
            catch (OleDbException E)
            {
                // The connection is closed here because when opening or executing fails, no reader
                // exists to close it later.
                conn.Close();
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
            }
        }
        //执行sql并返回数量
        public int ExecuteCount(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                Object objResult = mycom.ExecuteScalar();
                // ExecuteScalar gives null only when the query returns no rows. A NULL column
                // value comes back as DBNull and passes this check.
                if (objResult == null)
                {
                    throw new Exception("value unavailable！");
                }
                // The unboxing cast works only if the value is a boxed Int32. Any other type,
                // including DBNull, throws InvalidCastException, which the OleDbException catch
                // does not wrap.
                return (int)objResult;
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        //执行sql并返回数量
        public string ExecuteCounts(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                Object objResult = mycom.ExecuteScalar();
                if (objResult == null)
                {
                    // When no rows come back, a fixed message string is returned instead of an
                    // exception, so callers get text in both cases.
                    return "没有任何内容";
                }
                // Convert.ToString turns DBNull into an empty string, so a NULL column value
                // yields "" rather than the message.
                return System.Convert.ToString(objResult);
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        //执行sql并返回单个值
        public object ExecuteSql4ValueEx(string strSQL)
        {
            string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath(@"../../../../mdb/wxy.Mdb") + ";";
            OleDbConnection mycon = new OleDbConnection(strConn);
            OleDbCommand mycom = new OleDbCommand(strSQL, mycon);
            try
            {
                mycon.Open();
                // The raw scalar is returned as it is, so callers must check for DBNull and cast
                // the value themselves.
                Object objResult = mycom.ExecuteScalar();
                if (objResult == null)
                {
                    // Only a query that returns no rows reaches this throw. A NULL column value is
                    // returned as DBNull.
                    throw new Exception("object unavailable!");
                }
                return objResult;
            }
            catch (OleDbException E)
            {
                throw new Exception(E.Message);
            }
            finally
            {
                mycom.Dispose();
                mycon.Close();
            }
        }
        #endregion
        #region Web 窗体设计器生成的代码

        /// <summary>
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(Page_Load);

        }
        #endregion
        /// <summary>
        /// Empty handler, so loading the page does no database work.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
