<%@ Control Language="C#" AutoEventWireup="true" Inherits="App_UserControls_ucLeftNavAdmin" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radM" %>

<table border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td width=182 class="AdminLeftNav" align="center">ADMINISTRATION TASKS</td>
    </tr>
    <tr>
        <td valign="top">
            <radM:RadMenu ID="RadMenuAdmin" runat="server" Width="190px" ExpandDelay="0" />
        </td>
    </tr>
</table>
