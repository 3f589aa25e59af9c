<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_vote" %>
<html>
<head><title>投票管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="admin_vote.aspx?action=vote">投票主题</a> | <a href="admin_vote.aspx?action=newvote">添加主题</a> | <a href="admin_vote.aspx?action=voteitem">投票选项</a> | <a href="admin_vote.aspx?action=newvoteitem">添加选项</a></p>
<asp:Panel id="Panel1" runat="server" Visible="false">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:BoundColumn DataField="item_id" HeaderText="ID" ReadOnly="true" />
		<asp:BoundColumn DataField="vt_id" HeaderText="主题ID" ReadOnly="true" />
		<asp:TemplateColumn HeaderText="选项">
			<ItemTemplate><%# Eval("item_name") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox4" runat="server" Text='<%# Eval("item_name") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="票数">
			<ItemTemplate><%# Eval("item_count") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox5" runat="server" Text='<%# Eval("item_count") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:BoundColumn DataField="vt_id" HeaderText="ID" ReadOnly="true" />
		<asp:TemplateColumn HeaderText="主题">
			<ItemTemplate><a href='../showvt.aspx?id=<%# Eval("vt_id") %>'><%# Eval("vt_name") %></a></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox3" runat="server" Text='<%# Eval("vt_name") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="开始">
			<ItemTemplate><%# Eval("vt_startdate") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox1" runat="server" Text='<%# Eval("vt_startdate") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="结束">
			<ItemTemplate><%# Eval("vt_expiredate") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox2" runat="server" Text='<%# Eval("vt_expiredate") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="投票人数">
			<ItemTemplate><%# Eval("vt_count") %></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="TextBox6" runat="server" Text='<%# Eval("vt_count") %>' /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel3" runat="server" Visible="false">
<p>主题: <asp:TextBox id="tjtpname" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tjtpname" ErrorMessage="请输入主题" /></p>
<p>开始日期: <asp:TextBox id="tjtpstart" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tjtpstart" ErrorMessage="请输入开始日期" /></p>
<p>结束日期: <asp:TextBox id="tjtpend" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="tjtpend" ErrorMessage="请输入结束日期" /></p>
<p>投票人数: <asp:TextBox id="tjtpcount" runat="server" Text="0" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="tjtpcount" ErrorMessage="请输入人数" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="tjtpcount" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入数字" /></p>
<asp:Button id="Button3" runat="server" Text="添加" /> <asp:Button id="Button2" runat="server" Text="返回" CausesValidation="false" OnClientClick="history.back();return false;" />
</asp:Panel>
<asp:Panel id="Panel4" runat="server" Visible="false">
<p>选项: <asp:TextBox id="tjitem_name" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="tjitem_name" ErrorMessage="请输入选项" /></p>
<p>所属主题: <asp:DropDownList id="tjvt_id" runat="server" /></p>
<p>票数: <asp:TextBox id="tjtpitem_count" runat="server" Text="0" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="tjtpitem_count" ErrorMessage="请输入票数" />
	<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="tjtpitem_count" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入数字" /></p>
<asp:Button id="tjvt" runat="server" Text="添加" /> <asp:Button id="Button4" runat="server" Text="返回" CausesValidation="false" OnClientClick="history.back();return false;" />
</asp:Panel>
</form>
</body>
</html>
