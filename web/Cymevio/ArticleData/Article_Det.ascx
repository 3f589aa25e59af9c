<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Article_Det" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<table id="Table1" runat="server" visible="false" border="1">
<tr><td rowspan="2" valign="top"><asp:Label id="author" runat="server" /><br>
	<asp:Label id="Label2" runat="server">级别：</asp:Label><asp:Label id="UserPower" runat="server" /><br>
	<asp:Label id="Label3" runat="server">积分：</asp:Label><asp:Label id="UserPost" runat="server" /></td>
	<td><b><asp:Label id="title" runat="server" /></b> <asp:Label id="Label4" runat="server">发表于</asp:Label> <asp:Label id="date" runat="server" />
	<a href='article_edit.aspx?id=<%= id %>&amp;aid=<%= aid %>'>编辑</a>
	| 管理：<a href='article1.aspx?id=<%= id %>&amp;aid=<%= aid %>'>存档</a> <a href='article2.aspx?id=<%= id %>&amp;aid=<%= aid %>'>置顶</a> <a href='article3.aspx?id=<%= id %>&amp;aid=<%= aid %>'>删除</a> <a href='article4.aspx?id=<%= id %>&amp;aid=<%= aid %>'>屏蔽作者</a></td></tr>
<tr><td><asp:Label id="content" runat="server" /><hr><asp:Label id="Label7" runat="server">签名：</asp:Label><asp:Label id="UserSignMain" runat="server" /></td></tr>
</table>
<asp:Label id="Label9" runat="server">回复：</asp:Label>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false" ShowHeader="false" border="1">
	<Columns>
		<asp:TemplateColumn><ItemTemplate><%# Server.HtmlEncode(Eval("ArticleAuthor").ToString()) %><br>级别：<%# GetPower(Eval("UserLevel").ToString()) %><br>积分：<%# Eval("UserPost") %><br>注册：<%# Eval("UserRegtime") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn><ItemTemplate><b><%# Eval("ArticleMotif") %></b> 回复于 <%# Eval("ArticleDate") %>
			<a href='article_edit.aspx?id=<%# Eval("ArticleType") %>&amp;aid=<%# Eval("ArticleId") %>'>编辑</a>
			<a href='article3.aspx?id=<%# Eval("ArticleType") %>&amp;aid=<%# Eval("ArticleId") %>'>删除</a><br>
			<%# Eval("ArticleContent") %><hr>签名：<%# ArticleUbb.UbbReplace(Eval("UserSign").ToString()) %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
