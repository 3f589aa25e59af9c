<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.admin.menu" %>
<html>
<head><title>管理菜单</title></head>
<body>
<p><a href="top.aspx">管理首页</a></p>
<p>新闻: <a href="admin_news.aspx?action=news">新闻管理</a> | <a href="admin_news.aspx?action=newnews">添加新闻</a> | <a href="makeallnewshtml.aspx">生成全部静态页</a></p>
<p>教程: <a href="admin_jc.aspx?action=jc">教程管理</a> | <a href="admin_jc.aspx?action=newjc">添加教程</a> | <a href="admin_jc.aspx?action=jclb">教程类别</a> | <a href="admin_jc.aspx?action=newjclb">添加类别</a></p>
<p>图片: <a href="admin_pic.aspx?action=pic">图片管理</a> | <a href="admin_pic.aspx?action=newpic">添加图片</a> | <a href="admin_pic.aspx?action=piclb">图片类别</a> | <a href="admin_pic.aspx?action=newpiclb">添加类别</a></p>
<p>投票: <a href="admin_vote.aspx?action=vote">投票主题</a> | <a href="admin_vote.aspx?action=newvote">添加主题</a> | <a href="admin_vote.aspx?action=voteitem">投票选项</a> | <a href="admin_vote.aspx?action=newvoteitem">添加选项</a></p>
<p>其他: <a href="admin_liuyan.aspx">留言管理</a> | <a href="admin_site.aspx?action=site">友情链接</a> | <a href="admin_site.aspx?action=newsite">添加链接</a> | <a href="gg.aspx">广告管理</a> | <a href="admin_admin.aspx">管理员</a> | <a href="admin_admin.aspx?action=newadmin">添加管理员</a> | <a href="admin_user.aspx">网站用户</a> | <a href="managefiles.aspx">文件管理</a></p>
<p>论坛: <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_main.aspx">版块管理</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_user.aspx">会员管理</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_log.aspx">论坛日志</a> | <a href="../Cymevio/AboutAdmin/AdminBBS/admin_bbs_file.aspx">上传文件</a></p>
</body>
</html>
