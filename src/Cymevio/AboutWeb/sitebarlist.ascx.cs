/*
 * Sidebar for the list page. On Load it reads id from the query string and loads that board from
 * Main_Type, exposing column 0 as MainBoardDetLink and column 1 as the board label text.
 * getModerator is a helper that turns a comma-separated moderator list into links.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Web.UI;
using ZenreNia;

namespace Cymevio.AboutWeb
{
	/// <summary>
	///		sitebarlist 的摘要说明。
	/// </summary>
	public class sitebarlist : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label MainBoardText;
		public int id;
		public string MainBoardDetLink;

		/// <summary>
		/// Splits on commas and emits one link per name, URL-encoded in the href and HTML-encoded
		/// as the text. For "a,b" it yields two anchors, each followed by a space. An empty string
		/// gives the fixed no-moderator text. A null argument is not equal to "", so Split runs on
		/// null and throws.
		/// </summary>
		protected string getModerator(string strModerators)
		{
			System.Text.StringBuilder strReturn = new System.Text.StringBuilder();
			if(strModerators!="")
			{
				string[] strModerator2 = strModerators.Split(',');
				
				foreach(string str1 in strModerator2)
				{
					strReturn.Append("<a href=\"message_send.aspx?name=");
					strReturn.Append(Server.UrlEncode(str1));
					strReturn.Append("\" target=\"_blank\">");
					strReturn.Append(Server.HtmlEncode(str1));
					strReturn.Append("</a> ");
				}

			}
			else
			{
				strReturn.Append("暂无版主");
			}

			return strReturn.ToString();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet dsMainBoardDetla;
			MainTable mtableDetla = new MainTable();

			id = Convert.ToInt32(Request.QueryString["id"]);
			dsMainBoardDetla = mtableDetla.MainBoardDet("Main_Type",id);
            MainBoardDetLink=dsMainBoardDetla.Tables["Main_Type"].Rows[0][0].ToString();
			MainBoardText.Text = dsMainBoardDetla.Tables["Main_Type"].Rows[0][1].ToString();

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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
