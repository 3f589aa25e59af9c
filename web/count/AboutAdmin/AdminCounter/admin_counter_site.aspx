<%@ Page language="c#" AutoEventWireup="false" Inherits="count.AboutAdmin.AdminCounter.admin_counter_site" %>
<html>
<head><title>访问渠道统计</title></head>
<body>
<h3>访问渠道统计</h3>
<% if(pcount1==0){ %><p>暂无数据</p><% } %>
<table>
<asp:Repeater id="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"Count_Site") %></td>
<td><span style="display:inline-block;background:#36c;width:<%# getlength(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"Count_Count"))) %>px">&nbsp;</span><span style="display:inline-block;background:#ddd;width:<%# getlength1(Convert.ToInt32(DataBinder.Eval(Container.DataItem,"Count_Count"))) %>px">&nbsp;</span></td>
<td><%# DataBinder.Eval(Container.DataItem,"Count_Count") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>合计: <%=SumCount%></p>
<p><asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="admin_counter.aspx">返回</asp:HyperLink></p>
</body>
</html>
