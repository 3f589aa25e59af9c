<%@ Page language="c#" AutoEventWireup="false" %>
<%@ Register TagPrefix="uc" TagName="indexhead" Src="../../AboutWeb/indexhead.ascx" %>
<%@ Register TagPrefix="uc" TagName="search_include" Src="../../ArticleData/search_include.ascx" %>
<%@ Register TagPrefix="uc" TagName="sitebaredit" Src="../../AboutWeb/sitebaredit.ascx" %>
<%@ Register TagPrefix="uc" TagName="Article_edit" Src="../../ArticleData/Article_edit.ascx" %>
<html>
<head><title>编辑帖子</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:indexhead id="Indexhead1" runat="server" />
<uc:search_include id="Filedel1" runat="server" />
<uc:sitebaredit id="Sitebaredit1" runat="server" />
<uc:Article_edit id="Add_Article1" runat="server" />
</form>
</body>
</html>
