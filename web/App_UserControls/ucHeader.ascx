<%@ Control Language="C#" AutoEventWireup="true" Inherits="App_Controls_ucHeader" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radM" %>
<table border="0" cellpadding="0" cellspacing="0" width="760" class="HeaderTable">
    <tr>
        <td colspan="2"><asp:Literal ID="litFileContents" runat="server"></asp:Literal></td>
    </tr>
    <tr>
        <td valign="bottom"><asp:Label ID="lblSection" runat="server" CssClass="HdrSection"></asp:Label></td>
        <td align="right" valign="top"><radM:RadMenu ID="RadTopMenu1" runat="server" ExpandDelay="0" /></td>
    </tr>
    <tr>
        <td><asp:Label ID="lblTrial" runat="server" CssClass="HdrTrial"></asp:Label></td>
        <td align="right"><asp:Label ID="lblUserName" runat="server" CssClass="HdrUser"></asp:Label>&nbsp;&nbsp;<asp:Label ID="lblDateTime" runat="server" CssClass="HdrDateTime"></asp:Label></td>
    </tr>
    <tr>
        <td colspan="2"><radM:RadMenu ID="RadTopMenu2" runat="server" ExpandDelay="0" /></td>
    </tr>
</table>
