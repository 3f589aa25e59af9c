<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_message" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn HeaderText="状态"><ItemTemplate><%# GetPower(Eval("MessageReadIf").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题"><ItemTemplate><a href='message_detail.aspx?id=<%# Eval("MessageId") %>'><%# Server.HtmlEncode(Eval("MessageTitle").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="发件人"><ItemTemplate><a href='message_send.aspx?name=<%# Server.UrlEncode(Eval("MessageSender").ToString()) %>'><%# Server.HtmlEncode(Eval("MessageSender").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="MessageSendTime" HeaderText="时间" />
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='message_del.aspx?id=<%# Eval("MessageId") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
<asp:Label id="LabelNo" runat="server" Visible="false" />
