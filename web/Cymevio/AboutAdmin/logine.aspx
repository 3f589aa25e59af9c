<%@ Page language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdmin.logine" %>
<html>
<head><title>论坛后台管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3>论坛后台管理员登录</h3>
<p>用户名: <asp:TextBox id="username" runat="server" /></p>
<p>密码: <asp:TextBox id="userpass" runat="server" TextMode="Password" /></p>
<asp:Button id="Button1" runat="server" Text="登录" /> <asp:Label id="Label1" runat="server" ForeColor="Red" />
</form>
<asp:Panel id="PanelMenu" runat="server" Visible="false">
<h3>论坛后台管理</h3>
<p>管理员: <a href="Admin/admin_admin.aspx">管理员列表</a> | <a href="Admin/admin_admin_add.aspx">添加管理员</a> |
<a href="Admin/passedit.aspx">修改密码</a> | <a href="Admin/test.aspx">权限测试</a></p>
<p>论坛(需先在<a href="../../admin/admin.aspx">网站管理</a>登录): <a href="AdminBBS/admin_bbs_main.aspx">论坛版块</a> |
<a href="AdminBBS/admin_bbs_user.aspx">会员管理</a> |
<a href="AdminBBS/admin_bbs_log.aspx">论坛日志</a></p>
<p>附件: <a href="AdminBBS/admin_bbs_file.aspx">上传文件管理</a></p>
<form method="get" action="AdminImage/admin_news_file.aspx">新闻附件: 新闻编号 <input name="id" size="5" />
<input type="hidden" name="aboutype" value="1" /><input type="submit" value="打开" /></form>
<p>统计: <a href="AdminCounter/admin_counter.aspx">访问统计</a> | <a href="../../count/AboutAdmin/AdminCounter/admin_counter.aspx">访问概况</a></p>
<p><a href="AdminHelp/admin_help.aspx">帮助</a> | <a href="../../index.aspx">网站首页</a></p>
</asp:Panel>
</body>
</html>
