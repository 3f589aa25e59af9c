/*
 * Web Forms page class that only declares server controls and hooks an empty Page_Load, so it runs
 * no data access or event logic of its own.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin
{
	/// <summary>
	/// liuyan 的摘要说明。
	/// </summary>
	public class liuyan : System.Web.UI.Page
	{
		/// <summary>
		/// ASP.NET binds these protected fields to the controls with matching IDs in the page
		/// markup, and no code here reads or sets them.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Image sex;
		protected System.Web.UI.HtmlControls.HtmlImage laizi;
		protected System.Web.UI.HtmlControls.HtmlImage email;
		protected System.Web.UI.HtmlControls.HtmlImage qq;
		protected System.Web.UI.HtmlControls.HtmlImage uc;
		protected System.Web.UI.HtmlControls.HtmlImage web;
		protected System.Web.UI.HtmlControls.HtmlImage ip;
		protected System.Web.UI.HtmlControls.HtmlImage dele;
		protected System.Web.UI.HtmlControls.HtmlImage edit;
		protected System.Web.UI.HtmlControls.HtmlImage reply;
	
		/// <summary>
		/// Nothing happens here on either the first request or a postback.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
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
