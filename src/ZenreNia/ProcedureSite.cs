/*
 * Runs two stored queries in an Access database file through the Jet OLE DB provider. One fills a
 * DataSet with an author's articles, and the other deletes an article and returns the affected row
 * count. Each method builds its own connection string from the site-relative path mdb/wxy.Mdb and
 * opens and closes its own connection, so the calls share nothing.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web; 
using jalrilin;
namespace ZenreNia
{
    public class ProcedureSite : DBclass1
	{
        public ProcedureSite()
        {
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns>
        public DataSet Article_List(string tablename,string ArticleAuthorA)
        {
            string connstr = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("mdb/wxy.Mdb") + ";";
            OleDbConnection myconn = new OleDbConnection(connstr);
            DataSet myset = new DataSet();
            {
                myconn.Open();
                OleDbDataAdapter mycomm = new OleDbDataAdapter();
                OleDbCommand mycommand = new OleDbCommand("P_Article_List", myconn);
                mycommand.CommandType = CommandType.StoredProcedure;
                // The OLE DB provider binds stored-query parameters by position, not by the @
                // name, so parameters must be added in the order the query declares them.
                OleDbParameter para1 = new OleDbParameter("@ArticleAuthor", OleDbType.VarWChar, 20);
                para1.Value = ArticleAuthorA;
                mycommand.Parameters.Add(para1);
                mycomm.SelectCommand = mycommand;
                mycomm.Fill(myset, tablename);
                myconn.Close();
                return myset;
            }
        }
        /// <returns>返回受影响的行数</returns>
        public int Article_List_Del(int ArticleIdA)
        {
            string connstr = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("mdb/wxy.Mdb") + ";";
            OleDbConnection myconn = new OleDbConnection(connstr);
            {
                int ReturnValue;
                OleDbCommand mycommand = new OleDbCommand("P_Article_List_Delete", myconn);
                mycommand.CommandType = CommandType.StoredProcedure;
                OleDbParameter para1 = new OleDbParameter("@ArticleId", OleDbType.Integer,4);
                para1.Value = ArticleIdA;
                mycommand.Parameters.Add(para1);
                myconn.Open();
                // ExecuteNonQuery returns the number of rows the delete affected, so 0 means no
                // article matched ArticleIdA.
                ReturnValue = mycommand.ExecuteNonQuery();
                myconn.Close();
                return ReturnValue;
            }
        }
       
    }
}
