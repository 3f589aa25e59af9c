/*
 * Lists every row of the pic table in Repeater1, newest pic_id first, on each load of the control,
 * postbacks included. GreatConn builds an unopened connection to the Access file under mdb, and
 * Page_Load opens it, binds a data reader to the repeater and then closes it.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;




namespace jalrilin
{
	public class picsub : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Repeater Repeater1;
 
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			System.Data.OleDb.OleDbConnection myconn=GreatConn();
			// The reader streams rows from the open connection, so the connection must stay open
			// until DataBind has consumed them.
			myconn.Open();
			System.Data.OleDb.OleDbCommand mycom=new System.Data.OleDb.OleDbCommand("select pic_id,pic_path,spic_path from pic order by pic_id desc",myconn);
			System.Data.OleDb.OleDbDataReader myreader=mycom.ExecuteReader();
			Repeater1.DataSource=myreader;
			Repeater1.DataBind();
			mycom.Dispose();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		public System.Data.OleDb.OleDbConnection GreatConn()  //用于连接conn子类

		{
			string myconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			System.Data.OleDb.OleDbConnection myconn1=new System.Data.OleDb.OleDbConnection(myconn);
			return myconn1;
		}
	}
}
