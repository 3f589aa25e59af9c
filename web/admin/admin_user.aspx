<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin_user" %>
<html>
<head><title>网站用户管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:BoundColumn DataField="id" HeaderText="ID" />
		<asp:BoundColumn DataField="name" HeaderText="用户名" />
		<asp:BoundColumn DataField="psw" HeaderText="密码" />
		<asp:BoundColumn DataField="address" HeaderText="地址" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
