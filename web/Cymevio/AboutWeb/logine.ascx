<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.logine" %>
<p><asp:Label id="Label1" runat="server">登录失败：用户名或密码错误。</asp:Label>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/login.aspx">重新登录</asp:HyperLink></p>
