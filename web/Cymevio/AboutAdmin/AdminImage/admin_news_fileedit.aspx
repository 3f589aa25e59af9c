<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_fileup" %>
<html>
<head><title>替换附件</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<p>替换附件: <input type="file" id="File1" runat="server" /> <asp:Button id="Button1" runat="server" Text="上传" /> <asp:Label id="Label1" runat="server" ForeColor="Red" /></p>
<p><asp:HyperLink id="HyperLink1" runat="server">返回</asp:HyperLink></p>
</form>
</body>
</html>
