<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebaradd" %>
<p>位置：<a href="index.aspx">论坛首页</a> &gt; <a href="maintable.aspx?id=<%= MainBoardDetLink %>"><asp:Label id="MainBoardText" runat="server" /></a> &gt; <asp:Label id="Label2" runat="server">发表新帖</asp:Label></p>
