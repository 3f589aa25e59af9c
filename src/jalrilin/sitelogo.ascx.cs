/*
 * Shows the four site rows with the highest site_id in the sitegogo repeater, reading site_web and
 * site_gogo from the Access file under mdb. Data is read only on the first request; on postbacks
 * the repeater rebuilds its items from view state instead.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;



namespace jalrilin
{
	public class sitelogo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater sitegogo;

	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(!IsPostBack)
			{
			System.Data.OleDb.OleDbConnection myconn=GreatConn();
			myconn.Open();
			// If fewer than four rows exist, the repeater simply gets fewer items.
			System.Data.OleDb.OleDbCommand mycom=new System.Data.OleDb.OleDbCommand("select top 4 site_web,site_gogo from site order by site_id desc",myconn);
			System.Data.OleDb.OleDbDataReader myreader=mycom.ExecuteReader();
			sitegogo.DataSource=myreader;
			sitegogo.DataBind();
			mycom.Dispose();
			myconn.Close();
			}
			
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
			this.sitegogo.ItemCommand += new System.Web.UI.WebControls.RepeaterCommandEventHandler(this.sitegogo_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void sitegogo_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
		
		}

		/// <summary>
		/// Returns a new, unopened connection; the caller opens it and must close it once the
		/// reader has been bound.
		/// </summary>
		public System.Data.OleDb.OleDbConnection GreatConn()  //用于连接conn子类
		{
			string myconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			System.Data.OleDb.OleDbConnection myconn1=new System.Data.OleDb.OleDbConnection(myconn);
			return myconn1;
		}

	}
}
