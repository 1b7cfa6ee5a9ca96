<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_User_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc4" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc5" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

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
                    <asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label>
                    <asp:Panel ID="pnlNew" runat="server" Visible="False">
                        <asp:Button ID="btnNew" runat="server" CssClass="defaultbutton" Text="Add New Member" OnClick="btnNew_Click" />
                    </asp:Panel>
                    <radG:RadMenu ID="RadMenuAlphaFilter" runat="server" Width="550" />
                    <div id="divMembersPerPage" runat="server" visible="false">
                        Members per page:
                        <asp:DropDownList ID="cboMembersPerPage" runat="server" CssClass="Fld" AutoPostBack="True" OnSelectedIndexChanged="cboMembersPerPage_SelectedIndexChanged">
                            <asp:ListItem Value="10" Selected="True">10</asp:ListItem>
                            <asp:ListItem Value="25">25</asp:ListItem>
                            <asp:ListItem Value="50">50</asp:ListItem>
                        </asp:DropDownList>
                    </div>
                    <radG:RadGrid ID="RadGrid1" runat="server" CssClass="RadGrid" Width="560px" AllowPaging="True" AllowCustomPaging="True" AutoGenerateColumns="False"
                        OnPageIndexChanged="RadGrid1_PageIndexChanged">
                        <MasterTableView Width="560px" DataKeyNames="UserID">
                            <NoRecordsTemplate>No Members found, please select a different filter letter or select ALL.</NoRecordsTemplate>
                            <Columns>
                                <radG:GridBoundColumn DataField="FirstNm" HeaderText="First Name" UniqueName="FirstNm" />
                                <radG:GridBoundColumn DataField="LastNm" HeaderText="Last Name" UniqueName="LastNm" />
                                <radG:GridBoundColumn DataField="Email" HeaderText="Email" UniqueName="Email" />
                                <radG:GridBoundColumn DataField="RoleNm" HeaderText="Role" UniqueName="RoleNm" />
                                <radG:GridBoundColumn DataField="Actions" HeaderText="Actions" UniqueName="Actions">
                                    <ItemStyle HorizontalAlign="Center" />
                                </radG:GridBoundColumn>
                            </Columns>
                            <HeaderStyle Height="21px" />
                            <PagerStyle Mode="NextPrevAndNumeric" />
                        </MasterTableView>
                    </radG:RadGrid>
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
