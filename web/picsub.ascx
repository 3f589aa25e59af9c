<%@ Control Language="c#" AutoEventWireup="false" Inherits="jalrilin.picsub" %>
<asp:Repeater id="Repeater1" runat="server">
	<ItemTemplate><a href='showpic.aspx?id=<%# Eval("pic_id") %>'><img src='<%# Eval("spic_path") %>' alt='<%# Eval("pic_path") %>' border="0" /></a> </ItemTemplate>
</asp:Repeater>
