/*
 * Shows a signed-in user's uploaded files one page at a time, along with how much of the storage
 * quota they use. On each load it reads the user name from the jusername cookie and derives the
 * quota from the user's post limit. It then sums the stored upload size and sets the pager's
 * record count before DataBindA fetches only the current page. A page change updates the pager
 * index and binds again.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ZenreNia;
namespace Cymevio.ArticleData
{
	/// <summary>
	/// 多文件上传显示页面
	/// </summary>
	public class userboard_uploadfile : System.Web.UI.UserControl
	{

		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
	    public ZenreNia.AboutUser1 mainboard=new AboutUser1();
		public ZenreNia.AddArticle addarticle=new AddArticle();	
		  /// <summary>
		  /// Replaced by each DataBindA call with the rows of the current page.
		  /// </summary>
		  DataSet dsReapter=new DataSet();
		  public string percentb;
		  public int countbnow;
		  public int userpost;
		
		

		protected System.Web.UI.WebControls.Label LabelUpload;
		
		/// <summary>
		/// Returns the segment after the first '/'; e.g. "upload/a.jpg" gives "a.jpg". Input
		/// without a '/' has no element 1 and throws.
		/// </summary>
		protected string getfilename(string strfilename)
		{
			string[] NamesA=strfilename.Split('/');
			return NamesA[1];
		}
		protected string getfiletype(string strfiletype)
		{
			string str=".gif,.jpg,.jpeg,.bmp,.png";
			// The extension is matched as a substring of the list, so ".JPG" becomes ".jpg", is
			// found, and gets the image label. An empty string is found at position 0 and is also
			// labelled as images.
			int type=str.IndexOf(strfiletype.ToLower());
			if(type>=0)
				return "图片集";
			else
				return "文件集";
		}		

		private void Page_Load(object sender, System.EventArgs e)
		{
			//判断用户是否已登陆
			if(Request.Cookies["jusername"]==null)
			{
				// Redirect ends the response here, so the cookie reads below do not run for a
				// visitor without the login cookie.
				Response.Redirect("login.aspx");
			}

			//限制用户的最大发布数
			DataSet UserLockN=addarticle.UserLock("User_Infor",Request.Cookies["jusername"].Value.ToString());
			// Column 2 of the user's first row sets the quota, with each unit worth 5 K.
			userpost=Convert.ToInt32(UserLockN.Tables["User_Infor"].Rows[0][2]);


			//文件大小计算
            DataSet dsB=addarticle.AddFileBCount(Request.Cookies["jusername"].Value.ToString(),"Site_Upfile");

			// An empty first cell means nothing is counted yet; a DBNull prints as empty, so it
			// takes the 0% branch.
			if(dsB.Tables["Site_Upfile"].Rows[0][0].ToString()!="")
			{
					countbnow=Convert.ToInt32(dsB.Tables["Site_Upfile"].Rows[0][0]);
					// The quota in bytes is userpost*5*1024; e.g. userpost 100 with 102400 bytes
					// used gives 102400/512000 = 0.2, which the "p" format shows as a percentage.
					percentb=(Convert.ToDouble(countbnow)/((userpost*5)*1024)).ToString("p");
					LabelUpload.Text="<b>总 "+userpost*5+" K 已使用 "+percentb+"</b>";
			}
			else
			{
				percentb="1%";
				LabelUpload.Text="<b>总大小 "+userpost*5+" KB 已使用 0%</b>";
			}

			// 数据集的记录总数
			AspNetPager1.RecordCount= mainboard.UpfileCount(Request.Cookies["jusername"].Value.ToString());
			// RecordCount must be set before binding so that PageCount and the info text reflect
			// the total.
			DataBindA();
		}
		//数据绑定
		public void DataBindA()
		{	
			//当前记录的索引值
			int repeatestr1=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int repeatestr2=AspNetPager1.PageSize;
            dsReapter=mainboard.UpfileRepeater("Site_Upfile",repeatestr1,repeatestr2,Request.Cookies["jusername"].Value.ToString());

			DataGrid.DataSource = dsReapter.Tables["Site_Upfile"];
			DataGrid.DataBind();

			AspNetPager1.CustomInfoText="记录总数："+"<b>"+AspNetPager1.RecordCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 总页数："+"<b>"+AspNetPager1.PageCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 当前页："+"<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";
		}

		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		/// <summary>
		/// Load has already bound the old page on this postback, so setting the new index and
		/// rebinding replaces it with the chosen page.
		/// </summary>
		private void AspNetPager1_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e) 
		{
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			DataBindA();
		}
	}
}
