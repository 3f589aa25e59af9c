/*
 * Shows one uploaded forum file chosen by the "id" query value. Its kind, size in bytes and date
 * go into labels, and HyperLink2 points to the delete page. FileInfor is built as HTML: an inline
 * image for picture kinds, or a link otherwise. Page_Load needs the admin session and the D10
 * check, like the other file pages.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_bbs_file_detail 的摘要说明。
	/// </summary>
	public class admin_bbs_file_detail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label fdate;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Label fsize;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.Label ftype;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		public string FileInfor;
		protected string getfiletype(string strfiletype)
		{
			string fs=".gif,.jpg,.jpeg,.bmp,.png";
			// IndexOf over the whole list matches any lowercased substring: ".PNG" and ".jpg" give
			// 0 or more and ".txt" gives -1. An empty extension gives 0, so it counts as a
			// picture.
			int f=fs.IndexOf(strfiletype.ToLower());
			if(f>=0)
			{
				return "图片集";
			}
			else
			{
				return "文件集";
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页面的用户代码
			if (Session["adminj"]==null)
			{
				Response.Redirect ("../logine.aspx");
			}
			else
			{
				ZenreNia.AboutCheck dbackcheck=new ZenreNia.AboutCheck("D10",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());			
			}
			System.Data.DataSet ds=recordlist.UpfileDet(System.Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
			// Columns used here: 0 is the record id, 3 the stored file name, 4 the extension, 5
			// the size and 6 the date.
			ftype.Text=getfiletype(ds.Tables["Site_Upfile"].Rows[0][4].ToString());
			fsize.Text=ds.Tables["Site_Upfile"].Rows[0][5].ToString()+"<B>B</B>";
			fdate.Text=ds.Tables["Site_Upfile"].Rows[0][6].ToString();
			HyperLink2.NavigateUrl="admin_bbs_file_del.aspx?id="+ds.Tables["Site_Upfile"].Rows[0][0].ToString();
			// This compares against the exact text getfiletype returns, so the two strings must
			// stay identical.
			if(ftype.Text=="图片集")
			{
				FileInfor="<img src=../../websource/bbs/UploadFile/"+ds.Tables["Site_Upfile"].Rows[0][3].ToString()+" > ";
			}
			else
			{
				FileInfor="<a href=../../websource/bbs/UploadFile/"+ds.Tables["Site_Upfile"].Rows[0][3].ToString()+" target=_blank>[点击浏览该文件]</a>";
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
