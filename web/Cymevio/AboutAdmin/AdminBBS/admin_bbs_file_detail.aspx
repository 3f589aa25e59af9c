<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file_detail" %>
<html>
<head><title>上传文件详情</title></head>
<body>
<table>
<tr><td><asp:Label id="label1" runat="server" Text="类型" /></td><td><asp:Label id="ftype" runat="server" /></td></tr>
<tr><td><asp:Label id="label2" runat="server" Text="大小" /></td><td><asp:Label id="fsize" runat="server" /></td></tr>
<tr><td><asp:Label id="label3" runat="server" Text="上传时间" /></td><td><asp:Label id="fdate" runat="server" /></td></tr>
</table>
<p><%=FileInfor%></p>
<p><asp:HyperLink id="HyperLink2" runat="server">删除该文件</asp:HyperLink> | <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_bbs_file.aspx">返回文件列表</asp:HyperLink></p>
</body>
</html>
