<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.messagesend" %>
<table id="Table1" runat="server">
<tr><td colspan="2"><asp:Label id="Label1" runat="server">发送短消息</asp:Label></td></tr>
<tr><td><asp:Label id="Label2" runat="server">收件人</asp:Label></td><td><asp:TextBox id="take" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="take" ErrorMessage="请填写收件人" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server">标题</asp:Label></td><td><asp:TextBox id="title" runat="server" Columns="50" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="title" ErrorMessage="请填写标题" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server">内容</asp:Label></td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="6" Columns="50" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="content" ErrorMessage="请填写内容" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="发送" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td>短消息已发送。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/userboard_message.aspx">[收件箱]</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/index.aspx">[论坛首页]</asp:HyperLink></td></tr>
</table>
