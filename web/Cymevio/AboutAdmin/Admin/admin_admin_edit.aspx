<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.Admin.admin_admin_edit" %>
<html>
<head><title>编辑管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td><asp:Label id="Label7" runat="server" Text="ID" /></td><td><asp:Label id="eid" runat="server" /><asp:Label id="eword" runat="server" Visible="false" /></td></tr>
<tr><td><asp:Label id="Label1" runat="server" Text="用户名" /></td><td><asp:Label id="count" runat="server" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server" Text="新密码(不改请留空)" /></td><td><asp:TextBox id="word" runat="server" TextMode="Password" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="Email" /></td><td><asp:TextBox id="email" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="email" ErrorMessage="请输入Email" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Email格式不对" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server" Text="权限" /></td><td><asp:DropDownList id="power" runat="server">
	<asp:ListItem Value="0">普通管理员</asp:ListItem><asp:ListItem Value="2">高级管理员</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><asp:Label id="Label5" runat="server" Text="管理频道" /></td><td><asp:CheckBoxList id="managelist" runat="server" RepeatDirection="Horizontal" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改" /><asp:Label id="Labelist" runat="server" Visible="false" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:Label id="Label6" runat="server" /><asp:HyperLink id="HyperLink2" runat="server">再次编辑</asp:HyperLink></td></tr>
</table>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_admin.aspx">返回管理员列表</asp:HyperLink></p>
</form>
</body>
</html>
