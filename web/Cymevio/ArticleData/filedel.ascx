<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.filedel" %>
<table id="TABLE3" runat="server">
<tr><td><asp:Label id="Label1" runat="server">文件已删除。</asp:Label><asp:Label id="Label5" runat="server" />
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/userboard_uploadfile.aspx">[我的上传]</asp:HyperLink></td></tr>
</table>
