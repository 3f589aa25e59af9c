<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc" TagName="article1" Src="../../ArticleData/article1.ascx" %>
<html>
<head><title>文章存档</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc:article1 id="Article11" runat="server" />
</form>
</body>
</html>
