<%@ Page language="c#" AutoEventWireup="false" Inherits="count.AboutAdmin.AdminCounter.admin_counter" %>
<html>
<head><title>访问概况</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="admin_counter_browser.aspx">浏览器统计</a> | <a href="admin_counter_site.aspx">访问渠道统计</a> | <a href="admin_counter1.aspx">统计</a></p>
<p>今日访问: <asp:Label id="Label1" runat="server" /> 昨日访问: <asp:Label id="Label2" runat="server" /> 总访问: <asp:Label id="Label3" runat="server" /></p>
<p>最近200位访客:</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true">
	<Columns>
		<asp:BoundColumn DataField="CountIp" HeaderText="IP" />
		<asp:BoundColumn DataField="CountLogtime" HeaderText="时间" />
		<asp:BoundColumn DataField="CountReferer" HeaderText="来源" />
		<asp:BoundColumn DataField="CountCountry" HeaderText="国家" />
		<asp:BoundColumn DataField="CountLocal" HeaderText="地区" />
		<asp:BoundColumn DataField="CountBrowser" HeaderText="浏览器" />
		<asp:BoundColumn DataField="CountOs" HeaderText="操作系统" />
		<asp:BoundColumn DataField="CountMethod" HeaderText="方式" />
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
