/*
 * Builds SQL text for a forum's boards, topics, replies, users, private messages, news items and
 * site log, and passes each statement to a helper inherited from DBclass1. Result sets go through
 * ExecuteSqlDs or ExecuteSqlDsReapter, counts through ExecuteCount, inserts and updates through
 * ExecuteSql (reported as 1 or 0), and post-total changes through ExecScalar. Topics and replies
 * share Article_List: a row with ArticleParent 0 is a topic, and a reply stores its topic's
 * ArticleId in ArticleParent. Integer arguments are concatenated as they are, while every string
 * argument first passes through SqlText. The search method and its count method use the same
 * branch tree, so a filter changed in one must be changed in the other to keep totals and pages in
 * step.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using jalrilin;
namespace ZenreNia
{
    /// <summary>
    /// Keeps no state of its own. Each method builds one statement and returns exactly what the
    /// chosen inherited helper returns, so a new query is added by writing the SQL and picking the
    /// helper whose return shape the caller needs.
    /// </summary>
    public class MainTable : DBclass1
	{
         public MainTable()
        {
            // Reads HttpContext.Current, so this class can only be constructed while an ASP.NET
            // request is being served. Outside a request, Current is null and the constructor
            // throws NullReferenceException. OpenDebug receives the current response's TextWriter.
            OpenDebug(HttpContext.Current.Response.Output);//是否允许调试输出
        }
        /// <summary>
        /// Used on every string that is placed between single quotes in the SQL below. It doubles
        /// each apostrophe, so O'Neil becomes O''Neil and stays one literal. A null argument comes
        /// back as null, and concatenating null adds nothing, which turns the literal into ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet MainType(string tablename)
        {
            // Returns every Main_Type column plus two counts per board, taken from correlated
            // subqueries matched on MainId = ArticleType: ArticleCountTitle counts topics
            // (ArticleParent=0) and ArticleCountReply counts replies (ArticleParent<>0). A board
            // with no articles still appears, with both counts 0. Boards are ordered by MainOrder
            // ascending.
            string sqlStr = "Select  *,(Select Count(ArticleId)  from Article_List where Main_Type.MainId= Article_List.ArticleType and ArticleParent=0) as ArticleCountTitle,(Select Count(ArticleId)  from Article_List where Main_Type.MainId= Article_List.ArticleType and ArticleParent<>0) as ArticleCountReply  from  Main_Type order by MainOrder Asc";
            return ExecuteSqlDs(sqlStr, tablename);
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet ArticleRepeater(string tablename, int repeatestr1, int repeatestr2, int id)
        {
            // Lists only topics (ArticleParent=0) in board id. Rows are sorted by ArticleStateTop
            // descending first, so rows with a higher ArticleStateTop come before the rest, and
            // each group is then sorted newest first by ArticleDateOrder.
            string sqlStr = "Select ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + id + " order by ArticleStateTop desc,ArticleDateOrder desc";
            // repeatestr1 and repeatestr2 are passed to ExecuteSqlDsReapter unchanged, together
            // with the finished query and the table name.
            return ExecuteSqlDsReapter(sqlStr, repeatestr1, repeatestr2, tablename);
        }
        /// <summary>
        /// 该过程取第一个返回值
        /// </summary>
        /// <returns>返回过程第一个返回值</returns>
        public int ArticleCount(string tablename, int id)
        {
            // Uses the same WHERE clause as ArticleRepeater, so this total counts exactly the rows
            // that the repeater query draws from for the same board id.
            string sqlStr = "Select Count(*) from Article_List where ArticleParent=0 and ArticleType=" + id + "";
            return ExecuteCount(sqlStr);
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet ArticleDet(string tablename, int Aid)
        {
            // The inner join on ArticleAuthor = UserCount adds the author's sign, post total,
            // level and registration time. An article whose author has no User_Infor row therefore
            // yields an empty table rather than a row with blank user fields.
            string sqlStr = "select ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,ArticleId,ArticleParent,ArticleStateTop,UserSign,UserPost,UserLevel,UserRegtime from Article_List inner join User_Infor on Article_List.ArticleAuthor=User_Infor.UserCount where ArticleId=" + Aid + "";
            return ExecuteSqlDs(sqlStr, tablename);
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet ArticleDetReply(string tablename, int repeatestr1, int repeatestr2, int Aid)
        {

            // Fetches the replies to topic Aid (rows whose ArticleParent is Aid), joined to their
            // authors in the same way as ArticleDet, oldest first by ArticleId. The topic row
            // itself has ArticleParent 0, so it is not part of this result.
            string sqlStr = "select ArticleId,ArticleMotif,ArticleContent,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleDate,ArticleType,UserSign,UserPost,UserLevel,UserRegtime from Article_List inner join User_Infor on Article_List.ArticleAuthor=User_Infor.UserCount where ArticleParent=" + Aid + " order by ArticleId asc";
            return ExecuteSqlDsReapter(sqlStr, repeatestr1, repeatestr2, tablename);
        }
        /// <summary>
        /// 该过程取第一个返回值
        /// </summary>
        /// <returns>返回过程第一个返回值</returns>
        public int ArticleCountR(int Aid)
        {
            // Counts replies by ArticleParent alone, without the User_Infor join. A reply whose
            // author has no User_Infor row is counted here but does not appear in ArticleDetReply.
            string sqlStr = "select Count(ArticleId) from Article_List where ArticleParent=" + Aid + "";
            return ExecuteCount(sqlStr);
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns>
        public DataSet MainBoardDet(string tablename, int id)
        {
            // Returns at most the one Main_Type row whose MainId equals id, with only its id,
            // title and manager columns.
            string sqlStr = "select MainId,MainTitle,MainManager from Main_Type where MainId=" + id + "";
            return ExecuteSqlDs(sqlStr, tablename);
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet NewsClassListS(string tablename,int NewsClassTypeA)
        {
            // Filters News_Class on its NewsClassType column and orders the rows by NewsClassOrder
            // ascending.
            string sqlStr = "Select  NewsClassId,NewsClassTitle,NewsClassOrder,NewsClassContent,NewsClassType,JpgImages from News_Class where NewsClassType=" + NewsClassTypeA + " order by NewsClassOrder Asc";
            return ExecuteSqlDs(sqlStr, tablename);
        }
        /// <summary>
        /// 该过程取第一个返回值
        /// </summary>
        /// <returns>返回过程第一个返回值</returns>
        public int AdminCountR(int MainAdminForumIdA, string MainAdminNameA)
        {
            // Counts the Main_Type_Admin rows that pair forum MainAdminForumIdA with the exact
            // name MainAdminNameA. The result is 0 when that name has no entry for that forum.
            string sqlStr = "select Count(MainAdminId) from Main_Type_Admin where MainAdminForumId=" + MainAdminForumIdA + " and MainAdminName='" + SqlText(MainAdminNameA)+"'";
            return ExecuteCount(sqlStr);
        }
        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int AddNewsList(string NewsTitleA, string NewsContentA, string NewsPubtimeA, int NewsSmallTypeA, int NewsBigTypeA, string NewsAuthorA)
        {
            int ReturnValue = 0;
            string prostr = "Insert into News_List(NewsTitle,NewsContent,NewsPubtime,NewsSmallType,NewsBigType,NewsAuthor)";
            // The values list must keep the same order as the column list above. The two type ids
            // go in unquoted, while title, content, publish time and author go in as quoted text
            // after SqlText.
            prostr = prostr + "values('" + SqlText(NewsTitleA) + "','" + SqlText(NewsContentA) + "','" + SqlText(NewsPubtimeA) + "'," + NewsSmallTypeA + "," + NewsBigTypeA + ",'" + SqlText(NewsAuthorA) + "')";
            ReturnValue = ExecuteSql(prostr);
            // Only a return of exactly 1 from ExecuteSql is reported as success. Any other value
            // ExecuteSql gives back is collapsed to 0, and the same mapping is used by every
            // writer below.
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int AddSiteLog(int LogAnnounceidA, int LogBoardidA, string LogToUserA, string LogAdminNameA, string LogContentA, string LogIpA)
        {
            int ReturnValue = 0;
            string prostr = "Insert into Site_Log(LogAnnounceid,LogBoardid,LogToUser,LogAdminName,LogContent,LogIp)";
            // The announcement and board ids are written unquoted. The target user, admin name,
            // content and IP are written as quoted text, in the same order as the column list.
            prostr = prostr + "values(" + LogAnnounceidA + "," + LogBoardidA + ",'" + SqlText(LogToUserA) + "','" + SqlText(LogAdminNameA) + "','" + SqlText(LogContentA) + "','" + SqlText(LogIpA) + "')";
            ReturnValue = ExecuteSql(prostr);
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int EditState(int ArticleIdA)
        {
            int ReturnValue = 0;
            // Sets ArticleState to the fixed value 1 for a single article. Unlike EditTop, it
            // leaves ArticleStateTop unchanged.
            string prostr = "update Article_List set ArticleState=1";
            prostr = prostr + " where  ArticleId=" + ArticleIdA + "";
            ReturnValue = ExecuteSql(prostr);
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }


        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int EditTop(int ArticleStateA, int ArticleIdA)
        {
            int ReturnValue = 0;
            // Writes the same ArticleStateA value into both ArticleState and ArticleStateTop.
            // Because ArticleRepeater sorts on ArticleStateTop, this value also decides where the
            // topic appears in its board's listing.
            string prostr = "update Article_List set ArticleState=" + ArticleStateA + ",ArticleStateTop=" + ArticleStateA + "";
            prostr = prostr + " where  ArticleId=" + ArticleIdA + "";
            ReturnValue = ExecuteSql(prostr);
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int DelArticle(int ArticleIdIdA)
        {
            int ReturnValue = 0;
            // With a topic's id, this one statement removes the topic and every reply whose
            // ArticleParent points to it. With a reply's id, it removes that reply and any row
            // whose ArticleParent equals that id.
            string prostr = "Delete from Article_List where ArticleId=" + ArticleIdIdA + " or ArticleParent=" + ArticleIdIdA + "";
            ReturnValue = ExecuteSql(prostr);
            // This method uses the same exact-1 test as the other writers, even though this one
            // statement can match a topic together with its replies.
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int EditBBSUser(int UserLockA, string UserCountA)
        {
            int ReturnValue = 0;
            // UserLockA is written as given, with no range check. One fixed account name is
            // excluded by the <> condition, so for that account no row matches and the method
            // returns 0.
            string prostr = "update User_Infor set UserLock=" + UserLockA + "  where UserCount='" + SqlText(UserCountA) + "' and UserCount<>'青山客' ";
            ReturnValue = ExecuteSql(prostr);
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns>
        public DataSet UserDet(string tablename, string UserCountA)
        {
            // Returns only the UserLock column for the exact account name. An unknown name gives
            // an empty table.
            string sqlStr = "select UserLock from User_Infor where UserCount='" + SqlText(UserCountA) + "'";
            return ExecuteSqlDs(sqlStr, tablename);
        }
         /// <summary>
        /// 该过程取第一个返回值
        /// </summary>
        /// <returns>返回过程第一个返回值</returns>
        public int MessageUserCount(string UserCountA)
        {
            // Counts User_Infor rows with the exact account name. The result is 0 when the name is
            // unknown.
            string sqlStr = "select Count(UserId) from User_Infor where UserCount='" + SqlText(UserCountA) + "'";
            return ExecuteCount(sqlStr);
        }
        /// <returns>返回1或0 1:表示成功 0:表示操作失败</returns>
        public int AddMessage(string MessageSenderA, string MessageTakerA, string MessageTitleA, string MessageContentA)
        {
            int ReturnValue = 0;
            string prostr = "Insert into Site_Message(MessageSender,MessageTaker,MessageTitle,MessageContent)";
            // Sender, recipient, title and content all go in as quoted text, in the same order as
            // the column list. The recipient is not checked against User_Infor here.
            prostr = prostr + "values('" + SqlText(MessageSenderA) + "','" + SqlText(MessageTakerA) + "','" + SqlText(MessageTitleA) + "','" + SqlText(MessageContentA) + "')";
            ReturnValue = ExecuteSql(prostr);
            if (ReturnValue == 1)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <param name="tablename">过程返回结果集所指向的Datatable名</param>
        /// <returns>以Dataset形式返回过程结果</returns> 
        public DataSet ArticleSearchRepeater(string tablename, int repeatestr1, int repeatestr2, int boardA, int typeA, string titleA, string authorA, string yeardateA)
        {
            // The three strings pass through SqlText once, before any comparison. Every branch
            // below therefore uses the doubled text, and a null argument stays null, which never
            // equals "".
            titleA = SqlText(titleA);
            authorA = SqlText(authorA);
            yeardateA = SqlText(yeardateA);
            string sqlStr = "";
            // Chooses among three shapes. If only the title text is given, the search is by text.
            // If the title is empty, the search is by author alone, whether or not an author is
            // given. If neither test is true, both filters apply. Example: titleA null and authorA
            // "bob" fails both empty tests, so the combined branch runs with like '%%', which
            // matches any non-null text.
            if (titleA == "" || authorA == "")
            {
                // Title-only search, with no author condition.
                if (titleA != "" && authorA == "")
                {
                    // boardA 0 searches every board. Any other value restricts the search to rows
                    // whose ArticleType equals boardA.
                    if (boardA == 0)
                    {
                        // typeA 0 matches the text against the topic title (ArticleMotif). Any
                        // other value matches it against the body (ArticleContent).
                        if (typeA == 0)
                        {
                            // yeardateA "0" turns the year filter off. Any other value, including
                            // an empty string, is compared with year(ArticleDateOrder) as a quoted
                            // literal.
                            if (yeardateA == "0")
                            {
                                // top 300 limits every search query, newest first, before
                                // ExecuteSqlDsReapter sees any rows. The matching count method has
                                // no such limit.
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' order by ArticleDateOrder desc";

                            }
                            else
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";
                            }
                        }
                        else
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' order by ArticleDateOrder desc";

                            }
                            else
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                            }
                        }
                    }
                    else
                    {
                        if (typeA == 0)
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' order by ArticleDateOrder desc";

                            }
                            else
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                            }
                        }
                        else
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' order by ArticleDateOrder desc";

                            }
                            else
                            {
                                sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                            }
                        }
                    }
                }
                else
                {
                    // Reached when titleA is empty. The author must match exactly, and typeA plays
                    // no part because no text is searched. If authorA is also empty, the condition
                    // becomes ArticleAuthor='', which matches only rows whose author is stored as
                    // an empty string.
                    if (boardA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";
                        }
                    }
                }
            }
            else
            {
                // Reached when neither string equals "", which includes null arguments. Both the
                // text filter and the exact author filter apply, with the same board, type and
                // year choices as the title-only branch.
                if (boardA == 0)
                {
                    if (typeA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                        }
                    }
                }
                else
                {
                    if (typeA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' order by ArticleDateOrder desc";

                        }
                        else
                        {
                            sqlStr = "Select top 300 ArticleId,ArticleMotif,ArticleAuthor,ArticleVisited,ArticleReplyNum,ArticleReplyName,ArticleState,ArticleDateOrder,ArticleType from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' order by ArticleDateOrder desc";

                        }
                    }
                }
            }
            // Every path above assigns sqlStr, so the query passed to ExecuteSqlDsReapter is never
            // the initial empty string.
            return ExecuteSqlDsReapter(sqlStr, repeatestr1, repeatestr2, tablename);
        }
        /// <summary>
        /// 该过程取第一个返回值
        /// </summary>
        /// <returns>返回过程第一个返回值</returns>
        public int ArticleSearchCount(int boardA, int typeA, string titleA, string authorA, string yeardateA)
        {
            // Repeats ArticleSearchRepeater's SqlText step and branch tree exactly, so each count
            // matches that search's filter. The count has no top 300 limit, so it can exceed the
            // number of rows the search returns.
            titleA = SqlText(titleA);
            authorA = SqlText(authorA);
            yeardateA = SqlText(yeardateA);
            string sqlStr = "";
            // Uses the same three-way split on titleA and authorA as the search method.
            if (titleA == "" || authorA == "")
            {
                if (titleA != "" && authorA == "")
                {
                    if (boardA == 0)
                    {
                        if (typeA == 0)
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' ";

                            }
                            else
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' ";

                            }
                        }
                        else
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' ";

                            }
                            else
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' ";

                            }
                        }
                    }
                    else
                    {
                        if (typeA == 0)
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' ";

                            }
                            else
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' ";

                            }
                        }
                        else
                        {
                            if (yeardateA == "0")
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' ";

                            }
                            else
                            {
                                sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and year(ArticleDateOrder)='" + yeardateA + "' ";

                            }
                        }
                    }
                }
                else
                {

                    // Author-only count. typeA is ignored here, as in the search's author-only
                    // branch.
                    if (boardA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleAuthor='" + authorA + "'";

                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";
                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleAuthor='" + authorA + "' ";

                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";
                        }
                    }
                }
            }
            else
            {
                // Both filters apply here, and null arguments also arrive in this branch.
                if (boardA == 0)
                {
                    if (typeA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' ";
                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";

                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' ";

                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0  and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";

                        }
                    }
                }
                else
                {
                    if (typeA == 0)
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' ";

                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleMotif like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";

                        }
                    }
                    else
                    {
                        if (yeardateA == "0")
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' ";

                        }
                        else
                        {
                            sqlStr = "Select Count(ArticleId) from Article_List where ArticleParent=0 and ArticleType=" + boardA + " and ArticleContent like '%" + titleA + "%' and ArticleAuthor='" + authorA + "' and year(ArticleDateOrder)='" + yeardateA + "' ";

                        }
                    }
                }
            }
            // Passes whichever count statement the branch tree built to ExecuteCount.
            return ExecuteCount(sqlStr);
        }
        /// <summary>
        /// Adds 5 to the named user's UserPost. If no account has that name, no row changes.
        /// </summary>
        public int UserPostAdd(string username)
        {
            string sqlStr = "Update User_Infor set UserPost=UserPost+5 where UserCount='" + SqlText(username) + "'";
            return ExecScalar(sqlStr);
        }
        public int UserPostDel(string username)
        {
            // Subtracts 6. The update sets no lower limit, so repeated calls can take UserPost
            // below zero.
            string sqlStr = "Update User_Infor set UserPost=UserPost-6 where UserCount='" + SqlText(username) + "'";
            return ExecScalar(sqlStr);
        }
        public int UserPostDelR(string username)
        {
            // Subtracts 3 from the named user's UserPost. Like UserPostDel, it sets no lower
            // limit.
            string sqlStr = "Update User_Infor set UserPost=UserPost-3 where UserCount='" + SqlText(username) + "'";
            return ExecScalar(sqlStr);
        }
    }
}
