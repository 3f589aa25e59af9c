/*
 * Shows one page of forum search results. Page_Load requires a signed-in user and asks MainTable
 * for the number of matches for the five query parameters written by the search form. DataBindA
 * fetches only the current page's rows for the same parameters into the grid and rebuilds the
 * pager text. The pager handler sets the new page and binds again. The helper methods are public
 * so the grid's templates can call them per row.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
    using ZenreNia;
    using Wuqi.Webdiyer;
	/// <summary>
	///		bbs_search_result 的摘要说明。
	/// </summary>
	public class bbs_search_result : System.Web.UI.UserControl
	{
		System.Data.DataSet ds           = new DataSet();
		System.Data.DataSet dsReapter    = new DataSet();
		ZenreNia.MainTable Article  = new MainTable();


		public int tid; 

		//子结点的URL连接。
		public string FormatString(string data1,string data2)
		{
			// The link takes data1 as id and data2 as aid; for example ("5","120") gives
			// article_det.aspx?id=5&aid=120.
			return("article_det.aspx?id="+data1+"&aid="+data2+"");
		}

		public string GetReply(object o)
		{
			// The DBNull check runs before the string cast. A null or empty name gives placeholder
			// text; any other name becomes a message link with the name URL-encoded in the link
			// and HTML-encoded in the text.
			if(System.Convert.IsDBNull(o) || (string)o=="")
			{
				return("尚未回复");
			}
			else
			{
				return("<a href='message_send.aspx?name="+Server.UrlEncode(o.ToString())+"' target='_blank'>"+Server.HtmlEncode(o.ToString())+"</a>"); 
			}

		}

		//取贴子的类型
		public string GetPower(string power)
		{
			// Codes "0", "1" and "2" have their own labels, and every other value gets the last
			// one.
			if(power=="0")
			{
				return("[普通]");
			}
			else if(power=="1")
			{
                return("<font color=red>[</font>存档<font color=red>]</font>");
			}
			else if(power=="2")
			{
                return("<font color=red>[置顶]</font>");
			}
			else
			{
				return("[待定]");
			}
		}

		protected System.Web.UI.WebControls.Repeater parent; 
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected System.Web.UI.WebControls.Label Label6;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
            if(Request.Cookies["jusername"]==null)
			{
				// A missing user cookie redirects to login, and the redirect ends the request.
				Response.Redirect("login.aspx");
			} 
            // The match count must be set before DataBindA, because the pager's PageCount comes
            // from RecordCount. All five query parameters must be present.
            AspNetPager1.RecordCount   =Article.ArticleSearchCount(Convert.ToInt32(Request.QueryString["borderid"]),Convert.ToInt32(Request.QueryString["type"]),Server.UrlDecode(Request.QueryString["title"].ToString()),Server.UrlDecode(Request.QueryString["author"].ToString()),Request.QueryString["dateyear"].ToString());
            DataBindA();

		}
		public void DataBindA()
		{
            // These are the offset and the number of rows. With PageSize 15 on page 2, the offset
            // is 15 and the count is 15.
            int startIndex =(AspNetPager1.PageSize)*(AspNetPager1.CurrentPageIndex-1);
            int endIndex   =AspNetPager1.PageSize;

            dsReapter                   =Article.ArticleSearchRepeater("Article_List",startIndex,endIndex,Convert.ToInt32(Request.QueryString["borderid"]),Convert.ToInt32(Request.QueryString["type"]),Server.UrlDecode(Request.QueryString["title"].ToString()),Server.UrlDecode(Request.QueryString["author"].ToString()),Request.QueryString["dateyear"].ToString());
			// The grid binds the Article_List table of the returned DataSet, so the search method
			// must name its table that way.
			DataGrid.DataSource         =dsReapter.Tables["Article_List"];
			DataGrid.DataBind();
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
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
		private void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// Load bound the grid with the posted-back index. Setting the new index and binding
			// again shows the page the user chose.
			AspNetPager1.CurrentPageIndex=e.NewPageIndex;
			DataBindA();
		}
	}
}
