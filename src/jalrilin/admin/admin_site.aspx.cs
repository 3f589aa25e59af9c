/*
 * Admin page for the site table. After a session check, Page_Load picks a panel from the action
 * query value, and the grid and button handlers insert, edit or delete site rows together with the
 * image files those rows name. Each handler opens its own connection from GreatConn, runs its
 * commands, closes the connection and calls databind, so DataGrid1 shows the table as it now
 * stands. site_gogo holds an image path relative to the site root, which is why file work from
 * this admin folder puts "..\" in front of it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace jalrilin.admin
{
	/// <summary>
	/// admin_site 的摘要说明。
	/// </summary>
	public partial class admin_site : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.TextBox TextBox4;
		protected System.Web.UI.HtmlControls.HtmlInputFile File2;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//csdn上面该控制页面权限的方式不安全，如果玩家在ie中输入admin页面的
			//地址直接进入，那么将不会受到该检查授权的任何控制。应该在每个admin页面
			//先检查授权。
			//验证管理员身份
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{
				// Admins are recognised only by Session["denglu"] equal to "zhengque". Everyone
				// else goes to error.aspx, and Response.Redirect ends the request, so nothing
				// below runs for them.
				String strbz="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strbz+"'");
			}
			//验证管理员身份
			if(!IsPostBack)
			{
			
				// This runs on the first request only. Action "newsite" shows Panel2 and "site"
				// shows Panel1; any other value leaves both panels as the markup sets them.
				string side=Request.QueryString["action"];
				databind();
				if(side=="newsite")
				{
					Panel1.Visible=false;
					Panel2.Visible=true;
					for(int k=0;k<Panel2.Controls.Count;k++)
					{
						Panel2.Controls[k].Visible=true;
					}
				}
				
				if(side=="site")
				{
					Panel2.Visible=false;
					Panel1.Visible=true;
					for(int k=0;k<Panel1.Controls.Count;k++)
					{
						Panel1.Controls[k].Visible=true;
					}
				}

			}
			

		}

		/// <summary>
		/// Loads every site row and binds it to DataGrid1. DataKeyField is set before DataBind so
		/// that DataKeys[i] holds the site_id of the row at item index i, which the delete and
		/// update handlers rely on.
		/// </summary>
		private void databind()
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			OleDbCommand odcmd=new OleDbCommand("select site_id,site_name,site_web,site_gogo from site",odconn);
			OleDbDataAdapter oddatadt=new OleDbDataAdapter();
			oddatadt.SelectCommand=odcmd;
			DataSet dssite=new DataSet();
			oddatadt.Fill(dssite,"site");

			DataGrid1.DataSource=dssite.Tables["site"];
			DataGrid1.DataKeyField="site_id";
			DataGrid1.DataBind();
			oddatadt.Dispose();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_CancelCommand);
			this.DataGrid1.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_EditCommand);
			this.DataGrid1.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_UpdateCommand);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();

		}
		
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			//---------------------------------------------删除图片
			OleDbCommand odcmd1=new OleDbCommand("select site_gogo from site where site_id=@id",odconn);
			odcmd1.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			odcmd1.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex];
			//绝对地址，真实物理路径
			string strPath=Convert.ToString(odcmd1.ExecuteScalar());
			string realPath=Server.MapPath("..\\"+strPath);


			if(File.Exists(realPath))//判断要删除的文件是否存在
				File.Delete(realPath);
			odcmd1.Dispose();

			//---------------------------------------------删除图片

			

			string strsc="delete from site where site_id=@id";
			OleDbCommand odcmd=new OleDbCommand(strsc,odconn);
			odcmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			odcmd.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex];
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();
			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// If the deleted row was the only item on a page after the first, the page index steps
			// back before rebinding, for example from index 2 to 1, because that page no longer
			// exists.
			databind();

		}

		private void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			databind();
		}

		private void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=-1;
			databind();		

		}

		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{

			OleDbConnection odconn=GreatConn();
			odconn.Open();

			//文件上传
			string filePath="";//文件路径
			string fileName="";//文件名称
			
			//提交表单中是否有文件上传控件
			if(Request.Files[0]!=null&&Request.Files[0].FileName!="")
			{
				//文件对象
				HttpPostedFile uploadFile=((HtmlInputFile)e.Item.FindControl("File1")).PostedFile;
				//获取文件名称
				fileName=Path.GetFileName(uploadFile.FileName);
				//只保存图片(同图片管理)
				string ext=Path.GetExtension(fileName).ToLower();
				// ToLower makes the test case-blind, so "Logo.PNG" passes. Any other extension
				// closes the connection and redirects, which ends the request before SaveAs or the
				// update can run.
				if(ext!=".jpg"&&ext!=".gif"&&ext!=".png")
				{
					odconn.Close();
					Response.Redirect("error.aspx?xinxi='只能上传jpg、gif、png图片'");
				}
				//保存文件到指定位置(相对于当前页面的位置)
				filePath="..\\up\\"+fileName;
				uploadFile.SaveAs(Server.MapPath(filePath));
			}
			OleDbCommand odcmd1=new OleDbCommand("select site_gogo from site where site_id=@id",odconn);
			odcmd1.Parameters.AddWithValue("@id",DataGrid1.DataKeys[e.Item.ItemIndex]);
			// With no upload, fileName is still "", so the stored site_gogo is read back and
			// written unchanged. With an upload, the new root-relative path up\name is stored
			// instead.
			string gogo=fileName==""?Convert.ToString(odcmd1.ExecuteScalar()):"up\\"+fileName;
			string stargs="update site set site_name=@sitename,site_web=@siteweb,site_gogo=@sitegogo where site_id=@id";
			OleDbCommand odcmd=new OleDbCommand(stargs,odconn);
			// OLE DB binds parameters by position, not by name, so these Add calls must follow the
			// placeholder order in the update text.
			odcmd.Parameters.Add(new OleDbParameter("@sitename",OleDbType.Char,50));
			odcmd.Parameters.Add(new OleDbParameter("@siteweb",OleDbType.Char,50));
			odcmd.Parameters.Add(new OleDbParameter("@sitegogo",OleDbType.Char,50));
			odcmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			odcmd.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			odcmd.Parameters["@sitename"].Value=((TextBox)e.Item.FindControl("TextBox1")).Text;
			odcmd.Parameters["@siteweb"].Value=((TextBox)e.Item.FindControl("TextBox2")).Text;
			odcmd.Parameters["@sitegogo"].Value=gogo;
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			odconn.Close();
			databind();
			// Clearing EditItemIndex and binding again shows the row read-only with the saved
			// values.
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			string name=TextBox3.Text;
			string web=TextBox4.Text;
			string filePath="";//文件路径
			string fileName="";//文件名称
			//提交表单中是否有文件上传控件
			if(Request.Files[0]!=null&&Request.Files[0].FileName!="")
			{
				//获取文件名称
				fileName=Path.GetFileName(File2.PostedFile.FileName);
				//只保存图片(同图片管理)
				string ext=Path.GetExtension(fileName).ToLower();
				if(ext!=".jpg"&&ext!=".gif"&&ext!=".png")
				{
					odconn.Close();
					Response.Redirect("error.aspx?xinxi='只能上传jpg、gif、png图片'");
				}
				//保存文件到指定位置(相对于当前页面的位置)
				filePath="..\\up\\"+fileName;
				File2.PostedFile.SaveAs(Server.MapPath(filePath));
				// site_gogo gets the root-relative path, without the "..\" used for saving the
				// file. With no upload it stays "", so the row has no image path.
				fileName="up\\"+fileName;
			}
			OleDbCommand odcmd=new OleDbCommand("insert into site (site_name,site_web,site_gogo) values (@name,@web,@gogo)",odconn);
			odcmd.Parameters.AddWithValue("@name",name);
			odcmd.Parameters.AddWithValue("@web",web);
			odcmd.Parameters.AddWithValue("@gogo",fileName);
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			odconn.Close();

			databind();
			// Panels are switched here because Page_Load only chooses them on non-postback
			// requests.
			Panel2.Visible=false;
			Panel1.Visible=true;
			for(int k=0;k<Panel1.Controls.Count;k++)
			{
				Panel1.Controls[k].Visible=true;
			}

		}

		/// <summary>
		/// 连接数据库
		/// </summary>
		public OleDbConnection GreatConn()
		{
			//连接字符串
			string conn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			// Returns an unopened Jet OLE DB connection to the database file in the mdb folder
			// above this page; each caller opens and closes it itself.
			OleDbConnection odconn=new OleDbConnection(conn);
			return odconn;
		}

	}
}
