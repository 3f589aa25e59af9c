<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_managerdel" %>
<html>
<head><title>撤销版主</title></head>
<body>
<p><asp:HyperLink id="HyperLink2" runat="server" /></p>
<p><asp:HyperLink id="HyperLink1" runat="server">返回版主管理</asp:HyperLink></p>
</body>
</html>
