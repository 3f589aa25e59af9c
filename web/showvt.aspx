<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.showvt" %>
<%@ Register TagPrefix="uc1" TagName="vote" Src="vote.ascx" %>
<html>
<head><title>投票调查</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:vote id="vote1" runat="server" />
</form>
</body>
</html>
