using System.Text.RegularExpressions;
using Xunit;

namespace SiteTests;

public class AdminTests
{
	/// <summary>Logs the browser in at admin/admin.aspx as the seeded site admin, typing the captcha shown.</summary>
	public static Browser Login(Browser b = null)
	{
		b ??= new Browser();
		b.Get("admin/admin.aspx");
		var captcha = Regex.Match(b.Html, "id=\"suijishu\"[^>]*>([^<]*)<").Groups[1].Value;
		b.Post("Button1", ("name", "admin"), ("pwd", "admin888"), ("yanzhengma", captcha));
		Assert.Contains("admin_news.aspx?action=news", b.Html);
		return b;
	}

	[Fact]
	public void LoginChecksCaptchaAndPassword()
	{
		var b = new Browser();
		b.Get("admin/admin.aspx");
		b.Post("Button1", ("name", "admin"), ("pwd", "admin888"), ("yanzhengma", "wrong"));
		Assert.Contains("验证码错误", b.Html);
		b.Get("admin/admin.aspx");
		var captcha = Regex.Match(b.Html, "id=\"suijishu\"[^>]*>([^<]*)<").Groups[1].Value;
		b.Post("Button1", ("name", "admin"), ("pwd", "nope"), ("yanzhengma", captcha));
		Assert.Contains("密码错误", b.Html);
		b.Get("admin/admin_news.aspx?action=news");
		Assert.Contains("您不是管理员", System.Net.WebUtility.UrlDecode(b.Page.ToString()));
	}

	[Fact]
	public void AddedNewsShowsInListAndOpens()
	{
		var b = Login();
		b.Get("admin/admin_news.aspx?action=newnews");
		b.Post("Button5", ("tjname", "头条新闻"), ("tjzz", "记者"), ("tjnr", "<p>新闻正文</p>"));
		var id = Site.Shared.Sql("select news_id from news where news_name='头条新闻';");
		var visitor = new Browser();
		visitor.Get("news.aspx");
		Assert.Contains("shownews.aspx?id=" + id, visitor.Html);
		visitor.Get("shownews.aspx?id=" + id);
		Assert.Contains("头条新闻", visitor.Html);
		Assert.Contains("<p>新闻正文</p>", visitor.Html);
	}
}
