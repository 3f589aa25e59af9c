<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebardet" Src="../../AboutWeb/sitebardet.ascx" %>
<%@ Register TagPrefix="uc" TagName="new_top" Src="../../AboutWeb/new_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Article_Det" Src="../../ArticleData/Article_Det.ascx" %>
<html>
<head><title>浏览帖子</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebardet id="Sitebardet1" runat="server" />
<uc:new_top id="Newtop1" runat="server" />
<uc:Article_Det id="Article_Det1" runat="server" />
</form>
</body>
</html>
