<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.pic" %>
<html>
<head><title>图片</title></head>
<body>
<p><a href="index.aspx">首页</a></p>
<form id="Form1" method="post" runat="server">
<p>推荐图片</p>
<asp:Table id="Table3" runat="server" />
<p>分类: <asp:DropDownList id="DropDownList1" runat="server" AutoPostBack="true" /></p>
<asp:DataList id="DataList1" runat="server" RepeatColumns="3" RepeatDirection="Horizontal">
	<ItemTemplate><a href='showpic.aspx?id=<%# Eval("pic_id") %>'><img src='<%# Eval("spic_path") %>' border="0" /><br /><%# Eval("pic_name") %></a></ItemTemplate>
</asp:DataList>
<p>共 <asp:Label id="lblRecNum" runat="server" /> 张 第 <asp:Label id="lblCurPageNO" runat="server" />/<asp:Label id="lblPageNum" runat="server" /> 页
<asp:Button id="btnFirst" runat="server" Text="首页" />
<asp:Button id="btnPreview" runat="server" Text="上一页" />
<asp:Button id="btnNext" runat="server" Text="下一页" />
<asp:Button id="btnLast" runat="server" Text="尾页" /></p>
</form>
</body>
</html>
