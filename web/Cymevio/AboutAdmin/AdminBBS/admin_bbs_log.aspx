<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_log" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<html>
<head><title>论坛日志</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="../logine.aspx">后台首页</a></p>
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="LogId" HeaderText="ID" />
		<asp:BoundColumn DataField="LogAnnounceid" HeaderText="帖子" />
		<asp:BoundColumn DataField="LogBoardid" HeaderText="版块" />
		<asp:BoundColumn DataField="LogToUser" HeaderText="会员" />
		<asp:BoundColumn DataField="LogAdminName" HeaderText="操作人" />
		<asp:BoundColumn DataField="LogContent" HeaderText="内容" />
		<asp:BoundColumn DataField="LogTime" HeaderText="时间" />
		<asp:BoundColumn DataField="LogIp" HeaderText="IP" />
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="20" />
</form>
</body>
</html>
