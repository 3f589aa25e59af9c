<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_user" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="../logine.aspx">后台首页</a> | 查找会员: <asp:TextBox id="username" runat="server" /> <asp:Button id="usersearch" runat="server" Text="查找" /></p>
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="UserId" HeaderText="ID" />
		<asp:TemplateColumn HeaderText="会员"><ItemTemplate><a href='admin_bbs_user_det.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UserId") %>&page=<%# AspNetPager1.CurrentPageIndex %>'><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"UserCount").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="UserEmail" HeaderText="Email" />
		<asp:BoundColumn DataField="UserPost" HeaderText="发帖" />
		<asp:TemplateColumn HeaderText="级别"><ItemTemplate><%# GetPower(DataBinder.Eval(Container.DataItem,"UserLevel").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetLock(DataBinder.Eval(Container.DataItem,"UserLock").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="UserRegtime" HeaderText="注册时间" />
		<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_user_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UserId") %>&name=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"UserCount").ToString()) %>&page=<%# AspNetPager1.CurrentPageIndex %>'>删除</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
</form>
</body>
</html>
