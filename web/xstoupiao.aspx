<%@ Page language="c#" AutoEventWireup="false" Inherits="jalrilin.xstoupiao" %>
<html>
<head><title>投票结果</title></head>
<body>
<p><a href="index.aspx">首页</a> | <a href="javascript:history.back()">返回投票</a></p>
</body>
</html>
