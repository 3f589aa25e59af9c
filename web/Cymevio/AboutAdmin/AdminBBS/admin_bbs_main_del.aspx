<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_del" %>
<html>
<head><title>删除版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除版块将同时删除其版主、帖子和日志。</p>
<asp:Button id="Button1" runat="server" Text="确认删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_bbs_main.aspx">返回版块列表</asp:HyperLink>
</form>
</body>
</html>
