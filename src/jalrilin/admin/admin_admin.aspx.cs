/*
 * Manages administrator accounts behind the session flag set by the login page. The grid in Panel1
 * lists, pages and deletes accounts, Panel2 adds one, and Panel3 edits one; the action query
 * string value picks the panel on first load. For edits, the record's id is kept in Hidden1 so it
 * survives postbacks and reaches both the duplicate-name validator and the update. Passwords are
 * stored as MD5 hashes from FormsAuthentication, and each database step opens its own connection
 * from GreatConn, closes it, and rebinds the grid through databind.
 */
namespace jalrilin.admin
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Web.Security;
	/// <summary>
	/// admin_admin 的摘要说明。
	/// </summary>
	public partial class admin_admin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.TextBox TextBox6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.TextBox TextBox7;
		protected System.Web.UI.WebControls.CustomValidator CustomValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.TextBox TextBox8;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect ends the response, so a visitor without the login flag never
			// reaches the panel logic below.
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{
					
				string str1 ="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+str1+"'");
			}
			if(!IsPostBack)
			{
				string action=Request.QueryString["action"];
				if(action=="newadmin")
				{
					Panel1.Visible=false;
					Panel3.Visible=false;
					Panel2.Visible=true;
					for(int i=0;i<Panel2.Controls.Count;i++)
						Panel2.Controls[i].Visible =true;
				}
				if(action=="editadmin")
				{
					Hidden1.Value=Request.QueryString["id"].ToString();
					string id=Hidden1.Value;
					if(id.Trim()==""||id==null)
					{
						string str3 ="错误的ＩＤ号";
						Response.Redirect("error.aspx?xinxi='"+str3+"'");
					}
					OleDbConnection conn=GreatConn();
					conn.Open();
					// Only admin_name is loaded into TextBox8. The password field stays empty, and
					// saving with Button4 writes a new hash from whatever is typed in TextBox7.
					OleDbCommand cmd=new OleDbCommand("select admin_name,admin_password from admin where admin_id=@id",conn);
					cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
					cmd.Parameters["@id"].Value = id;
					OleDbDataReader myc=cmd.ExecuteReader();
					myc.Read();
					TextBox8.Text=Convert.ToString((myc["admin_name"]));
				    myc.Close();
					cmd.Dispose();
					conn.Close();
					Panel1.Visible=false;
					Panel2.Visible=false;
					Panel3.Visible=true;
					for(int i=0;i<Panel3.Controls.Count;i++)
						Panel3.Controls[i].Visible =true;

				}
				// The grid is bound on every first load, whatever the action, so Panel1's data is
				// ready when it is shown after a save.
				databind();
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
			this.DataGrid1.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid1_PageIndexChanged);
			this.DataGrid1.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_DeleteCommand);
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.CustomValidator1.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator1_ServerValidate);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.CustomValidator2.ServerValidate += new System.Web.UI.WebControls.ServerValidateEventHandler(this.CustomValidator2_ServerValidate);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Reloads every account and binds it. DataKeyField makes DataGrid1.DataKeys hold the
		/// admin_id of each row on the current page, which the delete handler relies on. It must be
		/// called after every insert, update, delete or page change, since the grid does not query
		/// again on its own.
		/// </summary>
		private void databind()
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand myc=new OleDbCommand("select admin_id,admin_name,admin_password from admin",conn);
			OleDbDataAdapter adapter=new OleDbDataAdapter();
			adapter.SelectCommand=myc;
			DataSet tiaojian=new DataSet();
			adapter.Fill(tiaojian,"admin");
			DataGrid1.DataSource=tiaojian.Tables["admin"];
			DataGrid1.DataKeyField="admin_id";
			DataGrid1.DataBind();
			myc.Dispose();
			conn.Close();

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				string username=TextBox1.Text;
				string key=FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text.Trim(),"MD5");
				OleDbConnection conn=GreatConn();
				conn.Open();
				// OleDb binds parameters by position, not by name, so the Add calls must follow
				// the placeholder order in the SQL; admin_id is not supplied here.
				OleDbCommand cmd=new OleDbCommand("insert into admin (admin_name,admin_password) values (@name,@password)",conn);
				cmd.Parameters.Add(new OleDbParameter("@name",username));
				cmd.Parameters.Add(new OleDbParameter("@password",key));
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				conn.Close();
				// Rebinds so the new account appears before switching back to the list panel.
				databind();
				Panel2.Visible=false;
				Panel1.Visible=true;
				for(int i=0;i<Panel1.Controls.Count;i++)
					Panel2.Controls[i].Visible =true;
			}


		
		}

		/// <summary>
		/// The opposite of the login check: the name is valid only when no account already uses it.
		/// For example, a count of 1 makes it invalid.
		/// </summary>
		private void CustomValidator1_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string name=args.Value;
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand cmd=new OleDbCommand("select count(*) from admin where admin_name=@name",conn);
			cmd.Parameters.Add(new OleDbParameter("@name",name));
			Int32 intCount=Convert.ToInt32(cmd.ExecuteScalar()) ;
			if(intCount>0)
				args.IsValid=false;
			else
				args.IsValid=true;
			cmd.Dispose();
			conn.Close();
		}
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			string sqlStr = "delete from admin where admin_id=@id";
			OleDbCommand cmd=new OleDbCommand(sqlStr,conn);
			cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			// ItemIndex is the row's position on the current page, and DataKeys covers the same
			// page, so this yields that row's admin_id.
			cmd.Parameters["@id"].Value = DataGrid1.DataKeys[e.Item.ItemIndex];
			cmd.ExecuteNonQuery();
			cmd.Dispose();
			conn.Close();
			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			// If the one remaining row on page index 2 is deleted, the index drops to 1 first, so
			// databind does not ask for a page that no longer exists.
			databind();
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, or the grid shows the old page.
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void CustomValidator2_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
		{
			string name=args.Value;
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand cmd=new OleDbCommand("select count(*) from admin where admin_name=@name and admin_id<>@id",conn);
			cmd.Parameters.Add(new OleDbParameter("@name",name));
			cmd.Parameters.Add(new OleDbParameter("@id",Hidden1.Value));
			Int32 intCount=Convert.ToInt32(cmd.ExecuteScalar()) ;
			if(intCount>0)
				args.IsValid=false;
			else
				args.IsValid=true;
			cmd.Dispose();
			conn.Close();
		}
		private void Button4_Click(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				string username=TextBox8.Text;
				string key=FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox7.Text.Trim(),"MD5");
				OleDbConnection conn=GreatConn();
				string id=Hidden1.Value;
				conn.Open();
				// Both name and password are overwritten, and the three parameters follow the
				// placeholder order, which OleDb binds by position.
				OleDbCommand cmd=new OleDbCommand("Update admin set admin_name = @name,admin_password=@password where admin_id=@id",conn);
				cmd.Parameters.Add(new OleDbParameter("@name",username));
				cmd.Parameters.Add(new OleDbParameter("@password",key));
				cmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
				cmd.Parameters["@id"].Value = id;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
				conn.Close();
				databind();
				Panel2.Visible=false;
				Panel3.Visible=false;
				Panel1.Visible=true;
				for(int i=0;i<Panel1.Controls.Count;i++)
					Panel2.Controls[i].Visible =true;
			}
		}
		/// <summary>
		/// The same connection builder as the login page: an unopened Jet connection to
		/// ../mdb/wxy.Mdb, resolved from this page's folder, which each caller opens and closes.
		/// </summary>
		public OleDbConnection GreatConn()
		{

			string dbstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection myconn=new OleDbConnection(dbstr);
			return myconn;

		}



	}
}
