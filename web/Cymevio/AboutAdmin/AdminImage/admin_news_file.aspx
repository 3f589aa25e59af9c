<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminImage.admin_news_file" %>
<html>
<head><title>附件</title></head>
<body>
<asp:Label id="Label1" runat="server" Text="附件" />
<table id="TABLE1" runat="server">
<tr><td>暂无附件 <asp:HyperLink id="HyperLink2" runat="server">[上传附件]</asp:HyperLink></td></tr>
</table>
<asp:Panel id="PanelImages" runat="server"><asp:Label id="LabelPic" runat="server" /></asp:Panel>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../logine.aspx">后台首页</asp:HyperLink></p>
</body>
</html>
