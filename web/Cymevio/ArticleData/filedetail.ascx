<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.filedetail" %>
<table id="TABLE3" runat="server">
<tr><td><asp:Label id="label1" runat="server">类型</asp:Label></td><td><asp:Label id="ftype" runat="server" /></td></tr>
<tr><td><asp:Label id="label2" runat="server">大小</asp:Label></td><td><asp:Label id="fsize" runat="server" /></td></tr>
<tr><td><asp:Label id="label3" runat="server">时间</asp:Label></td><td><asp:Label id="fdate" runat="server" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server">文件</asp:Label></td><td><%= FileInfor %><asp:Image id="ImageUpload" runat="server" Visible="false" /></td></tr>
<tr><td></td><td><asp:HyperLink id="HyperLink1" runat="server">[删除该文件]</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/userboard_uploadfile.aspx">[我的上传]</asp:HyperLink></td></tr>
</table>
