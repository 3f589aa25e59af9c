<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_filedel" %>
<html>
<head><title>删除附件</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除附件 <%=Server.HtmlEncode(Request.QueryString["filename"]) %>? <asp:Button id="Button1" runat="server" Text="确认删除" /> <asp:Label id="Label1" runat="server" /></p>
<p><asp:HyperLink id="HyperLink1" runat="server">返回</asp:HyperLink></p>
</form>
</body>
</html>
