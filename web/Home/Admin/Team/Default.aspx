<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Team_Default" Theme="ThemeDefault" %>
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
                    <table border="0" cellpadding="0" cellspacing="0">
                        <asp:Panel ID="pnlNew" runat="server" Visible="False">
                        <tr><td><asp:Button ID="btnNewTeam" runat="server" CssClass="defaultbutton" Text="Add New Team" OnClick="btnNewTeam_Click" /></td>
                        </tr></asp:Panel>
                    </table>
                    <asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="560px">Your Teams</asp:Panel>
                    <radG:RadGrid ID="RadGrid1" runat="server" CssClass="RadGrid" Width="560px" AllowPaging="True" AutoGenerateColumns="False"
                        HorizontalAlign="NotSet" OnPageIndexChanged="RadGrid1_OnPageIndexChanged">
                        <ClientSettings>
                            <Selecting AllowRowSelect="False" />
                        </ClientSettings>
                        <MasterTableView Width="560px" AllowSorting="False">
                            <NoRecordsTemplate>No Teams found.</NoRecordsTemplate>
                            <Columns>
                                <radG:GridBoundColumn DataField="TeamID" Display="False" HeaderText="TeamID" UniqueName="TeamID">
                                    <HeaderStyle Width="0px" />
                                </radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="TeamNm" HeaderText="Team Name" UniqueName="TeamNm">
                                    <HeaderStyle Width="20%" />
                                </radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="TeamDesc" HeaderText="Description" UniqueName="TeamDesc">
                                    <HeaderStyle Width="55%" />
                                </radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="RoleNm" HeaderText="Your Role" UniqueName="RoleNm">
                                    <HeaderStyle Width="60px" HorizontalAlign="Center" />
                                    <ItemStyle HorizontalAlign="Center" />
                                </radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="Actions" HeaderText="Actions" UniqueName="Actions">
                                    <HeaderStyle Width="60px" HorizontalAlign="Center" />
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
