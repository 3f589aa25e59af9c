<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_del" %>
<html>
<head><title>删除管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE2" runat="server">
<tr><td><asp:Label id="Label6" runat="server" Text="确认删除该管理员?" /> <asp:Button id="Button1" runat="server" Text="确认删除" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_admin.aspx">返回管理员列表</asp:HyperLink>
	<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../logine.aspx">后台首页</asp:HyperLink></td></tr>
</table>
</form>
</body>
</html>
