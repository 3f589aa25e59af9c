/*
 * Maintains the gg table for administrators. It lists the rows newest first in a paged DataGrid,
 * inserts a row from TextBox1 with the current time, and deletes the row whose delete command was
 * clicked. Access requires the session value denglu to equal "zhengque"; any other request is
 * redirected to error.aspx. Each handler opens its own connection through GreatConn, writes,
 * closes it, and then calls databind so the grid shows the change.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin.admin
{
	/// <summary>
	///		gg 的摘要说明。
	/// </summary>
	public partial class gg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{
				string xinxi="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+xinxi+"'");
			}
			// The grid is bound only on the first GET. On postbacks, view state restores it until
			// an event handler rebinds.
			if (!IsPostBack)
				databind();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void databind() 
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			string SQLSel="select * from gg order by gg_id desc";
			OleDbCommand SelectCommand=new OleDbCommand(SQLSel,conn);

			OleDbDataAdapter adapter=new OleDbDataAdapter();
			adapter.SelectCommand=SelectCommand;

			DataSet DataSet1 = new DataSet();
			adapter.Fill(DataSet1,"gg");
			
			DataGrid1.DataSource=DataSet1.Tables["gg"];
			// DataKeyField makes DataKeys hold the gg_id of each shown row, which the delete
			// handler uses to find the row.
			DataGrid1.DataKeyField="gg_id";
			DataGrid1.DataBind();

			SelectCommand.Dispose();
			conn.Close();		   
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			System.DateTime mydatetime=System.DateTime.Now;			
			string str =TextBox1.Text;
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand mycommand=new OleDbCommand("insert into gg (gg_content,gg_date) values (@content,@date)",conn);
			// OleDb binds parameters by position rather than by name, so these Adds must stay in
			// the order the placeholders appear in the statement.
			mycommand.Parameters.Add(new OleDbParameter("@content",str));
			mycommand.Parameters.Add(new OleDbParameter("@date",mydatetime.ToString()));
			mycommand.ExecuteNonQuery();
			mycommand.Dispose();
			conn.Close();			
			
			databind();

		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, since binding renders whichever page the
			// index names.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;			
			databind();

		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			string strDelProduct = "delete from gg where gg_id=@id";
			OleDbCommand cmdDelProduct = new OleDbCommand(strDelProduct,conn);
			cmdDelProduct.Parameters.Add(new OleDbParameter("@id", OleDbType.Integer, 4));
			
			// ItemIndex counts rows on the current page, matching DataKeys, which holds only the
			// rows bound for that page.
			cmdDelProduct.Parameters["@id"].Value = DataGrid1.DataKeys[e.Item.ItemIndex];
			
			cmdDelProduct.ExecuteNonQuery();
			cmdDelProduct.Dispose();
			conn.Close();

			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// Without the step back, the index would point past the last page and binding would
			// throw.
			databind();
		}


		//链接字符串
		public OleDbConnection GreatConn()
		{
			// Returns an unopened connection to the Jet database file, resolved relative to this
			// page. Callers open and close it.
			string myconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection conn=new OleDbConnection(myconn);
			return conn;
		}

	}
}
