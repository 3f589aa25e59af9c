<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_article" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<asp:Repeater id="parent" runat="server" /><asp:Repeater id="Repeater1" runat="server" />
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetPower(Eval("ArticleState").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="主题"><ItemTemplate><a href='<%# FormatString(Eval("ArticleType").ToString(), Eval("ArticleId").ToString()) %>'><%# Eval("ArticleMotif") %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="ArticleAuthor" HeaderText="作者" />
		<asp:TemplateColumn HeaderText="回复/查看"><ItemTemplate><%# Eval("ArticleReplyNum") %>/<%# Eval("ArticleVisited") %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="最后回复"><ItemTemplate><%# GetReply(Eval("ArticleReplyName")) %> <%# Eval("ArticleDateOrder") %></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
<asp:Label id="LabelNo" runat="server" Visible="false" />
