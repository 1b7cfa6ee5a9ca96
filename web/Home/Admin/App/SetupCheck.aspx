<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_App_SetupCheck" Theme="ThemeDefault" %>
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
                    <img src="<%= imagePath %>spacer.gif" border="0" width="10" /></td>
                <td>
                    <uc4:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td>
                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                <tr><td>Library Path WRITE Test: <asp:Literal ID="litLibWrite" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>Library Path DELETE Test: <asp:Literal ID="litLibDelete" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>Unzipped Path WRITE Test: <asp:Literal ID="litUnzipWrite" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>Unzipped Path DELETE Test: <asp:Literal ID="litUnzipDelete" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>Upload Path WRITE Test: <asp:Literal ID="litUploadWrite" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>Upload Path DELETE Test: <asp:Literal ID="litUploadDelete" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>MemberImages Path WRITE Test: <asp:Literal ID="litMemberImagesWrite" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>MemberImages Path DELETE Test: <asp:Literal ID="litMemberImagesDelete" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td>State Machine Test: <asp:Literal ID="litStateMachine" runat="server"></asp:Literal></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td><asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Re-Try Tests" OnClick="btnSubmit_OnClick" /></td></tr>
                                            </table>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                    <uc5:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
