<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_messagedel" %>
<table id="TABLE3" runat="server">
<tr><td><asp:Label id="Label1" runat="server">短消息已删除。</asp:Label>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/userboard_message.aspx">[返回收件箱]</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/index.aspx">[论坛首页]</asp:HyperLink></td></tr>
</table>
