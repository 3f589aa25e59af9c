<%@ Page language="c#" AutoEventWireup="false" Inherits="WebApplication17.managefiles" %>
<html>
<head><title>文件管理</title>
<script type="text/javascript">
// cmd = 命令; name1 = 勾选的文件/目录, 以 * 分隔, 再加上 n (新名称, 份数, 压缩包名)
function Go(c, n) {
	var f = document.forms[0], s = "";
	if (c == "open") s = n;
	else {
		for (var i = 0; i < f.elements.length; i++)
			if (f.elements[i].type == "checkbox" && f.elements[i].checked) s += (s == "" ? "" : "*") + f.elements[i].name;
		if (n != null) s += "*" + n;
	}
	f.cmd.value = c; f.name1.value = s; f.submit();
}
</script>
</head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="menu.aspx">管理菜单</a> | 用户: <asp:Label id="Label2" runat="server" /> <asp:Label id="Label1" runat="server" /></p>
<input type="hidden" id="cmd" runat="server" /><input type="hidden" id="name1" runat="server" />
<p>名称: <input type="text" id="t" />
<input type="button" value="新建目录" onclick="Go('newdir', document.getElementById('t').value)" />
<input type="button" value="重命名" onclick="Go('rename', document.getElementById('t').value)" />
<input type="button" value="压缩" onclick="Go('zip', document.getElementById('t').value)" />
<input type="button" value="分割(份数)" onclick="Go('split', document.getElementById('t').value)" /></p>
<p><input type="button" value="展开" onclick="Go('expand_dir')" />
<input type="button" value="收起" onclick="Go('close')" />
<input type="button" value="删除" onclick="Go('del')" />
<input type="button" value="复制" onclick="Go('copy')" />
<input type="button" value="剪切" onclick="Go('cut')" />
<input type="button" value="粘贴" onclick="Go('paste')" />
<input type="button" value="合并" onclick="Go('merge')" />
<input type="button" value="解压" onclick="Go('unzip')" />
<input type="button" value="下载" onclick="Go('download')" />
<input type="button" value="上传" onclick="Go('upload')" /></p>
<table><tr><td id="td1" runat="server"></td></tr></table>
</form>
</body>
</html>
