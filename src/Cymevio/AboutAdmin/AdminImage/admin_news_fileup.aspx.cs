/*
 * Serves the pages that upload and replace attachments for a news, product or popup record, chosen
 * by the id and aboutype query values. Page_Load sends anyone without the adminj session key to
 * the login page. It then maps aboutype to a table, a key column and a folder under JianImages,
 * and stores these with the id in fields. Button1_Click, and the delete page's override, read only
 * those fields. They rely on Page_Load having run earlier in the same request, which Web Forms
 * ensures because Load fires before postback events.
 */
namespace Cymevio.AboutAdmin.AdminImage
{
	using System;
	using System.IO;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 上传附件(admin_news_fileup.aspx),替换附件(admin_news_fileedit.aspx)
	/// </summary>
	public class admin_news_fileup : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public ZenreNia.AboutFileUp recordup = new ZenreNia.AboutFileUp();
		public int imageid;
		public string tablename;
		public string tablefield;
		public string imagefile;
		public string aboutype;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["adminj"]==null)
			{
				Response.Redirect ("../logine.aspx");
			}
			else
			{
				ZenreNia.AboutCheck dbackcheck=new ZenreNia.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
			}
			// Any aboutype other than 1, 2 or 3 leaves tablename, tablefield and imagefile null.
			aboutype=Request.QueryString["aboutype"];
			if (aboutype=="1")
			{
				tablename="News_List";
				tablefield="NewsId";
				imagefile="AboutNewsFile";
			}
			if (aboutype=="2")
			{
				tablename="Prod_List";
				tablefield="ProdId";
				imagefile="ProdListFile";
			}
			if (aboutype=="3")
			{
				tablename="Site_Winpop";
				tablefield="WinpopId";
				imagefile="WinpopFile";
			}
			// A missing id converts to 0; an id that is not numeric throws FormatException.
			imageid=Convert.ToInt32(Request.QueryString["id"]);
			HyperLink1.NavigateUrl="admin_news_file.aspx?id="+imageid+"&aboutype="+aboutype;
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

		protected virtual void Button1_Click(object sender, System.EventArgs e)
		{
			if (File1.PostedFile==null || File1.PostedFile.ContentLength==0)
			{
				Label1.Text="请选择要上传的文件!";
				return;
			}
			//替换时先删除原文件
			string oldfile=recordup.NewsListF(imageid,tablename,tablefield).Tables[tablename].Rows[0][1].ToString();
			if (oldfile!="")
				File.Delete(Server.MapPath("../../JianImages/"+imagefile+"/"+oldfile));
			// The new name is 17 digits of local time down to the millisecond plus the client
			// file's extension, so 'a.jpg' keeps '.jpg' and a name without an extension gets none.
			string filename=DateTime.Now.ToString("yyyyMMddHHmmssfff")+Path.GetExtension(File1.PostedFile.FileName);
			File1.PostedFile.SaveAs(Server.MapPath("../../JianImages/"+imagefile+"/"+filename));
			recordup.NewsListFile(imageid,tablename,tablefield,filename);
			Response.Redirect("admin_news_file.aspx?id="+imageid+"&aboutype="+aboutype);
		}
	}
}
