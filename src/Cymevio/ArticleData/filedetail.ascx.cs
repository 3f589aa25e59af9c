/*
 * Shows the details of one uploaded file to a signed-in user. Page_Load loads the upload record by
 * the query id and fills the type, size and date labels. It points the delete link at this record.
 * It then builds FileInfor as either an inline image or a plain link, using the category from
 * getfiletype.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Drawing;
    using System.Web.SessionState; 
    using ZenreNia;
	/// <summary>
	///		filedetail 的摘要说明。
	/// </summary>
	public class filedetail : System.Web.UI.UserControl
	{
		public string FileInfor;
		
		public ZenreNia.AboutUser1 mainboard=new AboutUser1();
	  
		//判断文件，如果是图片的话直接显示在上面。
		protected string getfiletype(string strfiletype)
		{
			// The lowercased extension is looked up as a substring of this comma list; for example
			// ".PNG" becomes ".png" and is found. Any position at or above 0 gives the image
			// label. An empty string is found at 0 and also gets the image label.
			string gifstr=".gif,.jpg,.jpeg,.bmp,.png";
			int rs=gifstr.IndexOf(strfiletype.ToLower());
			if(rs>=0)
			{
				return("图片集");
			}
			else
			{
				return("文件集");
			}
		}
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Image ImageUpload;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label label1;
		protected System.Web.UI.WebControls.Label ftype;
		protected System.Web.UI.WebControls.Label label2;
		protected System.Web.UI.WebControls.Label fsize;
		protected System.Web.UI.WebControls.Label label3;
		protected System.Web.UI.WebControls.Label fdate;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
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
				DataSet dspointer       = mainboard.UpfileDet(Convert.ToInt32(Request.QueryString["id"]),"Site_Upfile");
				
				// Columns are read by position from row 0: 4 is the extension, 5 the size in
				// bytes, 6 the date and 0 the record id.
				ftype.Text              =getfiletype(dspointer.Tables["Site_Upfile"].Rows[0][4].ToString());
				fsize.Text              =dspointer.Tables["Site_Upfile"].Rows[0][5]+"<B>B</B>";
				fdate.Text              =dspointer.Tables["Site_Upfile"].Rows[0][6].ToString();
				// The delete link carries the record id from column 0.
				HyperLink1.NavigateUrl  ="../websource/bbs/file_del.aspx?id="+dspointer.Tables["Site_Upfile"].Rows[0][0];
				
				//上传文件显示的模式，包括图片和其他的形式。
				if(ftype.Text=="图片集")
				{
					// The branch above compares the label text with the exact string getfiletype
					// returns, so the two must stay in step. For images, FileInfor is an img tag
					// on UploadFile plus the stored name in column 3; other files get a link that
					// opens in a new window.
					FileInfor="<img src=UploadFile/"+dspointer.Tables["Site_Upfile"].Rows[0][3]+" > ";
				}
				else
				{
					FileInfor="<a href=UploadFile/"+dspointer.Tables["Site_Upfile"].Rows[0][3]+" target=_blank>[点击浏览该文件]</a>";
				}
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
