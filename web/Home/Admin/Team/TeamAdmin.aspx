<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Team_TeamAdmin" Theme="ThemeDefault" %>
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
                    <asp:Label ID="lblMsg" runat="server" CssClass="Status" Visible="false"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" CssClass="ErrMsg" />
                    <asp:Panel ID="pnlTeamInfo" runat="server">
                        <table border="0" cellpadding="2" cellspacing="0">
                            <tr><td class="FldText">Team Name</td><td><asp:TextBox ID="txtTeamName" runat="server" CssClass="Fld" MaxLength="50"></asp:TextBox><asp:RequiredFieldValidator ID="rfvTeamName" runat="server" ControlToValidate="txtTeamName" ErrorMessage="Must enter a Team Name." Display="Dynamic">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revTeamName" runat="server" ControlToValidate="txtTeamName" ErrorMessage="Team Name contains invalid data." Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                            <tr><td class="FldText">Team Description</td><td><asp:TextBox ID="txtTeamDesc" runat="server" CssClass="Fld" TextMode="MultiLine" Rows="4"></asp:TextBox><asp:RequiredFieldValidator ID="rfvTeamDesc" runat="server" ControlToValidate="txtTeamDesc" ErrorMessage="Must enter a Team Description." Display="Dynamic">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revTeamDesc" runat="server" ControlToValidate="txtTeamDesc" ErrorMessage="Team Description contains invalid data." Display="Dynamic">*</asp:RegularExpressionValidator></td></tr>
                            <tr><td class="FldText">Files</td><td><asp:DropDownList ID="cboFiles" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtFiles" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Projects</td><td><asp:DropDownList ID="cboProjects" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtProjects" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Forum</td><td><asp:DropDownList ID="cboForum" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtForum" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Email</td><td><asp:DropDownList ID="cboEmail" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtEmail" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Events</td><td><asp:DropDownList ID="cboEvents" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtEvents" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                            <tr><td class="FldText">News</td><td><asp:DropDownList ID="cboNews" runat="server" CssClass="Fld"></asp:DropDownList><asp:TextBox ID="txtNews" runat="server" CssClass="Fld" Visible="false"></asp:TextBox></td></tr>
                        </table>
                    </asp:Panel>
                    <asp:Panel ID="pnlSubmitButtons" runat="server">
                        <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="OnSubmit" />
                        <asp:Button ID="btnReset" runat="server" Text="Reset" CssClass="defaultbutton" CausesValidation="false" OnClick="OnReset" />
                    </asp:Panel>
                    <input type="hidden" id="txtTeamCID" runat="server" /><input type="hidden" id="txtTeamGuid" runat="server" />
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
