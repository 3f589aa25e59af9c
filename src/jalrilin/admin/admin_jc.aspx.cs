/*
 * Keeps the jc table and its category table jclb in an Access database, reached through the Jet
 * OLE DB provider. Page_Load checks the session login value, then uses the action query value to
 * pick one panel: the jclb list, a new-jclb form, the jc list, a new-jc form, or an edit form
 * filled from one jc row. Each handler gets a fresh connection from GreatConn, writes with
 * parameterized commands, and then calls databind, which refills both grids. Insert, edit and
 * cancel handlers end with a redirect to a list action, so the next request rebuilds the panels
 * through Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb; 

namespace jalrilin.admin
{
	/// <summary>
	/// admin_jc 的摘要说明。
	/// </summary>
	public partial class admin_jc : System.Web.UI.Page
	{
		/// <summary>
		/// Panel1 holds the jc list, Panel2 the new-jc form, Panel3 the edit form, Panel4 the jclb
		/// list and Panel5 the new-jclb form. On a first load, Page_Load makes the panel for the
		/// current action visible.
		/// </summary>
		protected System.Web.UI.WebControls.Panel Panel1;
		
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button7;
		protected System.Web.UI.WebControls.Button Button8;
		/// <summary>
		/// Carries the id of the jc row being edited from the request that filled Panel3 to the
		/// Button8 postback, which uses it in the update's where clause.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden xiugaiID;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.TextBox jc_name;
		protected System.Web.UI.WebControls.TextBox jc_zz;
		protected System.Web.UI.WebControls.TextBox jc_count;
		protected FreeTextBoxControls.FreeTextBox jc_content;
		protected System.Web.UI.WebControls.TextBox xg_name;
		protected System.Web.UI.WebControls.TextBox xg_zz;
		protected System.Web.UI.WebControls.TextBox xg_count;
		protected FreeTextBoxControls.FreeTextBox xg_content;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.TextBox tx1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Panel Panel5;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		/// <summary>
		/// Bound with jclb_id as item values, but inserts store the selected item's text in jc_lb,
		/// not its id.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList jclb;
		/// <summary>
		/// Filled the same way as jclb; the edit path selects the item whose text equals the row's
		/// jc_lb.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList xgjclb;
		protected System.Web.UI.WebControls.DataGrid jclbdatagrid;
		
		/// <summary>
		/// Its checked state is stored as jc_tj, "1" or "0", only when a row is inserted; the
		/// update in Button8_Click leaves jc_tj as it is.
		/// </summary>
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// Any request without the expected session value goes to error.aspx. Response.Redirect
			// with one argument ends the request, so nothing below runs for it.
			if(Session["denglu"]==null ||Session["denglu"].ToString()!="zhengque")
			{
				string er="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+er+"'");
			}
			// Panels and lists are set only on the first request; on postbacks the handlers rebind
			// the grids themselves.
			if (!Page.IsPostBack)
			{
				// This connection serves the reader queries of the newjc and editjc actions;
				// databind opens its own.
				OleDbConnection excon= GreatConn();
				excon.Open();
				// Both grids are bound on every first load, whatever the action, so any panel that
				// is shown already has its data.
				databind();
				string action=Request.QueryString["action"];
				
				if (action=="jclb")
				{
					// The browser asks for confirmation first; returning false cancels the
					// postback of the batch delete.
					Button2.Attributes.Add("onclick", "return confirm('确定删除所选项吗？');");
					Panel4.Visible = true;
					for (int k=0;k<Panel4.Controls.Count;k++)
						Panel4.Controls[k].Visible = true;
					Panel2.Visible =false;
					Panel3.Visible = false;
					Panel1.Visible = false;
					Panel5.Visible = false;
				}
				if (action=="newjclb")
				{
					Panel1.Visible = false;
					Panel5.Visible = true;
					for (int k=0;k<Panel5.Controls.Count;k++)
						Panel5.Controls[k].Visible = true;
					Panel3.Visible = false;
					Panel4.Visible = false;
					Panel2.Visible =false;
				}
					
				if (action=="jc")
				{
					Button1.Attributes.Add("onclick", "return confirm('确定删除所选项吗？');");
				    Panel2.Visible =false;
					Panel1.Visible =true;
					Panel3.Visible = false;
				for (int k=0;k<Panel1.Controls.Count;k++)
					Panel1.Controls[k].Visible = true;
				}
				if (action=="newjc")
				{
					// The category list must be filled before the new-jc form is shown, so that a
					// jc_lb choice exists. Item text is the name and item value is the id.
					OleDbCommand excommd = new OleDbCommand("select * from jclb",excon);
					OleDbDataReader dr = excommd.ExecuteReader();
					jclb.DataTextField = "jclb_name";
					jclb.DataValueField = "jclb_id";
					jclb.DataSource = dr;
					jclb.DataBind();
					databind();
					dr.Close();
					excommd.Dispose();
					Panel1.Visible = false;
					Panel2.Visible =true;
					Panel3.Visible = false;
				for (int k=0;k<Panel2.Controls.Count;k++)
					Panel2.Controls[k].Visible = true;
				}
				if (action=="editjc")
				{
					OleDbCommand excommd = new OleDbCommand("select * from jclb",excon);
					OleDbDataReader dr = excommd.ExecuteReader();
					xgjclb.DataTextField = "jclb_name";
					xgjclb.DataValueField = "jclb_id";
					xgjclb.DataSource = dr;
					xgjclb.DataBind();
					dr.Close();
					excommd.Dispose();
					string IDSTR=Request.QueryString["id"];
					// A missing or blank id sends the user to the error page and ends the request,
					// so xiugaiID never holds an empty id.
					if (IDSTR==null||IDSTR.Trim()=="")
					{
						string err="错误的ＩＤ号";
						Response.Redirect("error.aspx?xinxi='"+err+"'");
					}
					xiugaiID.Value=IDSTR;
					// The id string goes into a 4-byte integer parameter, and the provider
					// converts it when the command runs.
					OleDbCommand excomm = new OleDbCommand("select top 1 * from jc where jc_id = @id",excon);
					excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
					excomm.Parameters["@id"].Value=IDSTR;
					OleDbDataReader exdr = excomm.ExecuteReader();
					try
					{
						// Read returns false when no row has this id; HasRows is then false too,
						// and the edit fields stay empty.
						exdr.Read();
						if(exdr.HasRows)
						{
							string gg_name=exdr["jc_name"].ToString();
							string gg_zz=exdr["jc_zz"].ToString();
							string gg_content=exdr["jc_content"].ToString();
							string gg_count=exdr["jc_count"].ToString();
							xg_name.Text=gg_name;
							xg_zz.Text=gg_zz;
							xg_content.Text=gg_content;
							xg_count.Text=gg_count;
							// The category is matched by its text because jc_lb stores the name.
							// If no item matches, FindByText gives null, IndexOf gives -1, and
							// setting SelectedIndex to -1 clears the selection.
							xgjclb.SelectedIndex=xgjclb.Items.IndexOf(xgjclb.Items.FindByText(exdr["jc_lb"].ToString()));
						}
					}
					catch(System.Data.OleDb.OleDbException err)
					{
						// The database message is passed to the error page in the query string.
						string msg = err.Message;
						Response.Redirect("error.aspx?xinxi='"+msg+"'");
					}
					finally
					{
						// This closes the shared connection for the editjc path. The Close call
						// after the action checks then acts on a connection that is already
						// closed, and that call does nothing.
						exdr.Close();
						excomm.Dispose();
						excon.Close();
					}
					
					Panel1.Visible = false;
					Panel2.Visible = false;
					Panel3.Visible =true;
				for (int k=0;k<Panel3.Controls.Count;k++)
					Panel3.Controls[k].Visible = true;
				}
				// Closes the connection for the other actions, including those that never used it.
				excon.Close();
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button5.Click += new System.EventHandler(this.Button5_Click);
			this.Button6.Click += new System.EventHandler(this.Button6_Click);
			this.Button8.Click += new System.EventHandler(this.Button8_Click);
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			this.jclbdatagrid.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.jclbdatagrid_PageIndexChanged_1);
			this.jclbdatagrid.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.jclbdatagrid_CancelCommand_1);
			this.jclbdatagrid.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.jclbdatagrid_EditCommand_1);
			this.jclbdatagrid.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.jclbdatagrid_UpdateCommand_1);
			this.jclbdatagrid.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.jclbdatagrid_DeleteCommand_1);
			this.jclbdatagrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.jclbdatagrid_ItemDataBound_1);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
		/// Refills both grids on every call. DataGrid1 gets the jc rows newest first, keyed by
		/// jc_id. jclbdatagrid gets all jclb rows, keyed by jclb_id. Both tables are loaded into
		/// one DataSet. Because the grids page over the full result, CurrentPageIndex and
		/// EditItemIndex must be set before this call for the rendered page to reflect them.
		/// </summary>
		private void databind()
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			OleDbCommand excomm=new OleDbCommand("select jc_id,jc_name,jc_zz,jc_count,jc_date from jc order by jc_date desc",excon);
			OleDbDataAdapter exadapter= new OleDbDataAdapter();
			exadapter.SelectCommand=excomm;
			DataSet exds = new DataSet();
			exadapter.Fill(exds,"jc");
			DataGrid1.DataSource=exds.Tables["jc"];
			// With DataKeyField set, DataKeys[itemIndex] returns the jc_id of a row on the current
			// page, which is what the delete handlers read.
			DataGrid1.DataKeyField="jc_id";
			DataGrid1.DataBind();
			
			OleDbCommand excommjclb=new OleDbCommand("select * from jclb",excon);
			OleDbDataAdapter exadapterjclb= new OleDbDataAdapter();
			exadapterjclb.SelectCommand=excommjclb;
			exadapterjclb.Fill(exds,"jclb");
			jclbdatagrid.DataSource = exds.Tables["jclb"];
			jclbdatagrid.DataKeyField = "jclb_id";
			jclbdatagrid.DataBind();
			excomm.Dispose();
			excommjclb.Dispose();
			excon.Close();
		}

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The new index must be set before rebinding, because databind pages the full table
			// using it.
			DataGrid1.CurrentPageIndex = e.NewPageIndex;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		/// <summary>
		/// Deletes the jc row whose key is at the clicked item's position. Items.Count still counts
		/// the page as it was before the delete, so 1 means the page is now empty. Example: 21 rows
		/// at 10 per page; page index 2 holds one row, and after it is deleted the index drops to
		/// 1.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from jc where jc_id=@id";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excomm.Parameters["@id"].Value=DataGrid1.DataKeys[e.Item.ItemIndex];
			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			//删除了末页仅有的一行:回到前一页
			if(DataGrid1.Items.Count==1&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			databind();
			
		}

		/// <summary>
		/// Batch delete for one page. It walks the page's items, reads the CheckBox1 template
		/// control in each, and reuses one command, changing only the id value for each checked
		/// row. n counts the deletes; if all 3 rows of page index 2 are checked, n equals
		/// Items.Count and the index moves back to 1.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from jc where jc_id=@id";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			int n=0;
			foreach(DataGridItem dgi in DataGrid1.Items)
			{
				CheckBox cb=(CheckBox)dgi.FindControl("CheckBox1");
				
				if(cb.Checked==true)
				{
					excomm.Parameters["@id"].Value = DataGrid1.DataKeys[dgi.ItemIndex];
					excomm.ExecuteNonQuery();
					n++;
				}
			}
			excomm.Dispose();
			excon.Close();
			//删除了末页的全部行:回到前一页
			if(DataGrid1.Items.Count==n&&DataGrid1.CurrentPageIndex>0)
				DataGrid1.CurrentPageIndex--;
			databind();
		}

		/// <summary>
		/// Inserts a jc row from the Panel2 form. OleDb binds parameters by position, not by name,
		/// so the Add calls must follow the order of the placeholders in the insert text. The
		/// redirect that follows reloads the jc list through Page_Load.
		/// </summary>
		private void Button5_Click(object sender, System.EventArgs e)
		{
			string sfftj="";
			
			if(CheckBox2.Checked==true)
				sfftj="1";
			else
				sfftj="0";
			
			string jc_name=this.jc_name.Text;
			string jc_zz=this.jc_zz.Text;
			// The category is saved by its display text, which is why the edit path later looks it
			// up with FindByText.
			string jc_lb=jclb.SelectedItem.Text;
			string jc_content=this.jc_content.Text;
			string jc_count=this.jc_count.Text;
			DateTime date1=System.DateTime.Now;
			string str="insert into jc (jc_name,jc_zz,jc_lb,jc_count,jc_content,jc_date,jc_tj) values (@name,@zz,@lb,@count,@content,@date,@tj)";
			OleDbConnection excon=GreatConn();
			excon.Open();
			OleDbCommand excomm = new OleDbCommand(str,excon);
			excomm.Parameters.Add(new OleDbParameter("@name",jc_name));
			excomm.Parameters.Add(new OleDbParameter("@zz",jc_zz));
			excomm.Parameters.Add(new OleDbParameter("@lb",jc_lb));
			excomm.Parameters.Add(new OleDbParameter("@count",jc_count));
			excomm.Parameters.Add(new OleDbParameter("@content",jc_content));
			// The date is stored as the text of DateTime.Now in the server's current culture
			// format.
			excomm.Parameters.Add(new OleDbParameter("@date",date1.ToString()));
			excomm.Parameters.Add(new OleDbParameter("@tj",sfftj));
			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			databind();
			Response.Redirect("admin_jc.aspx?action=jc");
		}

		private void Button8_Click(object sender, System.EventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			string idstr=xiugaiID.Value;
			string xg_lb=xgjclb.SelectedItem.Text;
			string xg_name=this.xg_name.Text;
			string xg_zz=this.xg_zz.Text;
			string xg_count=this.xg_count.Text;
			string xg_content=this.xg_content.Text;
			DateTime date11=System.DateTime.Now;
			
			string sqlstr1="Update jc set jc_name = @name,jc_zz=@zz,jc_lb=@lb,jc_count=@count,jc_content=@content,jc_date=@date where jc_id=@id";
			OleDbCommand excomm1 = new OleDbCommand(sqlstr1,excon);
			excomm1.Parameters.Add(new OleDbParameter("@name",xg_name));
			excomm1.Parameters.Add(new OleDbParameter("@zz",xg_zz));
			excomm1.Parameters.Add(new OleDbParameter("@lb",xg_lb));
			excomm1.Parameters.Add(new OleDbParameter("@count",xg_count));
			excomm1.Parameters.Add(new OleDbParameter("@content",xg_content));
			excomm1.Parameters.Add(new OleDbParameter("@date",date11.ToString()));
			excomm1.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excomm1.Parameters["@id"].Value=idstr;
			excomm1.ExecuteNonQuery();
			excomm1.Dispose();
			excon.Close();
			databind();
			Response.Redirect("admin_jc.aspx?action=jc");
		}

		/// <summary>
		/// Clears only the text inputs of the new-jc form, without touching the database; the
		/// category choice and CheckBox2 keep their state.
		/// </summary>
		private void Button6_Click(object sender, System.EventArgs e)
		{
			jc_name.Text="";
			jc_content.Text="";
			jc_zz.Text="";
			jc_count.Text="";
		}
        

		/// <summary>
		/// Leaves the edit form by loading the jc list action as a fresh request.
		/// </summary>
		private void Button7_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("admin_jc.aspx?action=jc");
		}

		private void jclbdatagrid_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string strUpdateSql="UPDATE jclb SET jclb_name=@jclb_name where jclb_id=@id";
			OleDbCommand excommupdate = new OleDbCommand(strUpdateSql,excon);
			excommupdate.Parameters.Add(new OleDbParameter("@jclb_name",OleDbType.Char,50));
			excommupdate.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			
			excommupdate.Parameters["@id"].Value=jclbdatagrid.DataKeys[e.Item.ItemIndex].ToString();
			excommupdate.Parameters["@jclb_name"].Value= ((TextBox)(e.Item.Cells[1].Controls[0])).Text;
			excommupdate.ExecuteNonQuery();
			jclbdatagrid.EditItemIndex=-1;
			excommupdate.Dispose();

			excon.Close();
			databind();
		}

		private void jclbdatagrid_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			jclbdatagrid.EditItemIndex = e.Item.ItemIndex; 
			databind();
		}

		private void jclbdatagrid_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from jclb where jclb_id=@id";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excomm.Parameters["@id"].Value=jclbdatagrid.DataKeys[e.Item.ItemIndex];
			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			//删除了末页仅有的一行:回到前一页
			if(jclbdatagrid.Items.Count==1&&jclbdatagrid.CurrentPageIndex>0)
				jclbdatagrid.CurrentPageIndex--;
			databind();
		}

		private void jclbdatagrid_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			jclbdatagrid.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Returns to the jclb list action as a fresh request.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("admin_jc.aspx?action=jclb");
		}

		/// <summary>
		/// Inserts one jclb row with the entered name in a 50-character Char parameter, then
		/// redirects to the jclb list.
		/// </summary>
		private void Button4_Click(object sender, System.EventArgs e)
		{
			string name=tx1.Text;
			OleDbConnection excon=GreatConn();
			excon.Open();
			
			string sqlstr="insert into jclb (jclb_name) values (@tx)";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@tx",OleDbType.Char,50));
			excomm.Parameters["@tx"].Value=name;
			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			databind();
				
			Response.Redirect("admin_jc.aspx?action=jclb");
		}

		private void jclbdatagrid_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			jclbdatagrid.CurrentPageIndex=e.NewPageIndex;
			databind();
	
		}
		#region jclb的删除更新
		
		/// <summary>
		/// Batch delete of checked categories, found through the ch1 template control, following
		/// the same pattern as Button1_Click. Nothing here changes jc rows whose jc_lb text names a
		/// deleted category.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from jclb where jclb_id=@id";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			int n=0;
			foreach(DataGridItem dgi in jclbdatagrid.Items)
			{
				CheckBox cb=(CheckBox)dgi.FindControl("ch1");
				
				if(cb.Checked==true)
				{
					excomm.Parameters["@id"].Value = jclbdatagrid.DataKeys[dgi.ItemIndex];
					excomm.ExecuteNonQuery();
					n++;
				}
			}
			excomm.Dispose();
			excon.Close();
			//删除了末页的全部行:回到前一页
			if(jclbdatagrid.Items.Count==n&&jclbdatagrid.CurrentPageIndex>0)
				jclbdatagrid.CurrentPageIndex--;
			databind();
		}

		/// <summary>
		/// Setting EditItemIndex to -1 before the rebind renders the row read-only again.
		/// </summary>
		private void jclbdatagrid_CancelCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			jclbdatagrid.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Deletes one category by its key. If the page held only that row, the index steps back
		/// one page so the rebind does not land past the last page.
		/// </summary>
		private void jclbdatagrid_DeleteCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from jclb where jclb_id=@id";
			OleDbCommand excomm = new OleDbCommand(sqlstr,excon);
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excomm.Parameters["@id"].Value=jclbdatagrid.DataKeys[e.Item.ItemIndex];

			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			//删除了末页仅有的一行:回到前一页
			if(jclbdatagrid.Items.Count==1&&jclbdatagrid.CurrentPageIndex>0)
				jclbdatagrid.CurrentPageIndex--;
			databind();
		}

		/// <summary>
		/// Marks the clicked row for editing; the rebind renders it with the text box that
		/// jclbdatagrid_UpdateCommand_1 reads.
		/// </summary>
		private void jclbdatagrid_EditCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			jclbdatagrid.EditItemIndex = e.Item.ItemIndex; 
			databind();
		}
	
		/// <summary>
		/// Stores the new page before rebinding so databind renders that page.
		/// </summary>
		private void jclbdatagrid_PageIndexChanged_1(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			jclbdatagrid.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void jclbdatagrid_ItemDataBound_1(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		/// <summary>
		/// Saves a renamed category. The new name is read from the first control of the second
		/// cell, the TextBox that the column renders in edit mode. The key is passed as a string
		/// and converted to the integer parameter. EditItemIndex is reset before the rebind so the
		/// grid leaves edit mode. jc rows keep the old name text in jc_lb.
		/// </summary>
		private void jclbdatagrid_UpdateCommand_1(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			string strUpdateSql="UPDATE jclb SET jclb_name=@jclb_name where jclb_id=@id";
			OleDbCommand excommupdate = new OleDbCommand(strUpdateSql,excon);
			excommupdate.Parameters.Add(new OleDbParameter("@jclb_name",OleDbType.Char,50));
			excommupdate.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excommupdate.Parameters["@id"].Value=jclbdatagrid.DataKeys[e.Item.ItemIndex].ToString();
			excommupdate.Parameters["@jclb_name"].Value= ((TextBox)(e.Item.Cells[1].Controls[0])).Text;
			excommupdate.ExecuteNonQuery();
			jclbdatagrid.EditItemIndex=-1;
			excommupdate.Dispose();
			excon.Close();
			
			databind();
		}
	
		#endregion

		/// <summary>
		/// Builds a connection that is not yet open, to the Access file ../mdb/wxy.Mdb relative to
		/// this page, through Jet 4.0. Each caller opens and closes its own.
		/// </summary>
		public System.Data.OleDb.OleDbConnection GreatConn()
		{
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";"; //本地Conn字符串.
			OleDbConnection excon = new OleDbConnection(strConn); //创建连接sql的实例excon
			return excon;
		}

	}
}
