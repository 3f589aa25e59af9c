<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user_det" %>
<html>
<head><title>会员资料</title></head>
<body>
<table>
<tr><td><asp:Label id="Label1" runat="server" Text="ID" /></td><td><asp:Label id="userid" runat="server" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server" Text="会员名" /></td><td><asp:Label id="username" runat="server" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="性别" /></td><td><asp:Label id="male" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server" Text="Email" /></td><td><asp:Label id="email" runat="server" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server" Text="OICQ" /></td><td><asp:Label id="oicq" runat="server" /></td></tr>
<tr><td><asp:Label id="Label6" runat="server" Text="主页" /></td><td><asp:Label id="homepage" runat="server" /></td></tr>
<tr><td><asp:Label id="Label7" runat="server" Text="签名" /></td><td><asp:Label id="sign" runat="server" /></td></tr>
<tr><td><asp:Label id="Label8" runat="server" Text="IP" /></td><td><asp:Label id="ip" runat="server" /></td></tr>
<tr><td><asp:Label id="Label9" runat="server" Text="发帖数" /></td><td><asp:Label id="post" runat="server" /></td></tr>
<tr><td><asp:Label id="Label10" runat="server" Text="级别" /></td><td><asp:Label id="level" runat="server" /></td></tr>
<tr><td><asp:Label id="Label11" runat="server" Text="状态" /></td><td><asp:Label id="iflock" runat="server" /></td></tr>
<tr><td><asp:Label id="Label12" runat="server" Text="注册时间" /></td><td><asp:Label id="regdate" runat="server" /></td></tr>
</table>
<p><asp:HyperLink id="HyperLink1" runat="server">返回会员列表</asp:HyperLink></p>
</body>
</html>
