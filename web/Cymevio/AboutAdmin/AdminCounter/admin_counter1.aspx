<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminCounter.admin_counter1" %>
<html>
<head><title>访问统计</title></head>
<body>
<h3>访问统计</h3>
<p><a href="admin_counter_browser.aspx">浏览器统计</a> | <a href="admin_counter_site.aspx">访问渠道统计</a> |
<a href="../../../count/AboutAdmin/AdminCounter/admin_counter.aspx">访问概况</a> | <a href="admin_counter_about.aspx">关于</a> | <a href="../logine.aspx">后台首页</a></p>
</body>
</html>
