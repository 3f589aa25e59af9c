/*
 * Drives the bulletin board pages end to end through Browser against the shared Site, and checks
 * both the rendered HTML and the stored rows. Users are made through the real register form.
 * Boards and topics are inserted straight into the database with Site.Shared.Sql, each returning
 * the new id read back with last_insert_rowid. Every test shares one database for the whole run
 * and nothing is cleaned up, so Unique keeps names apart and assertions look only at rows the test
 * made itself.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The board front: register, log in, board index, topic list, read, post, reply, edit, search, notices.</summary>
public class BoardTests
{
	/// <summary>
	/// Path prefix of the board pages, relative to the site root that each Browser uses as its base
	/// address.
	/// </summary>
	const string B = "Cymevio/websource/bbs/";
	/// <summary>
	/// Counter shared by every caller in the process; Interlocked keeps each increment distinct.
	/// </summary>
	static int seq;

	/// <summary>
	/// Joins the prefix, the next counter value and the last five digits of the tick count. For
	/// example, Unique("reg") at counter 3 and tick 1234567 gives "reg3x34567".
	/// </summary>
	public static string Unique(string prefix) => prefix + Interlocked.Increment(ref seq) + "x" + Environment.TickCount64 % 100000;

	/// <summary>Registers a user on the register page; the browser keeps the jusername cookie it sets.</summary>
	public static Browser Register(string name, string pw = "pw123")
	{
		// A fresh Browser for each user, so each keeps its own cookie jar and login.
		var b = new Browser();
		// The GET must come first: Post rebuilds the form from the last page's HTML, so the hidden
		// ASP.NET fields come from this response.
		b.Get(B + "reg.aspx");
		// Both password fields get the same value so the confirmation check passes.
		b.Post("Button1", ("AddUser1$username", name), ("AddUser1$password", pw), ("AddUser1$password1", pw), ("AddUser1$useremail", "u@example.com"));
		// Fails the calling test at once if the registration was refused, for instance for a name
		// already taken.
		Assert.Contains("注册成功", b.Html);
		return b;
	}

	/// <summary>Makes a board in the test's database; returns its MainId.</summary>
	public static string Board(string title, string managers = "") =>
		Site.Shared.Sql($"insert into Main_Type(MainTitle,MainContent,MainOrder,MainManager) values('{title}','说明',5,'{managers}'); select last_insert_rowid();");

	/// <summary>
	/// Inserts a topic, or a reply when parent names another ArticleId. The content is the title
	/// plus a fixed suffix so tests can find it in a page. when sets ArticleDateOrder, which
	/// TopicListIsPagedNewestFirst varies to fix the list order.
	/// </summary>
	static string Topic(string board, string title, string author, string parent = "0", string when = "2026-01-01 10:00:00") =>
		Site.Shared.Sql($"insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType,ArticleParent,ArticleDateOrder) values('{title}','{title}的内容','{author}',{board},{parent},'{when}'); select last_insert_rowid();");

	/// <summary>
	/// Reads a cookie that the site set in this browser's jar for the site URL, URL-decoded. An
	/// absent cookie gives an empty string, so a test can assert it was never set.
	/// </summary>
	static string Cookie(Browser b, string name) => WebUtility.UrlDecode(b.Cookies.GetCookies(new Uri(Site.Shared.Url))[name]?.Value ?? "");

	[Fact]
	public void RegisterRefusesTakenName()
	{
		var name = Unique("reg");
		var b = Register(name, "secret");
		// Register leaves the new user logged in, with the plain name in the jusername cookie.
		Assert.Equal(name, Cookie(b, "jusername"));
		// the password is kept as the middle 16 characters of its MD5
		Assert.Equal("5EF50BDFAEBA5BE9DABDC9804099A663".Substring(8, 16), Site.Shared.Sql($"select UserPassword from User_Infor where UserCount='{name}';"));

		// A second browser with no cookies tries the same name, so the refusal must come from the
		// user table and not from a session.
		var again = new Browser();
		again.Get(B + "reg.aspx");
		again.Post("Button1", ("AddUser1$username", name), ("AddUser1$password", "x1"), ("AddUser1$password1", "x1"), ("AddUser1$useremail", "v@example.com"));
		Assert.Contains("该用户已经存在", again.Html);
		// Still exactly one row: the refused attempt wrote nothing.
		Assert.Equal("1", Site.Shared.Sql($"select count(*) from User_Infor where UserCount='{name}';"));

		// the QQ number may be left empty
		again.Get(B + "reg.aspx");
		// A new name, the taken one plus q, posted with an explicitly empty QQ field; the site
		// stores 0 for it in UserOicq.
		again.Post("Button1", ("AddUser1$username", name + "q"), ("AddUser1$password", "x1"), ("AddUser1$password1", "x1"), ("AddUser1$useremail", "v@example.com"), ("AddUser1$useroicq", ""));
		Assert.Contains("注册成功", again.Html);
		Assert.Equal("0", Site.Shared.Sql($"select UserOicq from User_Infor where UserCount='{name}q';"));
	}

	[Fact]
	public void LoginFromLoginPageAndHeaderShowsUnreadMessages()
	{
		var name = Unique("login");
		Register(name, "pw9");
		// UserLevel 2 lets juserpower be checked after login, and one message addressed to the
		// user gives the header something to count.
		Site.Shared.Sql($"update User_Infor set UserLevel=2 where UserCount='{name}'; insert into Site_Message(MessageSender,MessageTaker,MessageTitle,MessageContent) values('x','{name}','hi','hello');");

		var b = new Browser();
		b.Get(B + "login.aspx");
		// A wrong password lands on logine.aspx and sets no name cookie.
		b.Post("UserLogin1$LoginHavier", ("UserLogin1$username", name), ("UserLogin1$password", "wrong"));
		Assert.EndsWith("logine.aspx", b.Page.AbsolutePath);
		Assert.Equal("", Cookie(b, "jusername"));
		b.Get(B + "login.aspx");
		// The right password, with CookieDate 30 posted alongside it.
		b.Post("UserLogin1$LoginHavier", ("UserLogin1$username", name), ("UserLogin1$password", "pw9"), ("UserLogin1$CookieDate", "30"));
		Assert.EndsWith("logininfor.aspx", b.Page.AbsolutePath);
		Assert.Equal(name, Cookie(b, "jusername"));
		Assert.Equal("2", Cookie(b, "juserpower"));
		// The page after login shows a count of one new message and a link to the inbox page.
		Assert.Contains("[您有<B>1</B>条新的短消息]", b.Html);
		Assert.Contains("userboard_message.aspx", b.Html);

		// A separate browser logs in through the header form on the board index instead of the
		// login page.
		var h = new Browser();
		h.Get(B + "index.aspx");
		h.Post("Indexhead1$LoginHavier", ("Indexhead1$username", name), ("Indexhead1$password", "pw9"));
		Assert.EndsWith("logininfor.aspx", h.Page.AbsolutePath);
		Assert.Equal(name, Cookie(h, "jusername"));
		// Once logged in, the header shows the name in its label and no longer renders its login
		// button.
		Assert.Contains("id=\"Indexhead1_lusername\">" + name + "<", h.Html);
		Assert.DoesNotContain("Indexhead1_LoginHavier", h.Html);
	}

	[Fact]
	public void BoardIndexShowsTopicAndReplyCountsAndModerators()
	{
		var title = Unique("板块");
		// One moderator name holds HTML and URL special characters, to check that it is encoded in
		// both the link and the text.
		var id = Board(title, "modA,modB,a<b>&c");
		var t = Topic(id, "t1", "someone");
		Topic(id, "t2", "someone");
		// One reply under t, so the board counts two topics and one reply.
		Topic(id, "r1", "someone", t);
		// A board with no topics and no moderators, for the all-zero row.
		var empty = Board(Unique("空板"));

		var b = new Browser();
		// The site root's index page must link to the board index.
		b.Get("index.aspx");
		Assert.Contains("Cymevio/websource/bbs/index.aspx", b.Html);
		b.Get(B + "index.aspx");
		// Captures the topic count, the reply count and the moderator cell that follow this
		// board's title link in its row. Singleline lets .*? cross line breaks.
		var row = Regex.Match(b.Html, $"maintable.aspx\\?id={id}'>{title}</a>.*?<td>(\\d+)</td><td>(\\d+)</td><td>(.*?)</td>", RegexOptions.Singleline);
		Assert.Equal("2", row.Groups[1].Value);
		Assert.Equal("1", row.Groups[2].Value);
		Assert.Contains("message_send.aspx?name=modA", row.Groups[3].Value);
		Assert.Contains("message_send.aspx?name=modB", row.Groups[3].Value);
		// The odd name is percent-encoded with lowercase hex in the query and HTML-encoded in the
		// link text.
		Assert.Contains("message_send.aspx?name=a%3cb%3e%26c\" target=\"_blank\">a&lt;b&gt;&amp;c</a>", row.Groups[3].Value);
		// Whitespace is collapsed first so the three cells match across the page's line breaks. An
		// empty board shows 0, 0 and the no-moderator text.
		Assert.Matches($"maintable.aspx\\?id={empty}'>.*?<td>0</td><td>0</td><td>暂无版主</td>", Regex.Replace(b.Html, "\\s+", " "));
	}

	[Fact]
	public void TopicListIsPagedNewestFirst()
	{
		var id = Board(Unique("列表"));
		// Eleven topics dated on days 1 to 11. With ten a page and newest first, topics 11 down to
		// 2 fill page 1 and topic 1 is alone on page 2.
		for (int i = 1; i <= 11; i++)
			Topic(id, "主题" + i + "号", "someone", "0", $"2026-01-{i:00} 10:00:00");
		// The newest topic gets an author and a last replier with special characters, to check
		// that both are encoded in the list.
		Site.Shared.Sql($"update Article_List set ArticleAuthor='a<b>&c',ArticleReplyName='a<b>&c' where ArticleType={id} and ArticleMotif='主题11号';");
		var b = new Browser();
		b.Get(B + "maintable.aspx?id=" + id);
		Assert.Contains("<a href='message_send.aspx?name=a%3cb%3e%26c' target='_blank'>a&lt;b&gt;&amp;c</a>", b.Html);
		Assert.DoesNotContain("a<b>", b.Html);
		Assert.Contains("记录总数：<b>11</b> 总页数：<b>2</b>", b.Html);
		Assert.Contains("主题11号", b.Html);
		Assert.Contains("主题2号", b.Html);
		// The trailing '<' stops topic 1's title from matching as the start of topics 10 and 11.
		Assert.DoesNotContain("主题1号<", b.Html);
		// Newest first: topic 11 comes before topic 10 in the page.
		Assert.True(b.Html.IndexOf("主题11号") < b.Html.IndexOf("主题10号"));
		// The pager is a link, so Post finds its __doPostBack target; the page number travels in
		// __EVENTARGUMENT.
		b.Post("AspNetPager1", ("__EVENTARGUMENT", "2"));
		Assert.Contains("主题1号<", b.Html);
		Assert.DoesNotContain("主题2号", b.Html);

		// A board with no topics shows the empty-list notice instead of rows.
		b.Get(B + "maintable.aspx?id=" + Board(Unique("空列表")));
		Assert.Contains("—该版块未添加任何记录—", b.Html);
	}

	[Fact]
	public void TopicShowsRepliesPagedAndCountsViews()
	{
		// The author name carries HTML characters, so every place the page shows it must encode
		// it.
		var name = Unique("a<b>&c");
		Register(name);
		// A signature in bracket markup, which the page renders as HTML bold.
		Site.Shared.Sql($"update User_Infor set UserSign='[b]签名[/b]' where UserCount='{name}';");
		var id = Board(Unique("阅读"));
		var t = Topic(id, "阅读主题", name);
		// Eleven replies; with ten a page, reply 11 is on page 2.
		for (int i = 1; i <= 11; i++)
			Topic(id, "回复" + i + "号", name, t);
		var b = new Browser();
		b.Get(B + $"article_det.aspx?id={id}&aid={t}");
		Assert.Contains("阅读主题的内容", b.Html);
		Assert.Contains("<b>签名</b>", b.Html);
		Assert.DoesNotContain("a<b>", b.Html);
		Assert.Contains("回复10号的内容", b.Html);
		Assert.DoesNotContain("回复11号的内容", b.Html);
		b.Post("AspNetPager1", ("__EVENTARGUMENT", "2"));
		Assert.Contains("回复11号的内容", b.Html);
		Assert.DoesNotContain("回复10号的内容", b.Html);
		// The GET and the pager postback each counted one view.
		Assert.Equal("2", Site.Shared.Sql($"select ArticleVisited from Article_List where ArticleId={t};"));

		// a deleted topic: a notice, no error
		var gone = Topic(id, "已删除", name);
		// Deleted straight from the table, so the id is known but has no row.
		Site.Shared.Sql($"delete from Article_List where ArticleId={gone};");
		b.Get(B + $"article_det.aspx?id={id}&aid={gone}");
		// Reading it redirects to the error page with errorid 5.
		Assert.Equal("?errorid=5", b.Page.Query);
		Assert.Contains("操作失败", b.Html);
	}

	[Fact]
	public void PostTopicRefusesShortTitle()
	{
		var id = Board(Unique("发帖"));
		var anon = new Browser();
		// Without a login, the add page sends the browser to login.aspx.
		anon.Get(B + "add_article.aspx?id=" + id);
		Assert.EndsWith("login.aspx", anon.Page.AbsolutePath);

		var name = Unique("poster");
		var b = Register(name);
		b.Get(B + "maintable.aspx?id=" + id);
		// The new-topic button is an image button, so its click is posted as .x and .y
		// coordinates.
		b.Post("ImageButton1", ("Newtop1$ImageButton1.x", "1"), ("Newtop1$ImageButton1.y", "1"));
		Assert.EndsWith("add_article.aspx", b.Page.AbsolutePath);
		// A one-character title is refused and nothing is stored for the board.
		b.Post("Button1", ("Add_Article1$title", "短"), ("Add_Article1$Content", "足够长的内容"));
		Assert.Contains("请正确填写文章的标题和内容", b.Html);
		Assert.Equal("0", Site.Shared.Sql($"select count(*) from Article_List where ArticleType={id};"));

		b.Get(B + "add_article.aspx?id=" + id);
		// A title with markup and content with tags: the stored row shows the title HTML-encoded
		// once and the content as posted.
		b.Post("Button1", ("Add_Article1$title", "新主题<x>"), ("Add_Article1$Content", "<p>正文</p>"));
		var aid = Site.Shared.Sql($"select ArticleId from Article_List where ArticleType={id};");
		Assert.Equal($"新主题&lt;x&gt;|<p>正文</p>|{name}|0", Site.Shared.Sql($"select ArticleMotif,ArticleContent,ArticleAuthor,ArticleParent from Article_List where ArticleId={aid};"));
		Assert.Contains($"article_det.aspx?id={id}&amp;aid={aid}", b.Html);
		// After one topic UserPost reads 2, while ReplyUpdatesTopicAndRefusesShortContent finds 1
		// after one reply.
		Assert.Equal("2", Site.Shared.Sql($"select UserPost from User_Infor where UserCount='{name}';"));
		b.Get(B + "maintable.aspx?id=" + id);
		// The stored title is already encoded, and the list and read pages write it out as is, not
		// encoded a second time.
		Assert.Contains($"article_det.aspx?id={id}&aid={aid}'>新主题&lt;x&gt;</a>", b.Html);
		b.Get(B + $"article_det.aspx?id={id}&aid={aid}");
		Assert.Contains("_title\">新主题&lt;x&gt;</span>", b.Html);
	}

	[Fact]
	public void ReplyUpdatesTopicAndRefusesShortContent()
	{
		var id = Board(Unique("回复"));
		var name = Unique("replier");
		var b = Register(name);
		var t = Topic(id, "被回复", name);
		b.Get(B + $"article_det.aspx?id={id}&aid={t}");
		// The reply button on the read page, posted as an image click.
		b.Post("ImageButton2", ("Newtop1$ImageButton2.x", "1"), ("Newtop1$ImageButton2.y", "1"));
		Assert.EndsWith("reply_article.aspx", b.Page.AbsolutePath);
		// Two characters of content are refused.
		b.Post("Button1", ("Add_Article1$Content", "ab"));
		Assert.Contains("请正确填写回复的内容", b.Html);

		b.Get(B + $"reply_article.aspx?id={id}&aid={t}");
		// Content with a tag and a newline: it is stored with the tag encoded and the newline
		// turned into <br>.
		b.Post("Button1", ("Add_Article1$title", "Re"), ("Add_Article1$Content", "我同意<b>\n第二行"));
		Assert.Contains($"article_det.aspx?id={id}&amp;aid={t}", b.Html);
		Assert.Equal($"Re|我同意&lt;b&gt;<br>第二行|{id}", Site.Shared.Sql($"select ArticleMotif,ArticleContent,ArticleType from Article_List where ArticleParent={t};"));
		// The topic's reply count and last replier are updated by the reply.
		Assert.Equal($"1|{name}", Site.Shared.Sql($"select ArticleReplyNum,ArticleReplyName from Article_List where ArticleId={t};"));
		Assert.Equal("1", Site.Shared.Sql($"select UserPost from User_Infor where UserCount='{name}';"));
		b.Get(B + $"article_det.aspx?id={id}&aid={t}");
		Assert.Contains("我同意&lt;b&gt;<br>第二行", b.Html);
	}

	[Fact]
	public void EditOwnPostOrAsModeratorOnly()
	{
		var id = Board(Unique("编辑"));
		var owner = Unique("owner");
		var b = Register(owner);
		b.Get(B + "add_article.aspx?id=" + id);
		// The ampersand in the title is stored as &amp; once, and later edits must not encode it
		// again.
		b.Post("Button1", ("Add_Article1$title", "A&B 标题"), ("Add_Article1$Content", "原来的内容"));
		var aid = Site.Shared.Sql($"select ArticleId from Article_List where ArticleType={id};");
		// A reply by the same owner, used for the short-content refusal and then for editing a
		// deleted post.
		var r = Topic(id, "回复", owner, aid);

		b.Get(B + $"article_det.aspx?id={id}&aid={aid}");
		Assert.Contains($"article_edit.aspx?id={id}&amp;aid={aid}", b.Html);
		b.Get(B + $"article_edit.aspx?id={id}&aid={aid}");
		// Only the content is changed; the title goes back as the edit form shows it.
		b.Post("Button1", ("Add_Article1$Content", "改过的内容"));
		Assert.Contains("修改成功", b.Html);
		// the stored title keeps one encoding however often it is edited
		Assert.Equal("A&amp;B 标题|改过的内容", Site.Shared.Sql($"select ArticleMotif,ArticleContent from Article_List where ArticleId={aid};"));
		// Editing the reply down to one character is refused.
		b.Get(B + $"article_edit.aspx?id={id}&aid={r}");
		b.Post("Button1", ("Add_Article1$Content", "x"));
		Assert.Contains("请正确填写文章的内容", b.Html);

		// A logged-in user who neither wrote the post nor moderates the board is sent to errorid
		// 1.
		var stranger = Register(Unique("stranger"));
		stranger.Get(B + $"article_edit.aspx?id={id}&aid={aid}");
		Assert.Equal("/" + B + "error_infor.aspx", stranger.Page.AbsolutePath);
		Assert.Equal("?errorid=1", stranger.Page.Query);

		var mod = Unique("mod");
		var m = Register(mod);
		// This row makes the user a moderator of the board, which lets them change another user's
		// title and content.
		Site.Shared.Sql($"insert into Main_Type_Admin(MainAdminForumId,MainAdminForumName,MainAdminName) values({id},'x','{mod}');");
		m.Get(B + $"article_edit.aspx?id={id}&aid={aid}");
		m.Post("Button1", ("Add_Article1$title", "版主改的标题"), ("Add_Article1$Content", "版主改的内容"));
		Assert.Equal("版主改的标题|版主改的内容", Site.Shared.Sql($"select ArticleMotif,ArticleContent from Article_List where ArticleId={aid};"));
		// Once the reply is deleted, editing it gives errorid 5, as reading a deleted topic does.
		Site.Shared.Sql($"delete from Article_List where ArticleId={r};");
		b.Get(B + $"article_edit.aspx?id={id}&aid={r}");
		Assert.Equal("?errorid=5", b.Page.Query);
	}

	[Fact]
	public void SearchByTitleAuthorAndQuickSearch()
	{
		var word = Unique("关键");
		var author = Unique("writer");
		var id = Board(Unique("搜索"));
		// One topic dated now and one dated 2020, so a search limited to the current year keeps
		// only the first.
		Topic(id, word + "甲", author, "0", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		Topic(id, "另一个", author, "0", "2020-05-05 10:00:00");
		var b = Register(Unique("searcher"));

		b.Get(B + "bbs_search.aspx");
		// Searching with neither a keyword nor an author is refused.
		b.Post("Bbs_search1$Button1");
		Assert.Contains("请输入搜索关键字或者作者名称", b.Html);

		b.Get(B + "bbs_search.aspx");
		// The board dropdown lists the new board, keyed by its id.
		Assert.Contains($"<option value=\"{id}\">", b.Html);
		b.Post("Bbs_search1$Button1", ("Bbs_search1$title", word));
		Assert.EndsWith("bbs_search_result.aspx", b.Page.AbsolutePath);
		Assert.Contains(word + "甲</a>", b.Html);
		Assert.DoesNotContain("另一个", b.Html);

		b.Get(B + "bbs_search.aspx");
		// Searching by author finds both topics.
		b.Post("Bbs_search1$Button1", ("Bbs_search1$author", author));
		Assert.Contains(word + "甲</a>", b.Html);
		Assert.Contains("另一个</a>", b.Html);
		b.Get(B + "bbs_search.aspx");
		// Adding the current year drops the 2020 topic.
		b.Post("Bbs_search1$Button1", ("Bbs_search1$author", author), ("Bbs_search1$dateyear", DateTime.Now.Year.ToString()));
		Assert.Contains(word + "甲</a>", b.Html);
		Assert.DoesNotContain("另一个", b.Html);

		b.Get(B + "index.aspx");
		// The quick search box on the board index leads to the same result page; the unique
		// keyword matches exactly one record.
		b.Post("Filedel1$ButtonSearch", ("Filedel1$searchfield", word));
		Assert.EndsWith("bbs_search_result.aspx", b.Page.AbsolutePath);
		Assert.Contains(word + "甲</a>", b.Html);
		Assert.Contains("记录总数：<b>1</b>", b.Html);
	}

	[Fact]
	public void ErrorNoticesLockedUserAndHelp()
	{
		var name = Unique("locked");
		var b = Register(name);
		// UserLock 1 locks the account, and adding a topic then redirects to errorid 2.
		Site.Shared.Sql($"update User_Infor set UserLock=1 where UserCount='{name}';");
		var id = Board(Unique("锁定"));
		b.Get(B + "add_article.aspx?id=" + id);
		Assert.Equal("?errorid=2", b.Page.Query);
		Assert.Contains("您的帐号已被锁定", b.Html);
		// Each error id shows only its own message.
		Assert.DoesNotContain("您没有管理该帖子的权限", b.Html);
		b.Get(B + "error_infor.aspx?errorid=4");
		Assert.Contains("这不是您的信息或文件", b.Html);
		Assert.DoesNotContain("您的帐号已被锁定", b.Html);
		// The help page renders its table and the help for bracket tags.
		b.Get(B + "bbshelp.aspx");
		Assert.Contains("Bbshelp1_Table4", b.Html);
		Assert.Contains("[quote]", b.Html);
	}
}
