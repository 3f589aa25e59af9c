<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Index" %>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn HeaderText="论坛">
			<ItemTemplate>
				<asp:Image runat="server" ImageUrl='<%# getimages(Eval("JpgImages").ToString()) %>' />
				<a href='maintable.aspx?id=<%# Eval("MainId") %>'><%# Eval("MainTitle") %></a><br>
				<%# Eval("MainContent") %>
			</ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="ArticleCountTitle" HeaderText="主题" />
		<asp:BoundColumn DataField="ArticleCountReply" HeaderText="回复" />
		<asp:TemplateColumn HeaderText="版主">
			<ItemTemplate><%# getModerator(Eval("MainManager").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
