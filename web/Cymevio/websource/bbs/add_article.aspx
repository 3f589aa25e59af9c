<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebaradd" Src="../../AboutWeb/sitebaradd.ascx" %>
<%@ Register TagPrefix="uc" TagName="add_article" Src="../../ArticleData/add_article.ascx" %>
<html>
<head><title>发表新帖</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebaradd id="Sitebaradd1" runat="server" />
<uc:add_article id="Add_Article1" runat="server" />
</form>
</body>
</html>
