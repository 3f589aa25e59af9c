// 论坛用户 cookie 的签名（web.config 的 httpModules 中注册）：
// 服务器发出 jusername/juserpower 时附上 jusersign（MachineKey 对这两个值的校验码），
// 请求带来的 jusername/juserpower 若与 jusersign 不符，则从 Request.Cookies 中去掉，各页按未登录处理。
namespace Cymevio.AboutUser
{
	using System;
	using System.Text;
	using System.Web;
	using System.Web.Security;

	/// <summary>
	///		论坛用户 cookie 的签名模块。
	/// </summary>
	public class UserCookie : IHttpModule
	{
		/// <summary>
		/// BeginRequest checks the cookies before any page reads them; EndRequest signs after the
		/// pages have set theirs.
		/// </summary>
		public void Init(HttpApplication app)
		{
			app.BeginRequest += new EventHandler(this.CheckSign);
			app.EndRequest += new EventHandler(this.AddSign);
		}

		public void Dispose()
		{
		}

		//对用户名和权限的签名
		static string Sign(string username, string userpower)
		{
			// The newline keeps ('ab','c') and ('a','bc') from signing alike, and a null value
			// concatenates as an empty string.
			return MachineKey.Encode(Encoding.UTF8.GetBytes(username+"\n"+userpower),MachineKeyProtection.Validation);
		}

		//cookie 的值，没有该 cookie 时为 null（只用 AllKeys 判断，不会新建 cookie）
		static string Value(HttpCookieCollection cookies,string name)
		{
			// Indexing Response.Cookies with an absent name would add a new empty cookie to the
			// response, so presence is checked through AllKeys.
			if(Array.IndexOf(cookies.AllKeys,name)<0)
				return null;
			return cookies[name].Value;
		}

		private void CheckSign(object sender, EventArgs e)
		{
			HttpCookieCollection cookies=((HttpApplication)sender).Request.Cookies;
			string username=Value(cookies,"jusername");
			string userpower=Value(cookies,"juserpower");
			if(username==null && userpower==null)
				return;
			// A bad or missing sign drops both values, so pages see neither the name nor the
			// power.
			if(Value(cookies,"jusersign")!=Sign(username,userpower))
			{
				cookies.Remove("jusername");
				cookies.Remove("juserpower");
			}
		}

		private void AddSign(object sender, EventArgs e)
		{
			HttpContext context=((HttpApplication)sender).Context;
			HttpCookieCollection set=context.Response.Cookies;
			string username=Value(set,"jusername");
			string userpower=Value(set,"juserpower");
			if(username==null && userpower==null)
				return;
			//本次没有发出的值，浏览器保留请求中（已校验）的值
			if(username==null)
				username=Value(context.Request.Cookies,"jusername");
			if(userpower==null)
				userpower=Value(context.Request.Cookies,"juserpower");
			HttpCookie sign=new HttpCookie("jusersign",Sign(username,userpower));
			// The sign takes jusername's expiry when that cookie is set in this response;
			// otherwise it keeps the default and lives as a session cookie.
			if(Array.IndexOf(set.AllKeys,"jusername")>=0)
				sign.Expires=set["jusername"].Expires;
			set.Add(sign);
		}
	}
}
