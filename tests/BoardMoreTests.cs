/*
 * Drives the public board pages under `B`: the moderator tools (article1 archive, article2 pin,
 * article3 delete, article4 lock), private messages, the user centre, uploads and the
 * forgotten-password mail. `Moderated` builds the shared fixture: a board, and an author with one
 * topic there. It also makes a moderator with level 2 and a `Main_Type_Admin` row, then logs that
 * moderator in. Refusals show up as queries such as "?errorid=1", and changes are read back
 * through `Site.Shared.Sql` or from mail captured in `Site.Shared.Mail`.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The board, second part: moderator tools, private messages, user centre, uploads, forgotten password.</summary>
public class BoardMoreTests
{
	const string B = "Cymevio/websource/bbs/";

	/// <summary>
	/// Posts the login control's button with its prefixed field names. Tests call `Login(name)`
	/// right after `BoardTests.Register(name)` and rely on the default password.
	/// </summary>
	public static Browser Login(string name, string pw = "pw123")
	{
		var b = new Browser();
		b.Get(B + "login.aspx");
		b.Post("UserLogin1$LoginHavier", ("UserLogin1$username", name), ("UserLogin1$password", pw));
		return b;
	}

	/// <summary>
	/// Parent "0" makes a topic and a topic id makes a reply. Title and content embed the parent,
	/// so a topic is "标题0"/"内容0", and the new id is returned.
	/// </summary>
	static string Topic(string board, string author, string parent = "0") =>
		Site.Shared.Sql($"insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType,ArticleParent) values('标题{parent}','内容{parent}','{author}',{board},{parent}); select last_insert_rowid();");

	/// <summary>A board, a registered author with a topic there, and a moderator of the board logged in (juserpower 2).</summary>
	static (string board, string author, string topic, Browser mod) Moderated()
	{
		var board = BoardTests.Board(BoardTests.Unique("管理"));
		var author = BoardTests.Unique("author");
		BoardTests.Register(author);
		var mod = BoardTests.Unique("mod");
		BoardTests.Register(mod);
		// Level 2 alone is not enough: the `Main_Type_Admin` row ties this moderator to the board,
		// as the other-moderator check relies on.
		Site.Shared.Sql($"update User_Infor set UserLevel=2 where UserCount='{mod}'; insert into Main_Type_Admin(MainAdminForumId,MainAdminForumName,MainAdminName) values({board},'x','{mod}');");
		return (board, author, Topic(board, author), Login(mod));
	}

	static string UserPost(string name) => Site.Shared.Sql($"select UserPost from User_Infor where UserCount='{name}';");

	[Fact]
	public void ModeratorArchivesTopicIntoNewsOthersAreRefused()
	{
		var (board, author, topic, m) = Moderated();
		m.Get(B + $"article_det.aspx?id={board}&aid={topic}");
		// Only the board's moderator sees the archive tool link on the topic page.
		Assert.Contains($"article1.aspx?id={board}&amp;aid={topic}", m.Html);

		var user = BoardTests.Register(BoardTests.Unique("plain"));
		user.Get(B + $"article1.aspx?id={board}&aid={topic}");
		// A plain member is sent to the login page.
		Assert.EndsWith("login.aspx", user.Page.AbsolutePath);
		var other = BoardTests.Unique("othermod");
		BoardTests.Register(other);
		Site.Shared.Sql($"update User_Infor set UserLevel=2 where UserCount='{other}';");
		var o = Login(other);
		o.Get(B + $"article1.aspx?id={board}&aid={topic}");
		// A level-2 member who does not moderate this board gets errorid 1.
		Assert.Equal("?errorid=1", o.Page.Query);

		m.Get(B + $"article1.aspx?id={board}&aid={topic}");
		m.Post("Button1", ("reason", "存档理由"));
		// Archiving without a news section is refused.
		Assert.Contains("存档栏目需要选择", m.Html);
		// Any news class under big type 46 serves as the archive section.
		var type = Site.Shared.Sql("select NewsClassId from News_Class where NewsClassType=46 limit 1;");
		m.Get(B + $"article1.aspx?id={board}&aid={topic}");
		m.Post("Button1", ("smalltype", type), ("reason", "好文章"));
		Assert.Contains($"maintable.aspx?id={board}", m.Html);
		// The topic's title and content become a news row under the chosen section and big type
		// 46.
		Assert.Equal($"标题0|内容0|{type}|46", Site.Shared.Sql($"select NewsTitle,NewsContent,NewsSmallType,NewsBigType from News_List where NewsAuthor='{author}';"));
		// State 1 marks the topic archived.
		Assert.Equal("1", Site.Shared.Sql($"select ArticleState from Article_List where ArticleId={topic};"));
		Assert.Equal("[文章存档管理]好文章", Site.Shared.Sql($"select LogContent from Site_Log where LogAnnounceid={topic};"));
		// After the archive, the author's post count is expected to be 5.
		Assert.Equal("5", UserPost(author));
	}

	[Fact]
	public void ModeratorPinsTopicToTheTopOfItsBoard()
	{
		var (board, author, topic, m) = Moderated();
		// Inserted later, this topic would normally list above the pinned one.
		var newer = Topic(board, author);
		m.Get(B + $"article2.aspx?id={board}&aid={topic}");
		m.Post("Button1", ("iftop", "2"), ("reason", "置顶"));
		Assert.Equal("2|2", Site.Shared.Sql($"select ArticleState,ArticleStateTop from Article_List where ArticleId={topic};"));
		Assert.Equal("[文章置顶管理]置顶", Site.Shared.Sql($"select LogContent from Site_Log where LogAnnounceid={topic};"));
		var list = new Browser();
		list.Get(B + "maintable.aspx?id=" + board);
		// The pinned topic's link comes before the newer one's in the board list.
		Assert.True(list.Html.IndexOf("aid=" + topic + "'") < list.Html.IndexOf("aid=" + newer + "'"));
		Assert.Contains("[置顶]", list.Html);
	}

	[Fact]
	public void ModeratorDeletesReplyThenTopicWithItsReplies()
	{
		var (board, author, topic, m) = Moderated();
		// A starting count of 20 makes the deductions visible.
		Site.Shared.Sql($"update User_Infor set UserPost=20 where UserCount='{author}';");
		var r1 = Topic(board, author, topic);
		Topic(board, author, topic);
		m.Get(B + $"article3.aspx?id={board}&aid={r1}");
		// A one-character reason is refused, and the reply survives.
		m.Post("Button1", ("reason", "x"));
		Assert.Contains("操作理由不能为空", m.Html);
		m.Get(B + $"article3.aspx?id={board}&aid={r1}");
		m.Post("Button1", ("reason", "灌水"));
		Assert.Equal("0", Site.Shared.Sql($"select count(*) from Article_List where ArticleId={r1};"));
		// Deleting the reply costs the author 3 posts: 20 → 17.
		Assert.Equal("17", UserPost(author));
		Assert.Contains($"article_det.aspx?id={board}&amp;aid={topic}", m.Html);

		m.Get(B + $"article3.aspx?id={board}&aid={topic}");
		// The delete page warns that a topic's replies go with it.
		Assert.Contains("该文章对应的回复也将删除", m.Html);
		m.Post("Button1", ("reason", "违规"));
		Assert.Equal("0", Site.Shared.Sql($"select count(*) from Article_List where ArticleType={board};"));
		// The topic and its one remaining reply cost 3 each: 17 → 11.
		Assert.Equal("11", UserPost(author));
		// One log row per delete, in `LogId` order, joined by newlines.
		Assert.Equal("[文章删除]灌水\n[文章删除]违规", Site.Shared.Sql($"select LogContent from Site_Log where LogBoardid={board} order by LogId;"));
	}

	[Fact]
	public void ModeratorLocksAuthorWhoIsThenRefusedAPost()
	{
		var (board, author, topic, m) = Moderated();
		m.Get(B + $"article4.aspx?id={board}&aid={topic}");
		m.Post("Button1", ("iflock", "1"), ("reason", "乱发"));
		Assert.Equal("1", Site.Shared.Sql($"select UserLock from User_Infor where UserCount='{author}';"));
		Assert.Equal("[用户屏蔽]乱发", Site.Shared.Sql($"select LogContent from Site_Log where LogBoardid={board};"));
		var a = Login(author);
		a.Get(B + "add_article.aspx?id=" + board);
		// A locked author is refused the new-topic page with errorid 2.
		Assert.Equal("?errorid=2", a.Page.Query);

		m.Get(B + $"article4.aspx?id={board}&aid={topic}");
		// The lock page shows the stored lock as checked.
		Assert.Matches("checked=\"checked\"[^>]*value=\"1\"|value=\"1\"[^>]*checked", m.Html);
		m.Post("Button1", ("iflock", "0"), ("reason", "解除"));
		a.Get(B + "add_article.aspx?id=" + board);
		// After unlocking, the author reaches the new-topic page again.
		Assert.EndsWith("add_article.aspx", a.Page.AbsolutePath);

		// a moderator taken off the board while the tool pages are open is refused when posting them
		var open = new[] { "article1", "article2", "article4", "article3" }.Select(p => { m.Get(B + $"{p}.aspx?id={board}&aid={topic}"); return (m.Html, m.Page); }).ToList();
		Site.Shared.Sql($"delete from Main_Type_Admin where MainAdminForumId={board};");
		foreach (var (html, page) in open)
		{
			(m.Html, m.Page) = (html, page);
			// Posts every field any of the tools reads, so each refusal comes from the moderator
			// check, not a missing field.
			m.Post("Button1", ("smalltype", Site.Shared.Sql("select NewsClassId from News_Class where NewsClassType=46 limit 1;")), ("iftop", "2"), ("iflock", "1"), ("reason", "已不是版主"));
			Assert.Equal("?errorid=1", m.Page.Query);
		}
		// Nothing changed: state and pin are 0, the author is unlocked, and only the lock and
		// unlock log rows exist.
		Assert.Equal("0|0|0|2", Site.Shared.Sql($"select ArticleState,ArticleStateTop,(select UserLock from User_Infor where UserCount='{author}'),(select count(*) from Site_Log where LogBoardid={board}) from Article_List where ArticleId={topic};"));
	}

	[Fact]
	public void MessageSentShownUnreadReadAndDeletedByTakerOnly()
	{
		var sender = BoardTests.Unique("sender");
		var taker = BoardTests.Unique("taker");
		var s = BoardTests.Register(sender);
		BoardTests.Register(taker);
		s.Get(B + "message_send.aspx?name=" + BoardTests.Unique("nobody"));
		s.Post("Button1", ("title", "你好"), ("content", "内容"));
		// An unknown recipient gives errorid 3.
		Assert.Equal("?errorid=3", s.Page.Query);
		s.Get(B + "message_send.aspx?name=" + taker);
		// The title holds markup characters and the content a [b] tag, to check how each is
		// rendered.
		s.Post("Button1", ("title", "你好<b>&c"), ("content", "[b]粗体[/b]消息"));
		Assert.Contains("短消息已发送", s.Html);
		var id = Site.Shared.Sql($"select MessageId from Site_Message where MessageTaker='{taker}' and MessageSender='{sender}';");

		var t = Login(taker);
		// The page after login shows the count of unread messages.
		Assert.Contains("[您有<B>1</B>条新的短消息]", t.Html);
		t.Get(B + "userboard_message.aspx");
		Assert.Contains("[未读]", t.Html);
		// The inbox marks the message unread and shows the title encoded.
		Assert.Contains($"message_detail.aspx?id={id}'>你好&lt;b&gt;&amp;c</a>", t.Html);
		s.Get(B + "message_detail.aspx?id=" + id);
		// Only the taker may read a message; the sender gets errorid 4.
		Assert.Equal("?errorid=4", s.Page.Query);
		t.Get(B + "message_detail.aspx?id=" + id);
		// The [b] tag is rendered as bold markup.
		Assert.Contains("<b>粗体</b>消息", t.Html);
		Assert.Contains(">你好&lt;b&gt;&amp;c<", t.Html);
		Assert.Contains(sender, t.Html);
		t.Get(B + "userboard_message.aspx");
		// Opening the message marks it read and clears the new-message notice.
		Assert.Contains("[已读]", t.Html);
		Assert.DoesNotContain("条新的短消息", t.Html);

		s.Get(B + "message_del.aspx?id=" + id);
		// The sender cannot delete it either.
		Assert.Equal("?errorid=4", s.Page.Query);
		t.Get(B + "message_del.aspx?id=" + id);
		Assert.Contains("短消息已删除", t.Html);
		t.Get(B + "message_del.aspx?id=" + id);
		// Once deleted, deleting or opening it again gives errorid 4.
		Assert.Equal("?errorid=4", t.Page.Query);
		t.Get(B + "message_detail.aspx?id=" + id);
		Assert.Equal("?errorid=4", t.Page.Query);
		t.Get(B + "userboard_message.aspx");
		Assert.Contains("—您的收件箱中没有短消息—", t.Html);
	}

	[Fact]
	public void MyTopicsListsOnlyOwnTopics()
	{
		var board = BoardTests.Board(BoardTests.Unique("我的"));
		var name = BoardTests.Unique("mine");
		var b = BoardTests.Register(name);
		b.Get(B + "userboard_article.aspx");
		Assert.Contains("—您没有发表任何文章—", b.Html);
		var t = Topic(board, name);
		Topic(board, name, t);
		// The reply name holds markup that the list must encode.
		Site.Shared.Sql($"update Article_List set ArticleReplyName='a<b>&c' where ArticleId={t};");
		Topic(board, BoardTests.Unique("someoneelse"));
		b.Get(B + "userboard_article.aspx");
		Assert.Contains($"article_det.aspx?id={board}&aid={t}'>标题0</a>", b.Html);
		// Only the author's topic is counted; the reply and the other author's topic are not.
		Assert.Contains("记录总数：<b>1</b>", b.Html);
		Assert.Contains("target='_blank'>a&lt;b&gt;&amp;c</a>", b.Html);
		Assert.DoesNotContain("a<b>", b.Html);
	}

	[Fact]
	public void ProfileChangedAndShortEmailRefused()
	{
		var name = BoardTests.Unique("profile");
		var b = BoardTests.Register(name);
		b.Get(B + "userboard_inforup.aspx");
		// The profile form is prefilled with the address stored at registration.
		Assert.Contains("value=\"u@example.com\"", b.Html);
		// This short address is refused.
		b.Post("Button1", ("useremail", "a@b.c"));
		Assert.Contains("邮箱填写是否正确", b.Html);
		b.Get(B + "userboard_inforup.aspx");
		b.Post("Button1", ("usermale", "女孩"), ("useremail", "new@example.com"), ("useroicq", "888"), ("userhomepage", "http://me.example"), ("usersign", "新签名"));
		Assert.Contains("资料修改成功", b.Html);
		Assert.Equal("女孩|new@example.com|888|http://me.example|新签名", Site.Shared.Sql($"select UserMale,UserEmail,UserOicq,UserHomepage,UserSign from User_Infor where UserCount='{name}';"));
		b.Get(B + "userboard_inforup.aspx");
		// The saved gender is pre-checked when the form is reloaded.
		Assert.Matches("checked=\"checked\"[^>]*value=\"女孩\"|value=\"女孩\"[^>]*checked", b.Html);
	}

	[Fact]
	public void PasswordChangeNeedsOldPasswordAndNewOneLogsIn()
	{
		var name = BoardTests.Unique("pass");
		var b = BoardTests.Register(name, "old1");
		b.Get(B + "userboard_passup.aspx");
		b.Post("ButtonPass", ("oldpass", "wrong"), ("newpass", "new2"), ("newpass1", "new2"));
		Assert.Contains("旧密码输入错误", b.Html);
		b.Get(B + "userboard_passup.aspx");
		b.Post("ButtonPass", ("oldpass", "old1"), ("newpass", "new2"), ("newpass1", "new2"));
		Assert.Contains("密码修改成功", b.Html);
		// The old password leaves the browser on the login page, while the new one reaches
		// logininfor.aspx.
		Assert.EndsWith("logine.aspx", Login(name, "old1").Page.AbsolutePath);
		Assert.EndsWith("logininfor.aspx", Login(name, "new2").Page.AbsolutePath);
	}

	[Fact]
	public void UploadWithinQuotaListedShownAndDeleted()
	{
		var board = BoardTests.Board(BoardTests.Unique("上传"));
		var name = BoardTests.Unique("uploader");
		var b = BoardTests.Register(name);
		var gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
		b.Get(B + "add_article.aspx?id=" + board);
		// A new account has no upload space yet, so nothing is stored.
		b.Post("ButtonUp", ("File1|a.gif", gif));
		Assert.Contains("不能超过您的剩余空间", b.Html);
		Assert.Equal("0", Site.Shared.Sql($"select count(*) from Site_Upfile where UpfileUsername='{name}';"));

		// With `UserPost` 2 the space is 10 K, as the list reports below. The gif and one
		// 6000-byte file fit, and the second 6000-byte file is refused.
		Site.Shared.Sql($"update User_Infor set UserPost=2 where UserCount='{name}';");
		b.Get(B + "add_article.aspx?id=" + board);
		b.Post("ButtonUp", ("File1|a.gif", gif));
		b.Post("ButtonUp", ("File1|b.txt", new byte[6000]));
		b.Post("ButtonUp", ("File1|c.txt", new byte[6000]));
		Assert.Contains("不能超过您的剩余空间", b.Html);
		var rows = Site.Shared.Sql($"select UpfileId,UpfileFilename,UpfileFileType,UpfileFileSize,UpfileBoardID from Site_Upfile where UpfileUsername='{name}' order by UpfileId;").Split('\n');
		Assert.Equal(2, rows.Length);
		var (id, file) = (rows[0].Split('|')[0], rows[0].Split('|')[1]);
		// The stored name is a six-digit folder, a slash and a numeric .gif name, with the exact
		// byte length and the board id.
		Assert.Matches($@"^\d+\|\d{{6}}/\d+\.gif\|\.gif\|{gif.Length}\|{board}$", rows[0]);
		Assert.EndsWith("|.txt|6000|" + board, rows[1]);
		var path = Path.Combine(Site.Shared.Web, B, "UploadFile", file);
		// The file on disk holds exactly the uploaded bytes.
		Assert.Equal(gif, File.ReadAllBytes(path));

		b.Get(B + "userboard_uploadfile.aspx");
		Assert.Contains("总 10 K 已使用", b.Html);
		// The list links the part of the name after the slash.
		Assert.Contains($"file_detail.aspx?id={id}'>{file.Split('/')[1]}</a>", b.Html);
		b.Get(B + "file_detail.aspx?id=" + id);
		Assert.Contains("图片集", b.Html);
		Assert.Contains($"<img src=UploadFile/{file} >", b.Html);

		var other = BoardTests.Register(BoardTests.Unique("other"));
		other.Get(B + "file_del.aspx?id=" + id);
		// Another member cannot delete the file: errorid 4, and the file stays.
		Assert.Equal("?errorid=4", other.Page.Query);
		Assert.True(File.Exists(path));
		b.Get(B + "file_del.aspx?id=" + id);
		Assert.Contains("文件已删除", b.Html);
		Assert.False(File.Exists(path));
		Assert.Equal("0", Site.Shared.Sql($"select count(*) from Site_Upfile where UpfileId={id};"));
	}

	[Fact]
	public void ForgottenPasswordMailCarriesPasswordThatLogsIn()
	{
		var name = BoardTests.Unique("forget");
		BoardTests.Register(name, "orig");
		Site.Shared.Sql($"update User_Infor set UserEmail='{name}@example.com' where UserCount='{name}';");
		var b = new Browser();
		b.Get(B + "forgetpass.aspx");
		b.Post("Button1", ("Passget1$username", BoardTests.Unique("nobody")));
		Assert.Contains("该用户不存在", b.Html);
		b.Get(B + "forgetpass.aspx");
		b.Post("Button1", ("Passget1$username", name));
		Assert.Contains("密码取回成功", b.Html);

		string mail;
		// Locks the captured list while reading it, and takes the newest message to this address.
		lock (Site.Shared.Mail.Messages) mail = Site.Shared.Mail.Messages.Last(m => m.Contains($"To: {name}@example.com"));
		// The body follows the first blank line and is base64 with line breaks, so whitespace is
		// removed before decoding as UTF-8.
		var body = Encoding.UTF8.GetString(Convert.FromBase64String(Regex.Replace(mail.Replace("\r", "").Split("\n\n", 2)[1], @"\s", "")));
		// The temporary password is six digits or capital letters.
		var pw = Regex.Match(body, "临时密码：([0-9A-Z]{6})").Groups[1].Value;
		Assert.EndsWith("logininfor.aspx", Login(name, pw).Page.AbsolutePath);
		// The original password keeps working alongside the temporary one.
		Assert.EndsWith("logininfor.aspx", Login(name, "orig").Page.AbsolutePath);
	}
}
