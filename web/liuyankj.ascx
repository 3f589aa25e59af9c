<%@ Control Language="c#" AutoEventWireup="false" Inherits="jalrilin.liuyankj" %>
<p><asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="liuyan.aspx?action=liulan">查看留言</asp:HyperLink> |
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="liuyan.aspx?action=newliuyan">签写留言</asp:HyperLink> |
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="index.aspx">首页</asp:HyperLink></p>
<asp:Panel id="Panel1" runat="server">
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate>
	<table border="1" width="98%">
	<tr><td width="20%"><img src='<%# Eval("sexpic") %>' /> <%# Eval("name") %></td>
		<td>来自: <%# Eval("city") %> 邮件: <%# Eval("email") %> QQ: <%# Eval("qq") %> UC: <%# Eval("uc") %> 主页: <%# Eval("web") %> IP: <%# Eval("ip") %> 时间: <%# Eval("data") %></td></tr>
	<tr><td colspan="2"><%# Eval("words") %><br />回复: <%# Eval("reply") %></td></tr>
	</table>
	</ItemTemplate>
</asp:Repeater>
<p>共 <asp:Label id="Label3" runat="server" /> 条 共 <asp:Label id="Label4" runat="server" /> 页
<asp:HyperLink id="fff" runat="server">首页</asp:HyperLink>
<asp:HyperLink id="pre" runat="server">上一页</asp:HyperLink>
<asp:HyperLink id="next" runat="server">下一页</asp:HyperLink>
<asp:HyperLink id="lll" runat="server">尾页</asp:HyperLink></p>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>姓名: <asp:TextBox id="tjname" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tjname" ErrorMessage="请输入姓名" /></p>
<p>性别: <asp:RadioButton id="nan" runat="server" GroupName="sex" Text="男" Checked="true" /> <asp:RadioButton id="nv" runat="server" GroupName="sex" Text="女" /></p>
<p>邮件: <asp:TextBox id="tjemail" runat="server" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="tjemail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件格式不对" /></p>
<p>QQ: <asp:TextBox id="tjqq" runat="server" /> UC: <asp:TextBox id="tjuc" runat="server" /></p>
<p>主页: <asp:TextBox id="tjweb" runat="server" /> 来自: <asp:TextBox id="tjcity" runat="server" /></p>
<p>留言: <asp:TextBox id="tjwords" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tjwords" ErrorMessage="请输入留言" /></p>
<asp:Button id="tjly" runat="server" Text="提交留言" />
</asp:Panel>
