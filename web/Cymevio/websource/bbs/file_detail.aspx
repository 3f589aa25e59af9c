<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="userboardinc" Src="../../AboutWeb/userboardinc.ascx" %>
<%@ Register TagPrefix="uc" TagName="filedetail" Src="../../ArticleData/filedetail.ascx" %>
<html>
<head><title>文件详细</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:userboardinc id="Userboardinc1" runat="server" />
<uc:filedetail id="Filedetail1" runat="server" />
</form>
</body>
</html>
