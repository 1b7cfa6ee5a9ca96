<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Invite_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radM" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td valign="top">
                    <img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td style="height: 15px"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td>
                                            <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="5"></td></tr>
                                    <tr>
                                        <td>
                                            <asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="true" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged">
                                            </asp:DropDownList>
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                                    <tr>
                                        <td>
                                            <table border="0" cellpadding="0" cellspacing="0" width="558">
                                                <tr>
                                                    <td valign="bottom">
                                                        <asp:Panel ID="pnlNew" runat="server" Visible="true">
                                                            <table border="0" cellpadding="0" cellspacing="0">
                                                                <tr>
                                                                    <td><asp:Button ID="btnNew" runat="server" CssClass="defaultbutton" Text="Invite New Member" OnClick="btnNew_OnClick" /></td>
                                                                    <td>
                                                                        <img src="<%= imagePath %>spacer.gif" border="0" width="10" height="1"></td>
                                                                </tr>
                                                            </table>
                                                        </asp:Panel></td>
                                                    <td valign="bottom">
                                                        <div id="divMembersPerPage" runat="server" align="right" visible="false">
                                                            <asp:Label ID="lblMembersPerPage" runat="server" CssClass="PerPage">Members per page:</asp:Label>&nbsp;
                                                            <asp:DropDownList ID="cboMembersPerPage" runat="server" Width="80px" AutoPostBack="true" CssClass="Lst" OnSelectedIndexChanged="cboMembersPerPage_SelectedIndexChanged">
                                                                <asp:ListItem Selected="True" Text="10" Value="10"></asp:ListItem>
                                                                <asp:ListItem Text="20" Value="20"></asp:ListItem>
                                                                <asp:ListItem Text="30" Value="30"></asp:ListItem>
                                                                <asp:ListItem Text="40" Value="40"></asp:ListItem>
                                                                <asp:ListItem Text="50" Value="50"></asp:ListItem>
                                                                <asp:ListItem Text="60" Value="60"></asp:ListItem>
                                                                <asp:ListItem Text="70" Value="70"></asp:ListItem>
                                                                <asp:ListItem Text="80" Value="80"></asp:ListItem>
                                                                <asp:ListItem Text="90" Value="90"></asp:ListItem>
                                                                <asp:ListItem Text="100" Value="100"></asp:ListItem>
                                                                <asp:ListItem Text="200" Value="200"></asp:ListItem>
                                                                <asp:ListItem Text="300" Value="300"></asp:ListItem>
                                                                <asp:ListItem Text="500" Value="500"></asp:ListItem>
                                                                <asp:ListItem Text="1000" Value="1000"></asp:ListItem>
                                                            </asp:DropDownList></div>
                                                    </td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="5"></td></tr>
                                    <tr>
                                        <td>
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <tr>
                                                    <td class="GridTitleBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                    <td width="558">
                                                        <asp:Panel ID="Panel1" runat="server" CssClass="GridTitle" Width="558px">Invited Members</asp:Panel></td>
                                                    <td class="GridTitleBox" width=1>
                                                        <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <tr>
                                                    <td class="AlphaMenuBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                    <td width="558">
                                                        <asp:Panel ID="Panel2" runat="server" CssClass="AlphaMenuTitle" Width="558px">Filter Users Last Name by Selecting Appropriate Letter</asp:Panel></td>
                                                    <td class="AlphaMenuBox" width=1>
                                                        <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                </tr>
                                                <tr>
                                                    <td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="1"><radM:RadMenu ID="RadMenuAlphaFilter" runat="server" Width="550px" ExpandDelay="0">
                                                        </radM:RadMenu></td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="5"></td></tr>
                                    <tr>
                                        <td>
                                            <radG:RadGrid ID="RadGridMembersInvited" runat="server" CssClass="RadGrid" Width="558px" AllowPaging="True" AllowCustomPaging="True" AutoGenerateColumns="False" HorizontalAlign="NotSet" Title="Members Invited" OnPageIndexChanged="RadGridMembersInvited_PageIndexChanged">
                                                <ClientSettings>
                                                    <Selecting AllowRowSelect="False" />
                                                </ClientSettings>
                                                <MasterTableView Width="558px">
                                                    <NoRecordsTemplate>
                                                        ***No Invited Members found***
                                                    </NoRecordsTemplate>
                                                    <HeaderStyle Height="21px" />
                                                    <PagerStyle Mode="NextPrevAndNumeric" />
                                                    <Columns>
                                                        <radG:GridBoundColumn DataField="UserInvitedID" Display="False" HeaderText="UserInvitedID" UniqueName="UserInvitedID">
                                                            <HeaderStyle Width="0px" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="FirstNm" HeaderText="First Name" UniqueName="FirstNm">
                                                            <HeaderStyle Width="150px" />
                                                            <ItemStyle Width="150px" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="LastNm" HeaderText="Last Name" UniqueName="LastNm">
                                                            <HeaderStyle Width="150px" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="TeamNm" HeaderText="Team Name" UniqueName="TeamNm">
                                                            <HeaderStyle Width="130px" />
                                                            <ItemStyle Width="130px" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="InvitedWhen" HeaderText="Date Invited" UniqueName="InvitedWhen">
                                                            <HeaderStyle Width="65px" HorizontalAlign="Center" />
                                                            <ItemStyle Width="65px" HorizontalAlign="Right" Wrap="False" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="ActionsHtml" HeaderText="Actions" UniqueName="Actions">
                                                            <HeaderStyle Width="65px" HorizontalAlign="Center" />
                                                            <ItemStyle Width="65px" HorizontalAlign="Right" Wrap="False" />
                                                        </radG:GridBoundColumn>
                                                    </Columns>
                                                    <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn" Visible="False">
                                                        <HeaderStyle Width="0px" />
                                                    </ExpandCollapseColumn>
                                                    <RowIndicatorColumn UniqueName="RowIndicator" Visible="False">
                                                        <HeaderStyle Width="0px" />
                                                    </RowIndicatorColumn>
                                                </MasterTableView>
                                            </radG:RadGrid>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
