/*
 * Web Forms page that shows the jc table in DataGrid1, up to five jc_tj=1 rows in DataGrid2 and
 * the jclb category names in DropDownList1, all read from a Jet database. Page_Load fills them on
 * the first request. Later requests keep their contents in view state, and the handlers rebind
 * DataGrid1 for a keyword search, a category filter or a new page. Each query gets its own
 * connection from GreatConn and closes it once binding is done.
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
	/// jiaocheng 的摘要说明。
	/// </summary>
	public class jiaocheng : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.RadioButton quanbu;
		protected System.Web.UI.WebControls.RadioButton neirong;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.RadioButton biaoti;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding runs only on the first request, because calling lbdatabind again on a
			// postback would append the category items a second time.
			if(IsPostBack==false)
			{
				databind();
				lbdatabind();
			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void databind()
		{
			// Both queries below share this one open connection and one DataSet, so the connection
			// is closed only after DataGrid2 is bound.
			OleDbConnection MyConnection=GreatConn();						
			MyConnection.Open();
			OleDbCommand MyCommand;
			MyCommand=new OleDbCommand("select jc_id,jc_name from jc order by jc_id desc",MyConnection);			
			
			OleDbDataAdapter myda=new OleDbDataAdapter();
			myda.SelectCommand=MyCommand;			
			
			DataSet ds=new DataSet();
			myda.Fill(ds,"jc");			
			// DataGrid1 receives the whole unfiltered result, and the grid's paging picks the rows
			// for CurrentPageIndex, which callers set before this method runs.
			DataGrid1.DataSource=ds.Tables["jc"];
			DataGrid1.DataKeyField="jc_id";
			DataGrid1.DataBind();
			
			MyCommand=new OleDbCommand("select top 5 jc_id,jc_name from jc  where jc_tj=1 order by jc_id desc",MyConnection);			
			
			myda=new OleDbDataAdapter();
			myda.SelectCommand=MyCommand;			
			myda.Fill(ds,"tjjc");			
			DataGrid2.DataSource=ds.Tables["tjjc"];
			DataGrid2.DataKeyField="jc_id";
			DataGrid2.DataBind();
			MyCommand.Dispose();
			MyConnection.Close();
		}
		private void lbdatabind()
		{
			OleDbConnection MyConnection=GreatConn();
			
			MyConnection.Open();
			OleDbCommand MyCommand;
			string MySelectQuery;
			MySelectQuery="select * from jclb";
			MyCommand=new OleDbCommand(MySelectQuery,MyConnection);
			
			OleDbDataReader MyDataReader;
			MyDataReader=MyCommand.ExecuteReader();
			// This first entry comes before the names from the database, and
			// DropDownList1_SelectedIndexChanged checks for its text to show every row.
			DropDownList1.Items.Add("全部内容");
			while(MyDataReader.Read())
			{				
				DropDownList1.Items.Add(Convert.ToString(MyDataReader["jclb_name"]));
				DropDownList1.DataValueField="jclb_id";
				
			}
			DropDownList1.DataBind();
			MyDataReader.Close();
			MyCommand.Dispose();
			MyConnection.Close();
		}
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			// Rebinding goes through databind, so a page change shows pages of the unfiltered list
			// even after a search or a category filter.
			databind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string content=TextBox1.Text;
			DataGrid1.CurrentPageIndex=0;
			string like="%"+content+"%";
			int paramCount=2;
			string str="select jc_id,jc_name from jc where jc_name like ? or jc_content like ? order by jc_id desc";
			// The checks run in order, so the last checked option wins, and with none checked the
			// default two-column query stays. For example, the text abc with the title option
			// gives one parameter, %abc%. An empty box gives %%, which matches any non-null value.
			if(quanbu.Checked)
			{
				str="select jc_id,jc_name from jc where jc_name like ? or jc_content like ? order by jc_id desc";
				paramCount=2;
			}
			if(biaoti.Checked)
			{
				str="select jc_id,jc_name from jc where jc_name  like ? order by jc_id desc";
				paramCount=1;
			}
			if(neirong.Checked)
			{
				str="select jc_id,jc_name from jc where jc_content  like ? order by jc_id desc";
				paramCount=1;
			}
			OleDbConnection MyConnection=GreatConn();						
			MyConnection.Open();
			OleDbCommand MyCommand;
			MyCommand=new OleDbCommand(str,MyConnection);			
			// OLE DB binds parameters by position to each ? marker, so the names are ignored and
			// paramCount must equal the number of markers.
			for(int i=0;i<paramCount;i++)
				MyCommand.Parameters.Add(new OleDbParameter("@content"+i,like));
			
			OleDbDataAdapter myda=new OleDbDataAdapter();
			myda.SelectCommand=MyCommand;			
			
			DataSet ds=new DataSet();
			myda.Fill(ds,"jc");			
			DataGrid1.DataSource=ds.Tables["jc"];			
			DataGrid1.DataBind();
			myda.Dispose();
			MyCommand.Dispose();
			MyConnection.Close();
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string lb=DropDownList1.SelectedItem.Text;
			DataGrid1.CurrentPageIndex=0;
			// The items come from jclb_name, so jc_lb is matched against the category name text,
			// not an id. The first entry rebinds the full list instead.
			if(lb!="全部内容")
			{
				string str="select jc_id,jc_name from jc where jc_lb=? order by jc_id desc";

				OleDbConnection MyConnection=GreatConn();						
				MyConnection.Open();
				OleDbCommand MyCommand;
				MyCommand=new OleDbCommand(str,MyConnection);			
				MyCommand.Parameters.Add(new OleDbParameter("@lb",lb));
			
				OleDbDataAdapter myda=new OleDbDataAdapter();
				myda.SelectCommand=MyCommand;			
			
				DataSet ds=new DataSet();
				myda.Fill(ds,"jc");			
				DataGrid1.DataSource=ds.Tables["jc"];			
				DataGrid1.DataBind();
				myda.Dispose();
				MyCommand.Dispose();
				MyConnection.Close();
			}
			else
				databind();
		}
		/// <summary>
		/// Returns an unopened connection to mdb/wxy.Mdb, resolved against the current request's
		/// path, and callers must open and close it themselves.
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
