<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebarlist" Src="../../AboutWeb/sitebarlist.ascx" %>
<%@ Register TagPrefix="uc" TagName="new_top" Src="../../AboutWeb/new_top.ascx" %>
<%@ Register TagPrefix="uc" TagName="ArticleList" Src="../../ArticleData/ArticleList.ascx" %>
<html>
<head><title>主题列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebarlist id="Sitebarlist1" runat="server" />
<uc:new_top id="Newtop1" runat="server" />
<uc:ArticleList id="ArticleList1" runat="server" />
</form>
</body>
</html>
