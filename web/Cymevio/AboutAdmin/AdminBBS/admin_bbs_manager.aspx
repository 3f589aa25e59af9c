<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_manager" %>
<html>
<head><title>版块管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGridAdmin" runat="server" />
<table id="TABLE1" runat="server">
<tr><td><asp:Label id="Label3" runat="server" Text="名称" /></td><td><asp:TextBox id="title" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server" Text="简介" /></td><td><asp:TextBox id="content" runat="server" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server" Text="序号" /></td><td><asp:TextBox id="order" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="提交" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_bbs_manager.aspx">返回</asp:HyperLink></td></tr>
</table>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../logine.aspx">后台首页</asp:HyperLink></p>
</form>
</body>
</html>
