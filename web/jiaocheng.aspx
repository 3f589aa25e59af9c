<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.jiaocheng" %>
<html>
<head><title>教程</title></head>
<body>
<p><a href="index.aspx">首页</a></p>
<form id="Form1" method="post" runat="server">
<p>分类: <asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="true" /></p>
<p><asp:TextBox id="TextBox1" runat="server" />
<asp:RadioButton id="quanbu" runat="server" GroupName="fanwei" Text="全部" Checked="true" />
<asp:RadioButton id="biaoti" runat="server" GroupName="fanwei" Text="标题" />
<asp:RadioButton id="neirong" runat="server" GroupName="fanwei" Text="内容" />
<asp:Button id="Button1" runat="server" Text="搜索" /></p>
<p>推荐教程</p>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="false" ShowHeader="false">
	<Columns><asp:HyperLinkColumn DataTextField="jc_name" DataNavigateUrlField="jc_id" DataNavigateUrlFormatString="showjc.aspx?id={0}" /></Columns>
</asp:DataGrid>
<p>教程列表</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" ShowHeader="false">
	<Columns><asp:HyperLinkColumn DataTextField="jc_name" DataNavigateUrlField="jc_id" DataNavigateUrlFormatString="showjc.aspx?id={0}" /></Columns>
</asp:DataGrid>
</form>
</body>
</html>
