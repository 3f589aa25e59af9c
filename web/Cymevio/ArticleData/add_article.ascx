<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.add_article" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Site" %>
<table id="TABLE1" runat="server">
<tr><td><asp:Label id="Label1" runat="server">用户名</asp:Label></td><td><asp:TextBox id="username" runat="server" ReadOnly="true" /></td></tr>
<tr><td><asp:Label id="Label2" runat="server">标题</asp:Label></td><td><asp:TextBox id="title" runat="server" Columns="50" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server">内容</asp:Label></td><td><FTB:FreeTextBox id="Content" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server">附件</asp:Label></td><td><asp:Panel id="Asp600upload" runat="server"><input type="file" id="File1" runat="server" />
	<asp:Button id="ButtonUp" runat="server" Text="上传" CausesValidation="false" /> 可用 <%= uploadlimit/1024 %> K，已用 <%= countbnow/1024 %> K</asp:Panel></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="发表" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false"><tr><td>
<asp:Label id="Label3" runat="server">发表成功！3 秒后转到新帖。</asp:Label>
<asp:HyperLink id="Hyperlink4" runat="server">查看新帖</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server">返回版块</asp:HyperLink>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/index.aspx">论坛首页</asp:HyperLink>
</td></tr></table>
