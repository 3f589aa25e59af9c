/*
 * Manages the moderators of one forum board. The first request lists the board's moderators from
 * Main_Type_Admin and puts the board id and title into eid and title. Button1_Click adds a named
 * user as moderator only if the name is non-empty, the user exists and the user is not already a
 * moderator of this board. It then rebuilds the board's comma-separated moderator list, stores it
 * with EditBBSManagerMain, marks the user through EditBBSManageUser and shows TABLE2.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace Cymevio.AboutAdmin.AdminBBS
{
	/// <summary>
	/// admin_bbs_main_manager 的摘要说明。
	/// </summary>
	public class admin_bbs_main_manager : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid DataGridAdmin;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label eid;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE1;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable TABLE2;
		public ZenreNia.AboutBBS recordlist=new ZenreNia.AboutBBS(); 
		public string mainagerlist;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["denglu"]==null || Session["denglu"].ToString()!="zhengque")
			{
				string strBconfig;
				strBconfig = "您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strBconfig+"'");
			}

			if (!IsPostBack)
			{
				// The query "id" and eid hold the same board id, because eid is filled from the
				// record read with it.
				System.Data.DataSet ds=recordlist.BBSManagerList("Main_Type_Admin",System.Convert.ToInt32(Request.QueryString["id"]));	
				DataGridAdmin.DataSource=ds.Tables["Main_Type_Admin"];
				DataGridAdmin.DataBind();

				System.Data.DataSet ds2=recordlist.BBSListE(System.Convert.ToInt32(Request.QueryString["id"]),"Main_Type");
				eid.Text=ds2.Tables["Main_Type"].Rows[0][0].ToString();
				title.Text=ds2.Tables["Main_Type"].Rows[0][1].ToString();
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
			if(name.Text.Trim().Length==0)
			{
				Response.Write ("<script>alert('版主名称不允许为空!');history.back();</script>");
				Response.End();
			}
			//检查该用户是否存在
			int userexist=recordlist.AddBBSUserExits(name.Text.Trim());
			// Each failed check writes an alert and ends the response, so later steps run only
			// when all earlier checks have passed.
			if(userexist==0)
			{
				Response.Write ("<script>alert('该用户名不存在,需要注册才能编辑其权限!');history.back();</script>");
				Response.End();
			}
			else
			{	//检查该用户是否是该论坛版主
				int bangzhu=recordlist.AddBBSManagerExits(name.Text.Trim(),System.Convert.ToInt32(eid.Text.Trim()));
				if(bangzhu==0)
				{
					int a=recordlist.AddBBSManager(System.Convert.ToInt32(eid.Text.Trim()),title.Text.Trim(),name.Text.Trim());
					if(a==1)
					{			
						int c=recordlist.AddBBSManagerCount(System.Convert.ToInt32(eid.Text.Trim()));
						System.Data.DataSet ds=recordlist.BBSManagerList("Main_Type_Admin",System.Convert.ToInt32(Request.QueryString["id"]));	

						// Column 2 of the first c rows is joined with a trailing comma, and then
						// the last character is cut: names a and b give "a,b," and then "a,b". c
						// must not exceed the number of rows returned. The field starts null,
						// which string concatenation treats as empty.
						for(int i=0;i<c;i++)
						{
							mainagerlist+=ds.Tables["Main_Type_Admin"].Rows[i][2].ToString()+",";
						}
						int b=mainagerlist.Length;
						mainagerlist=mainagerlist.Substring(0,b-1);
						
						int f=recordlist.EditBBSManagerMain(mainagerlist,System.Convert.ToInt32(eid.Text.Trim()));
						int g=recordlist.EditBBSManageUser(name.Text.Trim());

						TABLE1.Visible=false;
						TABLE2.Visible=true;

						// The grid is bound only on the first request, so this link reloads the
						// page to show the new moderator.
						HyperLink2.NavigateUrl="admin_bbs_main_manager.aspx?id="+eid.Text;
					}
				}
				else
				{
					Response.Write ("<script>alert('该用户已经是该论坛的版主!');history.back();</script>");
					Response.End();
				}
			}
		}
	}
}
