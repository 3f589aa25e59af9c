<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user_del" %>
<html>
<head><title>删除会员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>删除会员将同时删除其帖子、短信、上传文件和日志。</p>
<asp:Button id="Button1" runat="server" Text="确认删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" />
<asp:HyperLink id="HyperLink1" runat="server">返回会员列表</asp:HyperLink>
</form>
</body>
</html>
