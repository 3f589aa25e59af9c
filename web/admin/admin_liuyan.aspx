<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_liuyan" %>
<html>
<head><title>留言管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="../liuyan.aspx">查看留言本</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
	<Columns>
		<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="true" />
		<asp:TemplateColumn HeaderText="姓名">
			<ItemTemplate><%# Eval("name") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox1" runat="server" Text='<%# Eval("name") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="留言">
			<ItemTemplate><%# Eval("words") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox2" runat="server" Text='<%# Eval("words") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="回复">
			<ItemTemplate><%# Eval("reply") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox3" runat="server" Text='<%# Eval("reply") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑/回复" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
