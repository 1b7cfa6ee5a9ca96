<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Email_EmailTemplateDelete" Theme="ThemeDefault" %>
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
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label>
                            <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="8" /></td></tr>
                        <tr><td><asp:Panel ID="pnlView" runat="server">
                            <table border="0" cellpadding="0" cellspacing="0">
                        <tr><td><asp:Panel ID="pnlTeamInfo" runat="server" CssClass="Pnl" Width="546px">
                                <table border="0" cellpadding="2" cellspacing="0">
                                    <tr><td class="FldText">Template Type:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateType" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="220px"></asp:TextBox></td></tr>
<asp:Panel ID="pnlTeam" runat="server" Visible="false">
                                    <tr><td class="FldText">Team:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTeamNm" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="220px"></asp:TextBox></td></tr>
</asp:Panel>
                                    <tr><td class="FldText">Description:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateDesc" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="500px"></asp:TextBox></td></tr>
<tr><td class="FldText">Subject:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateSubject" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="200px"></asp:TextBox></td></tr>
<tr><td class="FldText">Reply Email Address:</td></tr>
                                    <tr><td><asp:TextBox ID="txtReplyEmailAddress" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="200px"></asp:TextBox></td></tr>
</table>
                            </asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="Panel1" runat="server" CssClass="GridTitle" Width="546px">Email Template</asp:Panel>
                            <asp:Panel ID="pnlEmailTemplate" runat="server" CssClass="PnlEmail" Width="546px"><%= _EmailTemplate %></asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="Panel2" runat="server" CssClass="PnlDeleteMsg">Are you sure you want to delete this Email Template?</asp:Panel>
                            <asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Yes" OnClick="BtnSubmit_OnClick" /></td></tr>
                            </table>
                            </asp:Panel>
                            <asp:Panel ID="pnlSuccess" runat="server" Visible="false"><asp:Label ID="lblSuccess" runat="server" CssClass="ErrMsg" Text="The Email Template was successfully deleted."></asp:Label></asp:Panel></td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="3"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
        <input type="hidden" id="txtEID" runat="server" />
    </form>
</div>
</body>
</html>
