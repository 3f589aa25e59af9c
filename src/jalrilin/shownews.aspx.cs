/*
 * Shows one news item by the numeric id in the query string, filling the title, date and content
 * labels. A missing or blank id redirects to the error page, which ends the response. A
 * non-numeric id makes Convert.ToInt32 throw. Unlike the article page, it looks up no neighbouring
 * items.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin
{
	/// <summary>
	/// shownews 的摘要说明。
	/// </summary>
	public class shownews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label neirong;
		protected System.Web.UI.WebControls.Label count;
		protected System.Web.UI.WebControls.Label shijian;
		protected System.Web.UI.WebControls.Label zz;
		protected System.Web.UI.WebControls.Label biaoti;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				string id=Request.QueryString["id"];
				string xinxi;
				if((id==null)||(id.Trim()==""))
				{
					xinxi="错误的ＩＤ号";
					Response.Redirect("errorzy.aspx?xinxi='"+xinxi+"'");
				}
				OleDbConnection myconn=GreatConn();
				myconn.Open();
				OleDbCommand mycmd=new OleDbCommand("select news_name,news_date,news_content from news where news_id=?",myconn);
				mycmd.Parameters.AddWithValue("?",Convert.ToInt32(id));
				OleDbDataReader myread=mycmd.ExecuteReader();
				// With no matching row, the labels keep their markup values; if several rows
				// match, the last one read wins.
				while(myread.Read())
				{
					this.biaoti.Text=Convert.ToString(myread["news_name"]);
					this.shijian.Text=Convert.ToString(myread["news_date"]);
					this.neirong.Text=Convert.ToString(myread["news_content"]);
				}
				// Runs the page's binding expressions while the reader is still open; the reader,
				// command and connection are closed afterwards.
				this.Page.DataBind();
				myread.Close();
				mycmd.Dispose();
				myconn.Close();
			}

		}

		//13、	连接数据库
		public OleDbConnection GreatConn()
		{
			string connstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			OleDbConnection myconn=new OleDbConnection(connstr);
			return myconn;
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
	}
}
