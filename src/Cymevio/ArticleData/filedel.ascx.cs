/*
 * Deletes one uploaded file for its owner as soon as the control loads. It looks up the upload
 * record by the id in the query string and redirects away unless the record's owner matches the
 * user cookie. It then removes the file from the UploadFile folder and deletes the record.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
    using System.IO;
    using System.Web.SessionState; 
    using ZenreNia;
	/// <summary>
	///		filedel 的摘要说明。
	/// </summary>
	public class filedel : System.Web.UI.UserControl
	{
		public ZenreNia.AboutUser1 mainboard = new AboutUser1();
		
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Request.Cookies["jusername"] == null) 
			{
				Response.Redirect("login.aspx");
				return;
			}
			else
			{
				// Only row 0 of the Site_Upfile table is read, so the id must name an existing
				// upload.
				DataSet dspointer       = mainboard.UpfileDet(Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
				if(dspointer.Tables["Site_Upfile"].Rows[0][2].ToString() != Request.Cookies["jusername"].Value.ToString())
				{
					// Column 2 holds the owner's name. On a mismatch the redirect ends the
					// request, so neither the file nor the record is touched.
					Response.Redirect("error_infor.aspx?errorid=4");
				}
				// Column 3 is the stored file name. Server.MapPath resolves UploadFile relative to
				// the current request's folder.
				File.Delete(Server.MapPath("UploadFile/"+dspointer.Tables["Site_Upfile"].Rows[0][3]));
				// The record is removed only after File.Delete returns. If the file deletion
				// throws, the record remains.
				int rs=mainboard.DelFileDet(Convert.ToInt32(Request.QueryString["id"]));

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
