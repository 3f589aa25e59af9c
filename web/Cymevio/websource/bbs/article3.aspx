<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebarmanage" Src="../../AboutWeb/sitebarmanage.ascx" %>
<%@ Register TagPrefix="uc" TagName="article3" Src="../../ArticleData/article3.ascx" %>
<html>
<head><title>文章删除</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebarmanage id="Sitebarmanage1" runat="server" />
<uc:article3 id="Article31" runat="server" />
</form>
</body>
</html>
