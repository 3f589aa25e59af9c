<%@ Page language="c#" AutoEventWireup="false" Inherits="makehtmlfile.makefile3" %>
<p>以上新闻静态页已生成。<a href="admin_news.aspx?action=news">返回新闻管理</a></p>
