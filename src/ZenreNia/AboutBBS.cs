/*
 * Runs the forum administration queries against the boards table Main_Type, its manager table
 * Main_Type_Admin, the member table User_Infor and the log, upload, article and message tables.
 * Each method builds one SQL string and hands it to a helper inherited from DBclass1. Text values
 * pass through SqlText before being quoted, and int values are appended as decimal text. Writes
 * reduce the helper's result to 1 or 0, reads fill a DataSet table named by the caller, and Count
 * methods return the helper's scalar. Removing a board or a user is split across several Del
 * methods that a caller runs one after another, one per related table.
 */
using System;
using System.Web;

using System.Data;
using jalrilin;


namespace ZenreNia
{
	/// <summary>
	/// AboutBBS.
	/// </summary>
	public class AboutBBS :DBclass1
	{
		/// <summary>
		/// Needs a live request, because HttpContext.Current is null outside one and construction
		/// would then throw; OpenDebug receives the current response writer.
		/// </summary>
		public AboutBBS()
		{
			OpenDebug(HttpContext.Current.Response.Output);
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted literal, e.g. O'Neil
		/// becomes O''Neil; null becomes the empty string instead of throwing.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}

		public  DataSet BBSList(string tablename)
		{

			string sqlStr="Select MainId,MainTitle,MainContent,MainManager,MainOrder,JpgImages from Main_Type  order by MainOrder Asc";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		public DataSet BBSListE(int MainIdA,string tablename)
		{

			string sqlStr="Select MainId,MainTitle,MainContent,MainManager,MainOrder,JpgImages from Main_Type  where MainId="+MainIdA+"";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		public int AddBBS(string MainTitleA,string MainContentA,int MainOrderA)
		{
			int retval=0;
			string sqlStr="Insert into Main_Type(MainTitle,MainContent,MainOrder)";
			// MainManager and JpgImages are left out of the column list.
			sqlStr=sqlStr+"values('"+SqlText(MainTitleA)+"','"+SqlText(MainContentA)+"',"+MainOrderA+")";
			retval = ExecuteSql(sqlStr);
			// Only a helper result of exactly 1 returns 1; zero, negative values and results above
			// 1 all return 0, and every write method below follows the same rule.
			if (retval==1){return 1;}else{return 0;}
		}

		public int EditBBS(string MainTitleA,string MainContentA,int MainOrderA,int MainIdA)
		{
			int retval=0;
			string sqlStr;
			sqlStr="update  Main_Type set MainTitle='"+SqlText(MainTitleA)+"',MainContent='"+SqlText(MainContentA)+"',MainOrder="+MainOrderA+" where MainId="+MainIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public int DelBBS(int MainIdA)
		{
			int retval=0;
			// Removes only the Main_Type row; the board's managers, articles and log entries are
			// keyed by the same id through MainAdminForumId, ArticleType and LogBoardid and go
			// only when DelBBSAdmin, DelBBSArticle and DelBBSLog run.
			string sqlStr="Delete from  Main_Type where MainId="+MainIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSAdmin(int MainAdminForumIdA)
		{
			int retval=0;
			string sqlStr="Delete from  Main_Type_Admin where MainAdminForumId="+MainAdminForumIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSArticle(int MainAdminForumIdA)
		{
			int retval=0;
			string sqlStr="Delete from  Article_List where ArticleType="+MainAdminForumIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSLog(int LogBoardidA)
		{
			int retval=0;
			string sqlStr="Delete from Site_Log where LogBoardid="+LogBoardidA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public  DataSet BBSManagerList(string tablename,int MainAdminForumIdA)
		{

			string sqlStr="Select MainAdminId,MainAdminForumName,MainAdminName from Main_Type_Admin where MainAdminForumId="+MainAdminForumIdA+" order by MainAdminId Asc";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int AddBBSManagerExits(string MainAdminNameA,int MainAdminForumIdA)
		{

			// Counts rows pairing this name with this board, so a nonzero result means
			// AddBBSManager would add a duplicate pair.
			string sqlStr="Select Count(MainAdminForumId) from Main_Type_Admin where MainAdminName='"+SqlText(MainAdminNameA)+"' and MainAdminForumId="+MainAdminForumIdA+"";
			return ExecuteCount(sqlStr);
		}
		public int AddBBSUserExits(string UserCountA)
		{
			// Nonzero when a member with exactly this UserCount exists.
			string sqlStr="Select Count(UserId) from User_Infor where UserCount='"+SqlText(UserCountA)+"' ";
			return ExecuteCount(sqlStr);
		}
		public int AddBBSManagerCount(int MainAdminForumIdA)
		{
			string sqlStr="Select Count(MainAdminForumId) from Main_Type_Admin where  MainAdminForumId="+MainAdminForumIdA+"";
			return ExecuteCount(sqlStr);
		}

		public  int AddBBSManager(int MainAdminForumIdA,string MainAdminForumNameA,string MainAdminNameA)
		{
			int retval=0;
			string sqlStr="Insert into Main_Type_Admin(MainAdminForumId,MainAdminForumName,MainAdminName)";
			// The board name is stored beside its id, so renaming the board through EditBBS leaves
			// these rows with the old name.
			sqlStr=sqlStr+"values("+MainAdminForumIdA+",'"+SqlText(MainAdminForumNameA)+"','"+SqlText(MainAdminNameA)+"')";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}

		public int EditBBSManagerMain(string MainManagerA,int MainIdA)
		{
			int retval=0;
			string sqlStr;
			// MainManager is a single text column on the board row; nothing here keeps it in step
			// with Main_Type_Admin.
			sqlStr="update  Main_Type set MainManager='"+SqlText(MainManagerA)+"' where MainId="+MainIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int EditBBSManageUser(string UserCountA)
		{
			int retval=0;
			string sqlStr;
			// Sets the member to UserLevel 2; the hard-coded account name in the condition is
			// excluded, so its level never changes here.
			sqlStr="update User_Infor set UserLevel=2  where UserCount='"+SqlText(UserCountA)+"' and UserCount<>'示例站长' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public int EditBBSManageUserBackC(string UserCountA)
		{
			// Counts how many boards still list this name as manager, so a caller can check for
			// zero before EditBBSManageUserBack lowers the level.
			string sqlStr="Select Count(MainAdminId) from Main_Type_Admin where MainAdminName='"+SqlText(UserCountA)+"' ";
			return ExecuteCount(sqlStr);
		}
		public int EditBBSManageUserBack(string UserCountA)
		{
			int retval=0;
			string sqlStr;
			// UserLevel is one value per member, not per board, so resetting it to 0 removes
			// manager standing for every board at once.
			sqlStr="update User_Infor set UserLevel=0  where UserCount='"+SqlText(UserCountA)+"' and UserCount<>'示例站长' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSAdminL(int MainAdminIdA)
		{
			int retval=0;
			// Removes one manager entry by its own MainAdminId, unlike DelBBSAdmin, which clears
			// all managers of a board.
			string sqlStr="Delete from  Main_Type_Admin where MainAdminId="+MainAdminIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  DataSet UserList(string tablename,int repeatestr1,int repeatestr2)
		{
			// The two ints pass unchanged to the inherited ExecuteSqlDsReapter; the hard-coded
			// account is filtered out here and in UserListCount, so the list and its total agree.
			string sqlStr="Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp,UserPost,UserLevel,UserLock,UserRegtime from User_Infor where UserCount<>'示例站长' order by UserId desc";
			return  ExecuteSqlDsReapter(sqlStr,repeatestr1,repeatestr2,tablename);
		}
		public int UserListCount(string tablename)
		{
			string sqlStr="Select Count(UserId) from User_Infor where UserCount<>'示例站长'";
			return ExecuteCount(sqlStr);
		}

		public  DataSet UserListDet(int UserIdA,string tablename)
		{

			// Asking for the excluded account's id returns no rows even though the row exists.
			string sqlStr="Select UserId,UserCount,UserPassword,UserMale,UserEmail,UserOicq,UserHomepage,UserSign,UserIp,UserPost,UserLevel,UserLock,UserRegtime from User_Infor where UserId="+UserIdA+" and UserCount<>'示例站长' order by UserId desc";
			return ExecuteSqlDs(sqlStr, tablename);
		}

		public int DelBBSUser(int UserIdA)
		{
			int retval=0;
			// Deletes only the member row; the member's articles, received messages, uploads and
			// log rows need the name-keyed methods below.
			string sqlStr="Delete from  User_Infor where UserId="+UserIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSUserArticle(string ArticleAuthorA)
		{
			int retval=0;
			string sqlStr="Delete from Article_List where ArticleAuthor='"+SqlText(ArticleAuthorA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSUserMessage(string MessageTakerA)
		{
			int retval=0;
			string sqlStr="Delete from Site_Message where MessageTaker='"+SqlText(MessageTakerA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public DataSet BBSUserUpfile(string UpfileUsernameA,string tablename)
		{

			// Returns only the stored file names, which must be read before DelBBSUserUpfile
			// deletes the rows that hold them.
			string sqlStr="Select UpfileFilename from Site_Upfile where UpfileUsername='"+SqlText(UpfileUsernameA)+"'";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int BBSUserUpfileCount(string UpfileUsernameA)
		{
			string sqlStr="Select Count(UpfileID) from Site_Upfile where UpfileUsername='"+SqlText(UpfileUsernameA)+"'";
			return ExecuteCount(sqlStr);
		}
		public  int DelBBSUserUpfile(string UpfileUsernameA)
		{
			int retval=0;
			string sqlStr="Delete from Site_Upfile where UpfileUsername='"+SqlText(UpfileUsernameA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  int DelBBSLog(string LogToUserA)
		{
			int retval=0;
			string sqlStr="Delete from Site_Log where LogToUser='"+SqlText(LogToUserA)+"' ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  DataSet UserListSearch(string UserCountA,string tablename)
		{
			string sqlStr="Select UserId from User_Infor where UserCount='"+SqlText(UserCountA)+"' and UserCount<>'示例站长' ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public DataSet SiteLog(string tablename,int repeatestr1,int repeatestr2)
		{
			string sqlStr="Select LogId,LogAnnounceid,LogBoardid,LogToUser,LogAdminName,LogContent,LogTime,LogIp from Site_Log order by LogId desc";
			return  ExecuteSqlDsReapter(sqlStr,repeatestr1,repeatestr2,tablename);
		}
		public int SiteLogCount(string tablename)
		{
			string sqlStr="Select Count(LogId) from Site_Log ";
			return ExecuteCount(sqlStr);
		}
		public DataSet SiteUpfile(string tablename,int repeatestr1,int repeatestr2)
		{
			string sqlStr="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile order by UpfileId desc";
			return  ExecuteSqlDsReapter(sqlStr,repeatestr1,repeatestr2,tablename);
		}
		public int SiteUpfileCount(string tablename)
		{
			string sqlStr="Select Count(UpfileId) from Site_Upfile ";
			return ExecuteCount(sqlStr);
		}
		public  DataSet UpfileDet(int UpfileIdA,string tablename)
		{
			string sqlStr="Select UpfileId,UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileAddTime from Site_Upfile where UpfileId="+UpfileIdA+" ";
			return ExecuteSqlDs(sqlStr, tablename);
		}
		public int DelFileDet(int UpfileIdA)
		{
			int retval=0;
			string sqlStr="Delete from  Site_Upfile where UpfileId="+UpfileIdA+" ";
			retval = ExecuteSql(sqlStr);
			if (retval==1){return 1;}else{return 0;}
		}
		public  DataSet AddFileBCount(string tablename)
		{
			// SQL SUM over an empty Site_Upfile gives NULL, so FileCountAll is DBNull instead of 0
			// when no uploads are recorded.
			string sqlStr="select Sum(UpfileFileSize) as FileCountAll  from Site_Upfile";
			return ExecuteSqlDs(sqlStr, tablename);
		}


	}
}
