<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_site" %>
<html>
<head><title>友情链接管理</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="admin_site.aspx?action=site">链接列表</a> | <a href="admin_site.aspx?action=newsite">添加链接</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
	<Columns>
		<asp:BoundColumn DataField="site_id" HeaderText="ID" ReadOnly="true" />
		<asp:TemplateColumn HeaderText="网站名">
			<ItemTemplate><%# Eval("site_name") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox1" runat="server" Text='<%# Eval("site_name") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="网址">
			<ItemTemplate><%# Eval("site_web") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox2" runat="server" Text='<%# Eval("site_web") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="Logo">
			<ItemTemplate><img src='../<%# Eval("site_gogo") %>' alt="" /></ItemTemplate>
			<EditItemTemplate><input type="file" id="File1" runat="server" /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>网站名: <asp:TextBox id="TextBox3" runat="server" /></p>
<p>网址: <asp:TextBox id="TextBox4" runat="server" Text="http://" /></p>
<p>Logo: <input type="file" id="File2" runat="server" /></p>
<asp:Button id="Button1" runat="server" Text="添加" /> <asp:Button id="Button2" runat="server" Text="返回" OnClientClick="history.back();return false;" />
</asp:Panel>
</form>
</body>
</html>
