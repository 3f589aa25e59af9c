<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin" %>
<html>
<head><title>管理登录</title></head>
<body>
<form id="Form2" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td>用户名:</td><td><asp:TextBox id="name" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请输入用户名" Display="Dynamic" EnableClientScript="false" />
	<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="name" ErrorMessage="用户名不存在" Display="Dynamic" /></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="pwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pwd" ErrorMessage="请输入密码" Display="Dynamic" EnableClientScript="false" />
	<asp:CustomValidator id="CustomValidator3" runat="server" ControlToValidate="pwd" ErrorMessage="密码错误" Display="Dynamic" /></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="yanzhengma" runat="server" /> <asp:Label id="suijishu" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="yanzhengma" ErrorMessage="请输入验证码" Display="Dynamic" EnableClientScript="false" />
	<asp:CustomValidator id="CustomValidator4" runat="server" ControlToValidate="yanzhengma" ErrorMessage="验证码错误" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator2" runat="server" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="登录" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>登录成功。</p>
<a href="admin_news.aspx?action=news">新闻管理</a> |
<a href="admin_news.aspx?action=newnews">添加新闻</a>
</asp:Panel>
</form>
</body>
</html>
