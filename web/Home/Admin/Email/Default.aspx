<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Email_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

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
                        <tr><td><table border="0" cellpadding="0" cellspacing="0" width="560">
                                <tr>
                                    <td><asp:Panel ID="pnlNew" runat="server"><asp:Button ID="btnNew" runat="server" CssClass="defaultbutton" Text="Add New Email Template" OnClick="btnNew_OnClick" /></asp:Panel></td>
                                    <td valign="bottom"><div align="right" id="divEmailTemplatesPerPage" runat="server" visible="false">
                                        <asp:Label ID="lblEmailTemplatesPerPage" runat="server" CssClass="PerPage">Email Templates per page:</asp:Label>&nbsp;
                                        <asp:DropDownList ID="cboEmailTemplatesPerPage" runat="server" Width="80px" AutoPostBack="True" CssClass="Lst" OnSelectedIndexChanged="cboEmailTemplatesPerPage_SelectedIndexChanged">
                                            <asp:ListItem Selected="True" Value="10">10</asp:ListItem>
                                            <asp:ListItem Value="20">20</asp:ListItem>
                                            <asp:ListItem Value="50">50</asp:ListItem>
                                        </asp:DropDownList></div></td>
                                </tr>
                            </table></td></tr>
                        <tr><td><asp:Panel ID="Panel1" runat="server" CssClass="GridTitle" Width="560px">Email Templates</asp:Panel>
                            <radG:RadGrid ID="RadGridEmailTemplates" runat="server" CssClass="RadGrid" Width="560px" AllowPaging="True" AutoGenerateColumns="False" OnPageIndexChanged="RadGridEmailTemplates_PageIndexChanged">
                                <MasterTableView Width="560px">
                                    <NoRecordsTemplate>***No Email Templates found***</NoRecordsTemplate>
                                    <PagerStyle Mode="NextPrevAndNumeric" />
                                    <Columns>
                                        <radG:GridBoundColumn DataField="EmailTemplateID" Display="False" HeaderText="EmailTemplateID" UniqueName="EmailTemplateID" />
                                        <radG:GridBoundColumn DataField="SuperFlagTeam" HeaderText="Team" UniqueName="SuperFlagTeam" />
                                        <radG:GridBoundColumn DataField="TemplateDesc" HeaderText="Description" UniqueName="TemplateDesc" />
                                        <radG:GridBoundColumn DataField="ActionsHtml" HeaderText="Actions" UniqueName="Actions">
                                            <ItemStyle HorizontalAlign="Right" Wrap="False" />
                                        </radG:GridBoundColumn>
                                    </Columns>
                                </MasterTableView>
                            </radG:RadGrid></td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="3"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
        <input type="hidden" id="txtCurrentUserEmailAddress" runat="server" />
    </form>
</div>
</body>
</html>
