/*
 * Shows one article chosen by the numeric id in the query string. It fills the title, author,
 * date, count and content labels, then links to the neighbouring articles by id. A missing or
 * blank id redirects to the error page; Response.Redirect ends the response there. An id that
 * isn't a number makes Convert.ToInt32 throw a FormatException.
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
	/// showjc 的摘要说明。
	/// </summary>
	public class showjc : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label biaoti;
		protected System.Web.UI.WebControls.Label zz;
		protected System.Web.UI.WebControls.Label shijian;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label neirong;
		protected System.Web.UI.WebControls.Label count;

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
				OleDbCommand mycmd=new OleDbCommand("select jc_name,jc_zz,jc_count,jc_date,jc_content from jc where jc_id=?",myconn);
				mycmd.Parameters.AddWithValue("?",Convert.ToInt32(id));
				OleDbDataReader myread=mycmd.ExecuteReader();
				// If several rows share the id, the last one read fills the labels.
				while(myread.Read())
				{
					this.biaoti.Text=Convert.ToString(myread["jc_name"]);
					this.zz.Text=Convert.ToString(myread["jc_zz"]);
					this.shijian.Text=Convert.ToString(myread["jc_date"]);
					this.count.Text=Convert.ToString(myread["jc_count"]);
					this.neirong.Text=Convert.ToString(myread["jc_content"]);
				}
				myread.Close();
				// The previous article is the largest jc_id below this one; the next, below, is
				// the smallest above it. This lets gaps in the ids be skipped.
				string strSQL="select top 1 jc_id,jc_name from jc where jc_id<? order by jc_id desc";
				mycmd=new OleDbCommand(strSQL,myconn);
				mycmd.Parameters.AddWithValue("?",Convert.ToInt32(id));
				OleDbDataReader myread1=mycmd.ExecuteReader();
				// When there is no neighbour, the link keeps its markup text and URL, as at the
				// first or last article.
				if(myread1.HasRows==true)
				{
					myread1.Read();
					this.HyperLink1.Text=Convert.ToString(myread1["jc_name"]);
					this.HyperLink1.NavigateUrl="showjc.aspx?id="+Convert.ToString(myread1["jc_id"])+"";
				}
				myread1.Close();
				strSQL="select top 1 jc_id,jc_name from jc where jc_id>? order by jc_id asc";
				mycmd=new OleDbCommand(strSQL,myconn);
				mycmd.Parameters.AddWithValue("?",Convert.ToInt32(id));
				OleDbDataReader myread2=mycmd.ExecuteReader();
				if(myread2.HasRows==true)
				{
					myread2.Read();
					this.HyperLink2.Text=Convert.ToString(myread2["jc_name"]);
					this.HyperLink2.NavigateUrl="showjc.aspx?id="+Convert.ToString(myread2["jc_id"])+"";
				}
				myread2.Close();
				// Evaluates any binding expressions in the page markup after the labels are set.
				this.Page.DataBind();
				mycmd.Dispose();
				myconn.Close();
			}
		}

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
