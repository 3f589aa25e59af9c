<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.messagedetail" %>
<table id="TABLE3" runat="server">
<tr><td><asp:Label id="Label1" runat="server">标题</asp:Label></td><td><asp:Label id="title" runat="server" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server">发件人</asp:Label></td><td><asp:Label id="name" runat="server" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server">时间</asp:Label></td><td><asp:Label id="sendate" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server">内容</asp:Label></td><td><asp:Label id="content" runat="server" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server" /></td><td><asp:Label id="Label6" runat="server" />
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/userboard_message.aspx">[返回收件箱]</asp:HyperLink></td></tr>
</table>
