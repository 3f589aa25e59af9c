/*
 * Runs an admin page for news records kept in an OLE DB database. Every request first passes a
 * session check. On first load, the "action" query value chooses one of three panels: the list
 * grid, the add form, or the edit form filled by id. Each handler gets its own connection from
 * GreatConn, runs parameterized statements, closes the connection and rebinds the grid through
 * databind. Add and edit then redirect to action=news, which reloads the page in list mode.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace jalrilin.admin
{
	public partial class admin_news : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Button Button6;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button7;
		protected System.Web.UI.WebControls.Button Button8;
		protected System.Web.UI.HtmlControls.HtmlInputHidden xiugaiID;
		protected System.Web.UI.WebControls.TextBox tjname;
		protected System.Web.UI.WebControls.TextBox tjzz;
		protected FreeTextBoxControls.FreeTextBox tjnr;
		protected System.Web.UI.WebControls.TextBox xgname;
		protected System.Web.UI.WebControls.TextBox xgzz;
		protected FreeTextBoxControls.FreeTextBox xgnr;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Panel Panel3;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	
	
		/// <summary>
		/// The session check runs on postbacks too, and Response.Redirect(string) ends the
		/// response, so nothing after it runs for a failed check. Panels are chosen only on first
		/// load; on postback their visibility comes back from view state. A missing or unknown
		/// action binds the grid but leaves the panels as the markup sets them.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["denglu"] == null || Session["denglu"].ToString() != "zhengque")
			{
				string xinxi1 = "您不是管理员"; 
				Response.Redirect("error.aspx?xinxi='" + xinxi1 + "'");
			}
			if(!IsPostBack)
			{
				this.databind();
				string type=Request.QueryString["action"];
				if (type == "news")
				{
					this.Panel2.Visible = false; this.Panel1.Visible = true; this.Panel3.Visible = false;
					// Only the panel's direct child controls are made visible here, not controls
					// nested deeper inside them.
					for (int i = 0; i < this.Panel1.Controls.Count; i++)
						this.Panel1.Controls[i].Visible = true;
				}
				if (type == "newnews")
				{
					this.Panel1.Visible = false; this.Panel2.Visible = true; this.Panel3.Visible = false;
					for (int i = 0; i < this.Panel2.Controls.Count; i++)
						this.Panel2.Controls[i].Visible = true;
				}
				if (type == "xgnews")
				{
					string id = Request.QueryString["id"];
					// A null, empty or all-blank id redirects before any query runs.
					if (id == null || id.Trim() == "")
					{   
						string xinxi2 = "错误的ＩＤ号"; 
						Response.Redirect("error.aspx?xinxi='" + xinxi2 + "'");
					}
					// The id is kept in the hidden field because Button8_Click reads the row to
					// update from there on postback.
					this.xiugaiID.Value = id;
					OleDbConnection Conn = this.GreatConn();
					Conn.Open();
					OleDbCommand myCommand=new OleDbCommand("select top 1 * from news where news_id = @id",Conn);
					myCommand.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
					myCommand.Parameters["@id"].Value=id;
					OleDbDataReader myReader=myCommand.ExecuteReader();
					try
					{
						// The result of Read is not used; HasRows decides. When no row matches,
						// the edit fields stay empty but the edit panel is still shown.
						myReader.Read();
						if(myReader.HasRows)
						{
							string name=myReader["news_name"].ToString();
							string zz =myReader["news_rr"].ToString();
							string nr =myReader["news_content"].ToString();
							this.xgname.Text=name;
							this.xgzz.Text=zz;
							this.xgnr.Text=nr;
						}
					}
					catch(OleDbException oledbE)
					{
						string xinxi3 = oledbE.Message; 
						Response.Redirect("error.aspx?xinxi='" + xinxi3 + "'");
					}
					finally
					{
						// The reader is closed before the connection it reads from.
						myReader.Close();
						myCommand.Dispose();
						Conn.Close();
					}
					this.Panel1.Visible=false;this.Panel2.Visible=false;this.Panel3.Visible = true;
					for(int i=0;i<this.Panel3.Controls.Count;i++)
						this.Panel3.Controls[i].Visible=true;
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
		/// Wires each grid event and button to its handler; Page_Load is also attached here rather
		/// than by name.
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
		/// Reads every news row, newest news_date first. Setting DataKeyField makes DataKeys[i]
		/// hold the news_id of the i-th item on the page being shown, which the delete handlers
		/// rely on.
		/// </summary>
		private void databind()
		{
			OleDbConnection Conn = this.GreatConn();
			Conn.Open();
			OleDbCommand myCommand = new OleDbCommand("select news_id,news_name,news_date from news order by news_date desc",Conn);   
			OleDbDataAdapter myAdapter = new OleDbDataAdapter();
			myAdapter.SelectCommand=myCommand;
			DataSet myDataSet=new DataSet();
			myAdapter.Fill(myDataSet,"news");
			this.DataGrid1.DataSource=myDataSet.Tables["news"];
			this.DataGrid1.DataKeyField="news_id";
			this.DataGrid1.DataBind();
			myCommand.Dispose();
			Conn.Close();
		}
		
		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The data is not kept between requests, so the new page index only takes effect after
			// the grid is bound again.
			this.DataGrid1.CurrentPageIndex = e.NewPageIndex;
			this.databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{	
			OleDbConnection Conn = this.GreatConn();
			Conn.Open();
			string cmdtxt = "delete from news where news_id=@id";
			OleDbCommand myCommand = new OleDbCommand(cmdtxt,Conn);
			myCommand.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			// ItemIndex counts from the top of the current page, matching the DataKeys index; for
			// example, the first row on page 3 is index 0.
			myCommand.Parameters["@id"].Value=this.DataGrid1.DataKeys[e.Item.ItemIndex];
			myCommand.ExecuteNonQuery();
			myCommand.Dispose();
			Conn.Close();
			//删除了末页仅有的一行:回到前一页
			if(this.DataGrid1.Items.Count==1&&this.DataGrid1.CurrentPageIndex>0)
				this.DataGrid1.CurrentPageIndex--;
			// Items.Count above still describes the page before the delete. With CurrentPageIndex
			// 3 and one item, the index drops to 2 before this rebind.
			this.databind();
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			OleDbConnection Conn = this.GreatConn();
			Conn.Open();
			string cmdtxt = "delete from news where news_id=@id";
			OleDbCommand myCommand = new OleDbCommand(cmdtxt,Conn);
			myCommand.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			
			// n counts deleted rows. If a page of 4 items has all 4 checked, n equals Items.Count
			// and the page index drops by one. If 3 are checked, the page index stays.
			int n=0;
			foreach(DataGridItem di in DataGrid1.Items)
			{
				// Every grid item must contain a control with the ID CheckBox1 for this cast and
				// the Checked test to work.
				CheckBox check=(CheckBox)di.FindControl("CheckBox1");
				if(check.Checked)
				{
					myCommand.Parameters["@id"].Value=this.DataGrid1.DataKeys[di.ItemIndex];
					myCommand.ExecuteNonQuery();
					n++;
				}
			}
			myCommand.Dispose();
			Conn.Close();
			//删除了末页的全部行:回到前一页
			if(this.DataGrid1.Items.Count==n&&this.DataGrid1.CurrentPageIndex>0)
				this.DataGrid1.CurrentPageIndex--;
			this.databind();
			
		}

		private void Button5_Click(object sender, System.EventArgs e)
		{
			string tjname1 = tjname.Text;
			string tjzz1 = tjzz.Text;
			string tjnr1 = tjnr.Text;
			DateTime nowd=DateTime.Now;
			string cmdtxt="insert into news (news_name,news_rr,news_content,news_date) values (@name,@rr,@content,@date)";
			OleDbConnection Conn = this.GreatConn();
			Conn.Open();
			OleDbCommand myCommand = new OleDbCommand(cmdtxt,Conn);
			// OLE DB parameters bind by position, not by name, so these Add calls must follow the
			// order of the placeholders in cmdtxt.
			myCommand.Parameters.Add(new OleDbParameter("@name",OleDbType.VarWChar)).Value=tjname1;
			myCommand.Parameters.Add(new OleDbParameter("@rr",OleDbType.VarWChar)).Value=tjzz1;
			myCommand.Parameters.Add(new OleDbParameter("@content",OleDbType.LongVarWChar)).Value=tjnr1;
			// The server's local time is stored, so a new item sorts to the top of the list.
			myCommand.Parameters.Add(new OleDbParameter("@date",OleDbType.Date)).Value=nowd;
			myCommand.ExecuteNonQuery();
			myCommand.Dispose();
			Conn.Close();
			this.databind();
			// The redirect reloads the page in list mode, and Page_Load binds the grid again
			// there.
			this.Response.Redirect("admin_news.aspx?action=news");
		}
		
		private void Button8_Click(object sender, System.EventArgs e)
		{
			OleDbConnection Conn = this.GreatConn();
			Conn.Open();
			string id1 =this.xiugaiID.Value;
			string xgname1 = xgname.Text;
			string xgzz1 = xgzz.Text;
			string xgnr1 = xgnr.Text;
			DateTime nowd=DateTime.Now;
			string cmdtxt="Update news set news_name = @name,news_rr=@rr,news_content=@content,news_date=@date where news_id=@id";
			OleDbCommand myCommand = new OleDbCommand(cmdtxt,Conn);
			// Parameters bind in placeholder order, so @id must stay last to match the WHERE
			// clause.
			myCommand.Parameters.Add(new OleDbParameter("@name",OleDbType.VarWChar)).Value=xgname1;
			myCommand.Parameters.Add(new OleDbParameter("@rr",OleDbType.VarWChar)).Value=xgzz1;
			myCommand.Parameters.Add(new OleDbParameter("@content",OleDbType.LongVarWChar)).Value=xgnr1;
			// Editing also resets news_date, which moves the edited item to the top of the list.
			myCommand.Parameters.Add(new OleDbParameter("@date",OleDbType.Date)).Value=nowd;
			myCommand.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4)).Value=id1;
			myCommand.ExecuteNonQuery();
			myCommand.Dispose();
			Conn.Close();
			this.databind();
			this.Response.Redirect("admin_news.aspx?action=news");
		}
		
		private void Button6_Click(object sender, System.EventArgs e)
		{
			// Only clears the add-form fields; nothing is written to the database.
			this.tjname.Text="";this.tjnr.Text="";this.tjzz.Text="";			
		}
		private void Button7_Click(object sender, System.EventArgs e)
		{
			this.Response.Redirect("admin_news.aspx?action=news");			
		}
		/// <summary>
		/// Returns an unopened connection, and each caller opens and closes its own. MapPath
		/// resolves the relative path against the directory of the current request.
		/// </summary>
		public OleDbConnection GreatConn()
		{//连接数据库
			string strcon="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection Conn = new OleDbConnection(strcon);
			return Conn;
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Hands off to another page; no data is changed here.
			this.Response.Redirect("makeallnewshtml.aspx");
		}
	}
}
