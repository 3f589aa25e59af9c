<%@ Page language="c#" AutoEventWireup="false" Inherits="WebApplication17.UpLoad" %>
<html>
<head><title>上传文件</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<p>上传到: <asp:Label id="Label1" runat="server" /></p>
<p><input type="file" id="File1" runat="server" /> <asp:Button id="Button1" runat="server" Text="上传" /></p>
<p><a href="managefiles.aspx">返回文件管理</a></p>
</form>
</body>
</html>
