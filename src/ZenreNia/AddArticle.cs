/*
 * Writes forum posts and the counters kept around them: threads and replies into Article_List,
 * post counts on User_Infor, reply and visit counts on threads, and upload records in Site_Upfile.
 * It also reads a user's lock state, a post for editing, and a user's total upload size. Each
 * method escapes its text, builds one SQL string and runs it through the inherited DBclass1
 * helpers.
 */
using System;
using System.Data;
using jalrilin;
namespace ZenreNia
{
	/// <summary>
	/// AddArticle 的摘要说明。
	/// </summary>
	public class AddArticle:DBclass1
	{
		public AddArticle()
		{
			OpenDebug(System.Web.HttpContext.Current.Response.Output);		
		}
		private static string Esc(string value)
		{
			return value==null ? null : value.Replace("'","''");
		}
		public int AddArticleT(string ArticleMotifA,string ArticleContentA,string ArticleAuthorA,int ArticleTypeA)
		{
			int reg=0;
			string mystr1="Insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType) ";			
			// ArticleTypeA is an int but is written quoted, e.g. '2'. ArticleParent is left out of
			// the column list, so the row gets whatever the table supplies for it.
			string mystr2=mystr1+"values('"+Esc(ArticleMotifA)+"','"+Esc(ArticleContentA)+"','"+Esc(ArticleAuthorA)+"','"+ArticleTypeA+"')";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public int AddArticleR(string ArticleMotifA,string ArticleContentA,string ArticleAuthorA,int ArticleTypeA,int ArticleParentA)
		{
			int reg=0;
			string mystr1="Insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType,ArticleParent) ";			
			// A reply names its thread in ArticleParent. AboutUser1.ArticleRepeater lists as
			// threads only the rows whose ArticleParent is 0.
			string mystr2=mystr1+"values('"+Esc(ArticleMotifA)+"','"+Esc(ArticleContentA)+"','"+Esc(ArticleAuthorA)+"','"+ArticleTypeA+"',"+ArticleParentA+")";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public int UserPostAdd(string username)
		{
			// A new thread adds 2 to UserPost, while UserPostAddR adds 1 for a reply.
			string mystr2="Update User_Infor set UserPost=UserPost+2 where UserCount='"+Esc(username)+"'";
			return ExecScalar(mystr2);
		}
		public int UserPostAddR(string username)
		{
			string mystr2="Update User_Infor set UserPost=UserPost+1 where UserCount='"+Esc(username)+"'";
			return ExecScalar(mystr2);
		}
		public int AddArticleE(string username,string ArticleDateOrderA,int ArticleIdA)
		{
			// Besides counting the reply and recording the last replier, this overwrites
			// ArticleDateOrder with the caller's value. ArticleDateOrder is the key
			// AboutUser1.ArticleRepeater sorts by after pinned threads.
			string mystr2="Update Article_List set ArticleReplyNum=ArticleReplyNum+1,ArticleReplyName='"+Esc(username)+"',ArticleDateOrder='"+Esc(ArticleDateOrderA)+"' where ArticleId="+ArticleIdA+"";
			return ExecScalar(mystr2);
		}
		public int AddArticleNum(int ArticleIdA)
		{
			string mystr2="Update Article_List set ArticleVisited=ArticleVisited+1  where ArticleId="+ArticleIdA+"";
			return ExecScalar(mystr2);
		}
		public  DataSet UserLock(string tablename,string UserCountA)
		{
			string mystrs;
			mystrs="select UserLock,UserLevel,UserPost from User_Infor where UserCount='"+Esc(UserCountA)+"'";
			return  ExecuteSqlDs(mystrs,tablename);
		}
		public DataSet ArticleDetRedirect(string tablename)
		{
			string mystrs;
			// Returns every ArticleId, highest first, so the top row holds the largest id.
			mystrs="select ArticleId from  Article_List order by ArticleId desc";
			return  ExecuteSqlDs(mystrs,tablename);
		}
		public int AddFile(int UpfileBoardIDA,string UpfileUsernameA,string UpfileFilenameA,string UpfileFileTypeA,int UpfileFileSizeA)
		{
			int reg=0;
			string mystr1="Insert into Site_Upfile(UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) ";			
			string mystr2=mystr1+"values("+UpfileBoardIDA+",'"+Esc(UpfileUsernameA)+"','"+Esc(UpfileFilenameA)+"','"+Esc(UpfileFileTypeA)+"',"+UpfileFileSizeA+")";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
		public  DataSet AddFileBCount(string UpfileUsernameA,string tablename)
		{
			string mystrs;
			// Totals UpfileFileSize over the user's files as FileCountAll. When the user has no
			// files, SQL Sum yields NULL, not 0.
			mystrs="select Sum(UpfileFileSize) as FileCountAll  from Site_Upfile where UpfileUsername='"+Esc(UpfileUsernameA)+"' ";
			return  ExecuteSqlDs(mystrs,tablename);
		}
		/////////////////////编辑用////
		public  DataSet ArticleDet(string tablename,int Aid)
		{
			string mystrs;
			mystrs="select ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,ArticleId,ArticleParent,ArticleStateTop from Article_List where ArticleId="+Aid;
			return ExecuteSqlDs(mystrs,tablename);
		}
		public int EditArticle(int ArticleIdA,string ArticleMotifA,string ArticleContentA)
		{
			int reg=0;
			// Only the title and body change; author, type and parent stay as stored.
			string mystr2="update Article_List set ArticleMotif='"+Esc(ArticleMotifA)+"',ArticleContent='"+Esc(ArticleContentA)+"'";
			mystr2=mystr2+" where  ArticleId="+ArticleIdA+"";
			reg=ExecuteSql(mystr2);
			if (reg==1)
				return 1;
			else
				return 0;
		}
	}
}
