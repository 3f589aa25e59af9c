<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.gg" %>
<html>
<head><title>广告管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a></p>
<asp:Panel id="Panel1" runat="server">
<p>广告内容: <asp:TextBox id="TextBox1" runat="server" Columns="60" /></p>
<asp:Button id="Button1" runat="server" Text="添加广告" />
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
	<Columns>
		<asp:BoundColumn DataField="gg_id" HeaderText="ID" />
		<asp:BoundColumn DataField="gg_content" HeaderText="内容" />
		<asp:BoundColumn DataField="gg_date" HeaderText="时间" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
