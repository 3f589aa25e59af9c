<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_jc" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Site" %>
<html>
<head><title>教程管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a> | <a href="admin_jc.aspx?action=jc">教程列表</a> | <a href="admin_jc.aspx?action=newjc">添加教程</a> | <a href="admin_jc.aspx?action=jclb">教程类别</a> | <a href="admin_jc.aspx?action=newjclb">添加类别</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="jc_id" HeaderText="ID" />
		<asp:HyperLinkColumn DataTextField="jc_name" DataNavigateUrlField="jc_id" DataNavigateUrlFormatString="admin_jc.aspx?action=editjc&amp;id={0}" HeaderText="标题(修改)" />
		<asp:BoundColumn DataField="jc_zz" HeaderText="作者" />
		<asp:BoundColumn DataField="jc_count" HeaderText="点击" />
		<asp:BoundColumn DataField="jc_date" HeaderText="时间" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
<asp:Button id="Button1" runat="server" Text="删除所选" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>标题: <asp:TextBox id="jc_name" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="jc_name" ErrorMessage="请输入标题" /></p>
<p>作者: <asp:TextBox id="jc_zz" runat="server" /></p>
<p>点击: <asp:TextBox id="jc_count" runat="server" Text="0" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="jc_count" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入数字" /></p>
<p>类别: <asp:DropDownList id="jclb" runat="server" /> <asp:CheckBox id="CheckBox2" runat="server" Text="推荐" /></p>
<p>内容: <FTB:FreeTextBox id="jc_content" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="jc_content" ErrorMessage="请输入内容" /></p>
<asp:Button id="Button5" runat="server" Text="添加" /> <asp:Button id="Button6" runat="server" Text="重写" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel3" runat="server" Visible="false">
<input type="hidden" id="xiugaiID" runat="server" />
<p>标题: <asp:TextBox id="xg_name" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="xg_name" ErrorMessage="请输入标题" /></p>
<p>作者: <asp:TextBox id="xg_zz" runat="server" /></p>
<p>点击: <asp:TextBox id="xg_count" runat="server" />
	<asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="xg_count" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入数字" /></p>
<p>类别: <asp:DropDownList id="xgjclb" runat="server" /></p>
<p>内容: <FTB:FreeTextBox id="xg_content" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="xg_content" ErrorMessage="请输入内容" /></p>
<asp:Button id="Button8" runat="server" Text="修改" /> <asp:Button id="Button7" runat="server" Text="返回" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel4" runat="server" Visible="false">
<asp:DataGrid id="jclbdatagrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="ch1" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="jclb_name" HeaderText="类别名" />
		<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
<asp:Button id="Button2" runat="server" Text="删除所选" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel5" runat="server" Visible="false">
<p><asp:Label id="Label1" runat="server" Text="类别名:" /> <asp:TextBox id="tx1" runat="server" /></p>
<asp:Button id="Button4" runat="server" Text="添加" /> <asp:Button id="Button3" runat="server" Text="返回" CausesValidation="false" />
</asp:Panel>
</form>
</body>
</html>
