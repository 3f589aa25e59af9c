/*
 * Renders the forum's main category list. On every load, postbacks included, Page_Load fetches the
 * Main_type table through MainTable and binds it to the grid. Two protected helpers produce
 * per-row HTML: getModerator turns a comma-separated moderator string into message links, and
 * getimages turns an image key into a relative image path.
 */
namespace Cymevio.ArticleData
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	// Web==物理路径
	using ZenreNia;

	/// <summary>
	///		Index 的摘要说明。
	/// </summary>
	public class Index : System.Web.UI.UserControl
	{

		/// <summary>
		/// Shared by Page_Load only; dsMain starts as an empty DataSet and is replaced by the query
		/// result on each load.
		/// </summary>
		MainTable MainType = new MainTable();
		DataSet		 dsMain = new DataSet();


		// 父类文章解析
		public UbbReplaceA ArticleUbb = new UbbReplaceA();

		protected System.Web.UI.WebControls.DataGrid DataGrid;
		//将一个字符串寄生成一组版主
		protected string getModerator(string strModerators)
		{
			// Each name from the comma split becomes a link, URL-encoded in the query and
			// HTML-encoded as text, followed by a space. For example "a,b" gives two links, and
			// "a,,b" also gives an empty link for the blank part. An empty string gives the fixed
			// no-moderator text, while null is not equal to "" and fails at Split.
			System.Text.StringBuilder perReturn = new System.Text.StringBuilder();
			if (strModerators!="")
			{
				string[] parts = strModerators.Split(new char[] {','});
				foreach (string s in parts)
				{
					perReturn.Append("<a href=\"message_send.aspx?name=");
					perReturn.Append(Server.UrlEncode(s));
					perReturn.Append("\" target=\"_blank\">");
					perReturn.Append(Server.HtmlEncode(s));
					perReturn.Append("</a> ");
				}
			}
			else
			{
				perReturn.Append("暂无版主");
			}

			return perReturn.ToString();
		}

		/// <summary>
		/// Builds the path by plain concatenation, so "3" becomes
		/// "../JianImages/BBSMainType/3_1.jpg".
		/// </summary>
		protected string getimages(string strimages)
		{
			return("../JianImages/BBSMainType/"+strimages+"_1.jpg");
		}


		private void Page_Load(object sender, System.EventArgs e)
		{	
		
			
			// 主分类查询			
			dsMain = MainType.MainType("Main_type");
			DataGrid.DataSource = dsMain.Tables["Main_type"];
			DataGrid.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}


	}



}
