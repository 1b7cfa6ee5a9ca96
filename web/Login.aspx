<%@ Page Language="C#" AutoEventWireup="true" Inherits="Login" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 width="100%">
            <tr><td><asp:Literal ID="litHdr" runat="server"></asp:Literal></td></tr>
            <tr><td><asp:Literal ID="litMiddle" runat="server"></asp:Literal></td></tr>
            <tr>
                <td>
                    <table border=0 cellpadding=0 cellspacing=0 align="center">
                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                        <tr>
                            <td>
                                <asp:Panel ID="pnlLogin" runat="server" CssClass="Pnl">
                                <table border=0 cellpadding=0 cellspacing=0>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlMsg" runat="server" Visible="false">
                                            <table id="Table2" cellspacing="0" cellpadding="0" align="center" border="0" width="280px">
                                                <tr><td><asp:Label ID="lblStatusMsg" runat="server" Visible="false" CssClass="ErrMsg"></asp:Label>
                                                <asp:Label ID="lblMsg" runat="server" Text="" CssClass="ErrMsg" Visible="false"></asp:Label></td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=20 /></td></tr>
                                            </table>
                                            </asp:Panel>
                                            <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                    <tr>
                                        <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Login ID:</td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=2 /></td></tr>
                                    <tr>
                                        <td><asp:TextBox ID="txtLoginID" runat="server" MaxLength="50" Width="250px" CssClass="Fld"></asp:TextBox>
                                            <asp:RequiredFieldValidator ID="rfvLoginID" runat="server" ErrorMessage="Must enter a Login ID before pressing Submit." ControlToValidate="txtLoginID" Display="None" CssClass="Fld" SetFocusOnError="true"></asp:RequiredFieldValidator>
                                            <asp:RegularExpressionValidator ID="revLoginID" runat="server" ControlToValidate="txtLoginID" ErrorMessage="Login ID contains invalid data." ValidationExpression="[a-zA-Z0-9*?$/\-_ .'~#%\\]{1,50}" Display="None" CssClass="Fld"></asp:RegularExpressionValidator></td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                    <tr>
                                        <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password:</td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=2 /></td></tr>
                                    <tr>
                                        <td><asp:TextBox ID="txtPWD" runat="server" MaxLength="50" TextMode="Password" Width="250px" CssClass="Fld"></asp:TextBox>
                                            <asp:RequiredFieldValidator ID="rfvPassword" runat="server" ErrorMessage="Must enter a Password before pressing Submit." ControlToValidate="txtPWD" Display="None" CssClass="Fld"></asp:RequiredFieldValidator>
                                            <asp:RegularExpressionValidator ID="revPassword" runat="server" ControlToValidate="txtPWD" ErrorMessage="Password contains invalid data." ValidationExpression="[a-zA-Z0-9*?$/\-_ .'~#%\\]{1,50}" Display="None" CssClass="Fld"></asp:RegularExpressionValidator></td>
                                    </tr>
                                    <tr><td><asp:Label ID="LblPwd" runat="server" CssClass="LblHint" Text="Note: Password is case sensitive."></asp:Label></td></tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlSecurity" runat="server" CssClass="Pnl">
                                            <table border=0 cellpadding=0 cellspacing=0 align="center">
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                <tr><td><asp:Image ID="imgCaptcha" runat="server" ImageUrl="~/CaptchaImage.aspx" /></td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                <tr>
                                                    <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Security Validation:</td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                <tr>
                                                    <td><asp:TextBox ID="txtCaptcha" runat="server" MaxLength="50" Width="250px" CssClass="Fld"></asp:TextBox>
                                                        <asp:RequiredFieldValidator ID="rfvCaptcha" runat="server" ErrorMessage="Must enter the image text before pressing Submit." ControlToValidate="txtCaptcha" Display="None" CssClass="Fld"></asp:RequiredFieldValidator>
                                                        <asp:RegularExpressionValidator ID="revCaptcha" runat="server" ControlToValidate="txtCaptcha" ErrorMessage="Image Text contains invalid data." ValidationExpression="[a-zA-Z0-9 -]{1,50}" Display="None" CssClass="Fld"></asp:RegularExpressionValidator></td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                            </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                    <tr><td>Note: Fields indicated with an asterisk (<img src="<%= imagePath %>required.gif" border=0>) are required.</td></tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                </table>
                                </asp:Panel>
                            </td>
                        </tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                        <tr>
                            <td align="center"><asp:Button ID="BtnLogin" runat="server" Text="Submit" CssClass="defaultbutton" style="height:25px;width:80px;" OnClick="OnLogIn" /></td>
                        </tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                        <tr><td align="center"><a href="ForgotPassword.aspx">Forgot your password?</a></td></tr>
                        <tr>
                            <td><asp:Literal ID="litFooter" runat="server"></asp:Literal></td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
        <asp:Panel ID="pnlLoginID" runat="server">
		<script language="Javascript">
			document.form1.txtLoginID.focus();
	    </script>
        </asp:Panel>
        <asp:Panel ID="pnlPassword" runat="server" Visible="false">
		<script language="Javascript">
			document.form1.txtPWD.focus();
	    </script>
        </asp:Panel>
    </form>
</div>
</body>
</html>
