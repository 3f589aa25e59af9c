<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="UserLogin" Src="../../AboutUser/UserLogin.ascx" %>
<html>
<head><title>用户登录</title></head>
<body>
<uc:UserLogin id="UserLogin1" runat="server" />
</body>
</html>
