/*
 * Runs the account-area queries for one user name: registration, existence checks, profile and
 * password edits, and listing, reading and deleting that user's articles, messages and uploaded
 * files. Each method builds one SQL string, runs every text argument through Esc, and passes it to
 * an inherited DBclass1 helper. ExecuteSql handles inserts, updates and deletes. ExecuteCount
 * handles Count queries. ExecuteSqlDs and ExecuteSqlDsReapter return rows as a DataSet under the
 * caller's table name.
 */
using System;
using System.Data;
using jalrilin;
namespace ZenreNia
{
	/// <summary>
	/// AboutUser 的摘要说明。
	/// </summary>
	public class AboutUser1:DBclass1
	{
		public AboutUser1()
		{
			// OpenDebug takes the current request's response writer, so the class can only be
			// built during an ASP.NET request. Outside one, HttpContext.Current is null and this
			// line throws.
			OpenDebug(System.Web.HttpContext.Current.Response.Output);	
		}
		/// <summary>
		/// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil. A null comes back as null, which concatenation turns into the empty
		/// literal ''.
		/// </summary>
		private static string Esc(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}
		public int AddUser(string  UserCountA,string  UserPasswordA,string  UserMaleA,string  UserEmailA,int  UserOicqA,string  UserHomepageA,string  UserSignA,string UserIpA)
		{
			// The registration time comes from the server clock and is concatenated as text, so
			// its format follows the current culture.
			DateTime timer=System.DateTime.Now ;
			int reg=0;
			string mystr1="Insert into User_Infor(UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp,UserRegtime)";			
			string mystr2=mystr1+"values('"+Esc(UserCountA)+"','"+Esc(UserPasswordA)+"','"+Esc(UserMaleA)+"','"+Esc(UserEmailA)+"',"+UserOicqA+",'"+Esc(UserHomepageA)+"','"+Esc(UserSignA)+"','"+Esc(UserIpA)+"','"+timer+"')";
			reg=ExecuteSql(mystr2);
			// Returns 1 only when ExecuteSql reports exactly 1; any other result, including 0,
			// returns 0.
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public int AddUserExits(string UserCountA)
		{
			string mystr2="Select UserId from User_Infor where UserCount='"+Esc(UserCountA)+"'";
			return ExecScalar(mystr2);

		}
		public int PassUserExits(string UserCountA)
		{
			string mystr2="Select Count(UserId) from User_Infor where UserCount='"+Esc(UserCountA)+"'";
			return ExecuteCount(mystr2);

		}
		public int EditUserLastGet(string UserCountA,string UserPasswordByA)
		{
			int reg=0;
			// UserPasswordBy acts as a second password. PassJudge here and UsernameCount in
			// LoginClass accept it as well as UserPassword, until UserPassUpdate replaces it with
			// an empty string.
			string mystr2="update User_Infor set UserPasswordBy='"+Esc(UserPasswordByA)+"' where UserCount='"+Esc(UserCountA)+"' ";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public  DataSet UserDet(string UserCountA,string tablename)
		{
			string mystr2="Select UserEmail from User_Infor where UserCount='"+Esc(UserCountA)+"' ";
			return  ExecuteSqlDs(mystr2,tablename);
		}
		public  DataSet ArticleRepeater(string tablename,int repeatestr1,int repeatestr2,string ArticleAuthorA)
		{
			string mystrs;
			// Lists only top-level posts (ArticleParent=0) by this author. Pinned posts come first
			// by ArticleStateTop, then the rest by ArticleDateOrder, newest first. repeatestr1 and
			// repeatestr2 pass through unchanged.
			mystrs="Select ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleAuthor='"+Esc(ArticleAuthorA)+"' order by ArticleStateTop desc,ArticleDateOrder desc";
			return ExecuteSqlDsReapter(mystrs,repeatestr1,repeatestr2,tablename);
		}
		public int ArticleCount(string ArticleAuthorA)
		{
			// Counts the same rows that ArticleRepeater lists for this author.
			string mystr2="Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleAuthor='"+Esc(ArticleAuthorA)+"'";
			return ExecuteCount(mystr2);
		}
		public DataSet UserDetUpdate(string UserCountA,string tablename)
		{
			string mystr2="Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign from User_Infor where UserCount='"+Esc(UserCountA)+"' ";
			return  ExecuteSqlDs(mystr2,tablename);
		}
		public int UserInforUpdate(string UserCountA,string UserMaleA,string UserEmailA,string UserOicqA,string UserHomepageA,string UserSignA,string UserIpA)
		{
			string mystr2="Update User_Infor set UserMale='"+Esc(UserMaleA)+
				"',UserEmail='"+Esc(UserEmailA)+
				"',UserOicq='"+Esc(UserOicqA)+"',UserHomepage='"+Esc(UserHomepageA)+"',"+
				"UserSign='"+Esc(UserSignA)+"',UserIp='"+Esc(UserIpA)+
				"' where UserCount='"+Esc(UserCountA)+"'";
			return ExecScalar(mystr2);
		}
		public int PassJudge(string UserCountA,string UserPasswordA)
		{
			// The count is nonzero when the password given equals either UserPassword or
			// UserPasswordBy for that UserCount.
			string mystr2="Select Count(UserId) from User_Infor where UserCount='"+
				Esc(UserCountA)+"' and (UserPassword='"+Esc(UserPasswordA)+"'"+
				" or  UserPasswordBy='"+Esc(UserPasswordA)+"')";
			return ExecuteCount(mystr2);
		}
		public int UserPassUpdate(string UserCountA,string UserPasswordA)
		{
			// Setting the new password also blanks UserPasswordBy.
			string mystr2="Update User_Infor set UserPassword='"+Esc(UserPasswordA)+"',UserPasswordBy='' where UserCount='"+Esc(UserCountA)+"'";
			return ExecScalar(mystr2);
		}   
		public  DataSet MessageRepeater(string tablename,int repeatestr1,int repeatestr2,string MessageTakerA)
		{
			string mystrs;
			mystrs="Select MessageId,MessageSender,MessageTaker,MessageTitle,MessageContent,MessageReadIf,MessageSendTime from Site_Message where MessageTaker='"+Esc(MessageTakerA)+"' order by MessageId desc";
			return ExecuteSqlDsReapter(mystrs,repeatestr1,repeatestr2,tablename);
		}
		public int MessageCount(string MessageTakerA)
		{
			string mystr2="Select Count(MessageId) from Site_Message where  MessageTaker='"+Esc(MessageTakerA)+"'";
			return ExecuteCount(mystr2);
		}
		public DataSet MessageDet(string tablename,int MessageIdA)
		{
			string mystr2="Select MessageId,MessageSender,MessageTaker,MessageTitle,MessageContent,MessageReadIf,MessageSendTime from Site_Message where  MessageId="+MessageIdA+" ";
			return  ExecuteSqlDs(mystr2,tablename);
		}
		public int EditMessageDet(int MessageIdA)
		{
			int reg=0;
			// MessageReadIf works as a counter, not a flag: each call adds 1.
			// LoginClass.MessageExits treats only 0 as unread.
			string mystr2="update Site_Message set MessageReadIf=MessageReadIf+1  where MessageId="+MessageIdA+" ";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public int DelMessageDet(int MessageIdA)
		{
			int reg=0;
			string mystr2="Delete from  Site_Message where MessageId="+MessageIdA+" ";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		/////////////////以下是用户上传附件查看处理
		public  DataSet UpfileRepeater(string tablename,int repeatestr1,int repeatestr2,string UpfileUsernameA)
		{
			string mystrs;
			// Lists the user's uploads with the highest UpfileId first; UpfileCount counts the
			// same rows.
			mystrs="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileUsername='"+Esc(UpfileUsernameA)+"' order by UpfileId desc";
			return ExecuteSqlDsReapter(mystrs,repeatestr1,repeatestr2,tablename);
		}
		public int UpfileCount(string UpfileUsernameA)
		{
			string mystr2="Select Count(UpfileId) from Site_Upfile where  UpfileUsername='"+Esc(UpfileUsernameA)+"'";
			return ExecuteCount(mystr2);
		}
		public DataSet UpfileDet(int UpfileIdA,string tablename)
		{
			string mystr2="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileId="+UpfileIdA+" ";
			return  ExecuteSqlDs(mystr2,tablename);
		}
		public int DelFileDet(int UpfileIdA)
		{
			int reg=0;
			string mystr2="Delete from  Site_Upfile where UpfileId="+UpfileIdA+" ";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
	}
}
