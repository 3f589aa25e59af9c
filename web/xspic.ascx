<%@ Control Language="c#" AutoEventWireup="false" Inherits="jalrilin.xspic" %>
<asp:HyperLink id="HyperLink2" runat="server" /><br />
<asp:HyperLink id="HyperLink1" runat="server" />
