<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.indexhead" %>
<p><a href="../../../index.aspx">网站首页</a> | <a href="index.aspx">论坛首页</a> | <a href="bbs_search.aspx">论坛搜索</a> | <a href="bbshelp.aspx">论坛帮助</a></p>
<table id="TABLE1" runat="server"><tr><td>
用户名 <asp:TextBox id="username" runat="server" Columns="10" />
密码 <asp:TextBox id="password" runat="server" TextMode="Password" Columns="10" />
<asp:DropDownList id="CookieDate" runat="server">
	<asp:ListItem Value="0">不保存</asp:ListItem>
	<asp:ListItem Value="1">保存一天</asp:ListItem>
	<asp:ListItem Value="30">保存一月</asp:ListItem>
	<asp:ListItem Value="365">保存一年</asp:ListItem>
</asp:DropDownList>
<asp:Button id="LoginHavier" runat="server" Text="登录" />
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/reg.aspx">注册</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/forgetpass.aspx">忘记密码</asp:HyperLink>
</td></tr></table>
<table id="TABLE2" runat="server"><tr><td>
欢迎您，<asp:Label id="lusername" runat="server" />
<asp:HyperLink id="HyperLink7" runat="server" Visible="false" NavigateUrl="../websource/bbs/userboard_message.aspx" />
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../websource/bbs/userboard_article.aspx">我的主题</asp:HyperLink>
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="../websource/bbs/userboard_inforup.aspx">修改资料</asp:HyperLink>
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="../websource/bbs/userboard_passup.aspx">修改密码</asp:HyperLink>
<asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="../websource/bbs/userboard_uploadfile.aspx">我的上传</asp:HyperLink>
<asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="../websource/bbs/userboard_message.aspx">收件箱</asp:HyperLink>
<asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="../websource/bbs/message_send.aspx?name=">发短消息</asp:HyperLink>
</td></tr></table>
