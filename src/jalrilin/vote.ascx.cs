/*
 * Shows one poll, chosen by the id query-string value, lets the visitor vote once per poll, and
 * links to a results page. On the first request Page_Load reads the poll title and its items into
 * Label1, Hidden1 and RadioButtonList1, and on every request it enables Button1 unless a cookie
 * records a vote on this poll. Button1_Click adds one to the chosen item's counter and the poll's
 * counter, then writes that cookie; Button2_Click passes the poll id on to xstoupiao.aspx. Hidden1
 * carries the poll id across postbacks, so both click handlers depend on Page_Load having filled
 * it.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;


namespace jalrilin
{
	public class vote : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
	
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.Button Button2;
		

		private void Page_Load(object sender, System.EventArgs e)
		{
		   HttpCookie c=Request.Cookies["toupiao"];
		   string yitoupiao="";
		   string toupaioid="";
		   if(c!=null)
		   {
			yitoupiao=Convert.ToString(c.Values["yitoupiao"]);
			toupaioid=Convert.ToString(c.Values["toupiaoid"]);
		   }
		   
		   // Example: a cookie holding yitoupiao=yes and toupiaoid=3 disables the button only on
		   // ?id=3. On ?id=5 the button stays enabled, because the cookie stores a single poll id.
		   if(c==null||yitoupiao!="yes"||toupaioid!=Request.QueryString["id"])
		   {
			       Button1.Enabled=true;
		   }else
		   {
		   		Button1.Enabled=false;
		   	
		   }
		   
		   if(!IsPostBack)
			{
				//取得当前投票的id值
			string toupiaoid=Request.QueryString["id"];
			//连接数据库
			System.Data.OleDb.OleDbConnection myconn1=GreatConn();
			myconn1.Open();
			try
			{
			//按id找出当前投票
			string mysql1="select top 1 * from votetopic where vt_id=?";
				System.Data.OleDb.OleDbCommand mycom1=new System.Data.OleDb.OleDbCommand(mysql1,myconn1);
				mycom1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@vt_id",System.Data.OleDb.OleDbType.Integer));
				// A missing id becomes DBNull, which matches no vt_id, so the label and hidden
				// field keep their initial values.
				mycom1.Parameters["@vt_id"].Value=(object)toupiaoid??DBNull.Value;
				mycom1.Parameters.Add(new System.Data.OleDb.OleDbParameter("@time",System.Data.OleDb.OleDbType.DBDate));
				mycom1.Parameters["@time"].Value=System.DateTime.Now.Date;
			System.Data.OleDb.OleDbDataReader myreader1=mycom1.ExecuteReader();
			try
			{
				myreader1.Read();
				if(myreader1.HasRows)
				{
					Label1.Text=myreader1["vt_name"].ToString();
					Hidden1.Value=myreader1["vt_id"].ToString();
				}
				
			}
			catch(OleDbException d)
			{
				string error=d.Message;
				Response.Redirect("errorzy.aspx?xinxi='"+error+"'");
			}
			finally
			{
				myreader1.Close();
				mycom1.Dispose();
			}
		


			//按投票id找出投票项
		System.Data.OleDb.OleDbCommand mycom=new System.Data.OleDb.OleDbCommand("select item_id,item_name from voteitem where vt_id=?",myconn1);
		mycom.Parameters.Add(new System.Data.OleDb.OleDbParameter("@vt_id",System.Data.OleDb.OleDbType.Integer));
		// The item query uses the id read back from the poll row rather than the raw query string.
		mycom.Parameters["@vt_id"].Value=Hidden1.Value;
		System.Data.OleDb.OleDbDataReader myreader=mycom.ExecuteReader();
		RadioButtonList1.DataSource=myreader;
		RadioButtonList1.DataTextField="item_name";
		RadioButtonList1.DataValueField="item_id";
		RadioButtonList1.DataBind();
		myreader.Close();
		mycom.Dispose();
			}
			finally
			{
				myconn1.Close();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	

		private void Button1_Click(object sender, System.EventArgs e)
		{
			
			string vt_item=RadioButtonList1.SelectedValue;
			string error;
			// Response.Redirect ends the response here, so no counters change when nothing is
			// selected.
			if(vt_item.Trim()=="" || vt_item==null)
			{
				error="请选择投票";
				Response.Redirect("errorzy.aspx?xinxi='"+error+"'");
			}

			HttpCookie c=new HttpCookie("toupiao");
			System.Data.OleDb.OleDbConnection myconn=GreatConn();
			myconn.Open();
			System.Data.OleDb.OleDbCommand mycom=new System.Data.OleDb.OleDbCommand();
			mycom.Connection=myconn;
			mycom.CommandText="update voteitem set item_count=item_count+1 where item_id=?";
			mycom.Parameters.Add(new System.Data.OleDb.OleDbParameter("@item_id",System.Data.OleDb.OleDbType.Integer));
			mycom.Parameters["@item_id"].Value=RadioButtonList1.SelectedValue;
			mycom.ExecuteNonQuery();
			mycom.Dispose();
			
			System.Data.OleDb.OleDbCommand vtcom=new System.Data.OleDb.OleDbCommand();
			vtcom.Connection=myconn;
			vtcom.CommandText="update votetopic set vt_count=vt_count+1 where vt_id=?";
			vtcom.Parameters.Add(new System.Data.OleDb.OleDbParameter("@vt_id",System.Data.OleDb.OleDbType.Integer));
			vtcom.Parameters["@vt_id"].Value=Hidden1.Value;
			vtcom.ExecuteNonQuery();
			vtcom.Dispose();

			myconn.Close();
			// The cookie lasts a year and replaces any earlier one, so it remembers only the
			// latest poll voted on.
			c.Expires=System.DateTime.Now.AddDays(365);
			c.Values["yitoupiao"]="yes";
			c.Values["toupiaoid"]=Hidden1.Value;
			
			Response.Cookies.Add(c);
			// Disabling the button covers this response; later loads rely on the cookie check in
			// Page_Load.
			Button1.Enabled=false;
			
		}	
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("xstoupiao.aspx?vt_id="+Hidden1.Value+"");
		}

		/// <summary>
		/// Each call yields a new unopened connection to the Access file whose path Server.MapPath
		/// resolves; callers open and close it.
		/// </summary>
		public System.Data.OleDb.OleDbConnection GreatConn()  //用于连接conn子类
		{
			string myconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			System.Data.OleDb.OleDbConnection myconn1=new System.Data.OleDb.OleDbConnection(myconn);
			return myconn1;
		}
	}
}
