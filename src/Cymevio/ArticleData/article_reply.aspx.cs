/*
 * Posts a reply to a forum thread for a signed-in user. Page_Load takes the user name from the
 * jusername cookie, redirecting to login without it, and sends locked accounts to error page 2.
 * Button1_Click checks the content length and stores the reply with the id and aid query values.
 * Only when that store returns 1 does it call UserPostAddR and AddArticleE for the user and
 * thread, then show the success table with links back.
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
	///		ReplyArticle 的摘要说明。
	/// </summary>
	public class Reply_Article : System.Web.UI.UserControl
	{
		// 调用全局数据处理
		public AddArticle addarticle = new AddArticle();			



		// 父类文章解析
		public UbbReplaceA ArticleUbb = new UbbReplaceA();

		// 系统限制
		public int uploadlimit = 0;
		public int countbnow = 0;
		public int countbnowb = 0;


		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		protected FreeTextBoxControls.FreeTextBox Content;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;//用户权限

		// 澄清是新帖还是回复
		public int userpost = 0;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the request, so the cookie reads below run only when the
			// cookie exists.
			if (Request.Cookies["jusername"] !=null)
			{		
				username.Text=Request.Cookies["jusername"].Value;
			}
			else
			{					
				Response.Redirect("login.aspx");			
			}


			// 判断权限
			DataSet dsu = addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());

			// Column 2 of the first user row goes into userpost. Rows[0] throws if the user name
			// matched no row, and Convert.ToInt32 throws if the value is not numeric.
			userpost = Convert.ToInt32(dsu.Tables["User_Infor"].Rows[0][2]); // 0 无效 ，正数是:论坛允许发帖子

			// Column 0 acts as the lock flag: any value other than "0" redirects to error page 2
			// before any posting can happen.
			if (dsu.Tables["User_Infor"].Rows[0][0].ToString()!="0")
			{	//锁定
				Response.Redirect("error_infor.aspx?errorid=2");
			}

			// The Enter-key script is attached only on first load. It clicks the element with
			// client id Add_Article1_Button1, so it works only while the control is placed with
			// that id.
			if (!Page.IsPostBack)
			{
				// 检测当前字段并赋值
				title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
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
			// 内容合法性
			if (Content.Text.Trim().Length<=2 || Content.Text.Trim().Length>=16240)
			{
				// Trimmed content must be 3 to 16239 characters: length 2 and length 16240 are
				// both rejected. Response.End stops the handler here, so nothing is stored.
				Response.Write("<script>alert('请正确填写回复的内容!');history.back();</script>");
				Response.End();
			}



			// 回复是直接将数据填入数据块
			int n = 0;
			int n1 = 0;
			// Title and content pass through StrEncode before storing. A missing id or aid
			// converts to 0, and a non-numeric one throws FormatException.
			n = addarticle.AddArticleR(ArticleUbb.StrEncode(title.Text.Trim()),ArticleUbb.StrEncode(Content.Text.Trim()),Request.Cookies["jusername"].Value.ToString(),Convert.ToInt32(Request.QueryString["id"]),Convert.ToInt32(Request.QueryString["aid"]));
			// Only a result of exactly 1 continues. Any other value goes to index.aspx without the
			// follow-up calls.
			if (n==1)//无锁定时才能操作
			{					 
				TABLE1.Visible=false;
				TABLE2.Visible=true;
				// The success table is already visible before these two calls, and their results
				// do not change what is shown.
				n1 = addarticle.UserPostAddR(Request.Cookies["jusername"].Value.ToString());
				// 追加到主题中
				n = addarticle.AddArticleE(Request.Cookies["jusername"].Value.ToString(),DateTime.Now.ToString(),Convert.ToInt32(Request.QueryString["aid"]));

				HyperLink2.NavigateUrl = "../websource/bbs/maintable.aspx?id="+Request.QueryString["id"] ;
				HyperLink1.NavigateUrl = "../websource/bbs/article_det.aspx?id="+Request.QueryString["id"] +"&aid="+ Request.QueryString["aid"];
				// The refresh sends the browser to the thread view after 3 seconds, carrying the
				// same id and aid as the two links.
				Response.Write("<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Request.QueryString["id"]+"&aid="+Request.QueryString["aid"]+"'>");
			}
			else
			{
				Response.Redirect("index.aspx");
			}	
		}
	}
}
