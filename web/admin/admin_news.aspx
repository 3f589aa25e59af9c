<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin_news" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Site" %>
<html>
<head><title>新闻管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="admin_news.aspx?action=news">新闻列表</a> | <a href="admin_news.aspx?action=newnews">添加新闻</a></p>
<asp:Panel id="Panel1" runat="server">
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20">
	<Columns>
		<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="CheckBox1" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="news_id" HeaderText="ID" />
		<asp:HyperLinkColumn DataTextField="news_name" DataNavigateUrlField="news_id" DataNavigateUrlFormatString="admin_news.aspx?action=xgnews&amp;id={0}" HeaderText="标题(修改)" />
		<asp:BoundColumn DataField="news_date" HeaderText="时间" />
		<asp:HyperLinkColumn Text="生成静态页" DataNavigateUrlField="news_id" DataNavigateUrlFormatString="makefile2.aspx?id={0}" />
		<asp:ButtonColumn Text="删除" CommandName="Delete" />
	</Columns>
</asp:DataGrid>
<asp:Button id="Button1" runat="server" Text="删除所选" />
<asp:Button id="Button2" runat="server" Text="生成全部静态页" />
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>标题: <asp:TextBox id="tjname" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tjname" ErrorMessage="请输入标题" /></p>
<p>作者: <asp:TextBox id="tjzz" runat="server" /></p>
<p>内容: <FTB:FreeTextBox id="tjnr" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tjnr" ErrorMessage="请输入内容" /></p>
<asp:Button id="Button5" runat="server" Text="添加" /> <asp:Button id="Button6" runat="server" Text="重写" CausesValidation="false" />
</asp:Panel>
<asp:Panel id="Panel3" runat="server" Visible="false">
<input type="hidden" id="xiugaiID" runat="server" />
<p>标题: <asp:TextBox id="xgname" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="xgname" ErrorMessage="请输入标题" /></p>
<p>作者: <asp:TextBox id="xgzz" runat="server" /></p>
<p>内容: <FTB:FreeTextBox id="xgnr" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="xgnr" ErrorMessage="请输入内容" /></p>
<asp:Button id="Button8" runat="server" Text="修改" /> <asp:Button id="Button7" runat="server" Text="返回" CausesValidation="false" />
</asp:Panel>
</form>
</body>
</html>
