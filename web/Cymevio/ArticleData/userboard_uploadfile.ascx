<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_uploadfile" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="Site" %>
<p><asp:Label id="LabelUpload" runat="server" /></p>
<asp:DataGrid id="DataGrid" runat="server" AutoGenerateColumns="false">
	<Columns>
		<asp:TemplateColumn HeaderText="文件"><ItemTemplate><a href='file_detail.aspx?id=<%# Eval("UpfileId") %>'><%# getfilename(Eval("UpfileFilename").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="类型"><ItemTemplate><%# getfiletype(Eval("UpfileFileType").ToString()) %></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="UpfileFileSize" HeaderText="大小(B)" />
		<asp:BoundColumn DataField="UpfileAddTime" HeaderText="时间" />
		<asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href='file_del.aspx?id=<%# Eval("UpfileId") %>'>删除</a></ItemTemplate></asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<webdiyer:AspNetPager id="AspNetPager1" runat="server" PageSize="10" />
