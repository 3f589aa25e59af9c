/*
 * Shows one private message to its owner. Page_Load requires the jusername cookie and loads the
 * message by the id query value. If no row comes back, or the row's column 2 differs from the
 * cookie name, it redirects to error page 4. Otherwise it fills the labels and calls
 * EditMessageDet to mark the message read.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	// Web==物理路径
	using ZenreNia;

	/// <summary>
	///		messagedetail 的摘要说明。
	/// </summary>
	public class messagedetail : System.Web.UI.UserControl
	{
		// 调用全局数据处理
		public AboutUser1 aboutmessage = new AboutUser1();

		public UbbReplaceA ArticleUbb = new UbbReplaceA();



		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label content;
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label sendate;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;


		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["jusername"] == null)
			{		
				Response.Redirect("login.aspx");			
			}
			else if (Request.Cookies["jusername"] != null)
			{
				// 判断是不是自己的短信息
				DataSet ds = aboutmessage.MessageDet("Site_Message",Convert.ToInt32(Request.QueryString["id"]));
				// Redirect ends the request here, so the Rows[0] reads below never run on an empty
				// result.
				if (ds.Tables["Site_Message"].Rows.Count==0)
					Response.Redirect("error_infor.aspx?errorid=4");

				// 如果是别人的话，转到错误页面	
				if (ds.Tables["Site_Message"].Rows[0][2].ToString()!=Request.Cookies["jusername"].Value.ToString())
				{		
					// The comparison is exact and case-sensitive, and a mismatch lands on the same
					// error page as a missing message.
					Response.Redirect("error_infor.aspx?errorid=4");			
				}


				// Columns used: 3 title, 4 body, 1 name, 6 date. Title and name are HTML-encoded,
				// while the body is rendered through UbbReplace instead.
				title.Text = Server.HtmlEncode(ds.Tables["Site_Message"].Rows[0][3].ToString());
				content.Text = ArticleUbb.UbbReplace(ds.Tables["Site_Message"].Rows[0][4].ToString());
				name.Text = Server.HtmlEncode(ds.Tables["Site_Message"].Rows[0][1].ToString());
				sendate.Text = ds.Tables["Site_Message"].Rows[0][6].ToString();// 显示找详细信息

				// 标识为已读
				int ie = aboutmessage.EditMessageDet(Convert.ToInt32(Request.QueryString["id"]));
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
