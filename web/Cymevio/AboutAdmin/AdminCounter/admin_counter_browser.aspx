<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.AdminCounter.admin_counter_browser" %>
<html>
<head><title>浏览器统计</title></head>
<body>
<h3>浏览器统计</h3>
<% if(pcount1==0){ %><p>暂无数据</p><% } %>
<table>
<asp:Repeater id="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"Count_Browser") %></td>
<td><span style="display:inline-block;background:#36c;width:<%# getlength(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"Count_Count"))) %>px">&nbsp;</span><span style="display:inline-block;background:#ddd;width:<%# getlength1(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"Count_Count"))) %>px">&nbsp;</span></td>
<td><%# DataBinder.Eval(Container.DataItem,"Count_Count") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>合计: <%=SumCount%></p>
<p><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_counter1.aspx">返回</asp:HyperLink></p>
</body>
</html>
