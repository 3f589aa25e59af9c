<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_pic" %>
<html>
<head><title>图片管理</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="admin_pic.aspx?action=pic">图片列表</a> | <a href="admin_pic.aspx?action=newpic">添加图片</a> | <a href="admin_pic.aspx?action=piclb">图片类别</a> | <a href="admin_pic.aspx?action=newpiclb">添加类别</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10">
	<Columns>
		<asp:BoundColumn DataField="pic_id" HeaderText="ID" ReadOnly="true" />
		<asp:TemplateColumn HeaderText="名称">
			<ItemTemplate><%# Eval("pic_name") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox1" runat="server" Text='<%# Eval("pic_name") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="类别">
			<ItemTemplate><%# Eval("pic_lb") %></ItemTemplate>
			<EditItemTemplate><asp:DropDownList id="DropDownList1" runat="server" /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="图片">
			<ItemTemplate><img src='../<%# Eval("spic_path") %>' alt="" /></ItemTemplate>
			<EditItemTemplate><input type="file" id="File3" runat="server" /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>图片: <input type="file" id="File1" runat="server" /> (jpg, gif, png)</p>
<p>名称: <asp:TextBox id="picname" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="picname" ErrorMessage="请输入名称" /></p>
<p>类别: <asp:DropDownList id="piclb" runat="server" /> <asp:CheckBox id="CheckBox1" runat="server" Text="推荐" /></p>
<asp:Button id="tianjia" runat="server" Text="添加" /> <asp:Button id="Button2" runat="server" Text="返回" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel4" runat="server" Visible="false">
<asp:DataGrid id="piclbdatagrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ch1" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="piclb_name" HeaderText="类别名" />
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel5" runat="server" Visible="false">
<p><asp:Label id="Label1" runat="server" Text="类别名:" /> <asp:TextBox id="tx1" runat="server" /></p>
<asp:Button id="Button4" runat="server" Text="添加" /> <asp:Button id="Button3" runat="server" Text="返回" CausesValidation="false" />
</asp:Panel>
</form>
</body>
</html>
