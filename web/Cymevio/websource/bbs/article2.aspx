<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc" TagName="article2" Src="../../ArticleData/article2.ascx" %>
<html>
<head><title>文章置顶</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc:article2 id="Article21" runat="server" />
</form>
</body>
</html>
