/*
 * Turns user text into HTML: StrEncode escapes markup and line breaks, StrDecode reverses that for
 * editing, and UbbReplace escapes first, then rewrites bracket tags into HTML tags.
 */
using System;
using System.Text.RegularExpressions;


namespace ZenreNia
{
	/// <summary>
	/// UbbReplaceA 的摘要说明。
	/// 文本编码/解码及UBB代码转换
	/// </summary>
	public class UbbReplaceA
	{
		public UbbReplaceA()
		{
		}

		//保存前编码:HTML 特殊字符转为实体,换行转为<br>
		public string StrEncode(string str)
		{
			if(str==null || str=="")
				return "";
			// '&' goes first so the entities added next are not escaped again: '<' becomes '&lt;',
			// not '&amp;lt;'.
			str=str.Replace("&","&amp;");
			str=str.Replace("<","&lt;");
			str=str.Replace(">","&gt;");
			str=str.Replace("\"","&quot;");
			// CRLF is replaced before a lone LF; otherwise '\r\n' would leave '\r<br>'.
			str=str.Replace("\r\n","<br>");
			str=str.Replace("\n","<br>");
			return str;
		}

		//StrEncode 的逆转换
		public string StrDecode(string str)
		{
			if(str==null || str=="")
				return "";
			// '&amp;' is undone last so '&amp;lt;' decodes to '&lt;' rather than '<'; every <br>
			// comes back as CRLF.
			str=str.Replace("<br>","\r\n");
			str=str.Replace("&quot;","\"");
			str=str.Replace("&gt;",">");
			str=str.Replace("&lt;","<");
			str=str.Replace("&amp;","&");
			return str;
		}

		//UBB 代码转为 HTML(先编码,用户的 HTML 不会原样输出)
		public string UbbReplace(string str)
		{
			if(str==null || str=="")
				return "";
			str=StrEncode(str);
			RegexOptions op=RegexOptions.IgnoreCase;
			// After StrEncode no newlines remain, so the lazy patterns match tags across lines:
			// '[b]a<b[/b]' gives '<b>a&lt;b</b>'.
			str=Regex.Replace(str,"\\[b\\](.*?)\\[/b\\]","<b>$1</b>",op);
			str=Regex.Replace(str,"\\[i\\](.*?)\\[/i\\]","<i>$1</i>",op);
			str=Regex.Replace(str,"\\[u\\](.*?)\\[/u\\]","<u>$1</u>",op);
			str=Regex.Replace(str,"\\[url\\](.*?)\\[/url\\]","<a href=\"$1\" target=\"_blank\">$1</a>",op);
			str=Regex.Replace(str,"\\[url=(.*?)\\](.*?)\\[/url\\]","<a href=\"$1\" target=\"_blank\">$2</a>",op);
			str=Regex.Replace(str,"\\[img\\](.*?)\\[/img\\]","<img src=\"$1\" border=\"0\">",op);
			str=Regex.Replace(str,"\\[color=(#?[0-9a-z]+)\\](.*?)\\[/color\\]","<font color=\"$1\">$2</font>",op);
			str=Regex.Replace(str,"\\[quote\\](.*?)\\[/quote\\]","<blockquote>$1</blockquote>",op);
			return str;
		}
	}
}
