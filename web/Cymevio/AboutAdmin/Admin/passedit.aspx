<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_passedit" %>
<html>
<head><title>修改密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td><asp:Label id="Label1" runat="server" Text="旧密码" /></td><td><asp:TextBox id="wordo" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="wordo" ErrorMessage="请输入旧密码" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server" Text="新密码" /></td><td><asp:TextBox id="wordn" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="wordn" ErrorMessage="请输入新密码" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="确认新密码" /></td><td><asp:TextBox id="wordnr" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="wordnr" ErrorMessage="请再输入新密码" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:Label id="Label6" runat="server" /><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../logine.aspx">返回后台首页</asp:HyperLink></td></tr>
</table>
</form>
</body>
</html>
