<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file_del" %>
<html>
<head><title>删除上传文件</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="Button1" runat="server" Text="确认删除" />
<asp:HyperLink id="HyperLink2" runat="server" Visible="false" NavigateUrl="admin_bbs_file.aspx">文件删除成功,请返回..</asp:HyperLink>
<asp:HyperLink id="HyperLink1" runat="server">返回文件列表</asp:HyperLink>
</form>
</body>
</html>
