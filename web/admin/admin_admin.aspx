<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_admin" %>
<html>
<head><title>管理员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="admin_admin.aspx">管理员列表</a> | <a href="admin_admin.aspx?action=newadmin">添加管理员</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:BoundColumn DataField="admin_id" HeaderText="ID" />
		<asp:BoundColumn DataField="admin_name" HeaderText="用户名" />
		<asp:BoundColumn DataField="admin_password" HeaderText="密码(MD5)" />
		<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="admin_id" DataNavigateUrlFormatString="admin_admin.aspx?action=editadmin&amp;id={0}" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="false" />
	</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>用户名: <asp:TextBox id="TextBox1" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入用户名" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="用户名已存在" Display="Dynamic" /></p>
<p>密码: <asp:TextBox id="TextBox2" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入密码" /></p>
<p>确认密码: <asp:TextBox id="TextBox3" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="TextBox3" ErrorMessage="请确认密码" Display="Dynamic" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="TextBox3" ControlToCompare="TextBox2" ErrorMessage="两次密码不一致" Display="Dynamic" /></p>
<asp:Button id="Button1" runat="server" Text="添加" />
</asp:Panel>
<asp:Panel id="Panel3" runat="server" Visible="false">
<input type="hidden" id="Hidden1" runat="server" />
<p>用户名: <asp:TextBox id="TextBox8" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="TextBox8" ErrorMessage="请输入用户名" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator2" runat="server" ControlToValidate="TextBox8" ErrorMessage="用户名已存在" Display="Dynamic" /></p>
<p>新密码: <asp:TextBox id="TextBox6" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="TextBox6" ErrorMessage="请输入密码" /></p>
<p>确认密码: <asp:TextBox id="TextBox7" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="TextBox7" ErrorMessage="请确认密码" Display="Dynamic" />
	<asp:CompareValidator id="CompareValidator3" runat="server" ControlToValidate="TextBox7" ControlToCompare="TextBox6" ErrorMessage="两次密码不一致" Display="Dynamic" /></p>
<asp:Button id="Button4" runat="server" Text="修改" />
</asp:Panel>
</form>
</body>
</html>
