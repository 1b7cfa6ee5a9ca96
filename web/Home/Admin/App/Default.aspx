<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_App_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc4" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc5" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc2:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc3:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td>
                    <img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc4:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                    <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                    <img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /><br />
                    <asp:Label ID="lblMsg" runat="server" CssClass="ErrMsg" Visible="false"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="ErrMsg" />
                    <table border="0" cellpadding="2" cellspacing="0" width="100%">
                        <tr><td class="FldText">Application Version</td><td><asp:TextBox ID="txtAppVer" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                        <tr><td class="FldText">Database Version</td><td><asp:TextBox ID="txtDbVer" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                        <tr><td class="FldText">Log Successful Logins</td><td><asp:DropDownList ID="cboSuccessLogin" runat="server" CssClass="Fld"></asp:DropDownList></td></tr>
                        <tr><td class="FldText">Log Unsuccessful Logins</td><td><asp:DropDownList ID="cboUnsuccessfulLogin" runat="server" CssClass="Fld"></asp:DropDownList></td></tr>
                        <tr><td class="FldText">Maximum User Login Attempts</td><td><asp:TextBox ID="txtMaxUserLoginAttempts" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxUserLoginAttempts" runat="server" ControlToValidate="txtMaxUserLoginAttempts" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxUserLoginAttempts" runat="server" ControlToValidate="txtMaxUserLoginAttempts" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum Member Uploaded Files per Day</td><td><asp:TextBox ID="txtMaxMemberUploadedFilesDay" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxMemberUploadedFilesDay" runat="server" ControlToValidate="txtMaxMemberUploadedFilesDay" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxMemberUploadedFilesDay" runat="server" ControlToValidate="txtMaxMemberUploadedFilesDay" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum Member Upload File Size (MB)</td><td><asp:TextBox ID="txtMaxMemberUploadFileSize" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxMemberUploadFileSize" runat="server" ControlToValidate="txtMaxMemberUploadFileSize" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxMemberUploadFileSize" runat="server" ControlToValidate="txtMaxMemberUploadFileSize" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum File Size in Memory (MB)</td><td><asp:TextBox ID="txtMaxFileSizeMemory" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxFileSizeMemory" runat="server" ControlToValidate="txtMaxFileSizeMemory" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxFileSizeMemory" runat="server" ControlToValidate="txtMaxFileSizeMemory" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum Members in Application</td><td><asp:TextBox ID="txtMaxMembersAllowedApp" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxMembersAllowedApp" runat="server" ControlToValidate="txtMaxMembersAllowedApp" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxMembersAllowedApp" runat="server" ControlToValidate="txtMaxMembersAllowedApp" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum Teams in Application</td><td><asp:TextBox ID="txtMaxTeamsAllowedApp" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxTeamsAllowedApp" runat="server" ControlToValidate="txtMaxTeamsAllowedApp" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxTeamsAllowedApp" runat="server" ControlToValidate="txtMaxTeamsAllowedApp" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Maximum Members in a Team</td><td><asp:TextBox ID="txtMaxMembersAllowedTeam" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revMaxMembersAllowedTeam" runat="server" ControlToValidate="txtMaxMembersAllowedTeam" Display="Dynamic">*</asp:RegularExpressionValidator><asp:RequiredFieldValidator ID="rfvMaxMembersAllowedTeam" runat="server" ControlToValidate="txtMaxMembersAllowedTeam" Display="Dynamic">*</asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Email SMTP Server</td><td><asp:TextBox ID="txtEmailSMTPServer" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailSMTPServer" runat="server" ControlToValidate="txtEmailSMTPServer" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email SMTP Server Port</td><td><asp:TextBox ID="txtEmailSMTPServerPort" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailSMTPServerPort" runat="server" ControlToValidate="txtEmailSMTPServerPort" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email SMTP Server User Name</td><td><asp:TextBox ID="txtEmailSMTPServerUserName" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailSMTPServerUserName" runat="server" ControlToValidate="txtEmailSMTPServerUserName" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email SMTP Server User Password</td><td><asp:TextBox ID="txtEmailSMTPServerUserPassword" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailSMTPServerUserPassword" runat="server" ControlToValidate="txtEmailSMTPServerUserPassword" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email Firewall Type</td><td><asp:DropDownList ID="cboEmailFirewallType" runat="server" CssClass="Fld"></asp:DropDownList></td></tr>
                        <tr><td class="FldText">Email Firewall Host</td><td><asp:TextBox ID="txtEmailFirewallHost" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailFirewallHost" runat="server" ControlToValidate="txtEmailFirewallHost" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email Firewall User Name</td><td><asp:TextBox ID="txtEmailFirewallUserName" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailFirewallUserName" runat="server" ControlToValidate="txtEmailFirewallUserName" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                        <tr><td class="FldText">Email Firewall User Password</td><td><asp:TextBox ID="txtEmailFirewallUserPassword" runat="server" CssClass="Fld"></asp:TextBox><asp:RegularExpressionValidator ID="revEmailFirewallUserPassword" runat="server" ControlToValidate="txtEmailFirewallUserPassword" Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                    </table>
                    <input type="hidden" id="txtAppID" runat="server" /><input type="hidden" id="txtAppCcID" runat="server" />
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="btnSubmit_OnClick" />
                    <asp:Button ID="btnReset" runat="server" Text="Reset" CssClass="defaultbutton" CausesValidation="false" OnClick="btnReset_OnClick" />
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc5:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
