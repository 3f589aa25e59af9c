/*
 * Shows the counts stored in the Count_Site table, with a bar per row scaled against the largest
 * count. It works like the browser page except for the table name. Page_Load runs the session
 * guard and, when SelectCountBOL is nonzero, loads rows, maximum and total, then binds Repeater1.
 * The shared LeftPx field is overwritten by every getlength or getlength1 call.
 */
namespace Cymevio.AboutAdmin.AdminCounter
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		admin_counter_site 的摘要说明。
	/// </summary>
	public class admin_counter_site : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
	

		//调用功能类库
		public ZenreNia.AboutCounter counterabout = new ZenreNia.AboutCounter();
		protected System.Web.UI.WebControls.Repeater Repeater1;
	
		//申明变量
		public int pcount1;
		public System.Data.DataSet dsadmin;
		public System.Data.DataSet dsadmin1;

		public int SumCount;
		public int MaxCount;
		public int LeftPx;
		
	

		//调用图形
		public int getlength(int o) 
		{
			// Treats a zero maximum as a zero scaled part, so no division by zero occurs.
			if (MaxCount == 0)
			{
				LeftPx = 0;
			}
			else 
			{
				// With MaxCount 300 and o 100, 25000/300 truncates to 83, so getlength gives 84
				// and getlength1 gives 167. The product 250*o is int arithmetic.
				LeftPx=Convert.ToInt32(250*o/MaxCount);
			}
				 
                // The extra 1 means a row with count 0 still returns width 1.
                return 1+LeftPx;
		}
	
		public int getlength1(int o) 
		{
			if (MaxCount == 0)
			{
				LeftPx = 0 ;
			}
			else 
			{
				LeftPx = Convert.ToInt32(250*o/MaxCount);
			}
			// Returns the unfilled part of the 250 track, so the two widths always add up to 251
			// for the same o.
			return 250-LeftPx;
		}
	
	
	

	private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["adminj"] != null) 
			{
				ZenreNia.AboutCheck aboutcheck=new ZenreNia.AboutCheck("C10", Session["admincheck"].ToString(),Session["adminj"].ToString(), Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
		
			}
			else Response.Redirect("../logine.aspx");


			pcount1=counterabout.SelectCountBOL("Count_Site");
			if (pcount1!=0)
			{
				dsadmin = counterabout.CountBOLList("Count_Site");

				//来源网站图形统计
				MaxCount=counterabout.SelectMaxCountBOL("Count_Site");
				dsadmin1=counterabout.SelectSumCountBOL("Count_Site");
				// The total comes from the first cell as text, so an empty or DBNull value would
				// throw FormatException here.
				SumCount=Convert.ToInt32(dsadmin1.Tables["Count_Site"].Rows[0][0].ToString());
				Repeater1.DataSource=dsadmin.Tables["Count_Site"];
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
