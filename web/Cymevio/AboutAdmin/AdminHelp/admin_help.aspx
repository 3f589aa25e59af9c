<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminHelp.admin_help" %>
<html>
<head><title>后台帮助</title></head>
<body>
<h3>后台帮助</h3>
<ul>
<li>管理员: 高级管理员可进入所有页面; 普通管理员只能进入其"管理频道"勾选的页面。最后一个高级管理员不能删除。</li>
<li>论坛版块、版主、会员和日志: 需先以网站管理员身份登录网站后台。添加版主时填写已注册的会员名,该会员即成为版主。</li>
<li>删除会员会同时删除其帖子、短信、上传文件和日志。</li>
<li>访问统计: 按浏览器和访问渠道排行; 访问概况列出每日访问量和最近200位访客。</li>
</ul>
<p><a href="../logine.aspx">返回后台首页</a></p>
</body>
</html>
