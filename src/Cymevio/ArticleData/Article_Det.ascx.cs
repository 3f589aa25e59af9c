/*
 * Shows one article with its replies. Page_Load loads the article by aid and fills the title,
 * body, author, date, and the author's signature, post count and rank. It then bumps the click
 * count and sets the pager's record count from the reply count. DataBindA fetches one page of
 * replies using the pager's size and index. It runs on first load and again from
 * AspNetPager1_PageChanged, which must set CurrentPageIndex before rebinding. The grid and pager
 * hide when there are no replies.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using ZenreNia;
using Wuqi.Webdiyer;


namespace Cymevio.ArticleData
{
	/// <summary>
	///		Article_Det 的摘要说明。
	/// </summary>
	public class Article_Det : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label content;
		protected System.Web.UI.WebControls.Label author;
		protected System.Web.UI.WebControls.Label date;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;

        MainTable ArticleDetail = new MainTable();
        MainTable ArticleReply = new MainTable();
        MainTable Article = new MainTable();

        public UbbReplaceA ArticleUbb = new UbbReplaceA();

        private System.Data.DataSet ds = new System.Data.DataSet();
		private System.Data.DataSet dsReply = new System.Data.DataSet();

		#region DataList...
		protected System.Web.UI.WebControls.DataGrid DataGrid;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        public int aid;
        public int id;
        #endregion

		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label UserSignMain;
		protected System.Web.UI.WebControls.Label UserPower;
		protected System.Web.UI.WebControls.Label UserPost;
        public int currentpage;

		/// <summary>
		/// Only the string "0" maps to the ordinary label; every other value maps to the moderator
		/// label.
		/// </summary>
		public string GetPower(string power)
		{
			 if(power=="0")
				 return "<B>普通</B>";
			 else
                return "<B>版主</B>";
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The header table is made visible only on page 1 or when no page parameter is given;
			// otherwise it keeps the visibility set in markup.
			if(Request.QueryString["page"] == "1" || Request.QueryString["page"]==null)
				Table1.Visible = true;

			aid = Convert.ToInt32(Request.QueryString["aid"]);
			id = Convert.ToInt32(Request.QueryString["id"]);

			ds = ArticleDetail.ArticleDet("Article_List",aid);
			// Redirect ends the response, so the Rows[0] reads below run only when a row exists.
			if(ds.Tables["Article_List"].Rows.Count == 0)
				Response.Redirect("error_infor.aspx?errorid=5");
			
            // The stored title is decoded with StrDecode first and then HTML-encoded for display.
            title.Text = Server.HtmlEncode(ArticleUbb.StrDecode(ds.Tables["Article_List"].Rows[0][0].ToString()));
			content.Text = ds.Tables["Article_List"].Rows[0][1].ToString();
			author.Text = Server.HtmlEncode(ds.Tables["Article_List"].Rows[0][2].ToString());
            date.Text = ds.Tables["Article_List"].Rows[0][5].ToString();
            UserSignMain.Text = ArticleUbb.UbbReplace(ds.Tables["Article_List"].Rows[0][10].ToString());
            UserPost.Text = ds.Tables["Article_List"].Rows[0][11].ToString();
            UserPower.Text = GetPower(ds.Tables["Article_List"].Rows[0][12].ToString());

			int int1=0;

            // This runs on every load, so each paging postback also adds a click.
            AddArticle addarticle = new AddArticle();
			//给文章增加点击数
            int1 = addarticle.AddArticleNum(Convert.ToInt32(Request.QueryString["aid"]));
			// RecordCount is set before DataBindA runs, so PageCount and the index range are
			// already known when the page slice is computed.
			AspNetPager1.RecordCount = Article.ArticleCountR(aid);

			if(AspNetPager1.RecordCount == 0)
			{
				DataGrid.Visible = false;
				AspNetPager1.Visible = false;
			}

			if(!this.Page.IsPostBack)
			DataBindA();

		}
		
		public void DataBindA()
		{
			// Row offset of the current page: with PageSize 10 on page 3 it is 10*(3-1)=20, and
			// bn=10 rows are requested from that offset.
			int an=AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex-1);
			int bn=AspNetPager1.PageSize;

			dsReply = ArticleReply.ArticleDetReply("Article_List",an,bn,aid);

			DataGrid.DataSource = dsReply.Tables["Article_List"];
			DataGrid.DataBind();
			AspNetPager1.CustomInfoText = "记录总数：<b>" + AspNetPager1.RecordCount.ToString() + "</b>";
			AspNetPager1.CustomInfoText += " 总页数：<b>" + AspNetPager1.PageCount.ToString() + "</b>";
			AspNetPager1.CustomInfoText += " 当前页：<font color=\"red\"><b>" + AspNetPager1.CurrentPageIndex.ToString() + "</b></font>"; 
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
			this.AspNetPager1.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The new index is stored before rebinding because DataBindA reads CurrentPageIndex.
		/// currentpage keeps a public copy of it.
		/// </summary>
		private void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
		{
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			currentpage = e.NewPageIndex;
			DataBindA();
		}
		

	}
}
