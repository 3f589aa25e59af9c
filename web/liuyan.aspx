<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.liuyan" %>
<%@ Register TagPrefix="uc1" TagName="liuyankj" Src="liuyankj.ascx" %>
<html>
<head><title>留言本</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h2><asp:Label id="Label1" runat="server">留言本</asp:Label></h2>
<p><asp:Label id="Label2" runat="server">图例:</asp:Label> <asp:Image id="sex" runat="server" ImageUrl="liuyan/boy.gif" />性别
<img id="laizi" runat="server" src="liuyan/laizi.gif" />来自 <img id="email" runat="server" src="liuyan/email.gif" />邮件
<img id="qq" runat="server" src="liuyan/qq.gif" />QQ <img id="uc" runat="server" src="liuyan/uc.gif" />UC
<img id="web" runat="server" src="liuyan/web.gif" />主页 <img id="ip" runat="server" src="liuyan/ip.gif" />IP
<img id="dele" runat="server" src="liuyan/dele.gif" />删除 <img id="edit" runat="server" src="liuyan/edit.gif" />编辑
<img id="reply" runat="server" src="liuyan/reply.gif" />回复</p>
<uc1:liuyankj id="liuyankj1" runat="server" />
</form>
</body>
</html>
