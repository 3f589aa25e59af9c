<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.Article_edit" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="Site" %>
<table id="TABLE1" runat="server">
<tr><td><asp:Label id="Label1" runat="server">作者</asp:Label></td><td><asp:Label id="username" runat="server" />
	（帖子 <asp:Label id="eid" runat="server" />，主题 <asp:Label id="parent" runat="server" />）</td></tr>
<tr><td><asp:Label id="Label2" runat="server">标题</asp:Label></td><td><asp:TextBox id="title" runat="server" Columns="50" /></td></tr>
<tr><td><asp:Label id="Label4" runat="server">内容</asp:Label></td><td><FTB:FreeTextBox id="Content" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容" /></td></tr>
<tr><td><asp:Label id="Label5" runat="server"></asp:Label></td><td><asp:Button id="Button1" runat="server" Text="保存" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false"><tr><td>
<asp:Label id="Label3" runat="server">修改成功！3 秒后返回帖子。</asp:Label>
<asp:HyperLink id="HyperLink1" runat="server">返回帖子</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server">返回版块</asp:HyperLink>
</td></tr></table>
