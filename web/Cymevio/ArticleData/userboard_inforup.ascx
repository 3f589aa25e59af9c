<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.userboard_inforup" %>
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:Label id="username" runat="server" /></td></tr>
<tr runat="server" visible="false"><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="password" ErrorMessage="请填写密码" />
	<asp:TextBox id="password1" runat="server" TextMode="Password" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="password1" ControlToCompare="password" ErrorMessage="两次密码不一致" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="usermale" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem>男孩</asp:ListItem>
	<asp:ListItem>女孩</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>邮箱</td><td><asp:TextBox id="useremail" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="useremail" ErrorMessage="请填写邮箱" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="useremail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮箱格式不对" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox id="useroicq" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:TextBox id="userhomepage" runat="server" /></td></tr>
<tr><td>签名</td><td><asp:TextBox id="usersign" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="修改资料" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false">
<tr><td>资料修改成功。 <asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="../websource/bbs/userboard_inforup.aspx">[返回]</asp:HyperLink></td></tr>
</table>
