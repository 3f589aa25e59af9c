/*
 * Drives the site's admin pages end to end with a Browser. Login reads the captcha and signs in as
 * the seeded admin. Each test then posts forms or grid postback links and checks the database
 * through Sql and the files on disk through Up. Link and Field find controls by text in table
 * rows, and the last matching row wins. The tests share one site and database, so each gives its
 * rows distinct names and deletes them at the end.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The site admin (A1-A11): login and menu, news with static pages, tutorials, pictures, polls,
/// guestbook, friend sites, ads, admin accounts, site users.</summary>
public class AdminTests
{
	/// <summary>Logs the browser in at admin/admin.aspx as the seeded site admin, typing the captcha shown.</summary>
	public static Browser Login(Browser b = null)
	{
		// An existing browser may be passed in, as LoginChecksCaptchaAndPassword does after its
		// failed attempts.
		b ??= new Browser();
		b.Get("admin/admin.aspx");
		// The captcha is the text inside the element with id suijishu, up to the next '<'.
		var captcha = Regex.Match(b.Html, "id=\"suijishu\"[^>]*>([^<]*)<").Groups[1].Value;
		b.Post("Button1", ("name", "admin"), ("pwd", "admin888"), ("yanzhengma", captcha));
		// The landing page's link to the news list marks a successful login.
		Assert.Contains("admin_news.aspx?action=news", b.Html);
		return b;
	}

	/// <summary>
	/// Results come back as rows split by newline and columns split by '|', and as an empty string
	/// when no row matches.
	/// </summary>
	static string Sql(string sql) => Site.Shared.Sql(sql);

	/// <summary>
	/// Path of a file in the site's up folder, where uploaded pictures and logos land.
	/// </summary>
	static string Up(string file) => Path.Combine(Site.Shared.Web, "up", file);

	/// <summary>The postback target of the link named <paramref name="link"/> in the grid row holding <paramref name="rowText"/>.</summary>
	static string Link(Browser b, string rowText, string link)
	{
		// Splitting on '<tr' gives one chunk per row, and the last chunk containing rowText wins.
		var row = b.Html.Split("<tr").Last(r => r.Contains(rowText));
		// Matches a __doPostBack call with HTML-encoded quotes whose link text is exactly link,
		// and yields the control name to post, or an empty string when there is none.
		return Regex.Match(row, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">" + link + "<").Groups[1].Value;
	}

	/// <summary>The full name of the first field named ...$<paramref name="field"/> in the grid row holding <paramref name="rowText"/>.</summary>
	static string Field(Browser b, string rowText, string field) =>
		Regex.Match(b.Html.Split("<tr").Last(r => r.Contains(rowText)), "name=\"([^\"]*" + Regex.Escape(field) + ")\"").Groups[1].Value;

	// A 1x1 GIF.
	static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");

	[Fact]
	public void LoginChecksCaptchaAndPassword()
	{
		var b = new Browser();
		b.Get("admin/admin.aspx");
		// With the right name and password, a wrong captcha alone is refused.
		b.Post("Button1", ("name", "admin"), ("pwd", "admin888"), ("yanzhengma", "wrong"));
		Assert.Contains("验证码错误", b.Html);
		b.Post("Button1", ("name", "nobody"), ("pwd", "admin888"), ("yanzhengma", "x"));
		Assert.Contains("用户名不存在", b.Html);
		// A fresh load gives a new captcha, which is read again so that only the password is
		// wrong.
		b.Get("admin/admin.aspx");
		var captcha = Regex.Match(b.Html, "id=\"suijishu\"[^>]*>([^<]*)<").Groups[1].Value;
		b.Post("Button1", ("name", "admin"), ("pwd", "nope"), ("yanzhengma", captcha));
		Assert.Contains("密码错误", b.Html);
		// Without a login the page redirects with the message URL-encoded in the query, hence the
		// decode of the page address.
		b.Get("admin/admin_news.aspx?action=news");
		Assert.Contains("您不是管理员", System.Net.WebUtility.UrlDecode(b.Page.ToString()));
		b.Get("admin/admin_user.aspx");
		Assert.Contains("admin/error.aspx", b.Page.ToString());
		// The error page must show xinxi HTML-encoded, not as markup.
		b.Get("admin/error.aspx?xinxi=" + Uri.EscapeDataString("a<b>&c"));
		Assert.Contains("a&lt;b&gt;&amp;c", b.Html);

		// The menu (after login and in the admin frame) links every admin view, the file manager and the board pages.
		Login(b);
		// Keeps the page shown after login so the menu links are checked there as well as in
		// menu.aspx.
		var menu = b.Html;
		b.Get("admin/top.aspx");
		Assert.Contains("href=\"menu.aspx\"", b.Html);
		b.Get("admin/menu.aspx");
		foreach (var link in new[] { "admin_news.aspx?action=newnews", "makeallnewshtml.aspx", "admin_jc.aspx?action=jclb", "admin_pic.aspx?action=newpic",
			"admin_vote.aspx?action=newvoteitem", "admin_liuyan.aspx", "admin_site.aspx?action=newsite", "gg.aspx", "admin_admin.aspx?action=newadmin",
			"admin_user.aspx", "managefiles.aspx", "../Cymevio/AboutAdmin/AdminBBS/admin_bbs_main.aspx", "../Cymevio/AboutAdmin/AdminBBS/admin_bbs_file.aspx" })
		{
			Assert.Contains("href=\"" + link + "\"", b.Html);
			Assert.Contains("href=\"" + link + "\"", menu);
		}
	}

	[Fact]
	public void NewsEditDeleteAndStaticPages()
	{
		var b = Login();
		b.Get("admin/admin_news.aspx?action=newnews");
		foreach (var name in new[] { "静态甲", "静态乙", "静态丙" })
		{
			// Reloading the form before each add makes every Button5 post a new item.
			b.Get("admin/admin_news.aspx?action=newnews");
			b.Post("Button5", ("tjname", name), ("tjzz", "记者"), ("tjnr", "<p>" + name + "正文</p>"));
		}
		// Ordered by id, ids[1] is the middle item, so its page has both neighbours.
		var ids = Sql("select news_id from news where news_name like '静态%' order by news_id;").Split('\n');
		b.Get("admin/admin_news.aspx?action=xgnews&id=" + ids[1]);
		Assert.Contains("value=\"静态乙\"", b.Html);
		b.Post("Button8", ("xgname", "静态乙改"), ("xgnr", "<p>改过的正文</p>"));
		Assert.Contains("action=news", b.Page.ToString());
		// The content is stored as the posted HTML, not entity-encoded.
		Assert.Equal("静态乙改|<p>改过的正文</p>", Sql("select news_name,news_content from news where news_id=" + ids[1] + ";"));

		// One page from the list's link, then all of them: news/<date>_<id>.htm from the gb2312 template, linked to its neighbours.
		b.Get("admin/makefile2.aspx?id=" + ids[1]);
		var file = Sql("select html_name from news where news_id=" + ids[1] + ";");
		Assert.Contains(file, b.Html);
		// .NET Core knows gb2312 only after the code-page provider is registered.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		var gb = Encoding.GetEncoding("gb2312");
		Assert.Contains("<title>静态乙改</title>", gb.GetString(File.ReadAllBytes(Path.Combine(Site.Shared.Web, "news", file))));
		b.Get("admin/admin_news.aspx?action=news");
		// Button2 on the list makes all pages and lands on makeallnewshtml.aspx.
		b.Post("Button2");
		Assert.EndsWith("makeallnewshtml.aspx", b.Page.ToString());
		// as a browser gets it: the server names no charset other than the page's own
		var response = new HttpClient().GetAsync(Site.Shared.Url + "news/" + file).Result;
		Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
		// Assert.Contains needs the header's charset to be part of 'gb2312'; a missing charset is
		// replaced by 'gb2312', so it passes.
		Assert.Contains(response.Content.Headers.ContentType.CharSet ?? "gb2312", "gb2312");
		var page = gb.GetString(response.Content.ReadAsByteArrayAsync().Result);
		Assert.Contains("charset=gb2312", page);
		Assert.Contains("<div><p>改过的正文</p></div>", page);
		Assert.Contains("上一篇: <a href=\"" + Sql("select html_name from news where news_id=" + ids[0] + ";") + "\">静态甲</a>", page);
		Assert.Contains("下一篇: <a href=\"" + Sql("select html_name from news where news_id=" + ids[2] + ";") + "\">静态丙</a>", page);
		// The make-all result page lists the page by its relative path.
		Assert.Contains("../news/" + file, b.Html);
		var oldest = Sql("select html_name from news order by news_id limit 1;");
		// The oldest item's page must not name itself as its previous item.
		Assert.DoesNotContain("上一篇: <a href=\"" + oldest + "\"", gb.GetString(File.ReadAllBytes(Path.Combine(Site.Shared.Web, "news", oldest))));
		// one page made on a later day than its neighbours' pages links their stored names
		Sql("update news set html_name='2001101_'||news_id||'.htm' where news_id in (" + ids[0] + "," + ids[2] + ");");
		b.Get("admin/makefile2.aspx?id=" + ids[1]);
		page = gb.GetString(File.ReadAllBytes(Path.Combine(Site.Shared.Web, "news", Sql("select html_name from news where news_id=" + ids[1] + ";"))));
		Assert.Contains("上一篇: <a href=\"2001101_" + ids[0] + ".htm\">静态甲</a>", page);
		Assert.Contains("下一篇: <a href=\"2001101_" + ids[2] + ".htm\">静态丙</a>", page);

		// Delete the checked ones, then one by its link.
		b.Get("admin/admin_news.aspx?action=news");
		// Ticking 静态甲 and 静态丙 and posting Button1 deletes just those two.
		b.Post("Button1", (Field(b, "静态甲", "CheckBox1"), true), (Field(b, "静态丙", "CheckBox1"), true));
		Assert.Equal(ids[1], Sql("select news_id from news where news_name like '静态%';"));
		// The row's delete link removes the last one.
		b.Post(Link(b, "静态乙改", "删除"));
		Assert.Equal("", Sql("select news_id from news where news_name like '静态%';"));
	}

	[Fact]
	public void TutorialAndItsCategory()
	{
		var b = Login();
		foreach (var name in new[] { "教程类甲", "教程类乙" })
		{
			b.Get("admin/admin_jc.aspx?action=newjclb");
			b.Post("Button4", ("tx1", name));
		}
		// The rename binds the name first, as its SQL reads.
		b.Post(Link(b, "教程类乙", "编辑"));
		b.Post(Link(b, "教程类乙", "更新"), (Field(b, "教程类乙", "$ctl00"), "教程类丙"));
		Assert.Equal("1", Sql("select count(*) from jclb where jclb_name='教程类丙';"));
		var lb = Sql("select jclb_id from jclb where jclb_name='教程类丙';");

		b.Get("admin/admin_jc.aspx?action=newjc");
		// The category is posted as its id but stored by its name, and CheckBox2 sets jc_tj to 1.
		b.Post("Button5", ("jc_name", "好教程"), ("jc_zz", "作者"), ("jc_count", "3"), ("jclb", lb), ("jc_content", "<p>教程内容</p>"), ("CheckBox2", true));
		Assert.Contains("好教程", b.Html);
		var id = Sql("select jc_id from jc where jc_name='好教程';");
		Assert.Equal("教程类丙|3|1", Sql("select jc_lb,jc_count,jc_tj from jc where jc_id=" + id + ";"));

		// An edit that leaves the category as shown keeps it.
		b.Get("admin/admin_jc.aspx?action=editjc&id=" + id);
		b.Post("Button8", ("xg_name", "好教程改"), ("xg_count", "4"));
		Assert.Equal("好教程改|教程类丙|4", Sql("select jc_name,jc_lb,jc_count from jc where jc_id=" + id + ";"));

		b.Post(Link(b, "好教程改", "删除"));
		Assert.Equal("0", Sql("select count(*) from jc where jc_id=" + id + ";"));
		b.Get("admin/admin_jc.aspx?action=jclb");
		// Ticking ch1 in both category rows and posting Button2 deletes both.
		b.Post("Button2", (Field(b, "教程类甲", "ch1"), true), (Field(b, "教程类丙", "ch1"), true));
		Assert.Equal("0", Sql("select count(*) from jclb where jclb_name like '教程类%';"));
	}

	[Fact]
	public void PictureUploadWritesPictureAndThumbnail()
	{
		var b = Login();
		b.Get("admin/admin_pic.aspx?action=newpiclb");
		b.Post("Button4", ("tx1", "图类甲"));
		b.Post(Link(b, "图类甲", "编辑"));
		b.Post(Link(b, "图类甲", "更新"), (Field(b, "图类甲", "$ctl00"), "图类乙"));
		Assert.Equal("1", Sql("select count(*) from piclb where piclb_name='图类乙';"));

		b.Get("admin/admin_pic.aspx?action=newpic");
		// A field written as 'name|file' is posted as an upload of that file name with the given
		// bytes.
		b.Post("tianjia", ("picname", "上传图"), ("piclb", Sql("select piclb_id from piclb where piclb_name='图类乙';")), ("CheckBox1", true), ("File1|adminpic.gif", Gif));
		// Paths are stored relative to the site, and the thumbnail is named with a _thumb suffix.
		Assert.Equal("图类乙|up/adminpic.gif|up/adminpic_thumb.gif|1", Sql("select pic_lb,pic_path,spic_path,pic_tj from pic where pic_name='上传图';"));
		Assert.True(File.Exists(Up("adminpic.gif")));
		Assert.True(File.Exists(Up("adminpic_thumb.gif")));
		Assert.Contains("<img src='../up/adminpic_thumb.gif'", b.Html);

		// A new file on edit lands beside the first, where the recorded path points.
		b.Post(Link(b, "上传图", "编辑"));
		b.Post(Link(b, "上传图", "更新"), ("TextBox1", "上传图改"), ("File3|adminpic2.gif", Gif));
		Assert.Equal("上传图改|up/adminpic2.gif|up/adminpic2_thumb.gif", Sql("select pic_name,pic_path,spic_path from pic where pic_name like '上传图%';"));
		Assert.True(File.Exists(Up("adminpic2_thumb.gif")));

		b.Post(Link(b, "上传图改", "删除"));
		Assert.Equal("0", Sql("select count(*) from pic where pic_name like '上传图%';"));
		// Deleting the record removes both the picture file and the thumbnail file.
		Assert.False(File.Exists(Up("adminpic2.gif")) || File.Exists(Up("adminpic2_thumb.gif")));

		// one added with no file can be deleted too
		b.Get("admin/admin_pic.aspx?action=newpic");
		// 'File1|' with no bytes posts the file field empty.
		b.Post("tianjia", ("picname", "无图"), ("File1|", Array.Empty<byte>()));
		b.Post(Link(b, "无图", "删除"));
		Assert.Equal("0", Sql("select count(*) from pic where pic_name='无图';"));
	}

	[Fact]
	public void PollTopicAndItem()
	{
		var b = Login();
		b.Get("admin/admin_vote.aspx?action=newvote");
		// Topic fields: the name, start and end dates, and a starting count of 0.
		b.Post("Button3", ("tjtpname", "管理投票"), ("tjtpstart", "2026-01-01"), ("tjtpend", "2030-01-01"), ("tjtpcount", "0"));
		var vt = Sql("select vt_id from votetopic where vt_name='管理投票';");
		Assert.Contains("showvt.aspx?id=" + vt, b.Html);

		b.Get("admin/admin_vote.aspx?action=newvoteitem");
		// The item is tied to the topic through tjvt_id.
		b.Post("tjvt", ("tjitem_name", "选项一"), ("tjvt_id", vt), ("tjtpitem_count", "0"));
		Assert.Equal(vt + "|0", Sql("select vt_id,item_count from voteitem where item_name='选项一';"));
		b.Post(Link(b, "选项一", "编辑"));
		// In edit mode TextBox4 holds the item name and TextBox5 its count.
		b.Post(Link(b, "选项一", "更新"), ("TextBox4", "选项一改"), ("TextBox5", "5"));
		Assert.Equal(vt + "|5", Sql("select vt_id,item_count from voteitem where item_name='选项一改';"));

		b.Get("admin/admin_vote.aspx?action=vote");
		b.Post(Link(b, "管理投票", "编辑"));
		// In edit mode TextBox3 and TextBox6 hold the topic's name and count.
		b.Post(Link(b, "管理投票", "更新"), ("TextBox3", "管理投票改"), ("TextBox6", "2"));
		Assert.Equal("2", Sql("select vt_count from votetopic where vt_name='管理投票改';"));

		b.Get("admin/admin_vote.aspx?action=voteitem");
		b.Post(Link(b, "选项一改", "删除"));
		Assert.Equal("0", Sql("select count(*) from voteitem where item_name='选项一改';"));
		b.Get("admin/admin_vote.aspx?action=vote");
		b.Post(Link(b, "管理投票改", "删除"));
		Assert.Equal("0", Sql("select count(*) from votetopic where vt_id=" + vt + ";"));
	}

	[Fact]
	public void GuestbookReply()
	{
		// Guestbook rows are inserted straight into the words table, with no form.
		Sql("insert into words (name,words,data) values ('留言人','管理测试留言','2000-01-01 10:00:00'),('留言人二','要删的留言','2000-01-02 10:00:00');");
		var b = Login();
		b.Get("admin/admin_liuyan.aspx");
		b.Post(Link(b, "管理测试留言", "编辑/回复"));
		// TextBox3 in the edit row carries the reply.
		b.Post(Link(b, "管理测试留言", "更新"), ("TextBox3", "谢谢"));
		Assert.Equal("留言人|管理测试留言|谢谢", Sql("select name,words,reply from words where words='管理测试留言';"));
		Assert.Contains("谢谢", b.Html);
		b.Post(Link(b, "要删的留言", "删除"));
		Assert.Equal("0", Sql("select count(*) from words where words='要删的留言';"));
	}

	[Fact]
	public void FriendSiteWithLogo()
	{
		var b = Login();
		b.Get("admin/admin_site.aspx?action=newsite");
		b.Post("Button1", ("TextBox3", "友链甲"), ("TextBox4", "http://a.example/"), ("File2|adminlogo.gif", Gif));
		// The logo path is stored with a backslash separator, unlike the picture paths, and the
		// list prints it as stored.
		Assert.Equal("http://a.example/|up\\adminlogo.gif", Sql("select site_web,site_gogo from site where site_name='友链甲';"));
		Assert.True(File.Exists(Up("adminlogo.gif")));
		Assert.Contains("<img src='../up\\adminlogo.gif'", b.Html);

		// An edit with no new file keeps the logo; one with a file takes it.
		b.Post(Link(b, "友链甲", "编辑"));
		b.Post(Link(b, "友链甲", "更新"), ("TextBox1", "友链乙"), ("File1|", Array.Empty<byte>()));
		Assert.Equal("up\\adminlogo.gif", Sql("select site_gogo from site where site_name='友链乙';"));
		b.Post(Link(b, "友链乙", "编辑"));
		b.Post(Link(b, "友链乙", "更新"), ("File1|adminlogo2.gif", Gif));
		Assert.Equal("up\\adminlogo2.gif", Sql("select site_gogo from site where site_name='友链乙';"));

		b.Post(Link(b, "友链乙", "删除"));
		Assert.Equal("0", Sql("select count(*) from site where site_name='友链乙';"));
		Assert.False(File.Exists(Up("adminlogo2.gif")));

		// a file that is no picture is not taken as a logo
		b.Get("admin/admin_site.aspx?action=newsite");
		// The refusal drops the whole add, so the count of 友链丙 rows stays 0.
		b.Post("Button1", ("TextBox3", "友链丙"), ("TextBox4", "http://c.example/"), ("File2|adminlogo.txt", Encoding.UTF8.GetBytes("logo")));
		Assert.False(File.Exists(Up("adminlogo.txt")));
		Assert.Equal("0", Sql("select count(*) from site where site_name='友链丙';"));
	}

	[Fact]
	public void AdAddedAndDeleted()
	{
		var b = Login();
		b.Get("admin/gg.aspx");
		b.Post("Button1", ("TextBox1", "管理广告"));
		Assert.Contains("管理广告", b.Html);
		Assert.Equal("1", Sql("select count(*) from gg where gg_content='管理广告';"));
		b.Post(Link(b, "管理广告", "删除"));
		Assert.Equal("0", Sql("select count(*) from gg where gg_content='管理广告';"));

		// Deleting the only ad on the last page (ten a page) shows the page before it.
		var n = int.Parse(Sql("select count(*) from gg;"));
		// Adds 11 - n%10 ads so the total is one more than a multiple of ten: with n = 3, 8 are
		// added for 11, which is ten on the first page and one on the second.
		Sql(string.Concat(Enumerable.Range(0, 11 - n % 10).Select(i => "insert into gg (gg_content,gg_date) values ('翻页广告',datetime('now'));")));
		b.Get("admin/gg.aspx");
		// Follows the '>' pager link until it is gone, which reaches the last page.
		for (Match next; (next = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">&gt;<")).Success;)
			b.Post(next.Groups[1].Value);
		b.Post(Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">删除<").Groups[1].Value);
		// Ten delete links mean the full page before it is shown.
		Assert.Equal(10, Regex.Matches(b.Html, ">删除<").Count);
		// Removes the padding ads so they do not affect the other tests.
		Sql("delete from gg where gg_content='翻页广告';");
	}

	[Fact]
	public void AdminPagesPostedBackWithoutSessionChangeNothing()
	{
		// An admin's page posted back from a browser whose session is gone (no cookie) lands on the error page.
		Sql("insert into words (name,words,data) values ('无会话','留言',datetime('now','+1 year')); insert into wzuser (name,psw,address) values ('无会话','p','x');");
		var b = Login();
		foreach (var (url, button, field, where) in new[] { ("admin_news.aspx?action=newnews", "Button5", "tjname", "news where news_name"),
			("admin_jc.aspx?action=newjclb", "Button4", "tx1", "jclb where jclb_name"), ("admin_pic.aspx?action=newpiclb", "Button4", "tx1", "piclb where piclb_name"),
			("admin_site.aspx?action=newsite", "Button1", "TextBox3", "site where site_name"), ("admin_vote.aspx?action=newvote", "Button3", "tjtpname", "votetopic where vt_name"),
			("gg.aspx", "Button1", "TextBox1", "gg where gg_content"), ("admin_admin.aspx?action=newadmin", "Button1", "TextBox1", "admin where admin_name"),
			("admin_liuyan.aspx", null, null, "words where name"), ("admin_user.aspx", null, null, "wzuser where name") })
		{
			b.Get("admin/" + url);
			// A new Browser holds the page but none of b's cookies, so its post carries no
			// session.
			var stale = new Browser { Html = b.Html, Page = b.Page };
			// The row count is taken before the post and compared after it.
			var count = Sql("select count(*) from " + where + "='无会话';");
			if (button == null) stale.Post(Link(stale, "无会话", "删除"));
			else stale.Post(button, ("TextBox2", "pw"), ("TextBox3", "pw"), ("tjtpstart", "2026-01-01"), ("tjtpend", "2030-01-01"), ("tjtpcount", "0"), ("File2|", Array.Empty<byte>()), (field, "无会话"));
			Assert.Contains("admin/error.aspx", stale.Page.ToString());
			Assert.Equal(count, Sql("select count(*) from " + where + "='无会话';"));
		}
	}

	[Fact]
	public void AdminAccountAddEditDelete()
	{
		var b = Login();
		b.Get("admin/admin_admin.aspx?action=newadmin");
		// A taken name and unequal passwords are both reported from one post.
		b.Post("Button1", ("TextBox1", "admin"), ("TextBox2", "pw"), ("TextBox3", "other"));
		Assert.Contains("用户名已存在", b.Html);
		Assert.Contains("两次密码不一致", b.Html);
		b.Post("Button1", ("TextBox1", "editor"), ("TextBox2", "pw1"), ("TextBox3", "pw1"));
		var id = Sql("select admin_id from admin where admin_name='editor';");
		// The result page links the new account's edit view, with '&' encoded as &amp;.
		Assert.Contains("admin_admin.aspx?action=editadmin&amp;id=" + id, b.Html);

		b.Get("admin/admin_admin.aspx?action=editadmin&id=" + id);
		Assert.Contains("value=\"editor\"", b.Html);
		// another admin's name is refused; its own name, kept to change only the password, is not
		b.Post("Button4", ("TextBox8", "admin"), ("TextBox6", "pw2"), ("TextBox7", "pw2"));
		Assert.Contains("用户名已存在", b.Html);
		// A second browser logging in with pw2 below proves the new password was saved.
		b.Post("Button4", ("TextBox8", "editor"), ("TextBox6", "pw2"), ("TextBox7", "pw2"));
		var e = new Browser();
		e.Get("admin/admin.aspx");
		e.Post("Button1", ("name", "editor"), ("pwd", "pw2"), ("yanzhengma", Regex.Match(e.Html, "id=\"suijishu\"[^>]*>([^<]*)<").Groups[1].Value));
		Assert.Contains("admin_news.aspx?action=news", e.Html);

		b.Get("admin/admin_admin.aspx");
		// The row's delete link removes the account.
		b.Post(Link(b, "editor", "删除"));
		Assert.Equal("0", Sql("select count(*) from admin where admin_id=" + id + ";"));
	}

	[Fact]
	public void SiteUserDeleted()
	{
		Sql("insert into wzuser (name,psw,address) values ('网站用户甲','p','北京'),('网站用户乙','p','上海');");
		var b = Login();
		b.Get("admin/admin_user.aspx");
		Assert.Contains("网站用户乙", b.Html);
		b.Post(Link(b, "网站用户甲", "删除"));
		// Only 网站用户乙 is left, and the list shown again no longer contains 网站用户甲.
		Assert.Equal("网站用户乙", Sql("select name from wzuser where name like '网站用户%';"));
		Assert.DoesNotContain("网站用户甲", b.Html);
	}
}
