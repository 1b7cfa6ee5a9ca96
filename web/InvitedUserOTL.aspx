<%@ Page Language="C#" AutoEventWireup="true" Inherits="InvitedUserOTL" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 align="center">
            <tr><td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
            <tr>
                <td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td>
            </tr>
            <tr>
                <td>
                    <asp:Panel ID="pnlForm" runat="server" CssClass="Pnl">
                        <table border=0 cellpadding=0 cellspacing=0>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Salutation:</td></tr>
                            <tr><td><asp:DropDownList ID="cboSalutation" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;First Name:</td></tr>
                            <tr><td><asp:TextBox ID="txtFirstName" runat="server" MaxLength="50" CssClass="Fld" Width="250px"></asp:TextBox><asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revFirstName" runat="server" ControlToValidate="txtFirstName" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom">MI:</td></tr>
                            <tr><td><asp:TextBox ID="txtMI" runat="server" MaxLength="1" CssClass="Fld" Width="25px"></asp:TextBox><asp:RegularExpressionValidator ID="revMI" runat="server" ControlToValidate="txtMI" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Last Name:</td></tr>
                            <tr><td><asp:TextBox ID="txtLastName" runat="server" MaxLength="50" CssClass="Fld" Width="250px"></asp:TextBox><asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revLastName" runat="server" ControlToValidate="txtLastName" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Email Address:</td></tr>
                            <tr><td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" CssClass="Fld" Width="250px"></asp:TextBox><asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom">Login ID:</td></tr>
                            <tr><td><b><asp:Literal ID="litLoginID" runat="server"></asp:Literal></b></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password:</td></tr>
                            <tr><td><asp:TextBox ID="txtPwd" runat="server" MaxLength="50" CssClass="Fld" Width="250px" TextMode="Password" ToolTip="Must be at least 6 characters or numbers"></asp:TextBox><asp:RequiredFieldValidator ID="rfvPwd" runat="server" ControlToValidate="txtPwd" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revPwd" runat="server" ControlToValidate="txtPwd" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Re-Enter Password:</td></tr>
                            <tr><td><asp:TextBox ID="txtPwd2" runat="server" MaxLength="50" CssClass="Fld" Width="250px" TextMode="Password"></asp:TextBox><asp:CompareValidator ID="cvPwd" runat="server" ControlToCompare="txtPwd2" ControlToValidate="txtPwd" Display="None"></asp:CompareValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password Hint Question:</td></tr>
                            <tr><td><asp:DropDownList ID="cboPasswordHint" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password Hint Answer:</td></tr>
                            <tr><td><asp:TextBox ID="txtPasswordHintAnswer" runat="server" MaxLength="50" CssClass="Fld" Width="250px"></asp:TextBox><asp:RequiredFieldValidator ID="rfvPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer" Display="None"></asp:RegularExpressionValidator></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Time Zone:</td></tr>
                            <tr><td><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Residence State:</td></tr>
                            <tr><td><asp:DropDownList ID="cboState" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Residence Country:</td></tr>
                            <tr><td><asp:DropDownList ID="cboCountry" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Company State:</td></tr>
                            <tr><td><asp:DropDownList ID="cboCompanyState" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Company Country:</td></tr>
                            <tr><td><asp:DropDownList ID="cboCompanyCountry" runat="server" CssClass="Lst"></asp:DropDownList></td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=8 /></td></tr>
                            <tr><td>Note: Fields indicated with an asterisk (<img src="<%= imagePath %>required.gif" border=0>) are required.</td></tr>
                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                            <tr><td align="center"><asp:Button ID="BtnSubmit" runat="server" Text="Join Team" CssClass="defaultbutton" OnClick="BtnSubmit_OnClick" /></td></tr>
                        </table>
                    </asp:Panel>
                    <asp:Panel ID="pnlSuccess" runat="server" Visible="false">
                        <a href="Login.aspx">Go to the login page</a>
                    </asp:Panel>
                </td>
            </tr>
        </table>
        <input type="hidden" id="txtLinkGuid" runat="server" />
    </form>
</div>
</body>
</html>
