/*
 * Edits one forum board. On first load it reads the board named by the "id" query value into the
 * form. Button1_Click writes the edited title, content and order back with EditBBS and swaps
 * TABLE1 for TABLE2 on a result of 1.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// admin_bbs_main_edit 的摘要说明。
	/// </summary>
	public class admin_bbs_main_edit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox title;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox order;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.Label eid;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strBconfig;
				strBconfig = "您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strBconfig+"'");
			}

			// Filling the form only on the first request matters: on the postback, Load runs
			// before the click, and refilling here would overwrite the edited text with the stored
			// values.
			if (!IsPostBack)
			{
				System.Data.DataSet ds=recordlist.BBSListE(System.Convert.ToInt32(Request.QueryString["id"]),"Main_Type");
				// Column 0 is the id, 1 the title, 2 the content and 4 the order. eid keeps the id
				// across the postback through the label's view state.
				eid.Text=ds.Tables["Main_Type"].Rows[0][0].ToString();
				title.Text=ds.Tables["Main_Type"].Rows[0][1].ToString();
				content.Text=ds.Tables["Main_Type"].Rows[0][2].ToString();
				order.Text=ds.Tables["Main_Type"].Rows[0][4].ToString();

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Both order and eid must parse as integers; otherwise Convert.ToInt32 throws and
			// nothing is saved.
			int a=recordlist.EditBBS(title.Text.Trim(),content.Text.Trim(),System.Convert.ToInt32(order.Text.Trim()),System.Convert.ToInt32(eid.Text.Trim()));
			if(a==1)
			{
				TABLE1.Visible=false;
				TABLE2.Visible=true;
			}
		}
	}
}
