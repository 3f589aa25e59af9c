/*
 * Removes one moderator entry as soon as the page loads, with no button involved. The query gives
 * "id" for the Main_Type_Admin row, "type" for the board and "name" for the user. After a delete
 * that returns 1, it rebuilds the board's moderator list and stores it with EditBBSManagerMain. It
 * then calls EditBBSManageUserBack for the user only when EditBBSManageUserBackC returns 0.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_bbs_main_managerdel 的摘要说明。
	/// </summary>
	public class admin_bbs_main_managerdel : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		public string mainagerlist;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页面的用户代码
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strBconfig;
				strBconfig = "您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strBconfig+"'");
			}
            HyperLink1.NavigateUrl="admin_bbs_main_manager.aspx?id="+Request.QueryString["type"];
			int a=recordlist.DelBBSAdminL(System.Convert.ToInt32(Request.QueryString["id"]));
			if(a==1)
			{
				int c=recordlist.AddBBSManagerCount(System.Convert.ToInt32(Request.QueryString["type"]));
				// The c > 0 branch is needed because joining no rows would leave the field null,
				// and reading its Length would throw; with no moderators left, the list becomes an
				// empty string instead.
				if(c>0)
				{
					System.Data.DataSet ds=recordlist.BBSManagerList("Main_Type_Admin",System.Convert.ToInt32(Request.QueryString["type"]));	
					for(int i=0;i<c;i++)
					{
						mainagerlist+=ds.Tables["Main_Type_Admin"].Rows[i][2].ToString()+",";
					}
					int b=mainagerlist.Length;
					mainagerlist=mainagerlist.Substring(0,b-1);
				}
				else
				{
					mainagerlist="";
				}
				int d=recordlist.EditBBSManagerMain(mainagerlist,System.Convert.ToInt32(Request.QueryString["type"]));
				// The "name" query value must be present, since ToString on a missing value
				// throws.
				int g=recordlist.EditBBSManageUserBackC(Request.QueryString["name"].ToString());
				if(g==0)
				{
					int f=recordlist.EditBBSManageUserBack(Request.QueryString["name"].ToString());
				}
	
				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl="admin_bbs_main_manager.aspx?id="+Request.QueryString["type"];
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
