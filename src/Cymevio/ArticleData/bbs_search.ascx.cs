/*
 * Shows the forum search form to signed-in users. On the first request it fills the board list
 * from the main type table and the year list with recent years, and binds Enter in both text boxes
 * to the search button. The button checks that a title or author was given. It then redirects to
 * the results page with board, type, title, author and year in the query string.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
    using ZenreNia;

	/// <summary>
	///		bbs_search 的摘要说明。
	/// </summary>
	public class bbs_search : System.Web.UI.UserControl
	{
		ZenreNia.MainTable MainType = new MainTable();
		System.Data.DataSet dsMain       = new DataSet();

		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.TextBox author;
		protected System.Web.UI.WebControls.DropDownList dateyear;
		protected System.Web.UI.WebControls.DropDownList board;
		protected System.Web.UI.WebControls.DropDownList type;

		private void Page_Load(object sender, System.EventArgs e)
		{
            if(Request.Cookies["jusername"]==null)
            {
                // A missing user cookie sends the visitor to login, and the redirect ends the
                // request.
                Response.Redirect("login.aspx");
            }            
            //在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				// The lists are filled only on the first request. View state carries them and
				// their selections across postbacks.
				this.DataBindChannel();//数据绑定

				//处理日期，初始为当前年份，年限设置为3年。
				for(int i=0;i<3;i++)
				{
					// Item i holds year Y-i, where Y is the current year, for three years: Y, Y-1,
					// Y-2. Each value is the bare year number.
					dateyear.Items.Insert(i,Convert.ToInt32(System.DateTime.Now.ToString("yyyy"))-i+"年");
					dateyear.Items[i].Value=Convert.ToInt32(System.DateTime.Now.ToString("yyyy"))-i+"";
				}
				// The all-dates entry is inserted at index 0 with value "0" after the loop, so it
				// comes before the years.
				dateyear.Items.Insert(0,"—所有日期—");
				dateyear.Items[0].Value="0";		
                //设置键盘操作，用户输入标题的时候，如果回车则进入搜索界面。
                title.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Bbs_search1_Button1.click();return false;}";
                // Key code 13 (Enter) clicks the element with client id Bbs_search1_Button1. That
                // id only exists while this control is placed with the id Bbs_search1, so renaming
                // the instance breaks the shortcut.
                author.Attributes["onkeydown"]="if (event.keyCode==13){document.all.Bbs_search1_Button1.click();return false;}";
			}
		}
		
		/********************
		** 功能：绑定栏目菜单
		*********************/

		public void DataBindChannel()
		{
			//===绑定栏目====
            dsMain                            =MainType.MainType("Main_type");
			// The board list shows MainTitle and posts MainId from the Main_type table.
			board.DataTextField               =dsMain.Tables["Main_type"].Columns["MainTitle"].ToString(); 
			board.DataValueField              =dsMain.Tables["Main_type"].Columns["MainId"].ToString(); 
			board.DataSource                  =dsMain.Tables["Main_type"].DefaultView; 
			board.DataBind();
            // Inserted after DataBind, so the search-all entry with value "0" stays first and is
            // not wiped by the binding.
            board.Items.Insert(0,"——搜索所有论坛——");
            board.Items[0].Value              ="0";
            //===栏目绑定完成====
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
			this.board.SelectedIndexChanged += new System.EventHandler(this.ForumList_SelectedIndexChanged);
			this.dateyear.SelectedIndexChanged += new System.EventHandler(this.dateyear_SelectedIndexChanged);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ForumList_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void dateyear_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
            // With both title and author empty, an alert goes back and Response.End stops the
            // redirect.
            if(title.Text.Trim().Length==0 && author.Text.Trim().Length==0)
            {
                Response.Write("<script>alert('请输入搜索关键字或者作者名称！');history.back();</script>");
                Response.End();
            }

            // The title and author are URL-encoded. The parameter names here must match those read
            // by the results control.
            Response.Redirect("bbs_search_result.aspx?borderid="+board.SelectedValue.Trim()+"&type="+type.SelectedValue.Trim()+"&title="+Server.UrlEncode(title.Text.Trim())+"&author="+Server.UrlEncode(author.Text.Trim())+"&dateyear="+dateyear.SelectedValue.Trim());
		}
	}
}
