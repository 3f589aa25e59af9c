/*
 * Deletes a forum board, named by the "id" query value, when Button1 is clicked, after the same
 * "denglu" session check used by the other board pages.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_bbs_main_del 的摘要说明。
	/// </summary>
	public class admin_bbs_main_del : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strBconfig;
				strBconfig = "您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strBconfig+"'");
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// All four deletes take the same id, and each one runs whatever the others return.
			// Only the result of DelBBS decides whether the success link replaces the button.
			int a=recordlist.DelBBS(System.Convert.ToInt32(Request.QueryString["id"]));
			int b=recordlist.DelBBSAdmin(System.Convert.ToInt32(Request.QueryString["id"]));
			int c=recordlist.DelBBSArticle(System.Convert.ToInt32(Request.QueryString["id"]));
			int d=recordlist.DelBBSLog(System.Convert.ToInt32(Request.QueryString["id"]));
	
			// If a is not 1, the button stays visible and no message is shown.
			if(a==1)
			{
				HyperLink2.Visible=true;
				Button1.Visible=false;
				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl="admin_bbs_main.aspx";
			}
		}

	}
}
