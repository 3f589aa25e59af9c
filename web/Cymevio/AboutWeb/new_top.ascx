<%@ Control language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutWeb.newtop" %>
<p><asp:ImageButton id="ImageButton1" runat="server" ImageUrl="../JianImages/newtopic.gif" AlternateText="发表新帖" ToolTip="发表新帖" BorderWidth="1" Width="16" Height="16" />发表新帖
<asp:ImageButton id="ImageButton2" runat="server" ImageUrl="../JianImages/reply.gif" AlternateText="回复帖子" ToolTip="回复帖子" BorderWidth="1" Width="16" Height="16" />回复帖子</p>
