/*
 * Saves uploads for a logged-in user: Page_Load turns away sessions whose denglu is not 'zhengque'
 * and shows the target folder d.
 */
namespace WebApplication17
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	//managefiles 的上传命令经 Server.Transfer("UpLoad.aspx?d=目录") 转到这里: 把文件存进用户目录下的 d
	public class UpLoad : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e) {
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
				Response.Redirect("error.aspx?xinxi='对不起，您还没有登录。请先登录。'");
			Label1.Text=Request.QueryString["d"];
		}

		private void Button1_Click(object sender, System.EventArgs e) {
			string d=Request.QueryString["d"]+"";
			string s=Session["name"].ToString();
			// d must be the user's name or lie under it: with the name 'tom', both 'tom' and
			// 'tom\pics' pass but 'tomcat' fails. A '..' in d or no chosen file also skips the
			// save, and every case returns to managefiles.
			if ( (d==s || d.StartsWith(s+"\\")) && d.IndexOf("..")<0 && File1.PostedFile!=null && File1.PostedFile.FileName!="" ) {
				string name=File1.PostedFile.FileName;
				// Keeps only the part after the last backslash, dropping any client path the
				// browser sends.
				name=name.Substring(name.LastIndexOf("\\")+1);
				File1.PostedFile.SaveAs(MapPath(".")+"\\"+d+"\\"+name);
			}
			Response.Redirect("managefiles.aspx");
		}

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
		}
	}
}
