/*
 * Serves the admin console with channel lists for the menu from Admin_channel, and with account
 * lookups and updates on Admin_Infor. Login matches an account against either AdminWord or
 * AdminWordBy. A value that EditAdminLastGet writes to AdminWordBy, after PassGetS confirms the
 * account exists, is therefore accepted as an alternative password.
 */
using System;
using System.Web;

using System.Data;
using jalrilin;


namespace ZenreNia
{
	/// <summary>
	/// AboutManage.
	/// </summary>
	public class AboutManage :DBclass1
	{
		public AboutManage()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		/// <summary>
		/// Runs a top-level query and an all-channels query, both ordered by ChannelOrder, and
		/// passes both with their table names to the inherited ExecuteSqlChannelReapter.
		/// </summary>
		public DataSet ChannelRepeater(string	tablename1,string tablename2)
		{
			string sqlStr1="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent=0 order by ChannelOrder asc";
			string sqlStr2="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel order by ChannelOrder asc";
			return  ExecuteSqlChannelReapter(sqlStr1,sqlStr2,tablename1,tablename2);
		}
		public DataSet ChannelRepeaterP(string tablename)
		{

			string sqlStr="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent=0 order by ChannelOrder asc";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public DataSet ChannelRepeaterC(string tablename)
		{
			// Complements ChannelRepeaterP by returning every row with a nonzero ChannelParent,
			// which is every child channel.
			string sqlStr="Select ChannelId,ChannelTitle,ChannelCode,ChannelLink,ChannelParent from Admin_channel where ChannelParent<>0 order by ChannelOrder asc";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public DataSet AdminDet(string AdminCountA,string tablename)
		{
			string sqlStr="Select  AdminId,AdminCount,AdminWord,AdminEmail,AdminPower,AdminManage,AdminLastLogin,AdminLastLoginIp from Admin_Infor where AdminCount='"+SqlText(AdminCountA)+"' ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int SelectUsernameA(string username,string userpass)
		{

			// Values go through the inherited str helper instead of SqlText and are placed with no
			// quotes added here.
			string sqlStr="Select AdminCount from Admin_Infor where AdminCount="+str(username)+" and (AdminWord="+str(userpass)+" or AdminWordBy="+str(userpass)+")";
			return ExecScalar(sqlStr); 
		}
		public  int EditAdminLast(string AdminCountA,string AdminLastLoginA,string AdminLastLoginIpA)
		{
			int retval=0;
			string sqlStr;
			// Last-login time and IP are stored as text exactly as the caller formats them.
			sqlStr="update Admin_Infor set AdminLastLogin='"+SqlText(AdminLastLoginA)+"',AdminLastLoginIp='"+SqlText(AdminLastLoginIpA)+"' where AdminCount='"+SqlText(AdminCountA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int PassGetS(string username)
		{

			string sqlStr="Select AdminCount from Admin_Infor where AdminCount="+str(username)+"";
			return ExecScalar(sqlStr); 
		}
		public  int EditAdminLastGet(string AdminCountA,string userpassbyA)
		{
			int retval=0;
			string sqlStr;
			sqlStr="update Admin_Infor set AdminWordBy='"+SqlText(userpassbyA)+"' where AdminCount='"+SqlText(AdminCountA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
	}
}
