/*
 * Deletes the administrator whose id is in the query string. Each session gets one random delete
 * key, which is copied into view state on the first GET. A postback deletes only when the key it
 * carries back equals the session's key, and a GET never deletes. The last-senior-administrator
 * check runs before any delete on every request.
 */
namespace Cymevio.AboutAdmin.Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ZenreNia;

	/// <summary>
	/// admin_admin_del 的摘要说明。
	/// </summary>
	public class admin_admin_del : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		public AboutAdminD recordel=new AboutAdminD();
		public int DelResultCount;
		public int DelResult;
        public int DelPower;
		private void Page_Load(object sender, System.EventArgs e)
		{
          if(Session["adminj"]!=null)
          {
           AboutCheck ac=new AboutCheck("XYZASP",Session["admincheck"].ToString(),Session["adminj"].ToString(),Session["adminchannel"].ToString(),Session["adminpower"].ToString(),Session.SessionID.ToString());
          }
		  else
         {
           Response.Redirect("../logine.aspx");
          }
			


		  //删除只在本页的确认按钮回发时执行,回发须带回本会话的删除凭据
		  if(Session["delkey"]==null)
			Session["delkey"]=Guid.NewGuid().ToString();
		  if(!IsPostBack)
			ViewState["delkey"]=Session["delkey"];

		  //查询记录总数
		  DelResultCount=recordel.DelAdminCount("Admin_Infor");
		  //返回查询的记录集
		  DataSet ds=recordel.DelAdminDetail(Convert.ToInt32(Request.QueryString["id"]),"Admin_Infor");

		  // Refuses when DelAdminCount returns 1 and the first column of the requested record is
		  // "2". The message then reports that the last senior administrator cannot be deleted.
		  if(DelResultCount==1 && ds.Tables["Admin_Infor"].Rows.Count>0 && ds.Tables["Admin_Infor"].Rows[0][0].ToString()=="2")
		  {
			Label6.Text="删除失败!不能删除最后一个高级管理员!";
		  }
          else if(IsPostBack && Session["delkey"].Equals(ViewState["delkey"]))
		  {
           // A missing id converts to 0, and a non-numeric id throws before anything is deleted.
           DelResult=recordel.DelAdmin(Convert.ToInt32(Request.QueryString["id"]));
           if(DelResult==1)
            {
             Label6.Text="删除成功!";
            }
           else
            {
             // Any result other than 1 goes back to the administrator list.
             Response.Redirect("admin_admin.aspx");
            }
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
