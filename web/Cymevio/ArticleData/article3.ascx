<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.article3" %>
<table id="TABLE2" runat="server">
<tr><td colspan="2">文章删除 (文章 <asp:Label id="announceid" runat="server" />，版块 <asp:Label id="borderid" runat="server" />，主题 <asp:Label id="returnid" runat="server" />，上级 <asp:Label id="parentid" runat="server" />)
<asp:Label id="LabelB" runat="server" ForeColor="Red" /></td></tr>
<tr><td>标题</td><td><asp:Label id="title" runat="server" /></td></tr>
<tr><td>作者</td><td><asp:Label id="author" runat="server" /><asp:Label id="pubtime" runat="server" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server">操作理由</asp:Label></td><td><asp:TextBox id="reason" runat="server" Columns="40" /> <asp:Button id="Button1" runat="server" Text="删除" /></td></tr>
</table>
<table id="TABLE3" runat="server" visible="false">
<tr><td><asp:Label id="doone" runat="server">文章已删除。</asp:Label><asp:Label id="Label5" runat="server" /></td></tr>
<tr><td><asp:HyperLink id="HyperLink1" runat="server">[返回版块]</asp:HyperLink> <asp:HyperLink id="HyperLink2" runat="server">[返回文章]</asp:HyperLink></td></tr>
</table>
