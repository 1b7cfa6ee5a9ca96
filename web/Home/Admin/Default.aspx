<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Default" Theme="ThemeDefault" %>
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
                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=15></td></tr>                        
                    </table>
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
