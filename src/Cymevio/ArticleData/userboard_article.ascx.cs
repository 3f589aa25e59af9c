/*
 * Lists the signed-in user's own articles one page at a time. Page_Load redirects without the
 * jusername cookie and sets the pager total from ArticleCount. When that total is 0 it hides the
 * grid and pager behind a notice; either way it then calls DataBindA. DataBindA fetches only the
 * current page with ArticleRepeater and rebuilds the pager info text. PageChanged stores the new
 * index and binds again, and the public helpers format grid cells.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;
	using System.Web.UI.HtmlControls;
  
	// Web==物理路径
	using ZenreNia;

	/// <summary>
	///		userboard_article 的摘要说明。
	/// </summary>
	public class userboard_article : System.Web.UI.UserControl
	{
		// 调用全局数据处理
		AboutUser1  Article = new AboutUser1();
		
		// 风格设置
		protected System.Web.UI.WebControls.Repeater parent;
	
		DataSet ds = new DataSet();

		DataSet dsReapter = new DataSet();	
		
		protected System.Web.UI.WebControls.Repeater Repeater1;

		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;		

		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected System.Web.UI.WebControls.Label LabelNo;

		public int tid=0;

        #region 绑定函数
        public string FormatString(string data1,string data2)
        {
            // The values are inserted unencoded, so ("5", "12") gives
            // article_det.aspx?id=5&aid=12.
            return "article_det.aspx?id="+data1+"&aid="+data2+"";
        }

        // 显示用户	
        public string GetReply(object o)
        {
            // DBNull or an empty string shows the not-yet-replied text. Any other name becomes a
            // message link, URL-encoded in the query and HTML-encoded as text.
            if (Convert.IsDBNull(o) || (string)o == "")
            {
                return "尚未回复";
            }
            else
            {
                return "<a href='message_send.aspx?name=" + Server.UrlEncode(o.ToString()) +"' target='_blank'>" + Server.HtmlEncode(o.ToString()) +"</a>";
            }
        }

        // 绑定是否批准（级别）
        public string GetPower(string power)
        {
            // Maps "0", "1" and "2" to fixed labels, with "1" and "2" marked in red. Any other
            // value, null included, gets the last label.
            if (power=="0")
            {
                return "[普通]";
            }
            else if (power=="1")
            {
                return "<font color=red>[</font>存档<font color=red>]</font>";
            }
            else if (power=="2")
            {
                return "<font color=red>[置顶]</font>";
            }
            else
            {
                return "[待定]";
            }
        }
        #endregion		

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Request.Cookies["jusername"] == null)
			{		
				Response.Redirect("login.aspx");			
			}

			// 找出所有文章
			tid =Convert.ToInt32(Request.QueryString["id"]);

			// RecordCount is set before binding, so the PageCount shown in DataBindA's info text
			// reflects the current total.
			AspNetPager1.RecordCount = Article.ArticleCount(Request.Cookies["jusername"].Value.ToString());

			if (AspNetPager1.RecordCount==0)
			{
				DataGrid.Visible=false;			
				AspNetPager1.Visible=false;
				LabelNo.Visible=true;
				LabelNo.Text = "—您没有发表任何文章—";
			}
			
			// This also runs on postbacks, so a page change binds twice: here during Load with the
			// old index, then in PageChanged with the new one.
			DataBindA();
		}

		// 国考分页地区
		public void DataBindA()
		{
			// Converts the 1-based page index into a row offset: page 3 with a page size of 20
			// gives 20 * 2 = 40 rows to skip.
			int pageindex = AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int pagesize = AspNetPager1.PageSize;

			// pageindex,pagesize
			dsReapter = Article.ArticleRepeater("Article_List",pageindex,pagesize,Request.Cookies["jusername"].Value.ToString());
			DataGrid.DataSource = dsReapter.Tables["Article_List"];
            DataGrid.DataBind();
			// Plain assignment first resets the text, so repeated binds do not pile up.
			AspNetPager1.CustomInfoText="记录总数：<b>"+AspNetPager1.RecordCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 总页数：<b>"+AspNetPager1.PageCount.ToString()+"</b>";
			AspNetPager1.CustomInfoText+=" 当前页：<font color=\"red\"><b>"+AspNetPager1.CurrentPageIndex.ToString()+"</b></font>";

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
			this.DataGrid.SelectedIndexChanged += new System.EventHandler(this.DataGrid_SelectedIndexChanged);
            this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region 分页演示
		/// <summary>
		/// The new index must be stored before DataBindA, which reads CurrentPageIndex to compute
		/// the offset.
		/// </summary>
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			//绑定带输入数值限制的分页控件			
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			//绑定数据
			DataBindA();
		}

		#endregion
	}
}
