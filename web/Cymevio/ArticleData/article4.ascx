<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article4" %>
<table id="TABLE2" runat="server">
<tr><td colspan="2"><asp:Label id="Label1" runat="server">屏蔽作者</asp:Label>
(文章 <asp:Label id="announceid" runat="server" />，版块 <asp:Label id="borderid" runat="server" />，主题 <asp:Label id="returnid" runat="server" />)</td></tr>
<tr><td>作者</td><td><asp:Label id="author" runat="server" /><asp:Label id="pubtime" runat="server" /></td></tr>
<tr><td>屏蔽</td><td><asp:RadioButtonList id="iflock" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Value="0">解除屏蔽</asp:ListItem>
	<asp:ListItem Value="1">屏蔽</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td><asp:Label id="Label3" runat="server">操作理由</asp:Label></td><td><asp:TextBox id="reason" runat="server" Columns="40" /> <asp:Button id="Button1" runat="server" Text="确定" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td><asp:Label id="doone" runat="server">作者的屏蔽状态已修改。</asp:Label><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server">[返回版块]</asp:HyperLink> <asp:HyperLink id="HyperLink2" runat="server">[返回文章]</asp:HyperLink></td></tr>
</table>
