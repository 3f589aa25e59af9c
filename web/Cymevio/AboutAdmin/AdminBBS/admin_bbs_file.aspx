<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminBBS.admin_bbs_file" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<html>
<head><title>上传文件管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="../logine.aspx">后台首页</a> | <asp:Label id="LabelB" runat="server" /></p>
<asp:DataGrid id="DataGridAdmin" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:BoundColumn DataField="UpfileId" HeaderText="ID" />
		<asp:BoundColumn DataField="UpfileBoardID" HeaderText="版块" />
		<asp:BoundColumn DataField="UpfileUsername" HeaderText="会员" />
		<asp:HyperLinkColumn DataTextField="UpfileFilename" DataNavigateUrlField="UpfileId" DataNavigateUrlFormatString="admin_bbs_file_detail.aspx?id={0}" HeaderText="文件" />
		<asp:BoundColumn DataField="UpfileFileType" HeaderText="类型" />
		<asp:BoundColumn DataField="UpfileFileSize" HeaderText="大小(B)" />
		<asp:BoundColumn DataField="UpfileAddTime" HeaderText="时间" />
		<asp:TemplateColumn><ItemTemplate><a href='admin_bbs_file_del.aspx?id=<%# DataBinder.Eval(Container.DataItem,"UpfileId") %>&page=<%# AspNetPager1.CurrentPageIndex %>'>删除</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
</form>
</body>
</html>
