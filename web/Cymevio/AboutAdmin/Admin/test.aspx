<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.test" %>
<html>
<head><title>test</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:CheckBoxList id="managelist" runat="server" />
</form>
</body>
</html>
