<%@ Page language="c#" AutoEventWireup="false" Inherits="makehtmlfile.makefile2" %>
<p>静态页已生成。<a href="admin_news.aspx?action=news">返回新闻管理</a> | <a href="../news.aspx">新闻列表</a></p>
