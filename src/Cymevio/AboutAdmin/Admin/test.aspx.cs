/*
 * Binds a check box list to the Admin_Channel rows, with ChannelTitle as the text and ChannelCode
 * as the value. It then ticks the items whose codes appear in a fixed comma-separated list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Cymevio.AboutAdmin.Admin
{
	/// <summary>
	/// test 的摘要说明。
	/// </summary>
	public class test : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.CheckBoxList managelist;
		public ZenreNia.AboutAdminD recoredit=new ZenreNia.AboutAdminD();
		private void Page_Load(object sender, System.EventArgs e)
		{
			System.Data.DataSet ds=recoredit.AdminChannelList("Admin_Channel");
			managelist.DataSource=ds.Tables["Admin_Channel"].DefaultView;
			managelist.DataTextField=ds.Tables["Admin_Channel"].Columns["ChannelTitle"].ToString();
			managelist.DataValueField=ds.Tables["Admin_Channel"].Columns["ChannelCode"].ToString();
			managelist.DataBind();
			string ss="102,401";
			for(int i=0;i<=managelist.Items.Count-1;i++)
			{
				// Wrapping both the list and the value in commas forces whole-code matches:
				// ",102,401," contains ",102," but not ",10,", so an item with code 10 stays
				// unticked.
				int j=(","+ss+",").IndexOf(","+managelist.Items[i].Value+",");
				if(j>=0)
					managelist.Items[i].Selected=true;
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
