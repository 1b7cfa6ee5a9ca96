<%@ Control Language="C#" AutoEventWireup="true" Inherits="App_UserControls_ucLeftNavForum" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radM" %>

<table border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td width=182 class="AdminLeftNav" align="center">FORUM TASKS</td>
    </tr>
    <tr>
        <td valign="top">
            <radM:RadMenu ID="RadMenuForum" runat="server" Width="190px" ExpandDelay="0" />
        </td>
    </tr>
</table>
