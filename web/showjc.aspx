<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.showjc" %>
<html>
<head><title>教程</title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="jiaocheng.aspx">教程</a></p>
<h2><asp:Label id="biaoti" runat="server" /></h2>
<p>作者: <asp:Label id="zz" runat="server" /> 时间: <asp:Label id="shijian" runat="server" /> 浏览: <asp:Label id="count" runat="server" /></p>
<div><asp:Label id="neirong" runat="server" /></div>
<p>上一篇: <asp:HyperLink id="HyperLink1" runat="server">没有了</asp:HyperLink><br />
下一篇: <asp:HyperLink id="HyperLink2" runat="server">没有了</asp:HyperLink></p>
</body>
</html>
