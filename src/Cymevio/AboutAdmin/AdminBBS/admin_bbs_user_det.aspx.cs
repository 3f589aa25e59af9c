/*
 * Shows one forum user's stored profile to an admin. Page_Load checks the session flag and sets
 * the back link. It then loads the row for the id query value through UserListDet and copies fixed
 * column positions into labels. GetPower and GetLock turn two flag columns into display text.
 * Free-text columns pass through Server.HtmlEncode, while GetPower and GetLock return markup that
 * the labels render as HTML.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		admin_bbs_user_det 的摘要说明。
	/// </summary>
	public class admin_bbs_user_det : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label username;
		protected System.Web.UI.WebControls.Label email;
		protected System.Web.UI.WebControls.Label oicq;
		protected System.Web.UI.WebControls.Label homepage;
		protected System.Web.UI.WebControls.Label sign;
		protected System.Web.UI.WebControls.Label ip;
		protected System.Web.UI.WebControls.Label post;
		protected System.Web.UI.WebControls.Label iflock;
		protected System.Web.UI.WebControls.Label regdate;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label userid;
		protected System.Web.UI.WebControls.Label level;
		protected System.Web.UI.WebControls.Label male;
	

	//调用互动参数
	public ZenreNia.AboutBBS recordlist = new ZenreNia.AboutBBS();
	

	/// <summary>
	/// Returns plain text only for exactly "0"; any other value, including an empty string, gets
	/// the red-font markup.
	/// </summary>
	public string GetPower(string power)
	{
		if(power == "0")
			return "普通";
		else
			return "<font color=red>版主</font>";
	}
	
	/// <summary>
	/// Follows the same rule as GetPower: "0" yields plain text, and anything else yields the
	/// red-font string.
	/// </summary>
	public string GetLock(string power)
	{
		if(power == "0")
			return "未锁定";
		else
			return "<font color=red>用户锁定</font>";
	}

	private void Page_Load(object sender, System.EventArgs e)
        {
			//判断是否合法管理员
			if (Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strname="您不是管理员";
				// The single-argument redirect ends the response, so the profile is never loaded
				// for a non-admin.
				Response.Redirect("error.aspx?xinxi='"+@strname+"'"); 
			}
           
			HyperLink1.NavigateUrl="admin_bbs_user.aspx?page="+Request.QueryString["page"];

			// A missing id converts to 0. Only row 0 is read, so this call must return at least
			// one row, or the next line throws IndexOutOfRangeException.
			DataSet dsupfilehash=recordlist.UserListDet(Convert.ToInt32(Request.QueryString["id"]),"User_Infor");
			// Columns are read by position, and column 2 is skipped, so changing the column order
			// of the returned table shifts every label.
			userid.Text=dsupfilehash.Tables["User_Infor"].Rows[0][0].ToString();
			username.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][1].ToString());
			male.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][3].ToString());
			email.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][4].ToString());
			oicq.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][5].ToString());
			homepage.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][6].ToString());
			sign.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][7].ToString());
			ip.Text=Server.HtmlEncode(dsupfilehash.Tables["User_Infor"].Rows[0][8].ToString());
			post.Text=dsupfilehash.Tables["User_Infor"].Rows[0][9].ToString();
			// Columns 10 and 11 are turned into strings before being compared with "0", so a
			// numeric zero in the row also counts as the plain case.
			level.Text=GetPower(dsupfilehash.Tables["User_Infor"].Rows[0][10].ToString());
			iflock.Text=GetLock(dsupfilehash.Tables["User_Infor"].Rows[0][11].ToString());
			regdate.Text=dsupfilehash.Tables["User_Infor"].Rows[0][12].ToString();

			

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
