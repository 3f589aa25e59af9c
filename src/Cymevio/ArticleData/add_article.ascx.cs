/*
 * Posts a new topic in board id and uploads attachments for it. Page_Load requires the login
 * cookie, rejects locked users, and computes the upload quota and bytes already used; both buttons
 * depend on these fields being set on each load. Button1_Click validates and stores the topic,
 * raises the poster's count, and fetches the newest article id to build links and a three-second
 * refresh. ButtonUp_Click saves a file and appends a link to it in the editor text.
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
	///		add_article 的摘要说明。
	/// </summary>
	public class add_article : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox title;
		
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Panel Asp600upload;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button ButtonUp;
		public int uploadlimit;
		public int countbnow;
		public int countbnowb;
		

		public AddArticle addarticle = new AddArticle();
        public UbbReplaceA ArticleUbb = new UbbReplaceA();
		protected System.Web.UI.WebControls.HyperLink Hyperlink4;
		protected FreeTextBoxControls.FreeTextBox Content;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        public int userpost;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			if(Request.Cookies["jusername"]!=null)
				username.Text = Request.Cookies["jusername"].Value;
			else
				Response.Redirect("login.aspx");
			
			DataSet ds = addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
            userpost = Convert.ToInt32(ds.Tables["User_Infor"].Rows[0][2]);
			// The quota is post count times 5 KB, so 20 posts give 20*5*1024 = 102400 bytes.
			uploadlimit = userpost*5*1024;
			DataSet dsB = addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");
			// An empty sum means nothing has been uploaded yet, which leaves countbnow at 0.
			if(dsB.Tables["Site_Upfile"].Rows[0][0].ToString()!="")
				countbnow = Convert.ToInt32(dsB.Tables["Site_Upfile"].Rows[0][0]);
			// Column 0 must be "0"; any other value sends the user to error page 2.
			if(ds.Tables["User_Infor"].Rows[0][0].ToString() != "0")
				Response.Redirect("error_infor.aspx?errorid=2");

			if(!this.Page.IsPostBack)
				title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Add_Article1_Button1.click();return false;}";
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
			this.ButtonUp.Click += new System.EventHandler(this.ButtonUp_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{


			// Same bounds as editing: the title needs at least 2 trimmed characters and the
			// content 3 to 16239.
			if(title.Text.Trim().Length<2 || Content.Text.Trim().Length<=2 || Content.Text.Trim().Length>=16240)
			{
				Response.Write("<script>alert('请正确填写文章的标题和内容!');history.back();</script>");
				Response.End();
			}
			
            int int1 = 0;
			int int2 = 0;

			int1=addarticle.AddArticleT(
                ArticleUbb.StrEncode(title.Text.Trim()),
                Content.Text.Trim(),
				Request.Cookies["jusername"].Value.ToString(),
				Convert.ToInt32(Request.QueryString["id"])
				);

            // Only a return of 1 counts as success; anything else redirects to index.aspx.
            if(int1 == 1)
			{
				TABLE1.Visible = false;
				TABLE2.Visible = true;

				int2=addarticle.UserPostAdd(Request.Cookies["jusername"].Value.ToString());

				// The first row of ArticleDetRedirect supplies the id for the links, so this
				// relies on that row being the topic just added.
				DataSet ds=addarticle.ArticleDetRedirect("Article_List");

				string passid;
				passid = ds.Tables["Article_List"].Rows[0][0].ToString();

				HyperLink2.NavigateUrl = "../websource/bbs/maintable.aspx?id="+Convert.ToInt32(Request.QueryString["id"]);
                Hyperlink4.NavigateUrl = "../websource/bbs/article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+passid;
                Response.Write(
					"<meta http-equiv='refresh' content='3;URL=article_det.aspx?id="+Convert.ToInt32(Request.QueryString["id"])+"&aid="+passid+"'>"
					);
			}
			else
			{
				Response.Redirect("index.aspx");
			}
		}

		//上传附件：存入 UploadFile/年月/，记入 Site_Upfile，不得超过 UserPost*5 K
		private void ButtonUp_Click(object sender, System.EventArgs e)
		{
			HttpPostedFile upfile = File1.PostedFile;
			// The check counts bytes already stored plus this file. With 102400 allowed and 100000
			// used, a 3000-byte file gives 103000, which is refused.
			if(upfile==null || upfile.ContentLength==0 || countbnow+upfile.ContentLength>uploadlimit)
			{
				Response.Write("<script>alert('请选择文件,上传文件不能超过您的剩余空间!');history.back();</script>");
				Response.End();
			}
			string filetype = System.IO.Path.GetExtension(upfile.FileName).ToLower();
			// The file name is folder/ddHHmmssfff plus the lowercased extension of the client file
			// name. CreateDirectory does nothing if the folder already exists.
			string folder = DateTime.Now.ToString("yyyyMM");
			string filename = folder+"/"+DateTime.Now.ToString("ddHHmmssfff")+filetype;
			System.IO.Directory.CreateDirectory(Server.MapPath("UploadFile/"+folder));
			upfile.SaveAs(Server.MapPath("UploadFile/"+filename));
			// After saving, this records the board, user, relative path, extension and size in the
			// upload table.
			addarticle.AddFile(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString(),filename,filetype,upfile.ContentLength);
			countbnow += upfile.ContentLength;
			// The link goes into the editor text, so it becomes part of the post when Button1
			// saves it.
			Content.Text += "<a href=UploadFile/"+filename+" target=_blank>["+filename+"]</a>";
		}

	}
}
