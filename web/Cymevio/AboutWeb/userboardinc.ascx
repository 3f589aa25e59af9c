<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.userboardinc" %>
<p>用户中心：<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/userboard_article.aspx">我的主题</asp:HyperLink>
| <asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/userboard_inforup.aspx">修改资料</asp:HyperLink>
| <asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../websource/bbs/userboard_passup.aspx">修改密码</asp:HyperLink>
| <asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="../websource/bbs/userboard_uploadfile.aspx">我的上传</asp:HyperLink></p>
