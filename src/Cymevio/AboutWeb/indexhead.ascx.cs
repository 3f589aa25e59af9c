/*
 * Page header that shows either a login box or the signed-in user's panel, chosen by whether the
 * jusername cookie exists. When signed in, it shows the name and, through LoginClass.MessageExits,
 * a link announcing how many new messages there are. Its login button follows the same path as
 * UserLogin: hash, count check, cookies, redirect.
 */
namespace Cymevio.AboutWeb
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ZenreNia;
	using System.Web.Security;


	/// <summary>
	///		使用者控制項 1 的摘要描述。
	/// </summary>
	public class indexhead : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.DropDownList CookieDate;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.Label lusername;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected string pass1;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.Button LoginHavier;
		protected string pass2;
	
		public ZenreNia.LoginClass login=new LoginClass();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// With no cookie TABLE2 is hidden, and with a cookie TABLE1 is hidden instead. This
			// runs on every request, postbacks included, so the header always follows the current
			// cookie state.
			if (Request.Cookies["jusername"]==null)
			{
				TABLE2.Visible=false;
			}
			else
			{
				TABLE1.Visible=false;
				lusername.Text=Request.Cookies["jusername"].Value;
				// HyperLink7 is shown only when the count is above zero. Its text puts the count
				// in bold and adds a bgsound tag that plays mail.wav.
				int jmes = login.MessageExits(Request.Cookies["jusername"].Value.ToString());
				if (jmes>0)
				{
					HyperLink7.Visible=true;
					HyperLink7.Text="[您有<B>"+jmes+"</B>条新的短消息]<bgsound src=\"../../images/mail.wav\" border=0>";
				}
			}
			if(this.Page.IsPostBack==false)
			{
				// Client id Indexhead1_LoginHavier ties Enter in either box to the login button,
				// which assumes the control's ID on the page is Indexhead1.
				username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Indexhead1_LoginHavier.click();return false;}";
				password.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Indexhead1_LoginHavier.click();return false;}";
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
			this.LoginHavier.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Same flow as the UserLogin handler: the middle 16 characters of the 32-character MD5 hex
		/// are compared, and exactly one match signs the user in.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			pass1=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(),"MD5");
			pass2=pass1.Substring(8,pass1.Length-16);
			int UserExits=login.UsernameCount(username.Text.Trim().Replace("'","''"),pass2);
			if(UserExits==1)
			{
				// CookieDate here is a drop-down whose value is a number of days. A value of 0
				// leaves both cookies without Expires, so they end with the browser session.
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
