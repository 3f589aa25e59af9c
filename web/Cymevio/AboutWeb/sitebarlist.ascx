<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebarlist" %>
<p>位置：<a href="index.aspx">论坛首页</a> &gt; <a href="maintable.aspx?id=<%= MainBoardDetLink %>"><asp:Label id="MainBoardText" runat="server" /></a></p>
