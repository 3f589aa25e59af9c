<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.passget" %>
<table id="Table1" runat="server"><tr><td><asp:Label id="Label1" runat="server">取回密码：新的临时密码将发到您注册时填写的邮箱</asp:Label></td></tr></table>
<table id="TABLE2" runat="server">
<tr><td>用户名 <asp:TextBox id="username" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="username" ErrorMessage="请填写用户名" />
	<asp:Button id="Button1" runat="server" Text="取回密码" /></td></tr>
</table>
<table id="TABLE4" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" /></td></tr>
</table>
