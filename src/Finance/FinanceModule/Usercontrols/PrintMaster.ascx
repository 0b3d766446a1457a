<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="Usercontrols_PrintMaster" %>
<asp:Literal ID="litprint" runat="server" EnableViewState="false"></asp:Literal>
