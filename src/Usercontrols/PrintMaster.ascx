<%@ Control Language="C#" AutoEventWireup="true" CodeFile="PrintMaster.ascx.cs" Inherits="Usercontrols_PrintMaster" EnableViewState="false" %>
<style>
    @media print { body * { visibility: hidden; } .printview, .printview * { visibility: visible; } .printview { position: absolute; left: 0; top: 0; } }
</style>
<div class="printview">
    <h3><asp:Label ID="lbltitle" runat="server" /></h3>
    <asp:Label ID="lbldate" runat="server" />
    <asp:Literal ID="ltgrid" runat="server" />
</div>
