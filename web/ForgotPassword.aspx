<%@ Page Language="C#" AutoEventWireup="true" Inherits="ForgotPassword" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 width="100%">
            <tr>
                <td>
                    <table border=0 cellpadding=0 cellspacing=0 width="100%">
                        <tr><td><asp:Literal ID="litHdr" runat="server"></asp:Literal></td></tr>
                        <tr><td><asp:Literal ID="litMiddle" runat="server"></asp:Literal></td></tr>
                        <tr>
                            <td>
                                <table border=0 cellpadding=0 cellspacing=0 align="center">
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="pnlBox" runat="server" CssClass="Pnl">
                                                        <table border=0 cellpadding=0 cellspacing=0>
                                                            <tr><td>
                                                                    <table border=0 cellpadding=0 cellspacing=0>
                                                                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                                                                        <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                                                                    </table>
                                                            </td></tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
                                                            <tr>
                                                                <td class="FldText" valign="bottom" colspan=3><img src="<%= imagePath %>required.gif" border=0>&nbsp;Email Address:</td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                            <tr>
                                                                <td><asp:TextBox ID="txtEmail" runat="server" MaxLength="100" CssClass="Fld" Width="250px"></asp:TextBox>                                            
                                                                    <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Must enter your Email Address before pressing Submit." Display="None"></asp:RequiredFieldValidator>
                                                                    <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail" Display="None"></asp:RegularExpressionValidator>
                                                                    <asp:RegularExpressionValidator ID="rev2Email" runat="server" ControlToValidate="txtEmail" Display="None"></asp:RegularExpressionValidator></td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                            <tr>
                                                                <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password Hint:</td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                            <tr>
                                                                <td><asp:DropDownList ID="cboPasswordHint" runat="server" Width="250px" CssClass="Lst"></asp:DropDownList></td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                            <tr>
                                                                <td class="FldText" valign="bottom"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Password Hint Answer:</td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                            <tr>
                                                                <td><asp:TextBox ID="txtPasswordHintAnswer" runat="server" MaxLength="50" CssClass="Fld" Width="250px"></asp:TextBox>                                            
                                                                    <asp:RequiredFieldValidator ID="rfvPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer" ErrorMessage="Must enter the Password Hint Answer before pressing Submit." Display="None"></asp:RequiredFieldValidator>
                                                                    <asp:RegularExpressionValidator ID="revPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer" Display="None"></asp:RegularExpressionValidator></td>
                                                            </tr>
                                                            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                            <tr>
                                                                <td>
                                                                    <asp:Panel ID="pnlSecurity" runat="server" CssClass="Pnl">
                                                                    <table border=0 cellpadding=0 cellspacing=0 align="center">
                                                                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr><td><asp:Image ID="imgCaptcha" runat="server" ImageUrl="~/CaptchaImage.aspx" /></td>
                                                                        </tr>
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
                                                <tr>
                                                    <td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td>
                                                </tr>
                                                <tr>
                                                    <td align="center">
                                                                    <asp:Button ID="BtnSubmit" runat="server" CssClass="defaultbutton" style="height:25px;width:80px;" Text="Submit" OnClick="BtnSubmit_OnClick" />
                                                                    <img src="<%= imagePath %>spacer.gif" border=0 height=10>
                                                    </td>
                                                </tr>
                                </table>
                                <img src="<%= imagePath %>spacer.gif" border=0 height=10>
                            </td>
                        </tr>
                        <tr>
                            <td><asp:Literal ID="litFooter" runat="server"></asp:Literal></td>
                        </tr>
                    </table>
                </td>
            </tr>            
        </table>    
    </form>
</div>
</body>
</html>
