/*
 * Registers a new account from the form. On the button click it checks that the name is free,
 * hashes the password and stores the profile through AboutUser1. It then either swaps TABLE1 for
 * TABLE2 with a five-second refresh to index.aspx, or redirects to login.aspx. Page_Load only adds
 * Enter-key script so that each text box submits through Button1.
 */
namespace Cymevio.AboutUser
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ZenreNia;
	using System.Web.Security;

	/// <summary>
	///		Summary description for AddUser.
	/// </summary>
	public class AddUser : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox password1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RadioButtonList usermale;
		protected System.Web.UI.WebControls.TextBox useremail;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox useroicq;
		protected System.Web.UI.WebControls.TextBox userhomepage;
		protected System.Web.UI.WebControls.TextBox usersign;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Button Button1;
	
		/// <summary>
		/// Each onkeydown script clicks the element with client id AddUser1_Button1 when Enter (key
		/// code 13) is pressed, then returns false so the browser does not submit the form on its
		/// own. The id assumes this control sits on the page with ID AddUser1.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			username.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			password.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			password1.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			useremail.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			useroicq.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
			userhomepage.Attributes["onkeydown"]="if (event.keyCode==13){document.all.AddUser1_Button1.click();return false;}";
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
			this.usermale.SelectedIndexChanged += new System.EventHandler(this.usermale_SelectedIndexChanged);
			this.useremail.TextChanged += new System.EventHandler(this.useremail_TextChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			int rd=0;
			AboutUser1 o=new AboutUser1();
			// AddUserExits returning 1 means the name is taken. Response.End stops the request
			// there, so the insert below never runs for a duplicate name.
			rd=o.AddUserExits(username.Text.Trim());
			if(rd==1)
			{
				Response.Write("<script>alert('该用户已经存在，请选择其他用户名注册！');history.back();</script>");
				Response.End();
			}
			AboutUser1 p=new AboutUser1();
			string enpass1,enpass2;
			int oicq;
			// A blank or non-numeric contact number leaves oicq at 0 instead of throwing.
			int.TryParse(useroicq.Text.Trim(),out oicq);
			enpass1=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(password.Text.Trim(),"MD5");
			// The MD5 hex string is 32 characters, so Substring(8, 32-16) keeps the 16 middle
			// characters, positions 8 to 23. UserLogin and indexhead cut the hash the same way, so
			// stored and checked values match.
			enpass2=enpass1.Substring(8,enpass1.Length-16);
			rd=p.AddUser(username.Text.Trim(),enpass2,usermale.SelectedValue.Trim(),useremail.Text.Trim(),oicq,userhomepage.Text.Trim(),usersign.Text.Trim(),Request.UserHostAddress.Trim());

			// On success the name is written to the jusername cookie with no Expires, so it lasts
			// for the browser session; indexhead reads this cookie to choose its signed-in panel.
			if(rd==1)
			{
				TABLE1.Visible=false;
				TABLE2.Visible=true;
				Response.Cookies["jusername"].Value=username.Text.Trim();
				Response.Write("<meta http-equiv='refresh' content='5;URL=index.aspx'>");
			}
			else
			{
				Response.Redirect("login.aspx");
			}
		}

		private void usermale_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void useremail_TextChanged(object sender, System.EventArgs e)
		{

		}

	}
}
