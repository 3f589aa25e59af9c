<%@ Control Language="c#" AutoEventWireup="false" Inherits="jalrilin.sitelogo" %>
<asp:Repeater id="sitegogo" runat="server">
	<ItemTemplate><a href='<%# Eval("site_web") %>' target="_blank"><img src='<%# Eval("site_gogo") %>' alt='<%# Eval("site_web") %>' border="0" /></a> </ItemTemplate>
</asp:Repeater>
