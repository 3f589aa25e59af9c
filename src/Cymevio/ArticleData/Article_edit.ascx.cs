/*
 * Edits an existing topic or reply. On first load it requires the login cookie and loads the
 * article by aid into the form and the eid and parent labels. Only the author, a moderator of
 * board id, or the site-owner account may proceed, and the board and owner checks must also pass.
 * Every load also reads the user's lock flag and upload total. Button1_Click validates lengths
 * according to whether the post is a topic or a reply, saves through EditArticle, and shows links
 * plus a three-second refresh.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using ZenreNia;
using FreeTextBoxControls;

namespace Cymevio.ArticleData
{
	/// <summary>
	///		Article_edit 的摘要说明。
	/// </summary>
	public class Article_edit : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
	
		protected System.Web.UI.WebControls.TextBox title;
		
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label4;
		
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Label username;
		protected System.Web.UI.WebControls.Label eid;
		protected System.Web.UI.WebControls.Label parent;

		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;

		public MainTable MainTableDetail = new MainTable();
        public AddArticle addarticle = new AddArticle();
        public UbbReplaceA ArticleUbb = new UbbReplaceA();
        public int uploadlimit;
        public int countbnow;
        public int countbnowb;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected FreeTextBoxControls.FreeTextBox Content;
        public int userpost;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Redirect ends the request, so the later cookie reads only run when the cookie
			// exists.
			if(Request.Cookies["jusername"]==null)
				Response.Redirect("login.aspx");

			if(!IsPostBack)
			{
				// Pressing Enter in the title box clicks the element with the fixed client id
				// Add_Article1_Button1 and suppresses the default submit. Renaming the control
				// instance changes its rendered id.
				title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";

				DataSet ds;
				int passid;

				passid = Convert.ToInt32(Request.QueryString["aid"]);
				ds = addarticle.ArticleDet("Article_List",passid);
				if(ds.Tables["Article_List"].Rows.Count == 0)
					Response.Redirect("error_infor.aspx?errorid=5");
				username.Text = ds.Tables["Article_List"].Rows[0][2].ToString();
				title.Text = ArticleUbb.StrDecode(ds.Tables["Article_List"].Rows[0][0].ToString());
				Content.Text = ds.Tables["Article_List"].Rows[0][1].ToString();
				// The eid and parent labels keep the article id and parent id across postbacks in
				// view state; Button1_Click reads both.
				eid.Text = ds.Tables["Article_List"].Rows[0][7].ToString();
				parent.Text = ds.Tables["Article_List"].Rows[0][8].ToString();
				
				//显示时进行的权限判断
				if(Request.Cookies["jusername"].Value.ToString()!=ds.Tables["Article_List"].Rows[0][2].ToString())
				{
					// A non-author passes only if AdminCountR for this board is nonzero or they
					// are the site-owner account. Even then, the article's board (column 6) must
					// equal id, and a post by the site-owner account can be edited only by that
					// account.
					int s;
					s=MainTableDetail.AdminCountR(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString());
					if(s==0 && Request.Cookies["jusername"].Value.ToString()!="论坛站长")
						Response.Redirect("error_infor.aspx?errorid=1");
					else
					{
						int diffid;
						int diffagain;
						diffid = Convert.ToInt32(Request.QueryString["id"]);
						diffagain = Convert.ToInt32(ds.Tables["Article_List"].Rows[0][6]);

						if(diffid!=diffagain)	
							Response.Redirect("error_infor.aspx?errorid=1");
						if(ds.Tables["Article_List"].Rows[0][2].ToString()=="论坛站长" && Request.Cookies["jusername"].Value.ToString()!="论坛站长")	
							Response.Redirect("error_infor.aspx?errorid=1");
					}
				}
			}

			// This runs on every request, including the save postback. Column 0 of User_Infor must
			// be "0" or the user goes to error 2; column 2 is the post count.
			DataSet dsusera=addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
            userpost = Convert.ToInt32(dsusera.Tables["User_Infor"].Rows[0][2]);
            // An empty first column means no uploads are recorded; otherwise the sum goes into
            // countbnowb.
            DataSet ds1 = addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(), "Site_Upfile");
            if (ds1.Tables["Site_Upfile"].Rows[0][0].ToString() != "")
                countbnowb = Convert.ToInt32(ds1.Tables["Site_Upfile"].Rows[0][0]);
            else
                countbnow = 0;
			
			if(dsusera.Tables["User_Infor"].Rows[0][0].ToString()!="0")
				Response.Redirect("error_infor.aspx?errorid=2");
		}

		#region Web Form 设计器生成的代码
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
			// A topic (parent "0") needs a trimmed title of at least 2 characters. Both kinds need
			// trimmed content from 3 to 16239 characters, so 3 passes and 16240 fails.
			if(parent.Text=="0")
                if (title.Text.Trim().Length < 2 || Content.Text.Trim().Length <= 2 || Content.Text.Trim().Length >= 16240)
				{
					Response.Write("<script>alert('请正确填写文章的标题和内容!');history.back();</script>");
					// Response.End stops the request here, so the edit below does not run.
					Response.End();
				}

			if(parent.Text!="0")
				if(Content.Text.Trim().Length<=2 || Content.Text.Trim().Length>=16240)
				{
					Response.Write("<script>alert('请正确填写文章的内容!');history.back();</script>");
					Response.End();
				}

            int int1 = 0;

            // EditArticle gets the id from eid and the title re-encoded with StrEncode, mirroring
            // the StrDecode on load. A result of 1 counts as success; anything else goes to
            // index.aspx.
            int1 = addarticle.EditArticle(
				Convert.ToInt32(eid.Text.Trim()),
                ArticleUbb.StrEncode(title.Text.Trim()),
                Content.Text.Trim()
				);

			if(int1 == 1)
			{
				TABLE1.Visible = false;
				TABLE2.Visible = true;

				HyperLink2.NavigateUrl = "../websource/bbs/maintable.aspx?id="+Convert.ToInt32(Request.QueryString["id"]);

				// A topic links back to its own aid, while a reply links to its parent topic, so
				// the thread opens.
				if(parent.Text=="0")
				{
					HyperLink1.NavigateUrl = "../websource/bbs/article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+Convert.ToInt32(Request.QueryString["aid"]);
					Response.Write(
						"<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+Convert.ToInt32(Request.QueryString["aid"])+"'>"
						);
				}
				else
				{
					HyperLink1.NavigateUrl = "../websource/bbs/article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+parent.Text;
					Response.Write(
						"<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+parent.Text+"'>"
						);
				}
				
			}
			else
			{
				Response.Redirect("index.aspx");
			}

		}
	}
}
