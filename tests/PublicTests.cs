/*
 * Checks the site's public pages through Browser and a bare HttpClient, seeding rows with SQL and
 * reading counters and stored rows back to compare. Tests add their own rows to the shared
 * database and mostly leave them, so assertions look at those rows or at changes from a count read
 * first. Visit sends one home page request with chosen headers and no cookies, and the visitor
 * counter counts each such request as a new visit.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

/// <summary>The site's public pages (S1-S8): home page and counter, news, pictures, tutorials, guestbook, polls, error page.</summary>
public class PublicTests
{
	static string Sql(string sql) => Site.Shared.Sql(sql);

	/// <summary>
	/// Reads one number; an empty result, as from a query with no row, counts as 0.
	/// </summary>
	static int Count(string sql) => Sql(sql) is var s && s != "" ? int.Parse(s) : 0;

	/// <summary>
	/// A new HttpClient for each call keeps no cookies, so every call is counted. With forwardedFor
	/// null, no proxy headers are sent. Any other value adds a Via header, and a non-empty value
	/// also adds X-Forwarded-For, so "" stands for a proxy that names no address.
	/// </summary>
	static string Visit(string ua, string referer, string forwardedFor = null)
	{
		var http = new HttpClient();
		var request = new HttpRequestMessage(HttpMethod.Get, Site.Shared.Url + "index.aspx");
		request.Headers.TryAddWithoutValidation("User-Agent", ua);
		request.Headers.Referrer = new Uri(referer);
		if (forwardedFor != null) request.Headers.Add("Via", "1.1 proxy");
		if (forwardedFor is not null and not "") request.Headers.Add("X-Forwarded-For", forwardedFor);
		return http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
	}

	/// <summary>
	/// The newest visitor row; CountId breaks ties between rows with equal CountLogtime.
	/// </summary>
	const string LastVisitor = "select CountIp,CountLocal,CountBrowser,CountOs,CountMethod,CountReferer from Count_Visitor order by CountLogtime desc, CountId desc limit 1;";

	[Fact]
	public void HomePageShowsItsControlsAndCountsAFirstVisitOnce()
	{
		Sql("insert into pic (pic_name,pic_lb,pic_path,spic_path) values ('首页图','首页类','up/home.jpg','up/home_thumb.gif');" +
			"insert into site (site_name,site_web,site_gogo) values ('友站','http://friend.example/','up\\friend.gif');" +
			"insert into ip_address (ip1,ip2,city,country) values (2130706000,2130707000,'本机','局域网');");
		var picId = Sql("select pic_id from pic where pic_name='首页图';");
		string today = DateTime.Now.ToString("yyyyMMdd"), total = "select count_count from count_count where count_id=1;";
		// Counter values before the first visit; a day with no row reads as 0.
		int before = Count(total), day = Count("select day_visited from count_day where day_date=" + today + ";");

		var b = new Browser();
		b.Get("index.aspx");
		// The home page must link to every public section.
		foreach (var link in new[] { "news.aspx", "pic.aspx", "jiaocheng.aspx", "liuyan.aspx", "showvt.aspx?id=", "Cymevio/websource/bbs/index.aspx", "admin/admin.aspx", "Cymevio/AboutAdmin/logine.aspx" })
			Assert.Contains("href=\"" + link, b.Html);
		Assert.Contains("<a href='showpic.aspx?id=" + picId + "'><img src='up/home_thumb.gif'", b.Html);
		Assert.Contains("<a href='http://friend.example/' target=\"_blank\"><img src='up\\friend.gif'", b.Html);
		// A client with no User-Agent (no ';' in it): the range lookup finds the city, loopback is reserved.
		Assert.Equal(before + 1, Count(total));
		Assert.Equal(day + 1, Count("select day_visited from count_day where day_date=" + today + ";"));
		Assert.Equal("127.0.0.1|本机||其他系统|域名输入|", Sql(LastVisitor));
		// A second request from the same browser, with its cookies, is not counted again.
		b.Get("index.aspx");
		Assert.Equal(before + 1, Count(total));

		// A current browser's agent has one ';'; a search-engine referrer is named.
		int google = Count("select Count_Count from Count_Site where Count_Site='Google';");
		Visit("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36", "http://www.google.com/search?q=site");
		Assert.Equal(before + 2, Count(total));
		// As the expected row shows, the text after the agent's first '; ' is kept as the browser
		// with its parentheses removed, and the system is recorded as other.
		Assert.Equal("127.0.0.1|本机|Linux x86_64 AppleWebKit/537.36 KHTML, like Gecko Chrome/120.0 Safari/537.36|其他系统|Google|http://www.google.com/search?q=site", Sql(LastVisitor));
		Assert.Equal(google + 1, Count("select Count_Count from Count_Site where Count_Site='Google';"));
		// An older agent with two ';' is read as a browser name and a system name.
		Visit("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", "http://www.baidu.com/s?wd=x");
		Assert.Equal("127.0.0.1|本机|Internet Explorer 6.0|Windows XP|百度搜索|http://www.baidu.com/s?wd=x", Sql(LastVisitor));
		// Through a proxy from an IPv6 address: counted, no range found.
		Visit("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", "http://example.com/", "2001:db8::1");
		// Four counted visits so far: the first browser visit and three Visit calls.
		Assert.Equal(before + 4, Count(total));
		// No range matches an IPv6 address, so the place column is empty; an unrecognised referrer
		// gets the other-location label.
		Assert.Equal("2001:db8::1||Internet Explorer 6.0|Windows XP|其他位置|http://example.com/", Sql(LastVisitor));
		// A proxy's list names the visitor first; a proxy may send no forwarded address, or "unknown".
		Visit("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", "http://example.com/", "10.0.0.1, 10.0.0.2");
		Assert.StartsWith("10.0.0.1||", Sql(LastVisitor));
		Visit("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", "http://example.com/", "");
		Assert.StartsWith("127.0.0.1|本机|", Sql(LastVisitor));
		Visit("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)", "http://example.com/", "unknown");
		// "unknown" is stored as the address itself.
		Assert.StartsWith("unknown||", Sql(LastVisitor));
		// Seven counted visits: the browser's first visit and six Visit calls.
		Assert.Equal(before + 7, Count(total));
	}

	[Fact]
	public void NewsListPagesAndOneItemOpens()
	{
		// 21 items newer than any other test's: a page holds 20, so the oldest of them is on page 2.
		Sql("insert into news (news_name,news_content,news_date,html_name) select '公告'||x,'<p>公告正文'||x||'</p>','2030-01-01 10:'||printf('%02d',x)||':00'," +
			"case when x=21 then 'gonggao.htm' end from (with recursive n(x) as (select 1 union all select x+1 from n where x<21) select x from n);");
		// The finally deletes these items even when an assertion fails, so their 2030 dates do not
		// stay at the top of the news list.
		try
		{
			var id = Sql("select news_id from news where news_name='公告21';");
			var b = new Browser();
			b.Get("news.aspx");
			Assert.Contains("<a href=\"shownews.aspx?id=" + id + "\">公告21</a>", b.Html);
			// An item with html_name also links its static page under news/.
			Assert.Contains("<a href='news/gonggao.htm'>静态页</a>", b.Html);
			Assert.Contains(">公告2</a>", b.Html);
			// The oldest item is on page 2; "</a>" keeps item 1 from matching items 10 to 19.
			Assert.DoesNotContain(">公告1</a>", b.Html);
			// ctl01 is posted back through __doPostBack and shows page 2.
			b.Post("ctl01");
			Assert.Contains(">公告1</a>", b.Html);
			Assert.DoesNotContain(">公告21</a>", b.Html);
			b.Get("shownews.aspx?id=" + id);
			Assert.Contains("公告21", b.Html);
			Assert.Contains("<p>公告正文21</p>", b.Html);
		}
		finally { Sql("delete from news where news_name like '公告%';"); }
	}

	[Fact]
	public void GalleryFiltersByCategoryPagesAndShowsOnePicture()
	{
		// 13 pictures of one category: 4 rows of 3 a page, so 2 pages; the newest is recommended.
		Sql("insert into piclb (piclb_name) values ('山水');" +
			"insert into pic (pic_name,pic_lb,pic_path,spic_path,pic_tj) select '山水'||x,'山水','up/s'||x||'.jpg','up/s'||x||'_thumb.gif',x=13 " +
			"from (with recursive n(x) as (select 1 union all select x+1 from n where x<13) select x from n);");
		// The rows get consecutive ids in insert order, so picture k has id first + k - 1; for
		// example, picture 13 is first + 12.
		var first = int.Parse(Sql("select pic_id from pic where pic_name='山水1';"));
		var b = new Browser();
		b.Get("pic.aspx");
		// The recommended strip shows picture 13, the only one with pic_tj set.
		Assert.Contains("href=\"showpic.aspx?id=" + (first + 12) + "\"><img src=\"up/s13_thumb.gif\"", b.Html);
		// The dropdown is posted back through its __doPostBack call with the category chosen.
		b.Post("DropDownList1", ("DropDownList1", "山水"));
		Assert.Matches("lblRecNum\">13<.*lblCurPageNO\">1<.*lblPageNum\">2<", b.Html);
		// The recommended strip still holds only recommended pictures.
		Assert.Contains("href=\"showpic.aspx?id=" + (first + 12) + "\"><img", b.Html);
		Assert.DoesNotContain("href=\"showpic.aspx?id=" + (first + 11) + "\"><img", b.Html);
		// Page 1 holds the twelve newest, pictures 13 down to 2; picture 1 is alone on page 2.
		Assert.Contains(">山水2</a>", b.Html);
		Assert.DoesNotContain(">山水1</a>", b.Html);
		b.Post("btnNext");
		Assert.Matches("lblCurPageNO\">2<", b.Html);
		Assert.Contains(">山水1</a>", b.Html);
		Assert.DoesNotContain(">山水2</a>", b.Html);
		// On the last page the next button is disabled.
		Assert.Matches("name=\"btnNext\"[^>]*disabled", b.Html);
		b.Post("btnFirst");
		Assert.Contains(">山水2</a>", b.Html);

		// Picture 5 links its full image, and its neighbours by id: first + 3 before it and first
		// + 5 after it.
		b.Get("showpic.aspx?id=" + (first + 4));
		Assert.Contains("href=\"up/s5.jpg\" target=\"_blank\"><img src=\"up/s5_thumb.gif\"", b.Html);
		Assert.Contains("href=\"showpic.aspx?id=" + (first + 3) + "\">上一张", b.Html);
		Assert.Contains("href=\"showpic.aspx?id=" + (first + 5) + "\">下一张", b.Html);
	}

	[Fact]
	public void TutorialsByCategoryAndSearchFromAnyPageAndOneTutorial()
	{
		// Three tutorials with known text, plus ten fillers in another category, so the full list
		// runs to a second page.
		Sql("insert into jclb (jclb_name) values ('数据库');" +
			"insert into jc (jc_name,jc_zz,jc_lb,jc_count,jc_content,jc_tj) values ('SQL入门','赵','数据库','9','讲解 select 语句',1),('索引','钱','数据库','2','B树',0),('排版','孙','排版类','1','讲解字体',0);" +
			"insert into jc (jc_name,jc_lb,jc_content) select '杂谈'||x,'杂','闲话' from (with recursive n(x) as (select 1 union all select x+1 from n where x<10) select x from n);");
		var sqlId = int.Parse(Sql("select jc_id from jc where jc_name='SQL入门';"));
		var b = new Browser();
		b.Get("jiaocheng.aspx");
		// Only the text before DataGrid1 is searched, where the tutorial with jc_tj 1 is listed.
		Assert.Contains("<a href=\"showjc.aspx?id=" + sqlId + "\">SQL入门</a>", b.Html[..b.Html.IndexOf("DataGrid1")]);
		b.Post("DropDownList1", ("DropDownList1", "数据库"));
		Assert.Contains(">SQL入门</a>", b.Html[b.Html.IndexOf("DataGrid1")..]);
		Assert.Contains(">索引</a>", b.Html);
		Assert.DoesNotContain(">排版</a>", b.Html);
		// From page 2 of the whole list, a search shows its results from their first page.
		b.Get("jiaocheng.aspx");
		// Moves the full list to page 2 before searching.
		b.Post("ctl01");
		Assert.DoesNotContain(">杂谈10</a>", b.Html);
		// fanwei chooses the searched field. neirong searches the content, which finds the two
		// tutorials whose content has the word; biaoti searches the titles, where that word does
		// not appear.
		b.Post("Button1", ("TextBox1", "讲解"), ("fanwei", "neirong"));
		var list = b.Html[b.Html.IndexOf("DataGrid1")..];
		Assert.Contains(">SQL入门</a>", list);
		Assert.Contains(">排版</a>", list);
		Assert.DoesNotContain(">索引</a>", list);
		b.Post("Button1", ("TextBox1", "讲解"), ("fanwei", "biaoti"));
		Assert.DoesNotContain(">排版</a>", b.Html[b.Html.IndexOf("DataGrid1")..]);

		// Tutorial ids are consecutive, so the id after SQL入门's is 索引, shown with the tutorials on
		// either side linked.
		b.Get("showjc.aspx?id=" + (sqlId + 1));
		Assert.Contains("索引", b.Html);
		Assert.Contains("B树", b.Html);
		Assert.Contains("href=\"showjc.aspx?id=" + sqlId + "\">SQL入门</a>", b.Html);
		Assert.Contains("href=\"showjc.aspx?id=" + (sqlId + 2) + "\">排版</a>", b.Html);
	}

	[Fact]
	public void GuestbookListsFiveAPageAndOnlyTheAdminPosts()
	{
		// Six old entries dated 2001, so that any new entry sorts ahead of them.
		Sql("insert into words (name,sex,words,data) select '旧客'||x,1,'旧话'||x,'2001-01-0'||x||' 08:00:00' from (with recursive n(x) as (select 1 union all select x+1 from n where x<6) select x from n);");
		var b = new Browser();
		b.Get("liuyan.aspx?action=newliuyan");
		Assert.Contains("对不起，你还没有登录", b.Html);

		// Logs this same browser in as the admin before it opens the posting form.
		AdminTests.Login(b);
		b.Get("liuyan.aspx?action=newliuyan");
		// Row count before the post, from which the total and the page count shown afterwards are
		// derived.
		int rows = Count("select count(*) from words;");
		// sex nv is stored as 2 and shown with the girl icon.
		b.Post("tjly", ("tjname", "小芳"), ("sex", "nv"), ("tjcity", "杭州"), ("tjemail", "fang@example.com"), ("tjwords", "网站真好"));
		Assert.EndsWith("/liuyan.aspx", b.Page.ToString());
		Assert.Equal("2|杭州|网站真好", Sql("select sex,city,words from words where name='小芳';"));
		Assert.Contains("<img src='liuyan/girl.gif' /> 小芳", b.Html);
		Assert.Contains("Label3\">" + (rows + 1) + "<", b.Html);
		// Five to a page: (rows + 5) / 5 is rows + 1 rounded up to fives. For example, 7 rows
		// before the post give 8 entries on 2 pages.
		Assert.Contains("Label4\">" + (rows + 5) / 5 + "<", b.Html);
		Assert.Equal(5, Regex.Matches(b.Html, "liuyan/(boy|girl).gif' />").Count);
		// The last page holds the oldest entry.
		b.Get("liuyan.aspx?Page=" + (rows + 5) / 5);
		Assert.Contains("旧客1", b.Html);
	}

	[Fact]
	public void PollCountsOneVoteABrowserAndShowsBars()
	{
		Sql("insert into votetopic (vt_name,vt_count) values ('最爱的季节',0);");
		var vt = Sql("select vt_id from votetopic where vt_name='最爱的季节';");
		Sql("insert into voteitem (vt_id,item_name,item_count) values (" + vt + ",'春',0),(" + vt + ",'秋',0),(" + vt + ",'冬',0);");
		// The item ids in order, one per output line.
		var items = Sql("select item_id from voteitem where vt_id=" + vt + " order by item_id;").Split('\n');
		var b = new Browser();
		// The results page of a poll with no votes shows the no-votes notice.
		b.Get("xstoupiao.aspx?vt_id=" + vt);
		Assert.Contains("本项目还没有投票", b.Html);
		b.Get("showvt.aspx?id=" + vt);
		Assert.Contains("最爱的季节", b.Html);
		// Voting with nothing chosen is refused.
		b.Post("Button1");
		Assert.Contains("请选择投票", b.Html);
		b.Get("showvt.aspx?id=" + vt);
		b.Post("Button1", ("RadioButtonList1", items[0]));
		// After a vote, the button is disabled, and it stays disabled on a later GET from the same
		// browser.
		Assert.Matches("name=\"vote1\\$Button1\"[^>]*disabled", b.Html);
		b.Get("showvt.aspx?id=" + vt);
		Assert.Matches("name=\"vote1\\$Button1\"[^>]*disabled", b.Html);
		// A second browser without the first one's cookies can still vote.
		var other = new Browser();
		other.Get("showvt.aspx?id=" + vt);
		other.Post("Button1", ("RadioButtonList1", items[1]));
		Assert.Equal("2", Sql("select vt_count from votetopic where vt_id=" + vt + ";"));
		// The first and second items have one vote each and the third has none.
		Assert.Equal("1\n1\n0", Sql("select item_count from voteitem where vt_id=" + vt + " order by item_id;"));
		// Button2 leads to the results page.
		other.Post("Button2");
		Assert.Contains("xstoupiao.aspx?vt_id=" + vt, other.Page.ToString());
		// With 1 of 2 votes, 春's bar is 150 wide; 冬, with none, gets a bar 0 wide.
		Assert.Contains("春:</td><td width='70%' align='left'><img src='image/votebar.gif' width='150'", other.Html);
		Assert.Contains("冬:</td><td width='70%' align='left'><img src='image/votebar.gif' width='0'", other.Html);
		Assert.Contains("2票", other.Html);
	}

	[Fact]
	public void ErrorPageShowsTheMessageOfARedirect()
	{
		var b = new Browser();
		// showjc.aspx with no id redirects to errorzy.aspx, which shows the message carried by the
		// redirect.
		b.Get("showjc.aspx");
		Assert.Contains("errorzy.aspx", b.Page.ToString());
		Assert.Contains("错误的ＩＤ号", b.Html);
		// A poll number with no poll.
		b.Get("xstoupiao.aspx?vt_id=0");
		Assert.Contains("errorzy.aspx", b.Page.ToString());
		Assert.Contains("错误的ＩＤ号", b.Html);
	}
}
