/*
 * Lists the wzuser table for admins and lets them delete users. Page_Load checks the session and
 * binds on the first request only. The paging and delete handlers adjust the grid state and then
 * call databind again, each using its own connection from GreatConn.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin
{
	/// <summary>
	/// admin_user 的摘要说明。
	/// </summary>
	public partial class admin_user : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		private void Page_Load(object sender, System.EventArgs e)
		{		
			//csdn上面该控制页面权限的方式不安全，如果玩家在ie中输入admin页面的
			//地址直接进入，那么将不会受到该检查授权的任何控制。应该在每个admin页面
			//先检查授权。
			//验证管理员身份

			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{
				// Anyone whose session lacks denglu equal to "zhengque" is redirected to
				// error.aspx, which ends the request.
				String strbz="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strbz+"'");
			}
			//验证管理员身份
			if (!IsPostBack)
			{
				databind();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		private void databind()
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			// Rows come newest first by descending id. DataKeyField "id" lets the delete handler
			// read each row's key from DataKeys by item index.
			OleDbCommand odcmd=new OleDbCommand("select id,name,psw,address from wzuser order by id desc",odconn);
			OleDbDataAdapter oddatadt=new OleDbDataAdapter();
			oddatadt.SelectCommand=odcmd;
			DataSet dsuser=new DataSet();
			oddatadt.Fill(dsuser,"wzuser");

			DataGrid1.DataSource=dsuser.Tables["wzuser"];
			DataGrid1.DataKeyField="id";
			DataGrid1.DataBind();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();

		}

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			string strsc="delete from wzuser where id=@id";
			OleDbCommand odcmd=new OleDbCommand(strsc,odconn);
			odcmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			// The key is the id bound for the clicked row, so exactly that wzuser row is removed.
			odcmd.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex];
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();
			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// If the deleted row was the only one on a later page, the index has already stepped
			// back, for example from page index 3 to 2. This way the rebind never asks for a page
			// that no longer exists.
			databind();
		}

		/// <summary>
		/// 连接数据库
		/// </summary>
		public OleDbConnection GreatConn()
		{
			//连接字符串
			string conn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			// Returns an unopened connection to the Jet database file in the mdb folder above this
			// page; callers open and close it.
			OleDbConnection odconn=new OleDbConnection(conn);
			return odconn;
		}

	}
}
