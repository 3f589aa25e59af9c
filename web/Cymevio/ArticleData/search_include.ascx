<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.ArticleData.search_include" %>
<p>快速搜索 <asp:TextBox id="searchfield" runat="server" /> <asp:Button id="ButtonSearch" runat="server" Text="搜索" /></p>
