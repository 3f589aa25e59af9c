<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.bbshelp" %>
<table id="Table4" runat="server"><tr><td>
<h3>论坛帮助</h3>
<p>注册：点击页头的“注册”，填写用户名、密码和电子邮件。注册后即可发帖。</p>
<p>登录：在页头或<a href="login.aspx">登录页</a>输入用户名和密码，可选择保存登录的天数。</p>
<p>发帖：进入版块后点击“发表新帖”；标题至少 2 个字，内容 3 个字以上。发新帖积分加 2，回复加 1。</p>
<p>回复与编辑：在帖子页点击“回复帖子”；自己的帖子可点“编辑”修改，版主可编辑本版的帖子。</p>
<p>搜索：页头的快速搜索按标题搜索所有版块；<a href="bbs_search.aspx">论坛搜索</a>可按标题、内容、作者、版块和年份搜索。</p>
<p>签名和短消息支持 UBB：[b]粗体[/b] [i]斜体[/i] [u]下划线[/u] [url]地址[/url] [img]图片地址[/img] [color=red]颜色[/color] [quote]引用[/quote]。</p>
</td></tr></table>
