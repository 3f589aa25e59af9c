<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.sitebar" %>
<p>位置：<a href="index.aspx">论坛首页</a><% if(MainBoardText!=null){ %> &gt; <a href="maintable.aspx?id=<%= MainBoardDetLink %>"><%= MainBoardText %></a><% } %></p>
