<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.news" %>
<html>
<head><title>新闻</title></head>
<body>
<p><a href="index.aspx">首页</a></p>
<form id="Form1" method="post" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" ShowHeader="false">
	<Columns>
		<asp:HyperLinkColumn DataTextField="news_name" DataNavigateUrlField="news_id" DataNavigateUrlFormatString="shownews.aspx?id={0}" />
		<asp:TemplateColumn><ItemTemplate><%# Eval("html_name") is DBNull ? "" : "<a href='news/" + Eval("html_name") + "'>静态页</a>" %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
</form>
</body>
</html>
