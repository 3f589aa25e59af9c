<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc" TagName="article4" Src="../../ArticleData/article4.ascx" %>
<html>
<head><title>屏蔽作者</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc:article4 id="Article41" runat="server" />
</form>
</body>
</html>
