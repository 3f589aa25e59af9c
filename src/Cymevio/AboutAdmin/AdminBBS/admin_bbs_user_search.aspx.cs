/*
 * Looks up a forum user by the name query value and forwards the admin to that user's detail page,
 * or to the error page when no row matches.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		admin_bbs_user_search 的摘要说明。
	/// </summary>
	public class admin_bbs_user_search : System.Web.UI.Page
	{
		//调用互动参数
		public ZenreNia.AboutBBS recordlist = new ZenreNia.AboutBBS();

		private void Page_Load(object sender, System.EventArgs e)
		{
			//判断是否合法管理员
			if (Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strname="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+@strname+"'"); 
			}

			DataSet dsupfilehash=recordlist.UserListSearch(Request.QueryString["name"],"User_Infor");
			if (dsupfilehash.Tables["User_Infor"].Rows.Count==0)
			{
				// The redirect ends the response, so the Rows[0] read below is reached only when
				// at least one row exists.
				Response.Redirect("error.aspx?xinxi='没有找到该用户'");
			}

			// Only the first row's column 0 is passed on as id. No page value is forwarded, so the
			// detail page's back link ends with an empty page number.
			Response.Redirect("admin_bbs_user_det.aspx?id="+dsupfilehash.Tables["User_Infor"].Rows[0][0].ToString());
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
