<%@ Control Language="C#" AutoEventWireup="true" Inherits="App_UserControls_ucFooter" %><asp:Literal ID="litFileContents" runat="server"></asp:Literal>
<asp:Panel ID="pnlTrial" runat="server">
<table border=0 cellpadding=0 cellspacing=0 width="760px">
    <tr><td><br /><br /></td></tr>
    <tr>
        <td bgcolor="yellow" align="center"><br /><asp:Label ID="lblTrial" runat="server" Text="This is a Trial Version - To purchase this software go to http://www.vendor.example" Font-Size="Smaller" Font-Bold="True" ForeColor="Black" BackColor="Yellow" Font-Names="Verdana"></asp:Label><br /><br /></td>
    </tr>
</table>
</asp:Panel>
