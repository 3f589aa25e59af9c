<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_main_manager" %>
<html>
<head><title>版主管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table id="TABLE1" runat="server">
<tr><td>版块: <asp:Label id="eid" runat="server" /> <asp:Label id="title" runat="server" /></td></tr>
<tr><td><asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="MainAdminId" HeaderText="ID" />
		<asp:BoundColumn DataField="MainAdminForumName" HeaderText="版块" />
		<asp:BoundColumn DataField="MainAdminName" HeaderText="版主" />
		<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_main_managerdel.aspx?id=<%# DataBinder.Eval(Container.DataItem,"MainAdminId") %>&type=<%# Server.UrlEncode(Request.QueryString["id"]) %>&name=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"MainAdminName").ToString()) %>'>撤销</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid></td></tr>
<tr><td><asp:Label id="Label3" runat="server" Text="添加版主(会员名)" /> <asp:TextBox id="name" runat="server" /> <asp:Button id="Button1" runat="server" Text="添加" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td><asp:HyperLink id="HyperLink2" runat="server">版主添加成功,请返回..</asp:HyperLink></td></tr>
</table>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="admin_bbs_main.aspx">返回版块列表</asp:HyperLink></p>
</form>
</body>
</html>
