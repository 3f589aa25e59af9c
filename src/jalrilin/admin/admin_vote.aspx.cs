/*
 * Admin page for vote topics (votetopic) and their options (voteitem). On the first request,
 * Page_Load checks the admin session, binds both grids, fills the topic drop-down and shows one of
 * four panels chosen by action. databind always reloads both tables together, so every handler
 * that changes either table ends by rebinding both grids. The add and delete handlers finish with
 * a redirect back to this page carrying the matching action, because panel selection only runs on
 * non-postback requests. The edit, cancel, update and paging handlers stay on the postback
 * instead.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace jalrilin.admin
{
	/// <summary>
	/// admin_vote 的摘要说明。
	/// </summary>
	public partial class admin_vote : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.TextBox tjtpname;
		protected System.Web.UI.WebControls.TextBox tjtpstart;
		protected System.Web.UI.WebControls.TextBox tjtpend;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button tjvt;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox tjtpcount;
		protected System.Web.UI.WebControls.DropDownList tjvt_id;
		protected System.Web.UI.WebControls.TextBox tjitem_name;
		protected System.Web.UI.WebControls.TextBox tjtpitem_count;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//csdn上面该控制页面权限的方式不安全，如果玩家在ie中输入admin页面的
			//地址直接进入，那么将不会受到该检查授权的任何控制。应该在每个admin页面
			//先检查授权。
			//验证管理员身份
			if(Session["denglu"]==null||Session["denglu"].ToString()!="zhengque")
			{
				// Non-admins are sent to error.aspx. Response.Redirect ends the request, so the
				// binding below never runs for them.
				String strbz="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+strbz+"'");
			}
			if(!IsPostBack)
			{
                databind();
				OleDbConnection odconn1=GreatConn();
				odconn1.Open();
				// Fills tjvt_id with one entry per topic, using vt_id as the value and vt_name as
				// the text; tjvt_Click uses this to link a new option to its topic. The list is
				// filled only on first requests, so a topic added by Button3_Click shows up
				// through that handler's redirect.
				OleDbCommand odcmd1=new OleDbCommand("select vt_id,vt_name from votetopic",odconn1);

				OleDbDataReader odread;
				odread=odcmd1.ExecuteReader();
				tjvt_id.DataSource=odread;
				tjvt_id.DataValueField="vt_id";
				tjvt_id.DataTextField="vt_name";
				tjvt_id.DataBind();
				odread.Close();
				odcmd1.Dispose();
				//关闭数据库
				odconn1.Close();
				string side=Request.QueryString["action"];
				// newvote shows Panel3, newvoteitem shows Panel4, vote shows Panel2 and voteitem
				// shows Panel1. Any other value leaves the panels as the markup sets them. The add
				// and delete handlers redirect with these same values.
				if(side=="newvote")
				{
					Panel1.Visible=false;
					Panel2.Visible=false;
					Panel3.Visible=true;
					Panel4.Visible=false;
					for(int k=0;k<Panel3.Controls.Count;k++)
					{
						Panel3.Controls[k].Visible=true;
					}
				}
				if(side=="newvoteitem")
				{
					Panel1.Visible=false;
					Panel2.Visible=false;
					Panel3.Visible=false;
					Panel4.Visible=true;
					for(int k=0;k<Panel4.Controls.Count;k++)
					{
						Panel4.Controls[k].Visible=true;
					}
				}
				if(side=="vote")
				{
					Panel1.Visible=false;
					Panel2.Visible=true;
					Panel3.Visible=false;
					Panel4.Visible=false;
					for(int k=0;k<Panel2.Controls.Count;k++)
					{
						Panel2.Controls[k].Visible=true;
					}
				}
				if(side=="voteitem")
				{
					Panel1.Visible=true;
					Panel2.Visible=false;
					Panel3.Visible=false;
					Panel4.Visible=false;
					
					for(int k=0;k<Panel1.Controls.Count;k++)
					{
						Panel1.Controls[k].Visible=true;
					}
				}
             

			}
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
			this.DataGrid2.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.DataGrid2_PageIndexChanged);
			this.DataGrid2.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_CancelCommand);
			this.DataGrid2.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_EditCommand);
			this.DataGrid2.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_UpdateCommand);
			this.DataGrid2.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid2_DeleteCommand);
			this.DataGrid2.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid2_ItemDataBound);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.tjvt.Click += new System.EventHandler(this.tjvt_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Fills one DataSet with every voteitem row and every votetopic row over a single
		/// connection and binds them to DataGrid1 and DataGrid2. DataKeyField is set before
		/// binding, so DataKeys[i] gives item_id in DataGrid1 and vt_id in DataGrid2 for the row at
		/// item index i.
		/// </summary>
		private void databind()
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();

			OleDbCommand odcmd=new OleDbCommand("select item_id,vt_id,item_name,item_count from voteitem",odconn);
			OleDbDataAdapter oddatadt=new OleDbDataAdapter();
			oddatadt.SelectCommand=odcmd;
			DataSet dsvote=new DataSet();
			oddatadt.Fill(dsvote,"voteitem");
			odcmd.Dispose();
			OleDbCommand odcmd1=new OleDbCommand("select * from votetopic",odconn);
			OleDbDataAdapter oddatadt1=new OleDbDataAdapter();
			oddatadt1.SelectCommand=odcmd1;
			oddatadt1.Fill(dsvote,"votetopic");
			odcmd1.Dispose();
			

			DataGrid1.DataSource=dsvote.Tables["voteitem"];
			DataGrid2.DataSource=dsvote.Tables["votetopic"];
			DataGrid1.DataKeyField="item_id";
			DataGrid2.DataKeyField="vt_id";
			DataGrid1.DataBind();
			DataGrid2.DataBind();
			//关闭数据库
			odconn.Close();

		}

		/// <summary>
		/// Deletes the option whose item_id is keyed at the clicked row, then redirects to
		/// action=voteitem so that the fresh request shows the options panel again.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			string strsc="delete from voteitem where item_id=@id";
			OleDbCommand odcmd=new OleDbCommand(strsc,odconn);
			odcmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			odcmd.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex];
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();
			databind();
			Response.Redirect("admin_vote.aspx?action=voteitem");
		}

		/// <summary>
		/// Deletes the topic keyed by vt_id at the clicked row of DataGrid2, then redirects to
		/// action=vote so that the topic panel is shown again.
		/// </summary>
		private void DataGrid2_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			//连接数据库
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			string strsc="delete from votetopic where vt_id=@id";
			OleDbCommand odcmd=new OleDbCommand(strsc,odconn);
			odcmd.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			odcmd.Parameters["@id"].Value=DataGrid2.DataKeys[e.Item.ItemIndex];
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();
			databind();
			Response.Redirect("admin_vote.aspx?action=vote");
		}

		private void tjtplb_Click(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Only DataGrid1's page index changes. databind rebinds both grids, and DataGrid2 keeps
		/// its own index.
		/// </summary>
		private void DataGrid1_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();

		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid2_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			DataGrid2.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void DataGrid2_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		/// <summary>
		/// Inserts a topic from the four form fields. The values go in as the text typed, and
		/// converting the dates and count to their column types is left to the database. The
		/// redirect then shows the topic list on a fresh request.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			string name=tjtpname.Text;
			string start=tjtpstart.Text;
			string end=tjtpend.Text;
			string count=tjtpcount.Text;
			
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			// OLE DB binds parameters by position, so the AddWithValue calls must follow name,
			// start, end, count as in the statement.
			OleDbCommand odcmd=new OleDbCommand("insert into votetopic (vt_name,vt_startdate,vt_expiredate,vt_count) values (@name,@start,@end,@count)",odconn);
			odcmd.Parameters.AddWithValue("@name",name);
			odcmd.Parameters.AddWithValue("@start",start);
			odcmd.Parameters.AddWithValue("@end",end);
			odcmd.Parameters.AddWithValue("@count",count);
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();
			
			databind();
			Response.Redirect("admin_vote.aspx?action=vote");
			

		}

		private void tjvt_Click(object sender, System.EventArgs e)
		{
			string name=tjitem_name.Text;
			// vt is the vt_id of the topic chosen in tjvt_id, so the new option is stored under
			// that topic.
			string vt=tjvt_id.SelectedValue;
			
			string count=tjtpitem_count.Text;
			
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			OleDbCommand odcmd=new OleDbCommand("insert into voteitem (item_name,vt_id,item_count) values (@name,@vt,@count)",odconn);
			odcmd.Parameters.AddWithValue("@name",name);
			odcmd.Parameters.AddWithValue("@vt",vt);
			odcmd.Parameters.AddWithValue("@count",count);
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
			//关闭数据库
			odconn.Close();

			databind();
			Response.Redirect("admin_vote.aspx?action=voteitem");


		}

		/// <summary>
		/// Puts the clicked row into edit mode; the grid renders the edit template only once it is
		/// bound again.
		/// </summary>
		private void DataGrid1_EditCommand(object source, DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=e.Item.ItemIndex;
			databind();

		}

		private void DataGrid2_EditCommand(object source, DataGridCommandEventArgs e)
		{
			DataGrid2.EditItemIndex=e.Item.ItemIndex;
			databind();

		}

		private void DataGrid1_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			// An EditItemIndex of -1 means no row is in edit mode, so the rebind shows every row
			// read-only.
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid2_CancelCommand(object source, DataGridCommandEventArgs e)
		{
			DataGrid2.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Saves an edited option. Only the name and count are edited here. The current vt_id is
		/// read back from the row and written again unchanged, so the option stays under its topic.
		/// </summary>
		private void DataGrid1_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			String id=DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			string name=((TextBox)e.Item.FindControl("TextBox4")).Text;
			string count=((TextBox)e.Item.FindControl("TextBox5")).Text;
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			OleDbCommand odcmd1=new OleDbCommand("select vt_id from voteitem where item_id=@id",odconn);
			odcmd1.Parameters.AddWithValue("@id",id);
			string vtid=Convert.ToString(odcmd1.ExecuteScalar());
		
			// Placeholders bind by position, so the values must be added in the order vtid, name,
			// count, id.
			OleDbCommand odcmd=new OleDbCommand("update voteitem set vt_id=@vtid,item_name=@name,item_count=@count where item_id=@id",odconn);
			odcmd.Parameters.AddWithValue("@vtid",vtid);
			odcmd.Parameters.AddWithValue("@name",name);
			odcmd.Parameters.AddWithValue("@count",count);
			odcmd.Parameters.AddWithValue("@id",id);
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
	
			odconn.Close();
			databind();
			// After the update, the edit row is cleared and the grid rebound so that it shows the
			// saved values read-only.
			DataGrid1.EditItemIndex=-1;
			databind();

		}

		/// <summary>
		/// Saves an edited topic from the row's edit boxes. TextBox3 holds the name, TextBox1 and
		/// TextBox2 the start and end dates, and TextBox6 the count. All are passed as text, as in
		/// Button3_Click, and are added in placeholder order.
		/// </summary>
		private void DataGrid2_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
			String id=DataGrid2.DataKeys[e.Item.ItemIndex].ToString();
			string name=((TextBox)e.Item.FindControl("TextBox3")).Text;
			string start=((TextBox)e.Item.FindControl("TextBox1")).Text;
			string end=((TextBox)e.Item.FindControl("TextBox2")).Text;
			string count=((TextBox)e.Item.FindControl("TextBox6")).Text;
			OleDbConnection odconn=GreatConn();
			odconn.Open();
			
			
			OleDbCommand odcmd=new OleDbCommand("update votetopic set vt_name=@name,vt_startdate=@start,vt_expiredate=@end,vt_count=@count where vt_id=@id",odconn);
			odcmd.Parameters.AddWithValue("@name",name);
			odcmd.Parameters.AddWithValue("@start",start);
			odcmd.Parameters.AddWithValue("@end",end);
			odcmd.Parameters.AddWithValue("@count",count);
			odcmd.Parameters.AddWithValue("@id",id);
			odcmd.ExecuteNonQuery();
			odcmd.Dispose();
	
			odconn.Close();
			databind();
			DataGrid2.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// 连接数据库
		/// </summary>
		public OleDbConnection GreatConn()
		{
			//连接字符串
			string conn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			// Creates an unopened Jet OLE DB connection to the database file in the mdb folder
			// above this page; callers open and close it themselves.
			OleDbConnection odconn=new OleDbConnection(conn);
			return odconn;
		}


	}
}
