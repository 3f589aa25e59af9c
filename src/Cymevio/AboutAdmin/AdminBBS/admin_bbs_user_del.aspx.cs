/*
 * Deletes a forum user account once an admin confirms by clicking Button1, then clears that user's
 * related records and uploaded files. Page_Load only checks the session flag and builds the back
 * link. All deletion happens in Button1_Click. That handler first calls DelBBSUser with the
 * numeric id query value and, only when it returns exactly 1, runs the follow-up calls keyed by
 * the name query value. Any other result sends the admin to ../logine.aspx.
 */
namespace Cymevio.AboutAdmin.AdminBBS
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;


	/// <summary>
	///		admin_bbs_user_del 的摘要说明。
	/// </summary>
	public class admin_bbs_user_del : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
	

	//调用互动参数
	public ZenreNia.AboutBBS recordlist = new ZenreNia.AboutBBS();
	
	

	private void Page_Load(object sender, System.EventArgs e)
        {
			//判断是否合法管理员
			if (Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strname="您不是管理员";
				// Response.Redirect with one argument ends the response, so a non-admin never
				// reaches the lines below.
				Response.Redirect("error.aspx?xinxi='"+@strname+"'"); 
			}
			
			// Carries the list's page number back, so the admin returns to the same page of the
			// user list.
			HyperLink1.NavigateUrl="admin_bbs_user.aspx?page="+Request.QueryString["page"];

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

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// A missing id query value becomes 0 through Convert.ToInt32, and a non-numeric one
			// throws FormatException.
			int nordproductup1	=	recordlist.DelBBSUser(Convert.ToInt32(Request.QueryString["id"]));																
			if (nordproductup1 == 1)
			{					
				HyperLink2.Visible = true;
				Button1.Visible=false;

				//删除分帖的内容
				int userartist=recordlist.DelBBSUserArticle(Request.QueryString["name"].ToString());
				
				//删除留言
				int usermessage=recordlist.DelBBSUserMessage(Request.QueryString["name"].ToString());

				
				// 发帖附件删除
				int upcount=recordlist.BBSUserUpfileCount(Request.QueryString["name"].ToString());
				if (upcount>0)
				{
					DataSet dsupfilehash = recordlist.BBSUserUpfile(Request.QueryString["name"].ToString(),"Site_Upfile");
					// The loop runs upcount times and reads row i, so the returned table must hold
					// at least upcount rows; File.Delete raises no error when the file is already
					// gone.
					for(int i=0;i<upcount;i++)
					{
						System.IO.File.Delete(Server.MapPath("../../websource/bbs/UploadFile/"+dsupfilehash.Tables["Site_Upfile"].Rows[i][0].ToString()));			
					}
				}
				// Disk files are removed before this call, which matters if it drops the rows that
				// BBSUserUpfile reads the names from.
				int userfile=recordlist.DelBBSUserUpfile(Request.QueryString["name"].ToString());
				//删除日志
				int userlog=recordlist.DelBBSLog(Request.QueryString["name"].ToString());

				HyperLink2.Text="记录删除成功,请返回..";
				HyperLink2.NavigateUrl=("admin_bbs_user.aspx?page="+Request.QueryString["page"]);
			}
			else Response.Redirect("../logine.aspx");
		}
	}
}
