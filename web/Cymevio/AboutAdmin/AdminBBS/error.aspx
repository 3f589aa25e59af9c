<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.error" %>
<html>
<head><title>出错了</title></head>
<body>
<p><asp:Label id="Label1" runat="server" /></p>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="javascript:history.back()">返回</asp:HyperLink>
</body>
</html>
