/*
 * Lists guest-book messages from an Access database five to a page and adds new ones. On the first
 * request, Page_Load reads every row of the words table, newest first, and adds a computed sexpic
 * column. It then pages the rows with a PagedDataSource driven by the Page query value and binds
 * them to the Repeater. The action query value then shows either the browsing panel or the entry
 * panel, and the entry panel is shown only to sessions marked as logged in. tjly_Click stores the
 * form fields as a new row and redirects back to the list. Every database path gets its own
 * connection from GreatConn and closes it itself.
 */
namespace jalrilin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;   
	using System.Data.SqlClient;

	/// <summary>
	///		liuyankj 的摘要说明。
	/// </summary>
	public class liuyankj : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink lll;
		protected System.Web.UI.WebControls.HyperLink next;
		protected System.Web.UI.WebControls.HyperLink pre;
		protected System.Web.UI.WebControls.HyperLink fff;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Button tjly;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox tjwords;
		protected System.Web.UI.WebControls.TextBox tjcity;
		protected System.Web.UI.WebControls.TextBox tjweb;
		protected System.Web.UI.WebControls.TextBox tjuc;
		protected System.Web.UI.WebControls.TextBox tjqq;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox tjemail;
		protected System.Web.UI.WebControls.RadioButton nv;
		protected System.Web.UI.WebControls.RadioButton nan;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox tjname;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.Panel Panel1;

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// The event handlers, Load included, are attached here, so they are in place before the
		/// Load stage raises Page_Load.
		/// </summary>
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
			this.Repeater1.ItemCommand += new RepeaterCommandEventHandler(this.Repeater1_ItemCommand);
			this.tjly.Click += new System.EventHandler(this.tjly_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Querying, paging and binding run only on the first request; a postback from the
			// entry form is handled by tjly_Click, which ends in a redirect.
			if(!IsPostBack)
			{
				OleDbConnection myConn = this.GreatConn();
				myConn.Open();
				OleDbCommand myCommand = new OleDbCommand("select * from words order by data desc",myConn);
				OleDbDataAdapter myDataAdapter = new OleDbDataAdapter();
				myDataAdapter.SelectCommand = myCommand;
				DataSet myDataSet = new DataSet();
				myDataAdapter.Fill(myDataSet,"lytable");

				DataTable dvcart ;
				dvcart= myDataSet.Tables["lytable"];
				// The column is added after Fill so each row carries an image path. A sex value of
				// 1 gives boy.gif, and any other value, including the 0 stored when neither radio
				// button was checked, gives girl.gif.
				DataColumn SexPrice = new DataColumn();
				SexPrice.DataType= System.Type.GetType("System.String");
				SexPrice.ColumnName = "sexpic";
				dvcart.Columns.Add(SexPrice);
				for (int i=0;i<dvcart.Rows.Count;i++)
					if(System.Convert.ToInt32(dvcart.Rows[i]["sex"])==1)
						dvcart.Rows[i]["sexpic"]="liuyan/boy.gif";
					else
						dvcart.Rows[i]["sexpic"]="liuyan/girl.gif";

				PagedDataSource objPds1 = new PagedDataSource(); 
				objPds1.DataSource = myDataSet.Tables["lytable"].DefaultView;
				objPds1.AllowPaging=true;
				objPds1.PageSize=5;
				int CurPage;
				// Page in the query string is 1-based while CurrentPageIndex is 0-based. For
				// example, with 12 rows PageCount is 3, and Page=2 gives index 1, pre to Page=1,
				// next to Page=3 and lll to Page=3.
				if (Request.QueryString["Page"]!=null)
					CurPage = System.Convert.ToInt32(Request.QueryString["Page"]);
				else
					CurPage =1;
				objPds1.CurrentPageIndex = CurPage-1;

				// Links at an edge of the page range are disabled, and pre or next then get no URL
				// at all. fff and lll always get URLs.
				if (objPds1.IsFirstPage)
				{
					pre.Enabled = false;
					fff.Enabled = false;
				}
				if (objPds1.IsLastPage) 
				{
					next.Enabled = false;
					lll.Enabled = false;
				}
			
				fff.NavigateUrl="liuyan.aspx?Page=1";
				lll.NavigateUrl="liuyan.aspx?Page="+objPds1.PageCount;
				if (!objPds1.IsFirstPage)
					pre.NavigateUrl="liuyan.aspx?Page="+System.Convert.ToString(CurPage-1);

				if (!objPds1.IsLastPage)
					next.NavigateUrl="liuyan.aspx?Page="+System.Convert.ToString(CurPage+1);

				// Label3 shows the total number of messages, not the count on this page.
				Label3.Text=System.Convert.ToString(dvcart.Rows.Count);
				Label4.Text=System.Convert.ToString(objPds1.PageCount);

				Repeater1.DataSource=objPds1;
				Repeater1.DataBind();



				if ((Request.QueryString["action"]!=null)&&Request.QueryString["action"]!="")
				{
					string action=Request.QueryString["action"];

					if(action=="newliuyan")
					{
						// The session value must equal the expected marker string.
						// Response.Redirect ends the response, so the connection is closed first,
						// because the Close at the end of this method would never run.
						if((Session["denglu"]==null)||(Session["denglu"].ToString()!="zhengque"))
						{
							string xinxi="对不起，你还没有登录";
							myConn.Close();
							Response.Redirect("errorzy.aspx?xinxi='"+xinxi+"'");										
						}
						Panel1.Visible=false;
						Panel2.Visible=true;
						for(int j=0;j<Panel2.Controls.Count;j++)
							Panel2.Controls[j].Visible=true;
					}

					if(action=="liulan")
					{
						Panel2.Visible=false;
						Panel1.Visible=true;
						for(int j=0;j<Panel1.Controls.Count;j++)
							Panel1.Controls[j].Visible=true;
					}
				}
				
				myCommand.Dispose();
				myConn.Close(); 
			}
		}


		private void first_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// If neither radio button is checked, userSex stays 0.
		/// </summary>
		private void tjly_Click(object sender, System.EventArgs e)       //添加一条留言
		{
			int userSex= 0;
			string userName=tjname.Text;
			if(nan.Checked) userSex=1;     //1 为男
			if(nv.Checked) userSex=2;
			string userEmail=tjemail.Text;
			string userQQ=tjqq.Text;
			string userUC=tjuc.Text;
			string userWeb=tjweb.Text;
			string userCity=tjcity.Text;
			string userWords=tjwords.Text;
			DateTime userData=System.DateTime.Now;
			string userIp=Request.UserHostAddress.ToString(); 

			// OleDb binds the ? placeholders by position, so the parameters below must be added in
			// the same order as the column list; their @ names play no part in matching. Sex and
			// date are passed as strings.
			string sqlString="insert into words (name,sex,qq,uc,email,web,city,data,ip,words) values (?,?,?,?,?,?,?,?,?,?)";
	        OleDbConnection myConn=this.GreatConn();
			myConn.Open();
			OleDbCommand myCommand = new OleDbCommand(sqlString,myConn);
			myCommand.Parameters.Add(new OleDbParameter("@name",userName));
			myCommand.Parameters.Add(new OleDbParameter("@sex",userSex.ToString()));
			myCommand.Parameters.Add(new OleDbParameter("@qq",userQQ));
			myCommand.Parameters.Add(new OleDbParameter("@uc",userUC));
			myCommand.Parameters.Add(new OleDbParameter("@email",userEmail));
			myCommand.Parameters.Add(new OleDbParameter("@web",userWeb));
			myCommand.Parameters.Add(new OleDbParameter("@city",userCity));
			myCommand.Parameters.Add(new OleDbParameter("@data",userData.ToString()));
			myCommand.Parameters.Add(new OleDbParameter("@ip",userIp));
			myCommand.Parameters.Add(new OleDbParameter("@words",userWords));
			myCommand.ExecuteNonQuery();
			myCommand.Dispose();
			myConn.Close();
	
			// Redirecting makes a fresh request, so Page_Load rebinds the list with the new row
			// first, because rows are ordered by data descending.
			Response.Redirect("liuyan.aspx");

		}

		/// <summary>
		/// Runs the same login check and panel switch as the newliuyan action.
		/// </summary>
		private void LinkButton1_Click(object sender, System.EventArgs e)
		{
			if((Session["denglu"]==null)||(Session["denglu"].ToString()!="zhengque"))
			{
				
				string xinxi="对不起，你还没有登录";
				Response.Redirect("errorzy.aspx?xinxi='"+xinxi+"'");										
			}
			Panel1.Visible=false;
			Panel2.Visible=true;
			for(int j=0;j<Panel2.Controls.Count;j++)
				Panel2.Controls[j].Visible=true;
		}
		/// <summary>
		/// Does the same as the liulan action: it shows the browsing panel and hides the entry
		/// form.
		/// </summary>
		private void LinkButton2_Click(object sender, System.EventArgs e)
		{
			Panel2.Visible=false;
			Panel1.Visible=true;
			for(int j=0;j<Panel1.Controls.Count;j++)
				Panel1.Controls[j].Visible=true;
		}

		private void fanhui_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("liuyan.aspx");
		
		}

		private void Repeater1_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{

		}

		#region 返回一个连接到主数据表的connection   GreatConn
		/// <summary>
		/// Returns a connection that has not been opened, to the Jet database at mdb/wxy.Mdb, with
		/// the path resolved by Server.MapPath for the current request. Each caller must open and
		/// close it.
		/// </summary>
		public OleDbConnection GreatConn()
		{
			string MyStr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			OleDbConnection MyConn=new OleDbConnection(MyStr);
			return MyConn;
		}
	    #endregion 
	}
}
