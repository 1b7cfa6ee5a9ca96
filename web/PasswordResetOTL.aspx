<%@ Page Language="C#" AutoEventWireup="true" Inherits="PasswordResetOTL" Theme="ThemeDefault" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table width="100%" border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td><asp:Literal ID="litHdr" runat="server"></asp:Literal></td>
            </tr>
            <tr>
                <td>
                    <table width="100%" border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td valign="top"><asp:Literal ID="litMiddle" runat="server"></asp:Literal></td>
                            <td valign="top">
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlBox" runat="server" CssClass="Pnl">
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <tr><td colspan=3>
                                                    <table border="0" cellpadding="0" cellspacing="0">
                                                        <tr><td>
                                                        <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                                                        <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                                                    </table>
                                                </td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                                <tr>
                                                    <td class="FldText" valign="bottom" colspan=3><img src="<%= imagePath %>required.gif" border=0>&nbsp;Login ID:</td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                <tr>
                                                    <td valign="bottom">
                                                        <asp:TextBox ID="txtLoginID" runat="server" MaxLength="50" CssClass="Fld" Width="220px"></asp:TextBox>                                            
                                                        <asp:RequiredFieldValidator ID="rfvLoginID" runat="server" ControlToValidate="txtLoginID" ErrorMessage="Must enter your Login ID before pressing Submit." Display="None"></asp:RequiredFieldValidator>
                                                        <asp:RegularExpressionValidator ID="revLoginID" runat="server" ControlToValidate="txtLoginID" Display="None"></asp:RegularExpressionValidator></td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                                <tr>
                                                    <td class="FldText" valign="bottom" colspan=3><img src="<%= imagePath %>required.gif" border=0>&nbsp;New Password:</td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                <tr>
                                                    <td valign="bottom">
                                                        <asp:TextBox ID="txtPwd" runat="server" MaxLength="50" CssClass="Fld" Width="220px" TextMode="Password" ToolTip="Must be at least 6 characters or numbers"></asp:TextBox>                                            
                                                        <asp:RequiredFieldValidator ID="rfvPwd" runat="server" ControlToValidate="txtPwd" Display="None"></asp:RequiredFieldValidator>
                                                        <asp:RegularExpressionValidator ID="revPwd" runat="server" ControlToValidate="txtPwd" Display="None"></asp:RegularExpressionValidator></td>
                                                </tr>
                                                <tr><td><asp:Label ID="lblPwdHint1" runat="server" CssClass="LblHint" Text="Note: Passwords are case sensitive."></asp:Label></td></tr>                                                                        
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                <tr>
                                                    <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Re-Enter New Password:</td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                <tr>
                                                    <td valign="bottom">
                                                        <asp:TextBox ID="txtPwd2" runat="server" MaxLength="50" CssClass="Fld" Width="220px" TextMode="Password" ToolTip="Must be identical to the first password"></asp:TextBox>                                            
                                                                    <asp:CompareValidator ID="cvPwd" runat="server" ControlToCompare="txtPwd2" ControlToValidate="txtPwd" Display="None"></asp:CompareValidator></td>
                                                </tr>
                                                <tr><td><asp:Label ID="lblPwdHint2" runat="server" CssClass="LblHint" Text="Note: Passwords are case sensitive."></asp:Label></td></tr>                                                                        
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                <tr><td>Note: Fields indicated with an asterisk (<img src="<%= imagePath %>required.gif" border=0>) are required.</td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                            </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Button ID="BtnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="BtnSubmit_OnClick" /><asp:Button ID="BtnReturn" runat="server" CssClass="defaultbutton" Text="Return" Visible="false" OnClick="BtnReturn_OnClick" /></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr>
                            <td colspan="2"><asp:Literal ID="litFooter" runat="server"></asp:Literal></td>
                        </tr>
                    </table>
                </td>
            </tr>            
        </table>
        <input type="hidden" id="txtUG" runat="server" />
        <input type="hidden" id="txtLinkGuid" runat="server" />
    </form>
</div>
</body>
</html>
