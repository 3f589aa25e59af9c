/*
 * Shows the vote results for one topic as an HTML table of bars, written straight to the response.
 * On first load it reads the topic id from the query string and takes the total from votetopic. It
 * then writes one bar for each voteitem row, scaled against that total, and ends with a total row.
 * A missing id, an unknown id or a database error redirects to errorzy.aspx with a message.
 * GreatConn returns an unopened Access connection, and Page_Load opens and closes it.
 */
namespace jalrilin {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	public class xstoupiao : System.Web.UI.Page {

		private void Page_Load(object sender, EventArgs e)  {
			if (!IsPostBack)
			{
			OleDbConnection tc1GreatConn;
			string tstrvt_ID=Request.QueryString["vt_id"];
			if(tstrvt_ID == null || tstrvt_ID.Trim()=="") 
			{
			string Error="错误的ＩＤ号";
			// Redirect ends the request here, so the code below runs only when the id is
			// non-empty.
			Response.Redirect("errorzy.aspx?xinxi='"+Error+"'");
			}

			tc1GreatConn=GreatConn();
			tc1GreatConn.Open();
			OleDbCommand tc1Cmd1=new OleDbCommand("select vt_count from votetopic where vt_id=?",tc1GreatConn);
			tc1Cmd1.Parameters.AddWithValue("?", tstrvt_ID);
			object tVtCount=tc1Cmd1.ExecuteScalar();
			// ExecuteScalar returns null when no topic row matches, so the connection is closed
			// before redirecting.
			if(tVtCount==null)
			{
			tc1GreatConn.Close();
			string Error="错误的ＩＤ号";
			Response.Redirect("errorzy.aspx?xinxi='"+Error+"'");
			}
			int tintCount=Convert.ToInt32(tVtCount.ToString());
			if(tintCount==0)
			Response.Write("本项目还没有投票");
			tc1Cmd1.Dispose();
			OleDbCommand tc1Cmd= new OleDbCommand("select * from voteitem where vt_id=? order by vt_id asc",tc1GreatConn);
			tc1Cmd.Parameters.AddWithValue("?", tstrvt_ID);
			OleDbDataReader tc1Reader=tc1Cmd.ExecuteReader();

			Response.Write("<table border=1 width='98%'>");
			try  {
			while(tc1Reader.Read()) {
				string tItem=HttpUtility.HtmlEncode(tc1Reader["item_name"].ToString());
				// Bar width is item_count*300/total in whole pixels, so 5 of 20 votes gives 75. A
				// zero total gives width 0 and avoids dividing by zero.
				int tBar=tintCount==0 ? 0 : Convert.ToInt32(tc1Reader["item_count"])*300/tintCount;
				int tPolls=Convert.ToInt32(tc1Reader["item_count"]);
				Response.Write("<tr bgcolor='#FFFFFF'>");
				Response.Write("<td width='20%' align='left'>" + tItem + ":</td>");
				Response.Write("<td width='70%' align='left'><img src='image/votebar.gif' width='" + tBar + "' height=14 title='" + tPolls + "票'></td>");
				Response.Write("</tr>");
			}
			
			Response.Write("<tr bgcolor='#FFFFFF'>");
			Response.Write("<td width='20%' align='left'>总票数为:</td>");
			Response.Write("<td width='70%' align='left'>" + tintCount + "票</td>");
			Response.Write("</tr>");
			Response.Write("</table>");

			}

			catch (OleDbException tSqlException)  {
					string Error=tSqlException.Message;
					Response.Redirect("errorzy.aspx?xinxi='"+Error+"'");
			}
			finally {
					// Runs after normal output and after the catch, releasing the reader, the
					// command and the connection.
					tc1Reader.Close();
					tc1Cmd.Dispose();
					tc1GreatConn.Close();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public OleDbConnection GreatConn() 
		{
			// Uses the Jet 4.0 provider on the Access file under the site's mdb folder.
			string tstrConnString="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("mdb/wxy.Mdb")+";";
            OleDbConnection tc1cn=new OleDbConnection(tstrConnString);
			return tc1cn;
		}
	}
}
