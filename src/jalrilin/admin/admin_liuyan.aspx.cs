/*
 * Shows rows of the words table in one grid, newest first, and lets a logged-in session page
 * through them, edit them or delete them. Page_Load turns away sessions without the login value
 * and binds once on the first request. Each grid event sets the page or edit index, or writes
 * through its own connection from GreatConn, then rebinds with databind.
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
	/// <summary>
	/// liuyan 的摘要说明。
	/// </summary>
	public partial class admin_liuyan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel Panel1;
		
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			// Response.Redirect with one argument ends the request, so requests that fail the
			// check never reach the binding code.
			if(Session["denglu"]==null ||Session["denglu"].ToString()!="zhengque")
			{
				string er="您不是管理员";
				Response.Redirect("error.aspx?xinxi='"+er+"'");
			}
			if (!Page.IsPostBack)
			{
				databind();	
			}
		}


		
		/// <summary>
		/// Loads id, name, words and reply, newest first by the data column, with id as the key, so
		/// DataKeys gives the row id for delete and update. Page and edit indexes must be set
		/// before this call.
		/// </summary>
		private void databind()
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			OleDbCommand excomm=new OleDbCommand("select id,name,words,reply from words order by data desc",excon);
			OleDbDataAdapter exadapter= new OleDbDataAdapter();
			exadapter.SelectCommand=excomm;
			DataSet exds = new DataSet();
			exadapter.Fill(exds,"liuyan");
			DataGrid1.DataSource=exds.Tables["liuyan"];
			DataGrid1.DataKeyField="id";
			DataGrid1.DataBind();
			excomm.Dispose();
			
			excon.Close();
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
		///设计器支持所需的方法 - 不要使用代码编辑器修改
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Deletes the row keyed at the clicked position. Items.Count reflects the page before the
		/// delete, so when the last row of page index 3 goes, the index drops to 2.
		/// </summary>
		private void DataGrid1_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			
			string sqlstr="delete from words where id=@id";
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

		private void DataGrid1_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			DataGrid1.CurrentPageIndex=e.NewPageIndex;
			databind();
		}

		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			
		}

		private void DataGrid1_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		private void DataGrid1_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			DataGrid1.EditItemIndex = e.Item.ItemIndex; 
			databind();
		}

		/// <summary>
		/// Reads the edited values from the template text boxes TextBox1, TextBox2 and TextBox3 and
		/// writes them to the row keyed at the item's position. OleDb binds parameters by position,
		/// so the order of the Add calls, not their names, decides which value fills which
		/// placeholder.
		/// </summary>
		private void DataGrid1_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			OleDbConnection excon= GreatConn();
			excon.Open();
			string id= DataGrid1.DataKeys[e.Item.ItemIndex].ToString();
			string name=((TextBox)(e.Item.FindControl("TextBox2"))).Text;
			string word=((TextBox)(e.Item.FindControl("TextBox1"))).Text;
			string reply=((TextBox)(e.Item.FindControl("TextBox3"))).Text;
			OleDbCommand excomm = new OleDbCommand("update words set name=@name,words=@words,reply=@reply where id=@id",excon);
			excomm.Parameters.Add(new OleDbParameter("@name",word));
			excomm.Parameters.Add(new OleDbParameter("@words",name));
			excomm.Parameters.Add(new OleDbParameter("@reply",reply));
			excomm.Parameters.Add(new OleDbParameter("@id",OleDbType.Integer,4));
			excomm.Parameters["@id"].Value=id;
			excomm.ExecuteNonQuery();
			excomm.Dispose();
			excon.Close();
			// Edit mode ends only after the write succeeds; the rebind then shows the saved
			// values.
			DataGrid1.EditItemIndex=-1;
			databind();
		}

		/// <summary>
		/// Builds a connection that is not yet open, to the same Access file the other admin page
		/// uses; each handler opens and closes its own.
		/// </summary>
		public System.Data.OleDb.OleDbConnection GreatConn()
		{
			string strConn = "provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";"; //本地Conn字符串.
			OleDbConnection excon = new OleDbConnection(strConn); //创建连接sql的实例excon
			return excon;
		}

	}
}
