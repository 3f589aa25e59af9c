/*
 * Shows an admin summary of visit counts from a Jet database: the two latest daily totals, one
 * stored running total, and up to 200 recent visitor records in a paged grid. Page_Load fills
 * everything on the first request. The grid's page-change handler calls the same databind routine,
 * so each page change re-runs all three queries on a fresh connection from GreatConn.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;


namespace count.AboutAdmin.AdminCounter
{
	/// <summary>
	/// admin_counter 的摘要说明。
	/// </summary>
	public class admin_counter : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		/// <summary>
		/// Postbacks skip the queries, so the labels and grid keep what view state restored until a
		/// page change rebinds them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
				databind();
		}

		private void databind()
		{
		
			OleDbConnection myconn=GreatConn();
			myconn.Open();  

			ArrayList passarray = new ArrayList();

			string str="select top 2 day_visited from count_day order by day_id desc";

			OleDbCommand mycmd=new OleDbCommand(str,myconn); 
			OleDbDataReader readerstr=  mycmd.ExecuteReader(); 

			while (readerstr.Read ()) passarray.Add(Convert.ToString(readerstr["day_visited"])); 
			// Rows come newest day first, so Label1 shows the latest day and Label2 the day
			// before; a day with no row shows 0.
			Label1.Text=passarray.Count>0?passarray[0].ToString():"0";
			Label2.Text=passarray.Count>1?passarray[1].ToString():"0";
			// The reader is closed before the next command runs because the connection allows only
			// one open reader at a time.
			readerstr.Close();  

			str="select count_count from count_count where count_id=1";
			mycmd=new OleDbCommand(str,myconn); 
			// If no row has count_id 1, ExecuteScalar returns null and Convert.ToString turns that
			// into an empty label.
			Label3.Text=Convert.ToString(mycmd.ExecuteScalar());


			//编写浏览详细
			str="select top 200 CountIp,CountLogtime,CountReferer,CountCountry,CountLocal,CountBrowser,CountOs,CountMethod from Count_Visitor order by CountLogtime desc";
			mycmd=new OleDbCommand(str,myconn); 
			OleDbDataAdapter mydata=new OleDbDataAdapter();
			mydata.SelectCommand=mycmd;
			DataSet myset=new DataSet();
			mydata.Fill(myset,"visitor");
			
			DataGrid1.DataSource=myset.Tables["visitor"];
			// Page-level DataBind binds every control on the page, which includes DataGrid1 with
			// its new source.
			DataBind();
			mycmd.Dispose();
			myconn.Close();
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index is set before rebinding so that the grid renders the requested page of
			// the refetched 200 rows.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}
		/// <summary>
		/// Returns an unopened connection, which the caller must open and close.
		/// </summary>
		public OleDbConnection GreatConn()
		{
			// The path is resolved from this page's folder, three levels up: the web root's mdb/.
			string tempConString ="provider=Microsoft.jet.OLEDB.4.0;data Source="
				+ Server.MapPath("../../../mdb/wxy.Mdb")+";";
			OleDbConnection Myconn =new OleDbConnection(tempConString);
			return Myconn;  
		}
	}
}
