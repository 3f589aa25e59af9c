<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.ArticleList" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<asp:Label id="LabelNo" runat="server" Visible="false" />
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetPower(Eval("ArticleState").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="主题"><ItemTemplate><a href='<%# FormatString(Eval("ArticleType").ToString(),Eval("ArticleId").ToString()) %>'><%# Eval("ArticleMotif") %></a></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="作者"><ItemTemplate><a href='message_send.aspx?name=<%# Server.UrlEncode(Eval("ArticleAuthor").ToString()) %>'><%# Server.HtmlEncode(Eval("ArticleAuthor").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="ArticleReplyNum" HeaderText="回复" />
		<asp:BoundColumn DataField="ArticleVisited" HeaderText="人气" />
		<asp:TemplateColumn HeaderText="最后回复"><ItemTemplate><%# GetReply(Eval("ArticleReplyName")) %> <%# Eval("ArticleDateOrder") %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
