<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.shownews" %>
<html>
<head><title>新闻</title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="news.aspx">新闻</a></p>
<h2><asp:Label id="biaoti" runat="server" /></h2>
<p><asp:Label id="zz" runat="server" /> <asp:Label id="shijian" runat="server" /> <asp:Label id="count" runat="server" /></p>
<div><asp:Label id="neirong" runat="server" /></div>
</body>
</html>
