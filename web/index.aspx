<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc1" TagName="sitelogo" Src="sitelogo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="picsub" Src="picsub.ascx" %>
<%@ Register TagPrefix="uc1" TagName="sitecounter" Src="Cymevio/AboutAdminData/sitecounter.ascx" %>
<html>
<head><title>首页</title></head>
<body>
<h1>网站首页</h1>
<p>
<a href="news.aspx">新闻</a> |
<a href="pic.aspx">图片</a> |
<a href="jiaocheng.aspx">教程</a> |
<a href="liuyan.aspx">留言本</a> |
<a href="showvt.aspx?id=1">投票调查</a> |
<a href="Cymevio/websource/bbs/index.aspx">论坛</a> |
<a href="admin/admin.aspx">网站管理</a> |
<a href="Cymevio/AboutAdmin/logine.aspx">论坛管理</a>
</p>
<p>图片: <uc1:picsub id="picsub1" runat="server" /></p>
<p>友情链接: <uc1:sitelogo id="sitelogo1" runat="server" /></p>
<uc1:sitecounter id="sitecounter1" runat="server" />
</body>
</html>
