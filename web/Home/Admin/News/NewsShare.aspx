<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_News_NewsShare" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width="760">
            <tr><td colspan="3"><uc1:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top" width="190"><uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc1:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr><td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="8" /></td></tr>
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label></td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="8" /></td></tr>
                        <tr><td><asp:Panel ID="Panel2" runat="server" CssClass="GridTitle"><asp:Literal ID="lblMsgTitle" runat="server"></asp:Literal></asp:Panel>
                            <asp:Panel ID="Panel4" runat="server" CssClass="Pnl"><asp:Literal ID="lblMsgDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
                        <tr><td>&nbsp;</td></tr>
                        <tr><td><table border="0" cellpadding="0" cellspacing="0">
                                <tr>
                                    <td valign="top"><asp:Panel ID="pnlAvail" runat="server" CssClass="GridTitle">Available</asp:Panel>
                                        <asp:ListBox ID="lstAvail" runat="server" Rows="12" Width="220px" CssClass="Lst"></asp:ListBox></td>
                                    <td valign="middle" align="center" width="100">
                                        <asp:Button ID="BtnAdd" runat="server" CssClass="defaultbutton" Text="&gt;" Width="40px" OnClick="BtnAdd_OnClick" /><br /><br />
                                        <asp:Button ID="BtnAddAll" runat="server" CssClass="defaultbutton" Text="&gt;&gt;" Width="40px" OnClick="BtnAddAll_OnClick" /><br /><br />
                                        <asp:Button ID="BtnDel" runat="server" CssClass="defaultbutton" Text="&lt;" Width="40px" OnClick="BtnDel_OnClick" /><br /><br />
                                        <asp:Button ID="BtnDelAll" runat="server" CssClass="defaultbutton" Text="&lt;&lt;" Width="40px" OnClick="BtnDelAll_OnClick" /></td>
                                    <td valign="top"><asp:Panel ID="Panel1" runat="server" CssClass="GridTitle">Selected</asp:Panel>
                                        <asp:ListBox ID="lstSel" runat="server" Rows="12" Width="220px" CssClass="Lst"></asp:ListBox></td>
                                </tr>
                            </table></td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="3"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
