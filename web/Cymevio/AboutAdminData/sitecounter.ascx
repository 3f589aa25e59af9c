<%@ Control Language="c#" AutoEventWireup="false" Inherits="Cymevio.AboutAdminData.sitecounter" %>
