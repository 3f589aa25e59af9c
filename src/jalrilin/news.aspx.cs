/*
 * Web Forms page that lists rows of the news table in DataGrid1, newest news_date first, read from
 * a Jet database. Page_Load binds the grid once, on the first request. Each page change sets the
 * new index first and then rebinds through databind.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin
{
	/// <summary>
	/// news 的摘要说明。
	/// </summary>
	public class news : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack==false)
				databind();
		}

		#region Web Form 设计器生成的代码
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Opens its own connection from GreatConn, binds the whole result with news_id as the row
		/// key and then closes the connection. The grid picks the rows of its current page.
		/// </summary>
		private void databind()
		{
			OleDbConnection MyConnection=GreatConn();						
			MyConnection.Open();
			OleDbCommand MyCommand;
			MyCommand=new OleDbCommand("select news_id,news_name,html_name from news order by news_date desc",MyConnection);			
			
			OleDbDataAdapter myda=new OleDbDataAdapter();
			myda.SelectCommand=MyCommand;			
			
			DataSet ds=new DataSet();
			myda.Fill(ds,"news");			
			DataGrid1.DataSource=ds.Tables["news"];
			DataGrid1.DataKeyField="news_id";
			DataGrid1.DataBind();
			MyCommand.Dispose();
			MyConnection.Close();
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}
		/// <summary>
		/// Builds a connection to mdb/wxy.Mdb, mapped from the current request's path, and returns
		/// it without opening it.
		/// </summary>
		public OleDbConnection GreatConn()
		{									
			string strCon;
			//指定数据库连接语句
			strCon="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			OleDbConnection MyConnection=new OleDbConnection(strCon);			
			return MyConnection;
		}	
		
	}
}
