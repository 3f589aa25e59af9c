/*
 * Shows one picture by the id in the query string, on every request including postbacks, since
 * there is no IsPostBack check. HyperLink1 shows the small image, spic_path, and links to the
 * full-size one, pic_path. The previous and next links are plain id arithmetic.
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
	/// showpic 的摘要说明。
	/// </summary>
	public class showpic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		private string id;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			id=Request.QueryString["id"];
			string xinxi;
			if((id==null)||(id.Trim()==""))
			{
				xinxi="错误的ＩＤ号";
				// A missing or blank id redirects to the error page, and the response ends here.
				Response.Redirect("errorzy.aspx?xinxi='"+xinxi+"'");
			}
			OleDbConnection myconn=GreatConn();
			myconn.Open();
			OleDbCommand mycmd=new OleDbCommand("select pic_id,pic_path,spic_path from pic where pic_id=?",myconn);
			mycmd.Parameters.AddWithValue("?",Convert.ToInt32(id));
			OleDbDataReader myread=mycmd.ExecuteReader();
			while(myread.Read())
			{
				this.HyperLink1.ImageUrl=Convert.ToString(myread["spic_path"]);
				this.HyperLink1.NavigateUrl=Convert.ToString(myread["pic_path"]);
				// Previous and next point to id-1 and id+1 (for id 7, ids 6 and 8), with no check
				// that those rows exist; they are set only when the current id matched a row.
				this.HyperLink2.NavigateUrl="showpic.aspx?id="+(Convert.ToUInt32(id)-1);
				this.HyperLink3.NavigateUrl="showpic.aspx?id="+(Convert.ToUInt32(id)+1);
			}
			myread.Close();
			mycmd.Dispose();
			myconn.Close();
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
