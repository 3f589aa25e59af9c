/*
 * Resets a forgotten password. Button1_Click checks that the user name exists, then draws a
 * six-character password from digits and capital letters and stores a truncated MD5 hash of it
 * with EditUserLastGet. It then reads the user's first address column and hands subject, body and
 * recipient to AboutJmail. The tables are swapped before any check, so HyperLink2's result text
 * shows in either outcome. MakePassword is static and uses no page state.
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
	///		passget 的摘要说明。
	/// </summary>
	public class passget : System.Web.UI.UserControl
	{
		// 调用全局数据处理
		public AboutUser1 passget1 = new AboutUser1();



		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE4;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		protected System.Web.UI.WebControls.TextBox username;


		// 密码生成器
		public static string MakePassword(string passchars,int pwdlen)
		{
			// pwd grows by one character per loop, so a pwdlen of 0 returns an empty string, and
			// an empty passchars throws DivideByZeroException at the modulo.
			String pwd = "";
			int index;

			//	生成密码
			using (System.Security.Cryptography.RNGCryptoServiceProvider ra = new System.Security.Cryptography.RNGCryptoServiceProvider())
			{
				byte[] buffer = new byte[4];
				for(int i=0; i<pwdlen; i++)
				{
					ra.GetBytes(buffer);
					// Each character draws four fresh random bytes, read as an unsigned 32-bit
					// number and reduced modulo the alphabet length. For example, a draw of 100
					// with the 36-character alphabet gives 100 % 36 = 28, which picks 'S'.
					index=(int)(BitConverter.ToUInt32(buffer,0) % (uint)passchars.Length);
					pwd += passchars[index];
				}
			}

			return pwd;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Enter in the name box clicks the element with client id Passget1_Button1.
			if (!Page.IsPostBack)
			{
				// 检测当前字段并赋值
				username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Passget1_Button1.click();return false;}";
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		
		private void Button1_Click(object sender, System.EventArgs e)
		{	
			TABLE2.Visible = false;
			TABLE4.Visible = true;

			// Any positive count is treated as an existing user.
			int n = passget1.PassUserExits(username.Text.Trim());
			if (n>0)
			{
		
				// 随机获取密码
				String passchars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
				string strpassword = MakePassword(passchars,6);		
		
				// 密码加密
				String hashString = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strpassword,"MD5"); 

				// The MD5 hex string has 32 characters, so Substring(8, 32 - 16) keeps the 16
				// characters at indexes 8 to 23. userboard_passup slices its hashes the same way.
				string passwordHashed = hashString.Substring(8,hashString.Length-16);

				int m = passget1.EditUserLastGet(username.Text.Trim(),passwordHashed);

				// 取出默认用邮箱
				DataSet ds = passget1.UserDet(username.Text.Trim(),"user_Infor");

				// Column 0 of the first row is the recipient address; Rows[0] throws if the lookup
				// returned no row.
				string strto = ds.Tables["User_Infor"].Rows[0][0].ToString();

				string strBody = "您好：\n";
				strBody = strBody+"您已经成功取回密码，您这次取回的密码为：\n";
				strBody = strBody+"临时密码："+strpassword+"\n";	
				strBody = strBody+"为了您的密码安全,请用该临时密码登陆后台后修改您的登陆密码。\n";
				strBody = strBody+"感谢您对狂人论坛的关心与支持，论坛的发展需要我们大家共同的努力。\n\n";

				strBody = strBody+"----------------------------------------------\n";
				strBody = strBody+"-----------------狂人论坛---------------------\n";				
				strBody = strBody+"-------------http://www.forum.example/------------\n";
				strBody = strBody+"----------------------------------------------\n";

			
				// In this code the plain password appears only in the mail body; EditUserLastGet
				// received only the hash.
				AboutJmail TestJmail = new AboutJmail("狂人论坛密码取回成功",strBody,strto);
				HyperLink2.Text="密码取回成功,请不要刷新该页面.请查收您的注册邮箱,[返回登陆窗口]";
				HyperLink2.NavigateUrl = "../websource/bbs/login.aspx";

			}
			else
			{				
				HyperLink2.Text="密码取回失败,该用户不存在,重新索取..";
				HyperLink2.NavigateUrl = "../websource/bbs/forgetpass.aspx";
			}

		}
	}
}
