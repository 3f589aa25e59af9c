<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_edit" %>
<html>
<head><title>编辑版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>ID</td><td><asp:Label id="eid" runat="server" /></td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="名称" /></td><td><asp:TextBox id="title" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server" Text="简介" /></td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server" Text="序号" /></td><td><asp:TextBox id="order" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_bbs_main.aspx">版块修改成功,请返回..</asp:HyperLink></td></tr>
</table>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_bbs_main.aspx">返回版块列表</asp:HyperLink></p>
</form>
</body>
</html>
