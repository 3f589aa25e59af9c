<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main" %>
<html>
<head><title>论坛版块</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="../logine.aspx">后台首页</a> | <a href="admin_bbs_user.aspx">会员管理</a> | <a href="admin_bbs_log.aspx">论坛日志</a></p>
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="MainId" HeaderText="ID" />
		<asp:BoundColumn DataField="MainTitle" HeaderText="名称" />
		<asp:BoundColumn DataField="MainContent" HeaderText="简介" />
		<asp:BoundColumn DataField="MainManager" HeaderText="版主" />
		<asp:BoundColumn DataField="MainOrder" HeaderText="序号" />
		<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_edit.aspx?id={0}" />
		<asp:HyperLinkColumn Text="版主" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_manager.aspx?id={0}" />
		<asp:HyperLinkColumn Text="删除" DataNavigateUrlField="MainId" DataNavigateUrlFormatString="admin_bbs_main_del.aspx?id={0}" />
	</Columns>
</asp:DataGrid>
<table id="TABLE1" runat="server">
<tr><td colspan="2">添加版块</td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="名称" /></td><td><asp:TextBox id="title" runat="server" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server" Text="简介" /></td><td><asp:TextBox id="content" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server" Text="序号" /></td><td><asp:TextBox id="order" runat="server" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="添加" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_bbs_main.aspx">版块添加成功,请返回..</asp:HyperLink></td></tr>
</table>
</form>
</body>
</html>
