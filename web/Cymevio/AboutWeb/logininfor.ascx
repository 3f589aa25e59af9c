<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.logininfor" %>
<p><asp:Label id="Label1" runat="server">登录成功，欢迎您回到论坛！</asp:Label>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/index.aspx">进入论坛首页</asp:HyperLink></p>
