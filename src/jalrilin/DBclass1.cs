/*
 * Provides the OLE DB helpers that the data classes inherit, all working against one Jet 4.0
 * database file located through Server.MapPath. Every method builds its own connection from that
 * path, runs one statement or stored procedure, and closes the connection before returning. The
 * exceptions are the methods that return a reader: they leave closing to the caller through
 * CommandBehavior.CloseConnection. Results come back as a 1/0 flag, a count, a scalar, a DataSet
 * table named by the caller, or an open reader. Deriving from Page gives the methods the Server
 * property used for path mapping.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO;
namespace jalrilin
{
	/// <summary>
	/// DBclass1 的摘要说明。
	/// 数据库访问对象
	/// </summary>
	public class DBclass1 : System.Web.UI.Page
	{
		/// <summary>
		/// Inside the methods below that take a parameter called mySql, that parameter hides this
		/// static field.
		/// </summary>
		protected static string mySql;
		/// <summary>
		/// Set only by OpenDebug; while it is null, debug() writes nothing.
		/// </summary>
		private TextWriter Debug_Output;
        


		private void InitializeComponent()
		{   
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Always returns false, so OpenDebug never stores a writer and debug output stays off.
		/// </summary>
		private bool JudgeDebug()       //设置调试开关   
		{   bool   b=false;
			return   b;  

		} 
		/// <summary>
		/// Writes the value followed by an HTML line break into the stored writer, such as the page
		/// response.
		/// </summary>
		private void debug(object  Debug_Infor) //调用调试     
		{   

			if   (Debug_Output!=null)   
			{  
				Debug_Output.Write(Debug_Infor);//输出调试将信息     
				Debug_Output.Write("<br>");

			}   

		}  


		public   void   OpenDebug(TextWriter   Do_Output)//调用调试   
		{

			if   (JudgeDebug())   
				Debug_Output   =   Do_Output;   

		}   

		//数据库访问类

		public int ExecuteSql(string mySql1)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			// MapPath resolves the relative path against the current request, so which file opens
			// depends on the folder of the calling page.
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteSql(string)方法，返回类型为：int ");
			debug("执行语句为："+mySql1);
			OleDbCommand MyCommand = new OleDbCommand(mySql1, MyConnection); 
			MyConnection.Open(); 
			try
			{
				MyCommand.ExecuteNonQuery(); 
			}
			finally
			{
				MyCommand.Dispose(); 
				MyConnection.Close(); 
			}
			// Returns 1 for any statement that did not throw, however many rows it changed;
			// failures reach the caller as exceptions.
			return 1;

		}

		public int ExecuteSql(OleDbCommand scmd)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			
			debug("现在执行的是DBClass中的ExecuteSql(OleDbCommand)方法，返回类型为：int ");
			// The caller's command is attached to a new connection and disposed in finally, so it
			// is used up after one call.
			scmd.Connection=MyConnection;
			debug("执行语句为："+scmd.CommandText);
			MyConnection.Open(); 
			try
			{
				scmd.ExecuteNonQuery(); 
			}
			finally
			{
				scmd.Dispose(); 
				MyConnection.Close(); 
			}
			return 1;

		}

		/// <summary>
		/// Reports whether the query produced at least one row, giving 1 if it did and 0 if not. If
		/// the reader fails, the connection is closed and the exception rethrown.
		/// </summary>
		public int ExecScalar(string mySql)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			debug("现在执行的是DBClass中的ExecScalar(mySql)方法，返回类型为：int ");
			OleDbCommand myCommand = new OleDbCommand(mySql, MyConnection);
			debug("执行语句为："+mySql);
			MyConnection.Open();
			OleDbDataReader myReader;
			try
			{
				myReader = myCommand.ExecuteReader(); 
			}
			catch
			{
				MyConnection.Close();
				throw;
			}
			if (myReader.Read()) 
			{
				myCommand.Dispose(); 
				MyConnection.Close(); 
				return 1; 
			}
			else 
			{
				myCommand.Dispose();
				MyConnection.Close(); 
				return 0; 
			}

		}

		/// <summary>
		/// Applies the same row-exists test to a parameterized command, disposing the command on
		/// both result paths.
		/// </summary>
		public int ExecScalar(OleDbCommand scmd)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			debug("现在执行的是DBClass中的ExecScalar(OleDbCommand)方法，返回类型为：int ");
			scmd.Connection=MyConnection;
			debug("执行语句为："+scmd.CommandText);
			MyConnection.Open();
			OleDbDataReader myReader;
			try
			{
				myReader = scmd.ExecuteReader(); 
			}
			catch
			{
				MyConnection.Close();
				throw;
			}
			if (myReader.Read()) 
			{
				scmd.Dispose(); 
				MyConnection.Close(); 
				return 1; 
			}
			else 
			{
				scmd.Dispose();
				MyConnection.Close(); 
				return 0; 
			}

		}

        //替换字符串函数
		public string str(string  str)
		{
			// Quotes a value for SQL text after replacing each single quote with a double quote;
			// e.g. O'Neil becomes 'O"Neil'.
			string strZ="'"+str.Replace("'","\"")+"'";
			return strZ;
		}

		//替换字符串函数
		public string sear(string  str)
		{
			// Applies the same quote replacement without adding surrounding quotes.
			string strZ=str.Replace("'","\"");
			return strZ;
		}



        //数据库返回Dataset
		public DataSet  ExecuteSqlDs(string mySql,string myTable)
		{	
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteSqlDs(string,string)方法，返回类型为：DataSet ");
            // Fill adds a table named myTable to a new DataSet, so callers must read results under
            // that same name.
            OleDbDataAdapter MyCommand = new OleDbDataAdapter(mySql,MyConnection);
			DataSet MyDataSet = new DataSet();
			debug("执行语句为："+mySql);
			MyConnection.Open();
			try
			{
				MyCommand.Fill(MyDataSet,myTable);
			}
			finally
			{
				MyCommand.Dispose();
				MyConnection.Close(); 
			}
			return MyDataSet;

		}
        
		public DataSet  ExecuteSqlDs(OleDbCommand scmd,string myTable)
		{	
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteSqlDs(OleDbCommand,string)方法，参数类型为OleDbCommand，返回类型为：DataSet ");
			scmd.Connection=MyConnection;
            OleDbDataAdapter MyCommand = new OleDbDataAdapter();
			// The command is bound to this method's connection, which is opened before Fill and
			// closed in finally.
			MyCommand.SelectCommand=scmd;
			DataSet MyDataSet = new DataSet();
			debug("执行语句为："+scmd.CommandText);
			MyConnection.Open();
			try
			{
				MyCommand.Fill(MyDataSet,myTable);
			}
			finally
			{
				MyConnection.Close(); 
			}
			return MyDataSet;

		}


		//返回特定条件的记录绑定DataGrid
		public DataSet  ExecuteSqlDsReapter(string mySql,int repeatestr1,int repeatestr2,string myTable)
		{	
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteSqlDsReapter(string,int,int,string)方法，返回类型为：DataSet ");
			OleDbCommand MyCommand = new OleDbCommand(mySql,MyConnection);
			OleDbDataAdapter MyCommand1 = new OleDbDataAdapter(MyCommand);
			DataSet MyDataSet = new DataSet();
			debug("执行语句为："+mySql);
			// Keeps at most repeatestr2 rows, starting at index repeatestr1; e.g. 20 and 10 give
			// rows 21 to 30. Because the connection is closed here, the adapter opens and closes
			// it itself.
			MyCommand1.Fill(MyDataSet,repeatestr1,repeatestr2,myTable);
			MyCommand1.Dispose();
			return MyDataSet;

		}		


		//返回频道主题及类别
		public DataSet ExecuteSqlChannelReapter(string mySql1,string mySql2,string myTable1,string myTable2)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			OleDbCommand MyCommand = new OleDbCommand(mySql1,MyConnection);
			OleDbCommand MyCommand1 = new OleDbCommand(mySql2,MyConnection);
			OleDbDataAdapter MyCommand3 = new OleDbDataAdapter(MyCommand);
			OleDbDataAdapter MyCommand4 = new OleDbDataAdapter(MyCommand1);				
			DataSet MyDataSet = new DataSet();
			// The two queries fill separate tables in one DataSet, and each Fill opens and closes
			// the shared connection on its own.
			MyCommand3.Fill(MyDataSet,myTable1);
			MyCommand4.Fill(MyDataSet,myTable2);				
			MyCommand4.Dispose();
			MyCommand3.Dispose();
			return MyDataSet;

		}


		//从数据库中返回OleDbDataReader实例
		public OleDbDataReader  ExecuteOleDbDataReader(string mySql)
		{	
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteOleDbDataReader(string)方法，返回类型为：OleDbDataReader ");
			OleDbCommand myCommand = new OleDbCommand(mySql,MyConnection);
			debug("执行语句为："+mySql);
			MyConnection.Open();
			OleDbDataReader myReader;
			try
			{
				// CloseConnection ties the connection to the reader, so the caller must close the
				// reader to release it. Disposing the command below leaves the reader open.
				myReader=myCommand.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				MyConnection.Close();
				throw;
			}
			myCommand.Dispose();
			return myReader;
		}

		public int ExecuteCount(string mySql)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn); 
			debug("现在执行的是DBClass中的ExecuteCount(string)方法，返回类型为：int ");
			OleDbCommand myCommand = new OleDbCommand(mySql,MyConnection);
			myCommand.CommandText=mySql;
			debug("执行语句为："+mySql);
	
			MyConnection.Open();
			int result;
			try
			{
				// The cast requires the query's single value to be an Int32, such as a Count query
				// returns.
				result=(int)myCommand.ExecuteScalar();
			}
			finally
			{
				myCommand.Dispose();
				MyConnection.Close();
			}
			return result;
		
		}

		public object  ExecuteSql4ValueEx(string mySql)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../../../mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			OleDbCommand myCommand = new OleDbCommand(mySql,MyConnection);
			MyConnection.Open();
			object val;
			try
			{
				val=myCommand.ExecuteScalar();
				// ExecuteScalar returns null when no row comes back, and that case becomes an
				// exception. A NULL cell arrives as DBNull and is returned.
				if (Object.Equals(val,null))
				{
					throw new Exception("object unavailable!");
				}
			}
			finally
			{
				myCommand.Dispose();
				MyConnection.Close();
			}
			return val;
		}

		public OleDbCommand  BuildIntCommand(string  ProcName, IDataParameter[]  parameters)
		{
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			// The procedure helpers map the path without the three parent steps that the other
			// methods use.
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			OleDbCommand command =  BuildQueryCommand(ProcName, parameters);
			// OleDb binds parameters by position, so the return value is inserted first, ahead of
			// the caller's parameters.
			command.Parameters.Insert(0,new OleDbParameter("ReturnValue",OleDbType.Integer,4,ParameterDirection.ReturnValue,false,0, 0,string.Empty,DataRowVersion.Default,null));
			return  command;

		}
        

		public OleDbCommand  BuildQueryCommand(string  ProcName, IDataParameter[]  parameters)
		{	

			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			OleDbCommand command = new OleDbCommand(ProcName,MyConnection);
			command.CommandType =CommandType.StoredProcedure; 
			// Parameters are added in array order, which must match the procedure's declared
			// order.
			foreach (OleDbParameter parameter in  parameters)
			{
				command.Parameters.Add(parameter);
			}
			return  command; 

		}
        public int  RunProcedure(string  ProcName, IDataParameter[]  parameters,out int  rowsAffected)
		{	

			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);   
			int  result;
			MyConnection.Open();
			try
			{
				// The built command carries its own connection, so it is switched to the one
				// opened above before it runs.
				OleDbCommand command =  BuildIntCommand(ProcName, parameters);
				command.Connection=MyConnection;
				rowsAffected = command.ExecuteNonQuery();
				object returnValue = command.Parameters["ReturnValue"].Value;
				// A return value that is not an int, including none at all, yields 0. rowsAffected
				// holds the count from ExecuteNonQuery.
				result = returnValue is int ? (int) returnValue : 0;
			}
			finally
			{
				MyConnection.Close();
			}
			return result;    

		}
		public OleDbDataReader  RunProcedure(string  ProcName, IDataParameter[]  parameters)
		{	

			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			MyConnection.Open();
			OleDbDataReader returnReader;
			OleDbCommand command =  BuildQueryCommand(ProcName, parameters);
			command.Connection=MyConnection;
			command.CommandType =CommandType.StoredProcedure;
			try
			{
				// The caller must close the reader; CloseConnection then closes the connection.
				returnReader = command.ExecuteReader(CommandBehavior.CloseConnection); 
			}
			catch
			{
				MyConnection.Close();
				throw;
			}
			return returnReader;

		}
        

		public DataSet  RunProcedure(string  ProcName, IDataParameter[]  parameters,string  tableName)
		{	

			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			DataSet MyDataSet=new DataSet();
			OleDbDataAdapter MyAdapter =new OleDbDataAdapter(); 
			// Fill opens and closes the connection that BuildQueryCommand attached to the command.
			MyAdapter.SelectCommand = BuildQueryCommand(ProcName, parameters); 
			MyAdapter.Fill(MyDataSet,tableName); 
			MyConnection.Close();
			return  MyDataSet;

		}
		public void  RunProcedure(string  ProcName, IDataParameter[]  parameters,DataSet myDs,string  tableName)
		{   
			//获取数据库路径
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";"; 
			OleDbConnection MyConnection = new OleDbConnection(strConn);
			MyConnection.Open();
			try
			{
				OleDbDataAdapter MyAdapter =new OleDbDataAdapter(); 
				MyAdapter.SelectCommand = BuildIntCommand(ProcName, parameters); 
				// Fills the caller's DataSet; if a table of that name already exists, the rows are
				// added to it.
				MyAdapter.Fill(myDs,tableName); 
			}
			finally
			{
				MyConnection.Close();
			}

		}

	}
}
