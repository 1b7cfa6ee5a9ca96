<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_User_UserDelete" Theme="ThemeDefault" %>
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
                    <asp:Panel ID="pnlPreDelete" runat="server">
                        <table border="0" cellpadding="2" cellspacing="0">
                            <tr><td class="FldText">Salutation</td><td><asp:TextBox ID="txtSalutation" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                            <tr><td class="FldText">First Name</td><td><asp:TextBox ID="txtFirstName" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Middle Initial</td><td><asp:TextBox ID="txtMI" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Last Name</td><td><asp:TextBox ID="txtLastName" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                            <tr><td class="FldText">Email</td><td><asp:TextBox ID="txtEmail" runat="server" CssClass="Fld" ReadOnly="true"></asp:TextBox></td></tr>
                        </table>
                    </asp:Panel>
                    <asp:Panel ID="pnlSuccess" runat="server" Visible="false"></asp:Panel>
                    <asp:Button ID="BtnDelete" runat="server" Text="Delete" CssClass="defaultbutton" OnClick="BtnDelete_OnClick" />
                    <asp:Button ID="BtnReturn" runat="server" Text="Return" CssClass="defaultbutton" OnClick="BtnReturn_OnClick" />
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
