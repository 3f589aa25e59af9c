<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutUser.AddUser" %>
<asp:Label id="lblMessage" runat="server" />
<table id="TABLE1" runat="server">
<tr><td>用户名</td><td><asp:TextBox id="username" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="username" ErrorMessage="请填写用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="password" runat="server" TextMode="Password" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="password" ErrorMessage="请填写密码" /></td></tr>
<tr><td>确认密码</td><td><asp:TextBox id="password1" runat="server" TextMode="Password" />
	<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="password1" ControlToCompare="password" ErrorMessage="两次输入的密码不一致" /></td></tr>
<tr><td>性别</td><td><asp:RadioButtonList id="usermale" runat="server" RepeatDirection="Horizontal">
	<asp:ListItem Value="男孩" Selected="True">男孩</asp:ListItem>
	<asp:ListItem Value="女孩">女孩</asp:ListItem>
</asp:RadioButtonList></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="useremail" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="useremail" Display="Dynamic" ErrorMessage="请填写电子邮件" />
	<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="useremail" Display="Dynamic" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不对" /></td></tr>
<tr><td>QQ号码</td><td><asp:TextBox id="useroicq" runat="server" Text="0" /></td></tr>
<tr><td>个人主页</td><td><asp:TextBox id="userhomepage" runat="server" Text="http://" /></td></tr>
<tr><td>个人签名</td><td><asp:TextBox id="usersign" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" runat="server" Text="注册" /></td></tr>
</table>
<table id="TABLE2" runat="server" visible="false"><tr><td>
注册成功！5 秒后转到<a href="index.aspx">论坛首页</a>。
</td></tr></table>
