<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Events_EventModify" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td colspan="3">
                    <uc1:ucHeader ID="UcHeader1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" height="10"></td></tr>
                        <tr>
                            <td valign="top" width="10"><img src="<%= imagePath %>spacer.gif" border="0" width="200" height="1"></td>
                            <td valign="top" width="100%"><uc2:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td>
                        </tr>
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" height="10"></td></tr>
                        <tr>
                            <td valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="200" height="1"></td>
                            <td valign="top">
                                <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                                <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                                <img src="<%= imagePath %>spacer.gif" border="0" height="15"><br />
                                <asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                                <table border="0" cellpadding="3" cellspacing="0">
                                    <asp:Panel ID="pnlListTeamMembers" runat="server" Visible="False">
                                    <tr><td colspan="3" class="FldText">Team Member:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtTeamMember" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    </asp:Panel>
                                    <tr><td colspan="3" class="FldText">Event Type:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtEventType" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Event View Type:</td><td></td><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Email Reminder:</td></tr>
                                    <tr><td><asp:DropDownList ID="cboEventViewType" runat="server" CssClass="Lst" /></td><td><img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1"></td><td><asp:DropDownList ID="cboReminder" runat="server" CssClass="Lst" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Show on Home Page:</td><td></td><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Time Zone:</td></tr>
                                    <tr><td><asp:DropDownList ID="cboHomePageFlag" runat="server" CssClass="Lst" /></td><td></td><td><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Start Date:</td></tr>
                                    <tr><td colspan="3"><radG:RadDatePicker ID="RadDatePickerStartDate" runat="server" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31"><DateInput Width="80px" ReadOnly="True" /><Calendar RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False" /></radG:RadDatePicker>&nbsp;<asp:DropDownList ID="cboStartHr" runat="server" CssClass="Lst" />&nbsp;<asp:DropDownList ID="cboStartAMPM" runat="server" CssClass="Lst" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;End Date:</td></tr>
                                    <tr><td colspan="3"><radG:RadDatePicker ID="RadDatePickerEndDate" runat="server" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31"><DateInput Width="80px" ReadOnly="True" /><Calendar RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False" /></radG:RadDatePicker>&nbsp;<asp:DropDownList ID="cboEndHr" runat="server" CssClass="Lst" />&nbsp;<asp:DropDownList ID="cboEndAMPM" runat="server" CssClass="Lst" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Title:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtEventTitle" runat="server" MaxLength="255" CssClass="Fld" Width="250px"></asp:TextBox>
                                        <radG:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtEventTitle" />
                                        <asp:RequiredFieldValidator ID="rfvEventTitle" runat="server" ControlToValidate="txtEventTitle" Display="None" />
                                        <asp:RegularExpressionValidator ID="revEventTitle" runat="server" ControlToValidate="txtEventTitle" Display="None" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText">Location:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtLocation" runat="server" MaxLength="255" CssClass="Fld" Width="250px"></asp:TextBox>
                                        <radG:RadSpell ID="RadSpell3" runat="server" ControlToCheck="txtLocation" />
                                        <asp:RegularExpressionValidator ID="revLocation" runat="server" ControlToValidate="txtLocation" Display="None" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText">Description:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtDesc" runat="server" CssClass="Fld" Columns="45" Rows="5" TextMode="MultiLine"></asp:TextBox>
                                        <radG:RadSpell ID="RadSpell2" runat="server" ControlToCheck="txtDesc" />
                                        <asp:RegularExpressionValidator ID="revDesc" runat="server" ControlToValidate="txtDesc" Display="None" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3"><asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Submit" OnClick="btnSubmit_OnClick" />
                                        <img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1">
                                        <asp:Button ID="btnReturn" runat="server" CssClass="defaultbutton" Text="Return" OnClick="btnReturn_OnClick" /></td></tr>
                                </table>
                                <asp:PlaceHolder ID="sharedCalendarPlaceHolder" runat="server" />
                            </td>
                        </tr>
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr><td colspan="2"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
                    </table>
                </td>
            </tr>
        </table>
        <input id="txtEID" type="hidden" runat="server" />
        <input id="txtEventTypeID" type="hidden" runat="server" />
        <input id="txtCCID" type="hidden" runat="server" />
    </form>
</div>
</body>
</html>
