/*
 * Reports per-site visit counts from the Count_Site table. Page_Load asks an AboutCounter helper
 * for the row count and, if it is nonzero, for the list, the largest count and the sum, then binds
 * the list to Repeater1. getlength and getlength1 turn a count into the two parts of a 250-unit
 * bar scaled to MaxCount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace count.AboutAdmin.AdminCounter
{
	/// <summary>
	/// admin_counter_site 的摘要说明。
	/// </summary>
	public class admin_counter_site : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Repeater Repeater1;

		public  ZenreNia.AboutCounter counterabout =new ZenreNia.AboutCounter();
		public int pcount1;

		public DataSet dsadmin;
		public DataSet dsadmin1;
		public int SumCount,MaxCount,LeftPx;
		public int getlength(int o)
		{
			   if(MaxCount ==0)
				   LeftPx =0;
			   else
				   LeftPx =Convert.ToInt32(250*o/MaxCount);
			   return 1+LeftPx;
		}
		/// <summary>
		/// Returns the unfilled remainder: with MaxCount 200 and o 50, LeftPx is 62 and this
		/// returns 188. Together with getlength's result it always adds up to 251.
		/// </summary>
		public int getlength1(int o)
		{
			if(MaxCount ==0)
				LeftPx =0;
			else
				LeftPx =Convert.ToInt32(250*o/MaxCount);
			return 250-LeftPx;
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			pcount1=counterabout.SelectCountBOL("Count_Site");

			if(pcount1 !=0)
			{
				dsadmin =counterabout.CountBOLList("Count_Site");
				MaxCount =counterabout.SelectMaxCountBOL("Count_Site");
				dsadmin1 =counterabout.SelectSumCountBOL("Count_Site");

				// The sum is read from the first cell of the result table and parsed through its
				// string form.
				SumCount =Convert.ToInt32(dsadmin1.Tables["Count_Site"].Rows[0][0].ToString());
				Repeater1.DataSource =dsadmin.Tables["Count_Site"];
				Repeater1.DataBind();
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
