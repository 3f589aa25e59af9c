<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article1" %>
<table id="TABLE2" runat="server">
<tr><td colspan="2"><asp:Label id="Label1" runat="server">文章存档：把该主题存入新闻</asp:Label>
(文章 <asp:Label id="announceid" runat="server" />，版块 <asp:Label id="borderid" runat="server" />，主题 <asp:Label id="returnid" runat="server" />)</td></tr>
<tr><td><asp:Label id="Label2" runat="server">标题</asp:Label></td><td><asp:TextBox id="title" runat="server" Columns="50" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server">内容</asp:Label></td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
<tr><td>作者</td><td><asp:Label id="author" runat="server" />，发表于 <asp:Label id="pubtime" runat="server" /></td></tr>
<tr><td>存档类别</td><td><asp:DropDownList id="smalltype" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server">操作理由</asp:Label></td><td><asp:TextBox id="reason" runat="server" Columns="40" /> <asp:Button id="Button1" runat="server" Text="存档" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td><asp:Label id="doone" runat="server">文章已存档，作者</asp:Label> <asp:Label id="author1" runat="server" /> <asp:Label id="Label5" runat="server">的发帖数加 5。</asp:Label></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server">[返回版块]</asp:HyperLink> <asp:HyperLink id="HyperLink2" runat="server">[返回文章]</asp:HyperLink></td></tr>
</table>
