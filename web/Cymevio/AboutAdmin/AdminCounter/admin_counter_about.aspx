<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminCounter.admin_counter_about" %>
<html>
<head><title>关于访问统计</title></head>
<body>
<p>访问统计: 网站首页的计数器记录每位访客的日期、浏览器、操作系统、来源和地区,这里按浏览器和访问渠道排行。</p>
<p><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_counter1.aspx">返回</asp:HyperLink></p>
</body>
</html>
