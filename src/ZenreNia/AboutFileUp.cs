/*
 * Tracks attachments on rows of whatever table the caller names. tablename and tablefield are
 * inserted into the SQL as the table and its key column, and tablename also names the returned
 * DataTable. JpgImages is a counter that moves up or down by one per call, and AboutFile holds a
 * single text value that NewsListFile overwrites and NewsListFileE clears to an empty string.
 */
using System;
using System.Web;

using System.Data;
using jalrilin;


namespace ZenreNia
{
	/// <summary>
	/// AboutFileUp.
	/// </summary>
	public class AboutFileUp :DBclass1
	{
		public AboutFileUp()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		public DataSet NewsListD(int NewsIdA,string tablename,string tablefield)
		{

			string sqlStr="Select "+tablefield+",JpgImages from "+tablename+"  where "+tablefield+"="+NewsIdA+" ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int NewsListImages(int NewsIdA,string tablename,string tablefield)
		{
			int retval=0;
			string sqlStr;
			// The addition happens inside the statement, so the current count need not be read
			// first with NewsListD.
			sqlStr="update "+tablename+"  set JpgImages=JpgImages+1"+" where "+tablefield+"="+NewsIdA+"";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int NewsListImagesU(int NewsIdA,string tablename,string tablefield)
		{
			int retval=0;
			string sqlStr;
			sqlStr="update "+tablename+" set JpgImages=JpgImages-1"+" where "+tablefield+"="+NewsIdA+"";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public DataSet NewsListF(int NewsIdA,string tablename,string tablefield)
		{

			string sqlStr="Select "+tablefield+",AboutFile from "+tablename+"  where "+tablefield+"="+NewsIdA+" ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int NewsListFile(int NewsIdA,string tablename,string tablefield,string AboutFileA)
		{
			int retval=0;
			string sqlStr;
			// Replaces any earlier AboutFile text instead of appending to it.
			sqlStr="update "+tablename+"  set AboutFile='"+SqlText(AboutFileA)+"'";
			sqlStr=sqlStr+" where "+tablefield+"="+NewsIdA+"";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int NewsListFileE(int NewsIdA,string tablename,string tablefield)
		{
			int retval=0;
			string sqlStr;
			sqlStr="update "+tablename+"  set AboutFile='' ";
			sqlStr=sqlStr+" where "+tablefield+"="+NewsIdA+"";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

	}
}
