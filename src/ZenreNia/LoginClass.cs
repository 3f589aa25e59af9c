/*
 * Checks logins against User_Infor: it counts rows that match a name and either password, reads a
 * user's id and level, and counts that user's unread messages.
 */
using System;
using System.Data;
using jalrilin;
namespace ZenreNia
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class LoginClass:DBclass1
	{
		public LoginClass()
		{
			OpenDebug(System.Web.HttpContext.Current.Response.Output);
		}
		private static string Esc(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}
		public int UsernameCount(string UserCountA,string UserPasswordA)
		{
			string mystr2="Select Count(UserId) from User_Infor where UserCount='"+Esc(UserCountA)+
				"' and (UserPassword='"+Esc(UserPasswordA)+"' or UserPasswordBy='"+Esc(UserPasswordA)+"')";
			return ExecuteCount(mystr2);
		}
		public  DataSet UsernameDet(string UserCountA,string tablename)
		{
			string mystrs;
			mystrs="Select UserId,UserCount,UserLevel from User_Infor where UserCount='"+Esc(UserCountA)+"'";
			return  ExecuteSqlDs(mystrs,tablename);
		}
		public int EditUserpass(string userpass2)
		{
			// With no WHERE clause, this sets userpass on every row of userinfo.
			string mystr2="update userinfo set userpass='"+Esc(userpass2)+"'";
			int reg=0;
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public int MessageExits(string MessageTakerA)
		{
			// A message counts as unread while MessageReadIf is still 0; AboutUser1.EditMessageDet
			// adds 1 each time it runs.
			string mystr2="Select Count(MessageId) from Site_Message where MessageTaker='"+Esc(MessageTakerA)+"' and MessageReadIf=0";
			return ExecuteCount(mystr2);
		}
	}
}
