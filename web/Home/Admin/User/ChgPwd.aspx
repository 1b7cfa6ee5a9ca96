<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.Home_Admin_User_ChgPwd" Theme="ThemeDefault" %>
<%@ Register TagPrefix="uch" TagName="UcHeaderInclude" Src="~/App_UserControls/ucHeaderInclude.ascx" %>
<%@ Register TagPrefix="uch" TagName="UcHeader" Src="~/App_UserControls/ucHeader.ascx" %>
<%@ Register TagPrefix="ucbc" TagName="UcBreadCrumb" Src="~/App_UserControls/ucBreadCrumb.ascx" %>
<%@ Register TagPrefix="ualn" TagName="UcLeftNavAdmin" Src="~/App_UserControls/ucLeftNavAdmin.ascx" %>
<%@ Register TagPrefix="ucf" TagName="UcFooter" Src="~/App_UserControls/ucFooter.ascx" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uch:UcHeaderInclude id="UcHeaderInclude1" runat="server"></uch:UcHeaderInclude>
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uch:UcHeader id="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <ualn:UcLeftNavAdmin id="UcLeftNavAdmin1" runat="server" /></td>
                <td>
                    <img src="<%=imagePath%>spacer.gif" border="0" width="10" /></td>
                <td>
                    <ucbc:UcBreadCrumb id="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td><asp:Panel CssClass="PnlPageTitle" ID="PnlTitle" runat="server"><asp:Literal ID="lblPageTitle" runat="server" /></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel CssClass="PnlPageTitleDesc" ID="PnlDesc" runat="server"><asp:Literal ID="lblPageTitleDesc" runat="server" /></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                        <tr>
                            <td>
                                <asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status" />
                                <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td>&nbsp;</td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                        <tr><td>&nbsp;</td></tr>
                        <tr>
                            <td>
                                <asp:Panel ID="pnlBasicInfo" Runat="server" Width=546px CssClass="Pnl">
                                    <table width="450" border="0" cellpadding="0" cellspacing="0" class="">
                                        <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                        <tr>
                                            <td class="FldText" valign="bottom" colspan=3><img src="<%=imagePath%>required.gif" border=0>&nbsp;Login ID:</td>
                                        </tr>
                                        <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                        <tr>
                                            <td colspan=3 valign="top">
                                                <asp:TextBox ID="txtLoginID" Runat="server" MaxLength="50" CssClass="Fld" Width=220px /></td>
                                        </tr>
                                        <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                        <tr>
                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;New Password:</td>
                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Re-Enter New Password:</td>
                                        </tr>
                                        <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                        <tr>
                                            <td valign="top">
                                                <asp:TextBox ID="txtPwd" Runat="server" MaxLength="50" CssClass="Fld" Width=220px TextMode=password ToolTip="Must be at least 6 characters or numbers" />                                            
                                                <asp:RequiredFieldValidator id="rfvPwd" runat="server" ControlToValidate="txtPwd" display="None" />
                                                <asp:RegularExpressionValidator id="revPwd" runat="server" ControlToValidate="txtPwd" display="None" /></td>
                                            <td>&nbsp;</td>
                                            <td valign="top">
                                                <asp:TextBox ID="txtPwd2" Runat="server" MaxLength="50" CssClass="Fld" Width=220px TextMode=password ToolTip="Must be identical to the first password" />                                            
                                                <asp:CompareValidator id="cvPwd" runat="server" ControlToCompare="txtPwd2" ControlToValidate="txtPwd" display="None" /></td>
                                        </tr>
                                        <tr><td colspan=2><asp:Label ID="lblPwdHint" runat="server" CssClass="LblHint" Text="Note: Passwords are case sensitive." /></td></tr>
                                        <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                    </table>
                                </asp:Panel></td></tr>
                        <tr><td>&nbsp;</td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                        <tr><td>&nbsp;</td></tr>
                        <tr><td><img src="../../../App_Themes/line.gif" border=0>
                                <asp:Button ID="btnSubmit" Runat="server" Text="Submit" CssClass="defaultbutton" OnClick="OnSubmit"/></td></tr>
                    </table>
                    <ucf:UcFooter id="UcFooter1" runat="server"></ucf:UcFooter>
                </td>
            </tr>
        </table>
        <input type=hidden id="txtUserCID" runat="server">
        <input type=hidden id="txtUserGuid" runat="server">
        <script language="Javascript">
			document.form1.<%= txtPwd.ClientID%>.focus();
	    </script>
    </form>
</div>
</body>
</html>
