/*
 * Shows a paged gallery of pictures. It has a category filter and a fixed table of recommended
 * pictures above the list. Page_Load counts the matching rows on the first request and works out
 * the page size and page count. It keeps the paging state in ViewState and reads it back into
 * fields on every request, so the button handlers, which run after Load, see the current page. The
 * databind method draws both the table and the current slice of the list. The dropdown handler and
 * the four Move methods change the page, the category and the button states, then redraw.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace jalrilin
{
	/// <summary>
	/// pic 的摘要说明。
	/// </summary>
	public class pic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Table Table3;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.Label lblRecNum,lblCurPageNO,lblPageNum;
		protected System.Web.UI.WebControls.Button btnFirst,btnPreview,btnNext,btnLast;
		/// <summary>
		/// Number of cells per row in Table3; with 1, every recommended picture gets its own row.
		/// </summary>
		private int rownum=1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToString turns a missing ViewState entry into "", so the first request
			// counts as the all-pictures case.
			piclb=Convert.ToString(ViewState["piclb"]);
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				/*-------取出记录总数和记录每行的最大值--------*/
				OleDbConnection conn=GreatConn();
				conn.Open();
				string strSQL="select count(*) from pic where pic_lb=?";
				// An empty category or the all-pictures entry drops the filter, and then no
				// parameter is added; the two conditions here and below must stay exact opposites.
				if((piclb=="")||(piclb=="全部图片"))
					strSQL="select count(*) from pic";
				OleDbCommand cmd=new OleDbCommand(strSQL,conn);
				if((piclb!="")&&(piclb!="全部图片"))
					cmd.Parameters.AddWithValue("?",piclb);
				recNum=Convert.ToInt32(cmd.ExecuteScalar());
				conn.Close();
				pageRecNum=4;
				int columns=this.DataList1.RepeatColumns;
				// Page size is four rows of the DataList's columns; for example, RepeatColumns 3
				// gives 12 pictures per page.
				pageRecNum=pageRecNum*columns;
				// Rounds up to whole pages: 25 records at 12 per page gives 25/12 = 2 with
				// remainder 1, so pageNum is 3; 24 records gives exactly 2.
				if(recNum%pageRecNum==0)
					pageNum=recNum/pageRecNum;
				else
					pageNum=recNum/pageRecNum+1;
				if(pageNum<=1)
				{
					this.btnNext.Enabled=false;
					this.btnLast.Enabled=false;
				}
				lblPageNum.Text=pageNum.ToString();
				ViewState["PageRowNum"]=pageRecNum;
				ViewState["RecNum"]=recNum;
				ViewState["PageNum"]=pageNum;
				curPageNO=1;
				ViewState["CurPageNO"]=curPageNO;
				// -1 is the fields' starting value; if either still holds it, an error text is
				// written and the response stops here.
				if(pageRecNum==-1||recNum==-1)
				{
					Response.Write("发生错误!");
					Response.End();
				}
				if(curPageNO<=1)
				{
					curPageNO=1;
					this.btnFirst.Enabled=false;
					this.btnPreview.Enabled=false;
				}
				lblRecNum.Text=recNum.ToString();
				lblCurPageNO.Text=curPageNO.ToString();
			}
			
			// Runs on postbacks too, restoring the state saved above or by the handlers; CurPageNO
			// may be stored as a string by the Move methods, which Convert.ToInt32 also accepts.
			pageRecNum=Convert.ToInt32(ViewState["PageRowNum"]);
			recNum=Convert.ToInt32(ViewState["RecNum"]);
			curPageNO=Convert.ToInt32(ViewState["CurPageNO"]);
			pageNum=Convert.ToInt32(ViewState["PageNum"]);
			if(!Page.IsPostBack)
			{
			databind();
			lbdatabind();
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
		private void InitializeComponent()
		{    
			this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
			this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		/// <summary>
		/// Redraws both picture areas from the database using the current curPageNO, pageRecNum and
		/// ViewState category. Rows added in code to Table3 are not restored on postback, so every
		/// path that shows pictures must call this.
		/// </summary>
		private void databind()
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			// The recommended strip ignores the category and paging: it always shows the four
			// newest rows with pic_tj=1, each as an xspic control given only the id.
			string tj=@"select top 4 pic_id,pic_name,pic_path from pic where pic_tj=1 order by pic_id desc";
			OleDbCommand cmd1=new OleDbCommand(tj,conn);
			OleDbDataReader Read1 = cmd1.ExecuteReader();
			int count=0;
			TableRow Tr=new TableRow();
			while(Read1.Read())
			{
				count++;
				TableCell Tc=new TableCell();
				xspic XSpic1=(xspic)this.LoadControl("xspic.ascx");
				XSpic1.PicID=Convert.ToString(Read1["pic_id"]);
				Tc.Controls.Add(XSpic1);
				Tr.Controls.Add(Tc);
				// With rownum 1, every cell closes its row at once, so the trailing check after
				// the loop only matters if rownum is raised.
				if(count%rownum==0)
				{
					Table3.Rows.Add(Tr);
					Tr=new TableRow();
				}
			}
			if(count%rownum!=0)
				Table3.Rows.Add(Tr);
			Read1.Close();
			// lb keeps the field value from Page_Load; the choice of query below follows the
			// ViewState value, but the parameter is bound from lb.
			string lb=piclb;
			string strSQL="select pic_id,pic_name,spic_path from pic where pic_lb=? order by pic_id desc";
			piclb=Convert.ToString(ViewState["piclb"]);
			if((piclb=="")||(piclb=="全部图片"))
				strSQL="select pic_id,pic_name,spic_path from pic order by pic_id desc";
			cmd1=new OleDbCommand(strSQL,conn);
			if((piclb!="")&&(piclb!="全部图片"))
				cmd1.Parameters.AddWithValue("?",lb);
			OleDbDataAdapter adpt=new OleDbDataAdapter();
			DataSet myDS=new DataSet();
			adpt.SelectCommand=cmd1;
			// Fill skips (curPageNO-1)*pageRecNum rows and keeps at most pageRecNum; for example,
			// page 2 at 12 per page takes rows 13 to 24 of the newest-first order.
			adpt.Fill(myDS,(curPageNO-1)*pageRecNum,pageRecNum,"pic");
			DataList1.DataSource=myDS.Tables["pic"];
			DataList1.DataBind();			
			cmd1.Dispose();
			conn.Close();
			lblCurPageNO.Text=curPageNO.ToString();

		}

		/// <summary>
		/// Fills the category dropdown on the first request only; its items then survive postbacks
		/// through ViewState. The all-pictures entry comes first, and the category names are added
		/// as plain text, which is what the handlers read back as the filter.
		/// </summary>
		private void lbdatabind()
		{
			OleDbConnection conn=GreatConn();
			conn.Open();
			string strSQL="select * from piclb";
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			OleDbDataReader Read1 = cmd.ExecuteReader();
			DropDownList1.Items.Add("全部图片");
			while(Read1.Read())
			{
				DropDownList1.Items.Add(Convert.ToString(Read1["piclb_name"]));
				DropDownList1.DataValueField="piclb_id";
			}
			DropDownList1.DataBind();
			Read1.Close();
			cmd.Dispose();
			conn.Close();
		}

		/// <summary>
		/// Switches category: saves the selected text, recounts the pictures, resets to page 1, and
		/// sets the buttons to match. It then redraws the pictures, either inline on the open
		/// connection or, for all pictures, through databind.
		/// </summary>
		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			/*-------取出记录总数和记录每行的最大值--------*/
			string piclb=DropDownList1.SelectedItem.Text;
			ViewState["piclb"]=piclb;
			OleDbConnection conn=GreatConn();
			conn.Open();
			string strSQL="select count(*) from pic where pic_lb=? ";
			if((piclb=="")||(piclb=="全部图片"))
				strSQL="select count(*) from pic ";
			OleDbCommand cmd=new OleDbCommand(strSQL,conn);
			if((piclb!="")&&(piclb!="全部图片"))
				cmd.Parameters.AddWithValue("?",piclb);
			recNum=Convert.ToInt32(cmd.ExecuteScalar());
			pageRecNum=4;
			int columns=this.DataList1.RepeatColumns;
			pageRecNum=pageRecNum*columns;
			if(recNum%pageRecNum==0)
				pageNum=recNum/pageRecNum;
			else
				pageNum=recNum/pageRecNum+1;
			// Both branches are needed because the buttons keep their Enabled state across
			// postbacks; a narrower category must turn Next and Last back on or off.
			if(pageNum<=1)
			{
				this.btnNext.Enabled=false;
				this.btnLast.Enabled=false;
			}
			if(pageNum>1)
			{
				this.btnNext.Enabled=true;
				this.btnLast.Enabled=true;
			}
			lblPageNum.Text=pageNum.ToString();
			ViewState["PageRowNum"]=pageRecNum;
			ViewState["RecNum"]=recNum;
			ViewState["PageNum"]=pageNum;
			curPageNO=1;
			ViewState["CurPageNO"]=curPageNO;
			if(pageRecNum==-1||recNum==-1)
			{
				Response.Write("发生错误!");
				Response.End();
			}
			if(curPageNO<=1)
			{
				curPageNO=1;
				this.btnFirst.Enabled=false;
				this.btnPreview.Enabled=false;
			}
			lblRecNum.Text=recNum.ToString();
			lblCurPageNO.Text=curPageNO.ToString();
			pageRecNum=Convert.ToInt32(ViewState["PageRowNum"]);
			recNum=Convert.ToInt32(ViewState["RecNum"]);
			curPageNO=Convert.ToInt32(ViewState["CurPageNO"]);
			pageNum=Convert.ToInt32(ViewState["PageNum"]);
			// This block repeats databind on the already-open connection. Here the local piclb is
			// the new selection, so lb and the ViewState value agree.
			if(piclb!="全部图片")
			{
				cmd=new OleDbCommand("select top 4 pic_id,pic_name,pic_path from pic where pic_tj=1 order by pic_id desc",conn);
				OleDbDataReader Read1 = cmd.ExecuteReader();
				int count=0;
				TableRow Tr=new TableRow();
				while(Read1.Read())
				{
					count++;
					TableCell Tc=new TableCell();
					xspic XSpic1=(xspic)this.LoadControl("xspic.ascx");
					XSpic1.PicID=Convert.ToString(Read1["pic_id"]);
					Tc.Controls.Add(XSpic1);
					Tr.Controls.Add(Tc);
					if(count%rownum==0)
					{
						Table3.Rows.Add(Tr);
						Tr=new TableRow();
					}
				}
				if(count%rownum!=0)
					Table3.Rows.Add(Tr);
				Read1.Close();
				string lb=piclb;
				strSQL="select pic_id,pic_name,spic_path from pic where pic_lb=? order by pic_id desc";
				piclb=Convert.ToString(ViewState["piclb"]);
				if((piclb=="")||(piclb=="全部图片"))
					strSQL="select pic_id,pic_name,spic_path from pic order by pic_id desc";
				cmd=new OleDbCommand(strSQL,conn);
				if((piclb!="")&&(piclb!="全部图片"))
					cmd.Parameters.AddWithValue("?",lb);
				OleDbDataAdapter adpt=new OleDbDataAdapter();
				DataSet myDS=new DataSet();
				adpt.SelectCommand=cmd;
				adpt.Fill(myDS,(curPageNO-1)*pageRecNum,pageRecNum,"pic");
				DataList1.DataSource=myDS.Tables["pic"];
				DataList1.DataBind();			
				cmd.Dispose();
				conn.Close();
				lblCurPageNO.Text=curPageNO.ToString();
			}
			// For all pictures, the connection is closed and databind opens its own; databind
			// reads the category from ViewState, which has just been set.
			if(piclb=="全部图片")
			{
				conn.Close();
				databind();
			}
		}

		/// <summary>
		/// Each Move method sets curPageNO, saves it and the dropdown's current text to ViewState,
		/// redraws, and then sets the buttons for the new position.
		/// </summary>
		private void MoveFirst()
		{
			curPageNO=1;
			ViewState["CurPageNO"]=curPageNO.ToString();
			ViewState["piclb"]=this.DropDownList1.SelectedItem.Text;
			databind();
			this.btnFirst.Enabled=false;
			this.btnPreview.Enabled=false;
			this.btnNext.Enabled=true;
			this.btnLast.Enabled=true;
		}
		private void MovePrevious()
		{
			curPageNO=curPageNO-1;
			ViewState["CurPageNO"]=curPageNO.ToString();
			ViewState["piclb"]=this.DropDownList1.SelectedItem.Text;
			databind();
			if(curPageNO==1)
			{
				this.btnFirst.Enabled=false;
				this.btnPreview.Enabled=false;
			}
			this.btnNext.Enabled=true;
			this.btnLast.Enabled=true;
		}
		private void MoveNext()
		{
			curPageNO=curPageNO+1;
			ViewState["CurPageNO"]=curPageNO.ToString();
			ViewState["piclb"]=this.DropDownList1.SelectedItem.Text;
			databind();
			this.btnFirst.Enabled=true;
			this.btnPreview.Enabled=true;
			// Next and Last are turned off only when the page reaches pageNum, as restored in
			// Page_Load.
			if(curPageNO==pageNum)
			{
				this.btnNext.Enabled=false;
				this.btnLast.Enabled=false;
			}
		}
		private void MoveLast()
		{
			curPageNO=pageNum;
			ViewState["CurPageNO"]=curPageNO.ToString();
			ViewState["piclb"]=this.DropDownList1.SelectedItem.Text;
			databind();
			this.btnFirst.Enabled=true;
			this.btnPreview.Enabled=true;
			this.btnNext.Enabled=false;
			this.btnLast.Enabled=false;
		}

		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			MoveFirst();
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			MovePrevious();
		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			MoveNext();
		}

		private void btnLast_Click(object sender, System.EventArgs e)
		{
			MoveLast();
		}
		/// <summary>
		/// Starting values of -1 until Page_Load or the dropdown handler fills them.
		/// </summary>
		protected int pageNum=-1,recNum=-1,pageRecNum=-1,curPageNO=-1;
		protected string piclb="";

		//13、	连接数据库
		public OleDbConnection GreatConn()
		{
			// Returns an unopened Jet connection to the .mdb file under the application's mdb
			// folder; each caller opens it and closes it.
			string connstr="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
			OleDbConnection myconn=new OleDbConnection(connstr);
			return myconn;
		}
	}
}
