/*
 * Logs forum admins in. A matching name and MD5 password hash loads the admin's row into the
 * session keys (adminj, admincheck, adminchannel, adminpower) that admin pages such as
 * admin_news_fileup read. The menu panel shows once those keys belong to the current session.
 */
namespace Cymevio.AboutAdmin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.Security;
	using ZenreNia;

	/// <summary>
	/// 论坛后台管理员登录(AboutCheck 把未登录者送到这里)
	/// </summary>
	public class logine : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox userpass;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel PanelMenu;
		public AboutManage recordlogin=new AboutManage();

		/// <summary>
		/// The &amp;&amp; stops before admincheck is read when adminj is absent, and admincheck
		/// must equal this SessionID, which is the value Button1_Click stores.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//已登录则显示管理菜单;登录框总在,无权限而被送回的管理员可换号登录
			PanelMenu.Visible=Session["adminj"]!=null && Session["admincheck"].ToString()==Session.SessionID;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//数据库路径 ../../../mdb 按三层目录写成,本页只在两层目录下:按下一层目录求
			Context.RewritePath("Admin/logine.aspx");
			// Hashes the trimmed password to MD5 as uppercase hex, the form that SelectUsernameA
			// is given.
			string md5=FormsAuthentication.HashPasswordForStoringInConfigFile(userpass.Text.Trim(),"MD5");
			if(recordlogin.SelectUsernameA(username.Text.Trim(),md5)==0)
			{
				Label1.Text="用户名或密码错误!";
				return;
			}
			DataRow admin=recordlogin.AdminDet(username.Text.Trim(),"Admin_Infor").Tables["Admin_Infor"].Rows[0];
			Session["adminj"]=admin["AdminCount"].ToString();
			Session["admincheck"]=Session.SessionID;
			Session["adminchannel"]=admin["AdminManage"].ToString();
			Session["adminpower"]=admin["AdminPower"].ToString();
			recordlogin.EditAdminLast(admin["AdminCount"].ToString(),DateTime.Now.ToString(),Request.UserHostAddress);
			// Page_Load ran before this click and saw no session yet, so the menu is shown here.
			PanelMenu.Visible=true;
		}
	}
}
