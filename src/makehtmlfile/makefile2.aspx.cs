/*
 * Generates one static HTML page for the news row named by the id request parameter. InitialPages
 * calls ReadDataBase, which first loads the neighbouring rows' ids, titles and stored html_name
 * values, then reads the row itself and records its new file name in html_name. MakeHtmlFile then
 * fills the template's $...$ placeholders from the fields set by these calls and writes the result
 * under ../news. The fields are the only link between the steps, so ReadDataBase must run before
 * MakeHtmlFile.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text;
using System.IO;



namespace makehtmlfile
{
	/// <summary>
	/// makefile2 的摘要说明。
	/// </summary>
	public class makefile2 : System.Web.UI.Page
	{

		public OleDbConnection conn;
		public string previd;
		public string prevtitle;
		public string nextid;
		public string nexttitle;
		public string prevhtml;
		public string nexthtml;

			
		public string newstitle;
		public string newscontent;
		public string newsdate;
		public string newsid;



		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
				
			if ( Request.Params["id"]!=null)					
				InitialPages();
			
		}

		public void InitialPages()
		{

			if ( Request.Params["id"]!=null)					
				newsid=Request.Params["id"];	
			
			ReadDataBase(newsid);
			MakeHtmlFile(newsid);

		}


		public void ReadPrevAndNext(string inputid)
		{

			// int.Parse throws for a non-numeric id before any query runs, so only whole numbers
			// reach the SQL text.
			int theid=int.Parse(inputid);
			// The previous item is the nearest lower id and the next item the nearest higher id.
			// When there is none, the fields stay null.
			string sql1="select top 1 news_id,news_name,news_date,html_name from news where news_id<"+theid+" order by news_id desc";
			string sql2="select top 1 news_id,news_name,news_date,html_name from news where  news_id>"+theid+" order by news_id asc";

			OleDbDataReader objDataReader=null;
			OleDbConnection conn=GreatConn();
			conn.Open();
			OleDbCommand objCmd=new OleDbCommand(sql1,conn);
			objDataReader=objCmd.ExecuteReader();
			while(objDataReader.Read())
			{
				previd=(objDataReader["news_id"].ToString());
				prevtitle=(objDataReader["news_name"].ToString());
				// Neighbour links come from html_name, so they point at whatever file name that
				// row was last given.
				prevhtml=(objDataReader["html_name"].ToString());
			}
			objDataReader.Close();

			objCmd.CommandText=sql2;
			objDataReader=objCmd.ExecuteReader();
			while(objDataReader.Read())
			{
				nextid=(objDataReader["news_id"].ToString());
				nexttitle=(objDataReader["news_name"].ToString());
				nexthtml=(objDataReader["html_name"].ToString());
			}
			conn.Close();

		}


		public void ReadDataBase(string inputid) 
		{
			// Uses the newsid field, which InitialPages sets to the same value as inputid.
			string strFileName=MakeFileName(newsid)+".htm";
			ReadPrevAndNext(inputid);
			OleDbConnection conn=GreatConn();
			conn.Open();
			int theid=int.Parse(inputid);
			string sql="select * from news where news_id="+theid;
			OleDbDataReader objDataReader=null;
			OleDbCommand objCmd=new OleDbCommand(sql,conn);
			objDataReader=objCmd.ExecuteReader();
			while(objDataReader.Read())
			{
				newstitle=(objDataReader["news_name"].ToString());
				newscontent=(objDataReader["news_content"].ToString());
				newsdate=(objDataReader["news_date"].ToString());

			}
			objDataReader.Close();
			// Stores the generated name so that later runs can link to this page as a neighbour.
			objCmd.CommandText="update news set html_name=@html_name where news_id="+int.Parse(inputid);
			objCmd.Parameters.Add(new OleDbParameter("@html_name",strFileName));
			objCmd.ExecuteNonQuery();

			conn.Close();
		}

		public string MakeFileName(string id)
		{
			string filename;
			// Concatenates the year, month and day digits with no padding or separator, then an
			// underscore and the id. Because it reads the clock, the name changes on each day the
			// page is regenerated.
			filename=System.DateTime.Now.Year.ToString()+System.DateTime.Now.Month.ToString()+System.DateTime.Now.Day.ToString()+"_"+id;
			return filename;
		}

        public void MakeHtmlFile(string nid)
		{
			string strFilePath;
			string strfp;
			StreamReader objSR=null;
			StreamWriter objSW=null;
			string strHTML=null;
			

			strFilePath=Server.MapPath("../template/news.htm");
			string strFileName=MakeFileName(nid)+".htm";
			strfp=Server.MapPath("..\\news\\"+strFileName);

			string prevurl=prevhtml;		
			string nexturl=nexthtml;


			// The template is read and the output written with the same GB2312 code page, so the
			// text passes through unchanged.
			Encoding enc=Encoding.GetEncoding("gb2312");

			try
			{
				objSR=new StreamReader(strFilePath,enc);
				strHTML=objSR.ReadToEnd();
			}
			catch(Exception eae)
			{
				HttpContext.Current.Response.Write(eae.Message);
				HttpContext.Current.Response.End();
				objSR.Close();
			}
			
			// Passing a null field to Replace removes that placeholder instead of filling it.
			strHTML=strHTML.Replace("$title$",newstitle);
			strHTML=strHTML.Replace("$content$",newscontent);
			strHTML=strHTML.Replace("$date$",newsdate);			
			strHTML=strHTML.Replace("$prevtitle$",prevtitle);
			strHTML=strHTML.Replace("$nexttitle$",nexttitle);
			strHTML=strHTML.Replace("$prevurl$",prevurl);
			strHTML=strHTML.Replace("$nexturl$",nexturl);
			
			try
			{
				// Passing false overwrites any file already at this path.
				objSW=new StreamWriter(strfp,false,enc);
				objSW.Write(strHTML);
				objSW.Flush();
			}
			catch(Exception oe)
			{
				HttpContext.Current.Response.Write(oe.Message);
				HttpContext.Current.Response.End();
			}
			finally
			{
				objSW.Close();
			}		
        
			if(objSR!=null)
				objSR.Close();


			// Reports the written file name in the response.
			Response.Write(strFileName);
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public OleDbConnection GreatConn()
		{
			string myconn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("../mdb/wxy.Mdb")+";";
			OleDbConnection conn=new OleDbConnection(myconn);
			return conn;
		}
	}
}
