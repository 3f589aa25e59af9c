<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.top" %>
<html>
<head><title>网站后台管理</title></head>
<body>
<h2>网站后台管理</h2>
<p><a href="../index.aspx">网站首页</a> | <a href="menu.aspx">管理菜单</a> | <a href="admin.aspx">重新登录</a></p>
</body>
</html>
