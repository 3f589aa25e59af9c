<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.showpic" %>
<html>
<head><title>图片</title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="pic.aspx">图片</a></p>
<p><asp:HyperLink id="HyperLink1" runat="server" Target="_blank" /></p>
<p><asp:HyperLink id="HyperLink2" runat="server">上一张</asp:HyperLink> | <asp:HyperLink id="HyperLink3" runat="server">下一张</asp:HyperLink></p>
</body>
</html>
