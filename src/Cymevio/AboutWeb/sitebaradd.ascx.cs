/*
 * Loads the board for the id query value through MainTable.MainBoardDet. It keeps column 0 of the
 * first row in MainBoardDetLink and shows column 1 in the MainBoardText label.
 */
namespace Cymevio.AboutWeb
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ZenreNia;

	/// <summary>
	///		使用者控制項 1 的摘要描述。
	/// </summary>
	public class sitebaradd : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label MainBoardText;
		protected System.Web.UI.WebControls.Label Label2;
		public string MainBoardDetLink;
		public int id;
		
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet myst;
			MainTable mymt=new MainTable();
			// Unlike sitebar there is no presence check: a missing id converts to 0. The lookup
			// must return at least one row, or the Rows[0] read throws.
			id=Convert.ToInt32(Request.QueryString["id"]);

			myst=mymt.MainBoardDet("Main_Type",id);
			MainBoardDetLink=myst.Tables["Main_Type"].Rows[0][0].ToString();
			MainBoardText.Text=myst.Tables["Main_Type"].Rows[0][1].ToString();


			
		}

		#region Web 窗體設計工具產生的程式碼
		override protected void OnInit(EventArgs e)
		{
			//
			// 此為 Web 窗體設計工具所需的呼叫
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器來修改
		///		這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
