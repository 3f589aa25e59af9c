/*
 * Exercises the board admin area through a `Browser` that keeps its cookies and submits the forms
 * of the page it last loaded. Each test seeds its own rows under names from `BoardTests.Unique`,
 * so tests can share one database and one web folder. A test then logs in with `Login` or
 * `AdminTests.Login`, drives the pages, and checks the page text, the rows read back through `Sql`
 * and the files under `Site.Shared.Web`. `Sql` hands back a row's columns joined by '|' and its
 * rows by newlines, as the expected strings show. Admin passwords are stored as the uppercase hex
 * MD5 of their UTF-8 text, which `Md5` reproduces for seeded accounts.
 */
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The board admin (/Cymevio/AboutAdmin/): its login, admin accounts, boards, moderators, members, log,
/// uploads, counter statistics (both sets) and news attachments.</summary>
public class BoardAdminTests
{
	/// <summary>
	/// Path prefix for every admin URL in this class. Redirect checks compare the end of
	/// `Page.AbsolutePath` with "/" + A + "logine.aspx".
	/// </summary>
	const string A = "Cymevio/AboutAdmin/";

	/// <summary>
	/// Uppercase hex digest, the form `AdminWord` must hold for a seeded admin to log in with the
	/// plain text; the add and edit tests compare the stored column with it.
	/// </summary>
	static string Md5(string text) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text)));

	static string Sql(string sql) => Site.Shared.Sql(sql);

	/// <summary>Logs a browser in at the board admin login (seeded admin/admin888 unless given).</summary>
	static Browser Login(string name = "admin", string pw = "admin888", Browser b = null)
	{
		// Reusing a given browser keeps earlier cookies; without one, the login starts a fresh
		// session.
		b ??= new Browser();
		// The login page is loaded first because `Post` submits the form of the last fetched page.
		b.Get(A + "logine.aspx");
		// Nothing is asserted here, so a wrong password still returns the browser; callers check
		// the resulting page themselves.
		b.Post("Button1", ("username", name), ("userpass", pw));
		return b;
	}

	/// <summary>
	/// Captures the raw text between the element carrying this id and the next '&lt;'. That text
	/// stays HTML-encoded, and the result is empty when no element matches.
	/// </summary>
	static string Label(Browser b, string id) => Regex.Match(b.Html, "id=\"" + id + "\"[^>]*>([^<]*)<").Groups[1].Value;

	[Fact]
	public void LoginRefusesWrongPasswordAndPagesCheckTheChannel()
	{
		// An anonymous request for an admin page is sent back to the login page.
		var b = new Browser();
		b.Get(A + "Admin/admin_admin.aspx");
		Assert.EndsWith("/" + A + "logine.aspx", b.Page.AbsolutePath);
		Login("admin", "wrong", b);
		Assert.Contains("用户名或密码错误", b.Html);
		// A failed login must not show the admin menu link that a successful one shows.
		Assert.DoesNotContain("Admin/admin_admin.aspx", b.Html);

		// a normal admin holding only the upload channel D10
		var name = BoardTests.Unique("up");
		// Normal admin (`AdminPower` 0) whose only channel is D10, with the password stored as
		// `Md5` so the login page accepts "pw1".
		Sql($"insert into Admin_Infor(AdminCount,AdminWord,AdminPower,AdminManage) values('{name}','{Md5("pw1")}',0,'D10');");
		Login(name, "pw1", b);
		Assert.Contains("Admin/admin_admin.aspx", b.Html);
		// A successful login records the client address, which is loopback for the test server.
		Assert.Equal("127.0.0.1", Sql($"select AdminLastLoginIp from Admin_Infor where AdminCount='{name}';"));
		b.Get(A + "AdminBBS/admin_bbs_file.aspx");
		Assert.EndsWith("/" + A + "AdminBBS/admin_bbs_file.aspx", b.Page.AbsolutePath);
		// Either text is accepted because other tests add and remove `Site_Upfile` rows.
		Assert.Matches("上传文件总大小|未上传任何文件", b.Html);
		b.Get(A + "AdminCounter/admin_counter_browser.aspx");
		// The counter pages need a channel this admin lacks, so the request lands on the login
		// page.
		Assert.EndsWith("/" + A + "logine.aspx", b.Page.AbsolutePath);
		b.Get(A + "AdminHelp/admin_help.aspx");
		// The help page is open to any logged-in admin, whatever channels they hold.
		Assert.Contains("后台帮助", b.Html);

		// channel codes match whole: D100 is not D10, neither at the check nor on the edit page
		var near = BoardTests.Unique("up");
		// "D100" holds "D10" as a substring, so a plain containment check would wrongly let this
		// admin in.
		Sql($"insert into Admin_Infor(AdminCount,AdminWord,AdminPower,AdminManage) values('{near}','{Md5("pw1")}',0,'D100');");
		Login(near, "pw1", b);
		b.Get(A + "AdminBBS/admin_bbs_file.aspx");
		Assert.EndsWith("/" + A + "logine.aspx", b.Page.AbsolutePath);
		// `Login` returns the same browser, so the seeded senior admin's session opens the edit
		// page for the near-miss account.
		Login(b: b).Get(A + "Admin/admin_admin_edit.aspx?id=" + Sql($"select AdminId from Admin_Infor where AdminCount='{near}';"));
		Assert.Contains("value=\"D10\"", b.Html);
		// The D10 checkbox is rendered but stays unchecked for an account holding only D100.
		Assert.DoesNotContain("checked=\"checked\" value=\"D10\"", b.Html);
	}

	[Fact]
	public void AdminAddedEditedDeletedAndLastSeniorKept()
	{
		var b = Login();
		var name = BoardTests.Unique("op");
		b.Get(A + "Admin/admin_admin_add.aspx");
		// a CheckBoxList item posts its value
		b.Post("Button1", ("count", name), ("word", "pw2"), ("email", "op@example.com"), ("power", "0"), ("managelist$1", "D10"), ("managelist$2", "C10"));
		Assert.Contains("管理员添加成功", b.Html);
		// The two posted channels are stored comma-joined in list order, giving "D10,C10", beside
		// the MD5 password and power 0.
		Assert.Equal($"{Md5("pw2")}|0|D10,C10", Sql($"select AdminWord,AdminPower,AdminManage from Admin_Infor where AdminCount='{name}';"));
		b.Get(A + "Admin/admin_admin_add.aspx");
		// A second add with the same name is refused, so the count of such rows stays one.
		b.Post("Button1", ("count", name), ("word", "x"), ("email", "x@example.com"));
		Assert.Contains("此用户名已经存在", b.Html);
		var id = Sql($"select AdminId from Admin_Infor where AdminCount='{name}';");
		b.Get(A + "Admin/admin_admin.aspx");
		Assert.Contains("admin_admin_edit.aspx?id=" + id, b.Html);
		Assert.Contains("admin_admin_del.aspx?id=" + id, b.Html);

		// an empty password keeps the old one
		b.Get(A + "Admin/admin_admin_edit.aspx?id=" + id);
		// The edit page pre-checks the channels already stored.
		Assert.Contains("checked=\"checked\" value=\"C10\"", b.Html);
		// Posting false unchecks a box; item 0 then carries "XYZASP" alone, and power 2 makes the
		// account senior. No password field is posted, which is what keeps the old digest.
		b.Post("Button1", ("email", "new@example.com"), ("power", "2"), ("managelist$1", false), ("managelist$2", false), ("managelist$0", "XYZASP"));
		Assert.Contains("管理员编辑成功", b.Html);
		Assert.Equal($"{Md5("pw2")}|new@example.com|2|XYZASP", Sql($"select AdminWord,AdminEmail,AdminPower,AdminManage from Admin_Infor where AdminId={id};"));

		// two senior admins: one may go, on the delete page's confirm button; then the seeded one is the last and stays
		b.Get(A + "Admin/admin_admin_del.aspx?id=" + id);
		// Loading the delete page removes nothing; only posting its confirm button does.
		Assert.Equal("1", Sql($"select count(*) from Admin_Infor where AdminId={id};"));
		b.Post("Button1");
		Assert.Contains("删除成功", b.Html);
		Assert.Equal("0", Sql($"select count(*) from Admin_Infor where AdminId={id};"));
		var normal = BoardTests.Unique("op");
		// A normal admin is added so the refusal below rests on the senior count, not the total
		// number of admins.
		Sql($"insert into Admin_Infor(AdminCount,AdminWord,AdminPower) values('{normal}','x',0);");
		var admin = Sql("select AdminId from Admin_Infor where AdminCount='admin';");
		b.Get(A + "Admin/admin_admin_del.aspx?id=" + admin);
		b.Post("Button1");
		// Only the seeded senior admin is left, so its delete is refused and its row stays.
		Assert.Contains("不能删除最后一个高级管理员", b.Html);
		Assert.Equal("1", Sql($"select count(*) from Admin_Infor where AdminId={admin};"));
		// a normal admin may be deleted while only one senior admin is left
		b.Get(A + "Admin/admin_admin_del.aspx?id=" + Sql($"select AdminId from Admin_Infor where AdminCount='{normal}';"));
		// With one senior admin left, a normal admin can still be deleted.
		b.Post("Button1");
		Assert.Contains("删除成功", b.Html);
	}

	[Fact]
	public void OwnPasswordChanged()
	{
		var name = BoardTests.Unique("pw");
		// Normal admin seeded with a known MD5 password so the change form can check "old1".
		Sql($"insert into Admin_Infor(AdminCount,AdminWord,AdminPower,AdminManage) values('{name}','{Md5("old1")}',0,'C10');");
		var b = Login(name, "old1");
		b.Get(A + "Admin/passedit.aspx");
		// The new password and its confirmation differ, so the change is refused before the old
		// password matters.
		b.Post("Button1", ("wordo", "old1"), ("wordn", "new1"), ("wordnr", "new2"));
		Assert.Contains("确认密码与新密码不同", b.Html);
		// The form is reloaded before each attempt so that `Post` submits a fresh form, not the
		// result page.
		b.Get(A + "Admin/passedit.aspx");
		b.Post("Button1", ("wordo", "bad"), ("wordn", "new1"), ("wordnr", "new1"));
		Assert.Contains("旧密码输入错误", b.Html);
		b.Get(A + "Admin/passedit.aspx");
		b.Post("Button1", ("wordo", "old1"), ("wordn", "new1"), ("wordnr", "new1"));
		Assert.Contains("密码修改成功", b.Html);
		// Fresh browsers prove the change was stored: the new password logs in and the old one is
		// now refused.
		Assert.Contains("Admin/admin_admin.aspx", Login(name, "new1").Html);
		Assert.Contains("用户名或密码错误", Login(name, "old1").Html);
		// not logged in: sent to the login page
		var stranger = new Browser();
		stranger.Get(A + "Admin/passedit.aspx");
		Assert.EndsWith("/" + A + "logine.aspx", stranger.Page.AbsolutePath);
	}

	[Fact]
	public void BoardsAndModeratorsNeedTheSiteAdmin()
	{
		// The board pages check the site admin session from `AdminTests.Login`, not the board
		// admin login. Without it they show a message instead of redirecting.
		var b = new Browser();
		b.Get(A + "AdminBBS/admin_bbs_main.aspx");
		Assert.Contains("您不是管理员", b.Html);
		AdminTests.Login(b);

		var title = BoardTests.Unique("版块");
		b.Get(A + "AdminBBS/admin_bbs_main.aspx");
		// An empty description is refused, so no board is added yet.
		b.Post("Button1", ("title", title), ("content", ""), ("order", "3"));
		Assert.Contains("名称/简介/序号都不允许为空", b.Html);
		b.Get(A + "AdminBBS/admin_bbs_main.aspx");
		b.Post("Button1", ("title", title), ("content", "说明"), ("order", "3"));
		Assert.Contains("版块添加成功", b.Html);
		var id = Sql($"select MainId from Main_Type where MainTitle='{title}';");
		b.Get(A + "AdminBBS/admin_bbs_main.aspx");
		Assert.Contains("admin_bbs_main_edit.aspx?id=" + id, b.Html);
		b.Get(A + "AdminBBS/admin_bbs_main_edit.aspx?id=" + id);
		b.Post("Button1", ("title", title + "改"), ("content", "新说明"), ("order", "4"));
		// The edit replaces all three fields; "改" appended to the title shows the new title was
		// stored.
		Assert.Equal($"{title}改|新说明|4", Sql($"select MainTitle,MainContent,MainOrder from Main_Type where MainId={id};"));

		// moderators: a member of this board and of another one, and a second member
		string u1 = BoardTests.Unique("mod"), u2 = BoardTests.Unique("mod");
		// Two members inserted in one statement; neither moderates anything yet.
		Sql($"insert into User_Infor(UserCount,UserPassword) values('{u1}','x'),('{u2}','x');");
		var other = BoardTests.Board(BoardTests.Unique("版块"));
		// Posted in order: an unknown name is refused and u1 and u2 are added here. u1 is then
		// added to the other board, and finally u1 is added here again, which is refused. That
		// last page is what the next assertion reads.
		foreach (var (board, user) in new[] { (id, "nobody_here"), (id, u1), (id, u2), (other, u1), (id, u1) })
		{
			b.Get(A + "AdminBBS/admin_bbs_main_manager.aspx?id=" + board);
			b.Post("Button1", ("name", user));
		}
		Assert.Contains("该用户已经是该论坛的版主", b.Html);
		// Moderators are kept as a comma-joined name list in `MainManager`, in the order they were
		// added.
		Assert.Equal($"{u1},{u2}", Sql($"select MainManager from Main_Type where MainId={id};"));
		// Becoming a moderator raises each member's `UserLevel` to 2.
		Assert.Equal("2|2", Sql($"select group_concat(UserLevel,'|') from User_Infor where UserCount in ('{u1}','{u2}');"));
		Assert.Equal("0", Sql("select count(*) from Main_Type_Admin where MainAdminName='nobody_here';"));

		// removing: u2 moderates nothing any more, u1 still moderates the other board
		b.Get(A + "AdminBBS/admin_bbs_main_manager.aspx?id=" + id);
		// Delete links are scraped in page order and HTML-decoded, since their query strings
		// arrive with &amp;. The checks below treat `links[1]` as u2's and `links[0]` as u1's.
		var links = Regex.Matches(b.Html, "href='(admin_bbs_main_managerdel.aspx[^']*)'").Select(m => A + "AdminBBS/" + WebUtility.HtmlDecode(m.Groups[1].Value)).ToList();
		Assert.Equal(2, links.Count);
		b.Get(links[1]);
		Assert.Contains("记录删除成功", b.Html);
		Assert.Equal(u1, Sql($"select MainManager from Main_Type where MainId={id};"));
		// u2 moderates no board now, so the level drops to 0.
		Assert.Equal("0", Sql($"select UserLevel from User_Infor where UserCount='{u2}';"));
		b.Get(links[0]);
		Assert.Equal("", Sql($"select MainManager from Main_Type where MainId={id};"));
		// u1 still moderates the other board, so the level stays 2.
		Assert.Equal("2", Sql($"select UserLevel from User_Infor where UserCount='{u1}';"));

		// deleting the board takes its moderators and topics
		Sql($"insert into Main_Type_Admin(MainAdminForumId,MainAdminName) values({id},'{u1}'); insert into Article_List(ArticleMotif,ArticleAuthor,ArticleType) values('t','{u1}',{id});");
		b.Get(A + "AdminBBS/admin_bbs_main_del.aspx?id=" + id);
		b.Post("Button1");
		Assert.Contains("记录删除成功", b.Html);
		// The three counts are joined with SQLite's || operator, so one string shows that all are
		// zero.
		Assert.Equal("0|0|0", Sql($"select (select count(*) from Main_Type where MainId={id})||'|'||(select count(*) from Main_Type_Admin where MainAdminForumId={id})||'|'||(select count(*) from Article_List where ArticleType={id});"));
	}

	[Fact]
	public void MembersListedFoundShownAndDeletedWithAllTheyPosted()
	{
		var b = AdminTests.Login();
		string name = BoardTests.Unique("mem"), file = BoardTests.Unique("f") + ".txt";
		// The insert and `last_insert_rowid` run in one call, returning the new member's id.
		var id = Sql($"insert into User_Infor(UserCount,UserPassword,UserEmail) values('{name}','x','{name}@example.com'); select last_insert_rowid();");
		// One row in each table keyed by the member's name; deleting the member must remove all
		// four.
		Sql($"insert into Article_List(ArticleMotif,ArticleAuthor,ArticleType) values('t','{name}',1);" +
			$"insert into Site_Message(MessageSender,MessageTaker,MessageTitle) values('a','{name}','hi');" +
			$"insert into Site_Upfile(UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) values('{name}','{file}','.txt',10);" +
			$"insert into Site_Log(LogToUser,LogAdminName,LogContent) values('{name}','m','锁定');");
		// The upload's file on disk, matching the `Site_Upfile` row, so the delete can be seen to
		// remove the file.
		var path = Path.Combine(Site.Shared.Web, "Cymevio/websource/bbs/UploadFile", file);
		File.WriteAllText(path, "x");

		b.Get(A + "AdminBBS/admin_bbs_user.aspx");
		// The list's delete link carries id, name and page, with & encoded in the HTML.
		Assert.Contains($"admin_bbs_user_del.aspx?id={id}&name={name}&page=1", WebUtility.HtmlDecode(b.Html));
		b.Post("usersearch", ("username", name));
		// A search for an existing name lands on that member's detail page.
		Assert.Contains("admin_bbs_user_det.aspx?id=" + id, b.Page.ToString());
		Assert.Equal(name + "@example.com", Label(b, "email"));
		// A member inserted without a level is shown as 普通.
		Assert.Equal("普通", Label(b, "level"));
		// a name and signature holding markup characters are found and shown as typed; an unknown or no name is reported
		var odd = name + "<b>&c";
		// Name and signature both hold '<' and '&', which the pages must encode rather than
		// render.
		var oddId = Sql($"insert into User_Infor(UserCount,UserPassword,UserSign) values('{odd}','x','{odd}'); select last_insert_rowid();");
		b.Get(A + "AdminBBS/admin_bbs_user.aspx");
		// The list shows the encoded name as link text.
		Assert.Contains(">" + WebUtility.HtmlEncode(odd) + "</a>", b.Html);
		b.Post("usersearch", ("username", odd));
		Assert.Contains("admin_bbs_user_det.aspx?id=" + oddId, b.Page.ToString());
		// The detail labels hold the name and signature encoded, as raw HTML, so they match
		// HtmlEncode of the typed text.
		Assert.Equal(WebUtility.HtmlEncode(odd) + "|" + WebUtility.HtmlEncode(odd), Label(b, "username") + "|" + Label(b, "sign"));
		// An unknown name and a missing name parameter both give the not-found message; `Get`
		// returns the page HTML.
		foreach (var search in new[] { "?name=nobody_here", "" })
			Assert.Contains("没有找到该用户", b.Get(A + "AdminBBS/admin_bbs_user_search.aspx" + search));

		b.Get($"{A}AdminBBS/admin_bbs_user_del.aspx?id={id}&name={name}&page=1");
		b.Post("Button1");
		Assert.Contains("记录删除成功", b.Html);
		// The five counts are summed, so a single "0" proves the member and everything tied to the
		// name are gone.
		Assert.Equal("0", Sql($"select (select count(*) from User_Infor where UserId={id})+(select count(*) from Article_List where ArticleAuthor='{name}')" +
			$"+(select count(*) from Site_Message where MessageTaker='{name}')+(select count(*) from Site_Upfile where UpfileUsername='{name}')+(select count(*) from Site_Log where LogToUser='{name}');"));
		// The uploaded file is deleted from disk along with its row.
		Assert.False(File.Exists(path));
	}

	[Fact]
	public void LogShowsModeratorAction()
	{
		var name = BoardTests.Unique("m");
		BoardTests.Register(name);
		// Level 2 plus the `Main_Type_Admin` row below make this member a moderator of the new
		// board.
		Sql($"update User_Infor set UserLevel=2 where UserCount='{name}';");
		var board = BoardTests.Board(BoardTests.Unique("版块"), name);
		Sql($"insert into Main_Type_Admin(MainAdminForumId,MainAdminForumName,MainAdminName) values({board},'b','{name}');");
		var topic = Sql($"insert into Article_List(ArticleMotif,ArticleContent,ArticleAuthor,ArticleType) values('置顶的帖子','c','{name}',{board}); select last_insert_rowid();");
		var moderator = BoardMoreTests.Login(name);
		// The pin tool; posting it writes a `Site_Log` row.
		moderator.Get($"Cymevio/websource/bbs/article2.aspx?id={board}&aid={topic}");
		// `iftop` 2 pins the topic, and the reason carries the unique name so it can be found in
		// the log.
		moderator.Post("Button1", ("iftop", "2"), ("reason", "好帖" + name));

		var b = new Browser();
		// The log page also checks the site admin session.
		b.Get(A + "AdminBBS/admin_bbs_log.aspx");
		Assert.Contains("您不是管理员", b.Html);
		AdminTests.Login(b);
		b.Get(A + "AdminBBS/admin_bbs_log.aspx");
		// Log columns in order: topic id, board id, acting moderator, target user (the same name,
		// since the moderator wrote the topic), then the tool's bracketed label followed by the
		// reason.
		Assert.Matches($"<td>{topic}</td>\\s*<td>{board}</td>\\s*<td>{name}</td>\\s*<td>{name}</td>\\s*<td>\\[文章置顶管理\\]好帖{name}</td>", b.Html);
	}

	[Fact]
	public void UploadsListedWithTotalAndDeleted()
	{
		string user = BoardTests.Unique("u"), gif = BoardTests.Unique("g") + ".gif", txt = BoardTests.Unique("t") + ".txt";
		var dir = Path.Combine(Site.Shared.Web, "Cymevio/websource/bbs/UploadFile");
		File.WriteAllText(Path.Combine(dir, gif), "GIF89a");
		File.WriteAllText(Path.Combine(dir, txt), "x");
		// Both rows come from one insert, so `last_insert_rowid` is the .txt row. The .gif row is
		// the id one less, as computed next.
		var id = Sql($"insert into Site_Upfile(UpfileBoardID,UpfileUsername,UpfileFilename,UpfileFileType,UpfileFileSize) values(1,'{user}','{gif}','.gif',4096),(1,'{user}','{txt}','.txt',3072); select last_insert_rowid();");
		var gifId = (int.Parse(id) - 1).ToString();

		var b = Login();
		b.Get(A + "AdminBBS/admin_bbs_file.aspx");
		// The total is the byte sum in whole KB. SQLite integer division drops the remainder;
		// these two rows alone add 7168 bytes, which is 7 KB.
		Assert.Contains($"上传文件总大小:<font color=red>{Sql("select sum(UpfileFileSize)/1024 from Site_Upfile;")}</font>KB", b.Html);
		Assert.Contains("admin_bbs_file_detail.aspx?id=" + gifId, b.Html);
		b.Get(A + "AdminBBS/admin_bbs_file_detail.aspx?id=" + gifId);
		// A .gif row is classed as 图片集 and shown as an image; the .txt row below is 文件集.
		Assert.Equal("图片集", Label(b, "ftype"));
		Assert.Contains("<img src=../../websource/bbs/UploadFile/" + gif, b.Html);
		b.Get(A + "AdminBBS/admin_bbs_file_detail.aspx?id=" + id);
		Assert.Equal("文件集", Label(b, "ftype"));

		// The delete page takes the id and the list page to go back to; posting removes the row
		// and the file.
		b.Get($"{A}AdminBBS/admin_bbs_file_del.aspx?id={gifId}&page=1");
		b.Post("Button1");
		Assert.Contains("文件删除成功", b.Html);
		Assert.False(File.Exists(Path.Combine(dir, gif)));
		// Only the .txt row of this user remains.
		Assert.Equal(txt, Sql($"select group_concat(UpfileFilename) from Site_Upfile where UpfileUsername='{user}';"));
	}

	[Fact]
	public void BothCounterSetsShowVisits()
	{
		// the first day of use: one day in count_day, the day before shows 0
		Sql("delete from count_day where day_id<(select max(day_id) from count_day);");
		var c = new Browser();
		// The second counter set under count/ is read without any login.
		c.Get("count/AboutAdmin/AdminCounter/admin_counter.aspx");
		Assert.Equal("0", Label(c, "Label2"));
		// no cookies: each request is a new visitor (the counter skips a browser holding its havecount cookie)
		using var http = new HttpClient(new HttpClientHandler { UseCookies = false });
		for (int i = 0; i < 2; i++)
		{
			// Each visit sends an old browser signature and a search referrer with its own query,
			// so the browser and referrer-site tallies grow.
			var visit = new HttpRequestMessage(HttpMethod.Get, Site.Shared.Url + "index.aspx");
			visit.Headers.TryAddWithoutValidation("User-Agent", "Mozilla/4.0 (compatible; MSIE 5.5; Windows NT 5.0)");
			visit.Headers.Referrer = new Uri("http://www.google.com/search?q=board" + i);
			http.Send(visit).EnsureSuccessStatusCode();
		}
		var browsers = Sql("select Count_Count from Count_Browser where Count_Browser='Internet Explorer 5.5';");
		// At least 2, because other runs also count visits with this signature.
		Assert.True(int.Parse(browsers) >= 2);

		var b = Login();
		b.Get(A + "AdminCounter/admin_counter_browser.aspx");
		// Browser name cell, then a cell whose content is not checked, then the count cell, which
		// must match the table.
		Assert.Matches($"Internet Explorer 5.5</td>\\s*<td>.*?</td>\\s*<td>{browsers}</td>", b.Html);
		// The browser page's total equals the sum over all browser rows.
		Assert.Contains("合计: " + Sql("select sum(Count_Count) from Count_Browser;"), b.Html);
		b.Get(A + "AdminCounter/admin_counter_site.aspx");
		Assert.Matches($"Google</td>\\s*<td>.*?</td>\\s*<td>{Sql("select Count_Count from Count_Site where Count_Site='Google';")}</td>", b.Html);

		c.Get("count/AboutAdmin/AdminCounter/admin_counter_browser.aspx");
		Assert.Matches($"Internet Explorer 5.5</td>\\s*<td>.*?</td>\\s*<td>{browsers}</td>", c.Html);
		c.Get("count/AboutAdmin/AdminCounter/admin_counter.aspx");
		// Label1 shows the newest day's visits and Label3 the overall count from `count_count` row
		// 1.
		Assert.Equal(Sql("select day_visited from count_day order by day_id desc limit 1;"), Label(c, "Label1"));
		Assert.Equal(Sql("select count_count from count_count where count_id=1;"), Label(c, "Label3"));
		// The newest visitor's referrer is on the grid's first page, and NT 5.0 in the signature
		// is reported as Windows 2000.
		Assert.Contains("http://www.google.com/search?q=board1", c.Html);
		Assert.Contains("Windows 2000", c.Html);
		// the visitor grid's next page
		c.Post(Regex.Match(c.Html, "__doPostBack\\(&#39;(DataGrid1[^&]*)&#39;").Groups[1].Value);
		// The next page offers a link back, and the newest visitor is no longer listed.
		Assert.Contains("&lt;</a>", c.Html);
		Assert.DoesNotContain("http://www.google.com/search?q=board1", c.Html);
	}

	[Fact]
	public void NewsAttachmentUploadedReplacedDeleted()
	{
		// A news row of big type 46 with no attachment yet.
		var news = Sql("insert into News_List(NewsTitle,NewsContent,NewsBigType) values('带附件的新闻','c',46); select last_insert_rowid();");
		var dir = Path.Combine(Site.Shared.Web, "Cymevio/JianImages/AboutNewsFile");
		var b = Login();
		b.Get($"{A}AdminImage/admin_news_file.aspx?id={news}&aboutype=1");
		Assert.Contains("暂无附件", b.Html);
		b.Get($"{A}AdminImage/admin_news_fileup.aspx?id={news}&aboutype=1");
		// A field named "File1|" posts an empty file name with no bytes, which the page refuses.
		b.Post("Button1", ("File1|", new byte[0]));
		Assert.Contains("请选择要上传的文件", b.Html);
		// a real file is larger than nginx's 16 KB body buffer
		b.Post("Button1", ("File1|first.a<b>&c", new byte[20000]));
		// The stored name keeps the uploaded extension, markup characters included.
		var first = Sql($"select AboutFile from News_List where NewsId={news};");
		Assert.EndsWith(".a<b>&c", first);
		Assert.Equal(20000, new FileInfo(Path.Combine(dir, first)).Length);
		// The attachment link and its text both use the encoded name.
		Assert.Contains($"../../JianImages/AboutNewsFile/{WebUtility.HtmlEncode(first)}' target=_blank>{WebUtility.HtmlEncode(first)}</a>", b.Html);

		b.Get($"{A}AdminImage/admin_news_fileedit.aspx?id={news}&aboutype=1");
		// Replacing stores the new file and deletes the old one from disk.
		b.Post("Button1", ("File1|second.gif", Encoding.UTF8.GetBytes("GIF89a")));
		var second = Sql($"select AboutFile from News_List where NewsId={news};");
		Assert.EndsWith(".gif", second);
		Assert.True(File.Exists(Path.Combine(dir, second)));
		Assert.False(File.Exists(Path.Combine(dir, first)));

		// The delete page takes the file name in its query; posting clears `AboutFile` to empty
		// and removes the file.
		b.Get($"{A}AdminImage/admin_news_filedel.aspx?id={news}&aboutype=1&filename={second}");
		b.Post("Button1");
		Assert.Contains("暂无附件", b.Html);
		Assert.Equal("", Sql($"select AboutFile from News_List where NewsId={news};"));
		Assert.False(File.Exists(Path.Combine(dir, second)));
	}
}
