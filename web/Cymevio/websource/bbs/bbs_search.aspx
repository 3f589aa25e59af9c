<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebar" Src="../../AboutWeb/sitebar.ascx" %>
<%@ Register TagPrefix="uc" TagName="bbs_search" Src="../../ArticleData/bbs_search.ascx" %>
<html>
<head><title>论坛搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebar id="Sitebar1" runat="server" />
<uc:bbs_search id="Bbs_search1" runat="server" />
</form>
</body>
</html>
