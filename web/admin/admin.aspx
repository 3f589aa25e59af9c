<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.admin" %>
<html>
<head><title>管理登录</title></head>
<body>
<form id="Form2" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<table>
<tr><td>用户名:</td><td><asp:TextBox id="name" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请输入用户名" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="name" ErrorMessage="用户名不存在" Display="Dynamic" /></td></tr>
<tr><td>密码:</td><td><asp:TextBox id="pwd" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pwd" ErrorMessage="请输入密码" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator3" runat="server" ControlToValidate="pwd" ErrorMessage="密码错误" Display="Dynamic" /></td></tr>
<tr><td>验证码:</td><td><asp:TextBox id="yanzhengma" runat="server" /> <asp:Label id="suijishu" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="yanzhengma" ErrorMessage="请输入验证码" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator4" runat="server" ControlToValidate="yanzhengma" ErrorMessage="验证码错误" Display="Dynamic" />
	<asp:CustomValidator id="CustomValidator2" runat="server" Display="Dynamic" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="登录" /></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="false">
<p>登录成功。<a href="top.aspx">管理首页</a> | <a href="menu.aspx">管理菜单</a></p>
<p>新闻: <a href="admin_news.aspx?action=news">新闻管理</a> | <a href="admin_news.aspx?action=newnews">添加新闻</a> | <a href="makeallnewshtml.aspx">生成全部静态页</a></p>
<p>教程: <a href="admin_jc.aspx?action=jc">教程管理</a> | <a href="admin_jc.aspx?action=newjc">添加教程</a> | <a href="admin_jc.aspx?action=jclb">教程类别</a> | <a href="admin_jc.aspx?action=newjclb">添加类别</a></p>
<p>图片: <a href="admin_pic.aspx?action=pic">图片管理</a> | <a href="admin_pic.aspx?action=newpic">添加图片</a> | <a href="admin_pic.aspx?action=piclb">图片类别</a> | <a href="admin_pic.aspx?action=newpiclb">添加类别</a></p>
<p>投票: <a href="admin_vote.aspx?action=vote">投票主题</a> | <a href="admin_vote.aspx?action=newvote">添加主题</a> | <a href="admin_vote.aspx?action=voteitem">投票选项</a> | <a href="admin_vote.aspx?action=newvoteitem">添加选项</a></p>
<p>其他: <a href="admin_liuyan.aspx">留言管理</a> | <a href="admin_site.aspx?action=site">友情链接</a> | <a href="admin_site.aspx?action=newsite">添加链接</a> | <a href="gg.aspx">广告管理</a> | <a href="admin_admin.aspx">管理员</a> | <a href="admin_admin.aspx?action=newadmin">添加管理员</a> | <a href="admin_user.aspx">网站用户</a> | <a href="managefiles.aspx">文件管理</a></p>
<p>论坛: <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_main.aspx">版块管理</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_user.aspx">会员管理</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_log.aspx">论坛日志</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_file.aspx">上传文件</a></p>
</asp:Panel>
</form>
</body>
</html>
