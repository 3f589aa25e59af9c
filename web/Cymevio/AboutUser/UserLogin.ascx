<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutUser.UserLogin" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../AboutWeb/indexhead.ascx" %>
<form id="form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<h3>用户登录</h3>
<table>
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" /></td></tr>
<tr><td>保存</td><td><asp:RadioButtonList id="CookieDate" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Value="0" Selected="True">不保存</asp:ListItem>
	<asp:ListItem Value="1">一天</asp:ListItem>
	<asp:ListItem Value="30">一月</asp:ListItem>
	<asp:ListItem Value="365">一年</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td></td><td><asp:Button id="LoginHavier" runat="server" Text="登录" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/reg.aspx">注册新用户</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/forgetpass.aspx">忘记密码</asp:HyperLink>
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../websource/bbs/index.aspx">论坛首页</asp:HyperLink></td></tr>
</table>
</form>
