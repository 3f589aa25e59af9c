/*
 * Lets a board moderator change the pinned state of one article. Page_Load runs on every request,
 * postbacks included. It checks the power cookie, the moderator record for the board, that the
 * article belongs to that board, and the rule for the fixed account. Any failure redirects to the
 * login or error page. On success it fills the labels from the article row. Button1_Click then
 * reads those labels: it requires a reason, updates the article with the chosen radio value,
 * writes a site log entry and sets the two return links.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
    using ZenreNia;

	/// <summary>
	///		article_top 的摘要说明。
	/// </summary>
	public class article2 : System.Web.UI.UserControl
	{
		ZenreNia.MainTable MainTableDetail     = new MainTable();
		public System.Data.DataSet ds               = new DataSet();
        public int aid;
        public int id;
        public int ArticleType;

		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Label returnid;
		protected System.Web.UI.WebControls.Label doone;
		protected System.Web.UI.WebControls.Label borderid;
		protected System.Web.UI.WebControls.Label announceid;
		protected System.Web.UI.WebControls.Label pubtime;
		protected System.Web.UI.WebControls.TextBox reason;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label author;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.RadioButtonList iftop;
		protected System.Web.UI.WebControls.Label title;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			//回发时同样检查权限
                if (Request.Cookies["juserpower"]==null)
                {
                    // A missing power cookie sends the visitor to login. Response.Redirect ends
                    // the request, so nothing below runs.
                    Response.Redirect("login.aspx");
                }else
                    if(Request.Cookies["juserpower"].Value.ToString() != "2" )
                {
                    // Only the power value "2" passes this check. Any other value redirects with
                    // errorid=1.
                    Response.Redirect("error_infor.aspx?errorid=1");
                }
                else
                {
                    //判断当前用户是否有管理的权限
                    int boarduser =MainTableDetail.AdminCountR(Convert.ToInt32(Request.QueryString["id"]),Request.Cookies["jusername"].Value.ToString());
                    // AdminCountR is asked about this board and the user named in the cookie. A
                    // zero result is accepted only for the one fixed account name compared here.
                    if(boarduser==0 && Request.Cookies["jusername"].Value.ToString() != "站务管理员" )
                    {
                        Response.Redirect("error_infor.aspx?errorid=1");
                    }
                    else
                    {
                        id                       =Convert.ToInt32(Request.QueryString["id"]);
                        aid                      =Convert.ToInt32(Request.QueryString["aid"]);
                        // ArticleDet returns a DataSet holding an Article_List table. Only row 0
                        // is read, and only by column position, so the query must return at least
                        // one row and keep its column order.
                        ds                       = MainTableDetail.ArticleDet("Article_List",aid);
                        announceid.Text          =Request.QueryString["aid"].ToString(); 
                        borderid.Text            =Request.QueryString["id"].ToString(); 
                        
                        // If column 8 (the column the delete control reads as parentid) is "0",
                        // the return link uses column 7. Otherwise it uses column 8.
                        if(ds.Tables["Article_List"].Rows[0][8].ToString()=="0")
                        {
                            returnid.Text        =ds.Tables["Article_List"].Rows[0][7].ToString();
                        }
                        else
                        {
                            returnid.Text        =ds.Tables["Article_List"].Rows[0][8].ToString();
                        }
                        title.Text               =ds.Tables["Article_List"].Rows[0][0].ToString();
                        author.Text              =ds.Tables["Article_List"].Rows[0][2].ToString();
                        string iftoped           =ds.Tables["Article_List"].Rows[0][9].ToString();
                        // The radio choice is preset only on the first request. Page_Load also
                        // runs on postback, before Button1_Click, and would otherwise overwrite
                        // the moderator's selection.
                        if(!this.Page.IsPostBack)
                        {
                            if(iftoped=="0")
                            {
                                iftop.Items[0].Selected=true;
                            }
                            else
                            {
                                iftop.Items[1].Selected=true;
                            }
                        }
                        ArticleType              =Convert.ToInt32(ds.Tables["Article_List"].Rows[0][6].ToString());
                        //判断ID和ArticleType的值是否一致
                        if(id != ArticleType)
                        {
                            // Column 6 of the article must equal the board id from the query
                            // string. So the board passed to AdminCountR has to be the article's
                            // own board.
                            Response.Redirect("error_infor.aspx?errorid=1");
                        }

                        //此版块如果要管理版主则主操作用户不得为以上用户，否则为无权限操作
                        if(ds.Tables["Article_List"].Rows[0][2].ToString()=="站务管理员" &&  Request.Cookies["jusername"].Value.ToString()!="站务管理员")
                        {
                            // An article whose author in column 2 is the fixed account can be
                            // changed only by that same account.
                            Response.Redirect("error_infor.aspx?errorid=1");//级制错误
                        }   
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
        /// <summary>
        /// On postback this handler runs after Page_Load. By then the permission checks have run
        /// again and the labels have been refilled from the query string.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            //此处加增加一条管理日志，放在站区日志管理表中,文章的编号直接对应文章的删除，版块的编号进行切换。
            //同时修改此文章的记录内容为删除，不过保留文章的相关信息。＝》查看文章详细的部分要防止异常操作。
            if(reason.Text.Trim().Length<2)
            {
                // A reason shorter than two characters after trimming writes an alert script that
                // steps back in the browser history. Response.End then stops the request, so no
                // update or log entry is made.
                Response.Write("<script>alert('请检查以下操作是否进行：操作理由不能为空。');history.back();</script>");
                Response.End();
            }
            else
            {
                // Swaps the form table for the result table. EditTop then stores the selected
                // radio value for the article in announceid, and AddSiteLog records article,
                // board, author, operator, the prefixed reason and the client address.
                TABLE2.Visible      =false;
                TABLE3.Visible      =true;   
                //修改文章的有效性
                int rs              =MainTableDetail.EditTop(Convert.ToInt32(iftop.SelectedValue.Trim()),Convert.ToInt32(announceid.Text.Trim()));
                //增加管理日志记录
                int rsdel           =MainTableDetail.AddSiteLog(Convert.ToInt32(announceid.Text.Trim()),Convert.ToInt32(borderid.Text.Trim()),author.Text.Trim(),Request.Cookies["jusername"].Value.ToString(),"[文章置顶管理]"+reason.Text.Trim(),Request.UserHostAddress.Trim());
                //处理返回连接
                HyperLink1.NavigateUrl = "../websource/bbs/maintable.aspx?id="+borderid.Text;
                // The return links lead to the board list and to page 1 of the detail page for the
                // article in returnid.
                HyperLink2.NavigateUrl = "../websource/bbs/article_det.aspx?id="+borderid.Text+"&aid="+returnid.Text+"&pageindex=1";

            }
           
        }
	}
}
