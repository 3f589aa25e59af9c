/*
 * Signs a user in. The button handler hashes the password the same way as registration and asks
 * LoginClass whether exactly one matching account exists. It then writes jusername and juserpower
 * cookies from the user's row and redirects to logininfor.aspx, or to logine.aspx on failure. On
 * first load it also records the referring page name in the lastlink cookie.
 */
namespace Cymevio.AboutUser
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ZenreNia;
	using System.Web.Security;

	/// <summary>
	///		UserLogin 的摘要说明。
	/// </summary>
	public class UserLogin : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;

		public ZenreNia.LoginClass login=new LoginClass();
		protected System.Web.UI.WebControls.RadioButtonList CookieDate;
		protected System.Web.UI.WebControls.Button LoginHavier;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected string pass1;
		protected string pass2;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(this.Page.IsPostBack==false)
			{
				username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.UserLogin1_LoginHavier.click();return false;}";
				password.Attributes["onkeydown"]="if (event.keyCode==13){document.all.UserLogin1_LoginHavier.click();return false;}";

				// Splitting the referrer on '/' and keeping the last piece stores only the page
				// name with its query; for example, a referrer ending in /bbs/list.aspx?id=3
				// stores list.aspx?id=3.
				if(Request.UrlReferrer!=null)
				{
					string LastLink=Request.UrlReferrer.ToString();
					char[] spliter = {'/'};
					string [] arr=LastLink.Split(spliter);
					Response.Cookies["lastlink"].Value=(arr[arr.Length-1]);
				}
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
			this.LoginHavier.Click += new System.EventHandler(this.LoginHavier_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void LoginHavier_Click(object sender, System.EventArgs e)
		{
			pass1=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(),"MD5");
			pass2=pass1.Substring(8,pass1.Length-16);
			// Only a count of exactly 1 signs in; zero or several matches both go to logine.aspx.
			// The name has its single quotes doubled for this call only, and UsernameDet below
			// gets the plain trimmed name.
			int UserExits=login.UsernameCount(username.Text.Trim().Replace("'","''"),pass2);
			if(UserExits==1)
			{
				// The selected value is a number of days. A non-zero value sets both cookies to
				// expire that many days ahead, while 0 sets no Expires, so they last only for the
				// browser session.
				int CookieDateSelected=Convert.ToInt32(CookieDate.SelectedValue);
				if(CookieDateSelected!=0)
				{
					DataSet Det;
					Det=login.UsernameDet(username.Text.Trim(),"User_Infor");							
					Response.Cookies["jusername"].Value=Det.Tables["User_Infor"].Rows[0][1].ToString();
					Response.Cookies["jusername"].Expires=System.DateTime.Now.AddDays(CookieDateSelected);
					Response.Cookies["juserpower"].Value=Det.Tables["User_Infor"].Rows[0][2].ToString();
					Response.Cookies["juserpower"].Expires=System.DateTime.Now.AddDays(CookieDateSelected);
				}
				else
				{
					DataSet Det;					
					Det=login.UsernameDet(username.Text.Trim(),"User_Infor");					
					Response.Cookies["jusername"].Value=Det.Tables["User_Infor"].Rows[0][1].ToString();
					Response.Cookies["juserpower"].Value=Det.Tables["User_Infor"].Rows[0][2].ToString();
				}
				Response.Redirect("logininfor.aspx");
			}
			else
			{
				Response.Redirect("logine.aspx");
			}

		}
	}
}
