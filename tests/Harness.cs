/*
 * Test harness shared by every test class. Site starts the web application once per test process
 * from a throwaway copy of web/; Browser gets pages and posts their forms back to it; Smtp
 * collects the mail that the copy's web.config is pointed at. Site.Shared is lazy, so the first
 * test to touch it pays for the copy and the startup wait, and the server is killed when the
 * process exits. Parallel test runs are switched off for the assembly because every test shares
 * this one server, its database and its folders.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SiteTests;

/// <summary>The site started by start.sh from a copy of web/ with a fresh database, on free loopback ports.</summary>
public sealed class Site
{
	/// <summary>
	/// Lazy makes the start happen once, on first use, across all test classes.
	/// </summary>
	static readonly Lazy<Site> shared = new(() => new Site());
	public static Site Shared => shared.Value;
	public readonly string Root, Web, Url;
	public readonly Smtp Mail = new();
	readonly Process server;

	Site()
	{
		// Goes four folders up from the build output folder to the folder holding web/ and
		// start.sh.
		Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
		var dir = Directory.CreateTempSubdirectory("site").FullName;
		// nginx's worker (user nobody) keeps request bodies over 16 KB in run/tmp: it must get through this folder
		File.SetUnixFileMode(dir, File.GetUnixFileMode(dir) | UnixFileMode.OtherExecute);
		Web = Path.Combine(dir, "web");
		Copy(Path.Combine(Root, "web"), Web);
		File.Delete(Path.Combine(Web, "mdb/wxy.Mdb"));
		var config = Path.Combine(Web, "web.config");
		File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:25\"", "127.0.0.1:" + Mail.Port + "\""));
		// Two free ports, one for the web server and one passed as FCGI_PORT, both handed to
		// start.sh through its environment along with the folders.
		int port = FreePort();
		var psi = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
		psi.Environment["WEB"] = Web;
		psi.Environment["RUN"] = Path.Combine(dir, "run");
		psi.Environment["PORT"] = port.ToString();
		psi.Environment["FCGI_PORT"] = FreePort().ToString();
		psi.Environment["SKIP_BUILD"] = "1";
		server = Process.Start(psi);
		// Output and error are redirected and read asynchronously, so the child never blocks on a
		// full pipe; the lines are discarded.
		server.OutputDataReceived += (s, e) => { };
		server.BeginOutputReadLine();
		server.BeginErrorReadLine();
		// Kill(true) ends the script's child processes along with it when the test process exits.
		AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill(true);
		Url = "http://127.0.0.1:" + port + "/";
		var http = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		// Polls every half second: any answer but 502 Bad Gateway means the site is up. After
		// three minutes, a failing request's exception is no longer caught and escapes the
		// constructor.
		for (var until = DateTime.Now.AddMinutes(3); ; Thread.Sleep(500))
		{
			try { if (http.GetAsync(Url + "web.config").Result.StatusCode != HttpStatusCode.BadGateway) break; }
			catch (Exception) when (DateTime.Now < until) { }
		}
	}

	/// <summary>
	/// Makes the folder tree first and then copies each file, mapping each path by replacing the
	/// source prefix with the target. The extra CreateDirectory covers a source with no subfolders.
	/// </summary>
	static void Copy(string from, string to)
	{
		foreach (var d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
			Directory.CreateDirectory(d.Replace(from, to));
		Directory.CreateDirectory(to);
		foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
			File.Copy(f, f.Replace(from, to));
	}

	/// <summary>
	/// Port 0 lets the system pick a free loopback port, which is read back and released at once
	/// for the caller to use.
	/// </summary>
	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Runs SQL on the site's database with the sqlite3 shell; returns its output, rows by line, columns by '|'.</summary>
	public string Sql(string sql)
	{
		// The path is quoted for the argument string. The SQL goes in on standard input, and
		// closing the input lets the shell run it and exit.
		var p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(Web, "mdb/wxy.Mdb") + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true });
		p.StandardInput.Write(sql);
		p.StandardInput.Close();
		// Output is read to its end before waiting, so a large result cannot stall the shell on a
		// full pipe. Trim drops the final newline, so a single value comes back bare, such as "2",
		// and no rows give an empty string.
		var output = p.StandardOutput.ReadToEnd().Trim();
		p.WaitForExit();
		return output;
	}
}

/// <summary>A browser: gets pages and posts their form back with the fields it holds, cookies kept.</summary>
public sealed class Browser
{
	readonly HttpClient http;
	/// <summary>
	/// Shared with the handler, so tests can read the cookies the site set.
	/// </summary>
	public readonly CookieContainer Cookies = new();
	/// <summary>
	/// Html, Page and Status describe the last response; Post builds its form from Html and
	/// resolves the action against Page.
	/// </summary>
	public string Html = "";
	public Uri Page;
	public HttpStatusCode Status;

	/// <summary>
	/// Relative URLs resolve against the site root. The default handler follows redirects, so Page
	/// ends as the final URL.
	/// </summary>
	public Browser() => http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(Site.Shared.Url), Timeout = TimeSpan.FromMinutes(3) };

	public string Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

	/// <summary>Posts the page's form: its fields as shown, then the given ones (a key matches a field's whole name or its
	/// last part after '$'), and the clicked button; a button that is a link posts back through __EVENTTARGET.
	/// A value that is a byte[] is sent as a file named after the key's text following '|' (e.g. "File1|a.jpg"; "File1|" sends
	/// the nameless empty file a browser sends for a file input left empty).</summary>
	public string Post(string button, params (string key, object value)[] fields)
	{
		// Only the first form tag is read, for its action and encoding; fields are collected from
		// the whole page.
		var form = Regex.Match(Html, "<form[^>]*>", RegexOptions.IgnoreCase).Value;
		var values = new List<(string name, object value)>();
		// Matches each input, select or textarea, with its inner text when it has a closing tag.
		foreach (Match m in Regex.Matches(Html, @"<(input|select|textarea)\b([^>]*)>(?:(.*?)</\1>)?", RegexOptions.IgnoreCase | RegexOptions.Singleline))
		{
			// A field with no type attribute counts as text.
			string name = Attr(m.Groups[2].Value, "name"), type = Attr(m.Groups[2].Value, "type")?.ToLower() ?? "text";
			// Fields with no name and disabled fields are not posted.
			if (name == null || m.Groups[2].Value.Contains("disabled")) continue;
			if (m.Groups[1].Value.ToLower() == "select")
			{
				var options = Regex.Matches(m.Groups[3].Value, "<option([^>]*)>([^<]*)", RegexOptions.IgnoreCase);
				// A select posts its selected option, or else its first, by value or else by its
				// decoded text.
				var chosen = options.FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.FirstOrDefault();
				if (chosen != null) values.Add((name, Attr(chosen.Groups[1].Value, "value") ?? WebUtility.HtmlDecode(chosen.Groups[2].Value)));
			}
			else if (m.Groups[1].Value.ToLower() == "textarea") values.Add((name, WebUtility.HtmlDecode(m.Groups[3].Value.TrimStart('\n'))));
			else if (type is "submit" or "image" or "button" or "reset" or "file") { if (name == button || name.EndsWith("$" + button)) values.Add((name, Attr(m.Groups[2].Value, "value") ?? "")); }
			else if (type is not ("checkbox" or "radio") || m.Groups[2].Value.Contains("checked")) values.Add((name, WebUtility.HtmlDecode(Attr(m.Groups[2].Value, "value") ?? (type is "checkbox" or "radio" ? "on" : ""))));
		}
		// A button not found among the submit fields is taken as a link, and its __doPostBack
		// target becomes __EVENTTARGET. The target is searched for in HTML-escaped and in plain
		// quotes. If none is found, an empty target is posted.
		if (button != null && !values.Any(v => v.name == button || v.name.EndsWith("$" + button)))
		{
			var target = Regex.Match(Html, @"__doPostBack\(&#39;([^&']*\$?" + Regex.Escape(button) + @")&#39;|__doPostBack\('([^']*" + Regex.Escape(button) + ")'");
			Set(values, "__EVENTTARGET", target.Groups[1].Success ? target.Groups[1].Value : target.Groups[2].Value);
		}
		// Given fields override the page's. The key before '|' is matched against the posted names
		// and then against any name in the page, so the last part after '$' finds the full control
		// name. A key found nowhere is posted as given.
		foreach (var (key, value) in fields)
		{
			var k = key.Split('|')[0];
			var name = values.Select(v => v.name).Concat(Regex.Matches(Html, "name=\"([^\"]+)\"").Select(m => m.Groups[1].Value))
				.FirstOrDefault(n => n == k || n.EndsWith("$" + k)) ?? k;
			// A bool ticks or clears a checkbox, a byte[] is added as a file, and a radio group
			// keeps only the new value.
			if (value is bool b) { values.RemoveAll(v => v.name == name); if (b) values.Add((name, "on")); }
			else if (value is byte[]) values.Add((name + "|" + key.Split('|').Last(), value));
			else if (Regex.IsMatch(Html, "type=\"radio\"[^>]*name=\"" + Regex.Escape(name) + "\"")) { values.RemoveAll(v => v.name == name); values.Add((name, value)); }
			else Set(values, name, value);
		}
		// A form with no action posts back to the page it came from; the action is HTML-decoded
		// first, turning &amp; back into '&'.
		var action = WebUtility.HtmlDecode(Attr(form, "action") ?? Page.ToString());
		HttpContent content;
		// Multipart when a file is posted or the form asks for it.
		if (values.Any(v => v.value is byte[]) || form.Contains("multipart"))
		{
			var multi = new MultipartFormDataContent();
			foreach (var (name, value) in values)
				if (value is byte[] none && name.EndsWith('|')) multi.Add(new ByteArrayContent(none) { Headers = { { "Content-Disposition", "form-data; name=\"" + name.TrimEnd('|') + "\"; filename=\"\"" } } });
				else if (value is byte[] bytes) multi.Add(new ByteArrayContent(bytes), name.Split('|')[0], name.Split('|')[1]);
				else multi.Add(new StringContent(value.ToString(), Encoding.UTF8), name);
			content = multi;
		}
		else content = new FormUrlEncodedContent(values.Select(v => new KeyValuePair<string, string>(v.name, v.value.ToString())));
		// The action is resolved against the current page, so a relative action keeps the page's
		// folder.
		return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Page, action)) { Content = content });
	}

	/// <summary>
	/// Replaces any earlier value of the name, so each field is posted once.
	/// </summary>
	static void Set(List<(string name, object value)> values, string name, object value)
	{
		values.RemoveAll(v => v.name == name);
		values.Add((name, value));
	}

	/// <summary>
	/// Reads an attribute's value, whether quoted with " or ' or unquoted up to a space or '&gt;';
	/// returns null when the attribute is absent.
	/// </summary>
	static string Attr(string tag, string name)
	{
		var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
		return m.Success ? m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value : null;
	}

	/// <summary>
	/// Blocks on the async calls. Status, Page and Html are all replaced, whatever the status code.
	/// </summary>
	string Send(HttpRequestMessage request)
	{
		var response = http.SendAsync(request).Result;
		Status = response.StatusCode;
		Page = response.RequestMessage.RequestUri;
		Html = response.Content.ReadAsStringAsync().Result;
		return Html;
	}
}

/// <summary>An SMTP listener on a free loopback port that keeps each message it is handed.</summary>
public sealed class Smtp
{
	public readonly int Port;
	/// <summary>
	/// Serve adds to this list under a lock on the list itself.
	/// </summary>
	public readonly List<string> Messages = new();

	public Smtp()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		// One background thread accepts and serves clients one at a time; since it is a background
		// thread, it does not keep the process alive.
		new Thread(() => { while (true) Serve(listener.AcceptTcpClient()); }) { IsBackground = true }.Start();
	}

	void Serve(TcpClient client)
	{
		using var stream = client.GetStream();
		var reader = new StreamReader(stream);
		var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
		// The greeting goes first, since SMTP clients wait for the server's 220 line.
		writer.WriteLine("220 localhost");
		for (string line; (line = reader.ReadLine()) != null;)
		{
			// Each command is answered by its verb alone. DATA collects a message and QUIT ends
			// the session. EHLO gets a bare 250 with no extensions, and anything else gets 250 ok.
			var verb = line.Split(' ')[0].ToUpper();
			if (verb == "DATA")
			{
				writer.WriteLine("354 go on");
				var text = new StringBuilder();
				// The message runs up to a line holding only '.', or until the client hangs up;
				// other lines are kept as sent.
				for (string l; (l = reader.ReadLine()) != "." && l != null;) text.AppendLine(l);
				lock (Messages) Messages.Add(text.ToString());
				writer.WriteLine("250 ok");
			}
			else if (verb == "QUIT") { writer.WriteLine("221 bye"); break; }
			else writer.WriteLine(verb == "EHLO" ? "250 localhost" : "250 ok");
		}
	}
}
