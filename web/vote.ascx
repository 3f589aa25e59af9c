<%@ Control Language="c#" AutoEventWireup="false" Inherits="jalrilin.vote" %>
<p><asp:Label id="Label1" runat="server" /></p>
<input type="hidden" id="Hidden1" runat="server" />
<asp:RadioButtonList id="RadioButtonList1" runat="server" />
<p><asp:Button id="Button1" runat="server" Text="投票" /> <asp:Button id="Button2" runat="server" Text="查看结果" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="index.aspx">返回首页</asp:HyperLink></p>
