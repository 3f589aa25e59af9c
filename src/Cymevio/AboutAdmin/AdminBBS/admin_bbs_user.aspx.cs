/*
 * Lists forum members from User_Infor a page at a time and offers a search by name. Page_Load
 * checks "denglu", sets the pager count from UserListCount and binds the current page. PageChanged
 * rebinds at the new index, and usersearch_Click passes the typed name to
 * admin_bbs_user_search.aspx. GetPower and GetLock turn stored flag strings into display text.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 论坛会员信息管理
	/// </summary>
	public class admin_bbs_user : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGridAdmin;

		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.Button usersearch;
		public string GetPower(string power)
		{
			// Only the exact string "0" means an ordinary member; any other value, including an
			// empty one, shows the red moderator label.
			if(power=="0")
				return "普通";
			else
				return "<font color=red>版主</font>";
		}	
		public string GetLock(string power)
		{
			// As in GetPower, only "0" means unlocked, and every other value shows as locked.
			if(power=="0")
				return "未锁定";
			else
				return "<font color=red>用户锁定</font>";
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strBconfig;
				strBconfig = "您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strBconfig+"'");
			}
			AspNetPager1.RecordCount=recordlist.UserListCount("User_Infor");
			DataBindChannel();
		}
		#region 绑定数据源
		public void DataBindChannel()
		{	
			System.Data.DataSet ds;
			int chengleB=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int chengleE=AspNetPager1.PageSize;		
			ds=recordlist.UserList("User_Infor",chengleB,chengleE);
			DataGridAdmin.DataSource=ds.Tables["User_Infor"];
			DataGridAdmin.DataBind();
			AspNetPager1.CustomInfoText="记录总数："+"<b>"+this.AspNetPager1.RecordCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText += " 总页数："+"<b>"+this.AspNetPager1.PageCount.ToString()+"</b>"; 
			AspNetPager1.CustomInfoText += " 当前页："+"<font color=\"red\"><b>"+this.AspNetPager1.CurrentPageIndex.ToString()+"</b></font>"; 
		}
		#endregion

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
			AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(AspNetPager1_PageChanged);
			this.usersearch.Click += new System.EventHandler(this.usersearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{

			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			DataBindChannel();

		}

		private void usersearch_Click(object sender, System.EventArgs e)
		{
			// UrlEncode keeps spaces, ampersands and non-ASCII characters in the name intact as a
			// single query value.
			Response.Redirect("admin_bbs_user_search.aspx?name="+Server.UrlEncode(username.Text));
		}

	}
}
