<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.errorinfor" %>
<h3><asp:Label id="Label1" runat="server">论坛提示信息</asp:Label></h3>
<table id="Table1" runat="server" visible="false"><tr><td>您没有管理该帖子的权限。
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/index.aspx">返回论坛首页</asp:HyperLink></td></tr></table>
<table id="Table2" runat="server" visible="false"><tr><td><asp:Label id="Label2" runat="server">您的帐号已被锁定，不能发帖。</asp:Label>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="../websource/bbs/index.aspx">返回论坛首页</asp:HyperLink></td></tr></table>
<table id="Table3" runat="server" visible="false"><tr><td><asp:Label id="Label3" runat="server">收信人不存在。</asp:Label>
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="../websource/bbs/message_send.aspx?name=">重新发送</asp:HyperLink></td></tr></table>
<table id="Table4" runat="server" visible="false"><tr><td><asp:Label id="Label4" runat="server">这不是您的信息或文件，不能查看或删除。</asp:Label>
<asp:HyperLink id="Hyperlink4" runat="server" NavigateUrl="../websource/bbs/index.aspx">返回论坛首页</asp:HyperLink></td></tr></table>
<table id="Table5" runat="server" visible="false"><tr><td><asp:Label id="Label5" runat="server">操作失败，请稍后再试。</asp:Label>
<asp:HyperLink id="Hyperlink5" runat="server" NavigateUrl="../websource/bbs/index.aspx">返回论坛首页</asp:HyperLink></td></tr></table>
<p><asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="../websource/bbs/bbshelp.aspx">论坛帮助</asp:HyperLink></p>
