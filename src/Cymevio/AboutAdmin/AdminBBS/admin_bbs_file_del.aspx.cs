/*
 * Deletes one uploaded forum file, named by the "id" query value, from both disk and Site_Upfile
 * when Button1 is clicked. Page_Load checks the admin session and points HyperLink1 back to the
 * list page given in "page".
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_bbs_file_del 的摘要说明。
	/// </summary>
	public class admin_bbs_file_del : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Button Button1;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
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
			HyperLink1.NavigateUrl ="admin_bbs_file.aspx?page="+Request.QueryString["page"];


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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			HyperLink2.Visible=true;
			Button1.Visible=false;
			System.Data.DataSet ds=recordlist.UpfileDet(System.Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
			// The record is read first because column 3 holds the stored file name under
			// UploadFile. The row is removed only afterwards, so the name is still available for
			// the disk delete.
			System.IO.File.Delete(Server.MapPath("../../websource/bbs/UploadFile/"+ds.Tables["Site_Upfile"].Rows[0][3].ToString()));
			
			// If File.Delete throws, this row delete never runs and the record stays.
			int a=recordlist.DelFileDet(System.Convert.ToInt32(Request.QueryString["id"]));
		}
	}
}
