<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebareply" Src="../../AboutWeb/sitebareply.ascx" %>
<%@ Register TagPrefix="uc" TagName="article_reply" Src="../../ArticleData/article_reply.ascx" %>
<html>
<head><title>回复帖子</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebareply id="Sitebareply1" runat="server" />
<uc:article_reply id="Add_Article1" runat="server" />
</form>
</body>
</html>
