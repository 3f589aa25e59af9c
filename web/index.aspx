<%@ Page language="c#" AutoEventWireup="false" %>
<html>
<head><title>首页</title></head>
<body>
<h1>网站首页</h1>
<p>
<a href="news.aspx">新闻</a> |
<a href="admin/admin.aspx">网站管理</a>
</p>
</body>
</html>
