/*
 * Runs count, list, maximum and sum queries over a counter table through DBclass1's ExecuteCount
 * and ExecuteSqlDs, building every SQL string from the tablename a page passes.
 */
using System;
using System.Web;

using System.Data;
using jalrilin;


namespace ZenreNia
{
	/// <summary>
	/// AboutCounter.
	/// 浏览器/访问渠道统计(Count_Browser、Count_Site):
	/// 表名即关键字列名,由页面代码给出
	/// </summary>
	public class AboutCounter :DBclass1
	{
		public AboutCounter()
		{
			// Hands the current response's writer to OpenDebug, so the class can only be built
			// during a request.
			OpenDebug(HttpContext.Current.Response.Output);
		}

		//记录条数
		public int SelectCountBOL(string tablename)
		{
			string sqlStr="Select Count(*) from "+tablename+"";
			return ExecuteCount(sqlStr);
		}

		//统计列表,按次数从多到少
		public DataSet CountBOLList(string tablename)
		{
			// For 'Count_Site' this reads 'Select Count_Site,Count_Count from Count_Site order by
			// Count_Count desc'.
			string sqlStr="Select "+tablename+",Count_Count from "+tablename+" order by Count_Count desc";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		//最大次数
		public int SelectMaxCountBOL(string tablename)
		{
			string sqlStr="Select Max(Count_Count) from "+tablename+"";
			return ExecuteCount(sqlStr);
		}

		//次数总和
		public DataSet SelectSumCountBOL(string tablename)
		{
			string sqlStr="Select Sum(Count_Count) as SumCount from "+tablename+"";
			return ExecuteSqlDs(sqlStr, tablename);
		}
	}
}
