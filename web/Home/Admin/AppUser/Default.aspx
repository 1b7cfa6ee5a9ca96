<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_AppUser_Default" Theme="ThemeDefault" %>

<%@ Register TagPrefix="ucHeaderInclude" TagName="HeaderInclude" Src="~/App_UserControls/ucHeaderInclude.ascx" %>
<%@ Register TagPrefix="ucBreadCrumb" TagName="BreadCrumb" Src="~/App_UserControls/ucBreadCrumb.ascx" %>
<%@ Register TagPrefix="ucHeader" TagName="Header" Src="~/App_UserControls/ucHeader.ascx" %>
<%@ Register TagPrefix="ucFooter" TagName="Footer" Src="~/App_UserControls/ucFooter.ascx" %>
<%@ Register TagPrefix="ucLNav" TagName="LNavAdmin" Src="~/App_UserControls/ucLeftNavAdmin.ascx" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <ucHeaderInclude:HeaderInclude id="UcHeaderInclude1" runat="server" />
    <style type="text/css">
			.MouseOver td
			{
				background-color: lightblue !important;
			}
    </style>   
</head>
<body>
<div class="mainPage">
    <script type="text/javascript">
        <!--
        function RowSelected(gridRow)
        {
            __doPostBack("<%=RadGridUsers.UniqueID%>", gridRow.GetDataKeyValue("UserID"));
        }

        function RowMouseOver(gridRow)
        {
            gridRow.Control.className += " MouseOver";
        }

        function RowMouseOut(gridRow)
        {
            gridRow.Control.className = gridRow.Control.className.replace(" MouseOver", "");
        }
        // -->
    </script>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <ucHeader:header id="UcHeader1" runat="server" /></td>
            </tr>
            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <ucLNav:LNavAdmin id="UcLeftNavAdmin1" runat="server" /></td>
                <td valign="top">
                    <img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <ucBreadCrumb:BreadCrumb id="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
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
                        <tr>
                            <td><img src="<%= imagePath %>spacer.gif" border="0" height=15></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                            </td>
                        </tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr>
                            <td colspan="3" class="GridTopLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                        <tr>
                            <td class="GridTitleBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                            <td width="558">
                                <asp:Panel ID="Panel1" CssClass="GridTitle" Width="558" runat="server">Users within Application</asp:Panel></td>
                            <td class="GridTitleBox" width=1>
                                <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                        </tr>
                        <tr>
                            <td colspan="3" class="GridBottomLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr>
                            <td colspan="3" class="AlphaMenuTopLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                        <tr>
                            <td class="AlphaMenuBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                            <td width="558">
                                <asp:Panel ID="pnlGrid2Title" CssClass="AlphaMenuTitle" Width="558" runat="server">Filter Users Last Name by Selecting Appropriate Letter</asp:Panel></td>
                            <td class="AlphaMenuBox" width=1>
                                <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                        </tr>
                        <tr>
                            <td colspan="3" class="AlphaMenuBottomLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr>
                            <td valign="top" width="560" bgcolor="white"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                        <tr>
                            <td class="AlphaMenuMenuArea" valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="560" height="3"></td>
                        </tr>
                        <tr>
                            <td class="AlphaMenuMenuArea" valign="top" align="center" width="560"><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="1"><telerik:RadMenu ID="RadMenuAlphaFilter" runat="server" Width="550" ExpandDelay=0>
                    </telerik:RadMenu></td>
                        </tr>
                        <tr>
                            <td class="AlphaMenuMenuArea" valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="560" height="5"></td>
                        </tr>
                        <tr>
                            <td valign="top" width="560" align="center" bgcolor="white"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                        <tr>
                            <td valign="top" width="560" align="center" class="AlphaMenuBottomLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                        </tr>
                    </table>
                    <telerik:RadGrid ID="RadGridUsers" runat="server" AllowPaging="True" HorizontalAlign="NotSet"
                        AutoGenerateColumns="False" CssClass="RadGrid" Width="558" AllowMultiRowSelection="False"
                        EnableAJAX="True" OnPageIndexChanged="RadGridUsers_OnPageIndexChanged"
                        OnSelectedIndexChanged="RadGridUsers_OnSelectedIndexChanged">
                        <MasterTableView DataKeyNames="UserID" Width="558">
                        <NoRecordsTemplate>
                            <div>
                                No Members found, please select a different filter letter or select ALL.
                            </div>
                        </NoRecordsTemplate>
                            <Columns>
                                <telerik:GridBoundColumn UniqueName="UserFirstName" HeaderText="First Name" DataField="UserFirstName"
                                    AllowSorting="False">
                                    <HeaderStyle HorizontalAlign="Center" />
                                    <ItemStyle Width="180px" HorizontalAlign="Center" />
                                </telerik:GridBoundColumn>
                                <telerik:GridBoundColumn UniqueName="UserLastName" HeaderText="Last Name" DataField="UserLastName"
                                    AllowSorting="False">
                                    <HeaderStyle HorizontalAlign="Center" />
                                    <ItemStyle Width="180px" HorizontalAlign="Center" />
                                </telerik:GridBoundColumn>
                                <telerik:GridBoundColumn UniqueName="UserExtra" HeaderText="Notes" DataField="UserExtra"
                                    AllowSorting="False">
                                    <HeaderStyle HorizontalAlign="Center" />
                                    <ItemStyle Width="180px" HorizontalAlign="Center" />
                                </telerik:GridBoundColumn>
                                <telerik:GridBoundColumn UniqueName="UserID" Visible="False" DataType="System.Int32" DataField="UserID">
                                </telerik:GridBoundColumn>
                            </Columns>
                            <HeaderStyle Height="21px" />
                            <PagerStyle Mode="NextPrevAndNumeric" />
                        </MasterTableView>
                        <ClientSettings>
                            <Selecting AllowRowSelect="True" />
                            <ClientEvents OnRowSelected="RowSelected" OnRowMouseOver="RowMouseOver" OnRowMouseOut="RowMouseOut" />
                        </ClientSettings>
                    </telerik:RadGrid>
                    <br />
                    <asp:Panel ID="pnlResults" runat="server" Visible="False">
                    <table border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td valign="top">
                                <table border="0" cellpadding="0" cellspacing="0" width="202">
                                    <tr>
                                        <td colspan="3" class="GridTopLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td class="GridTitleBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                        <td width="200">
                                            <asp:Panel ID="Panel4" CssClass="GridTitle" Width="200" runat="server">Available Teams</asp:Panel></td>
                                        <td class="GridTitleBox" width=1>
                                            <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                    </tr>
                                    <tr>
                                        <td colspan="3" class="GridBottomLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                                    </tr>
                                </table>
                                <asp:ListBox ID="lstAvailable" runat="server" Width="200px" Height="250px"></asp:ListBox>
                                <asp:Button ID="BtnAddTeam" runat="server" CssClass="defaultbutton" Visible="False"
                                    OnClick="BtnAddTeam_OnClick" Text="Add selected 'Available Team'" Style="width:200px;" />
                                </td>
                            <td><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="1"></td>
                            <td valign="top">
                                <table border="0" cellpadding="0" cellspacing="0" width="360">
                                    <tr>
                                        <td colspan="3" class="GridTopLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td class="GridTitleBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                        <td width="358">
                                            <asp:Panel ID="Panel3" CssClass="GridTitle" Width="358" runat="server">This User's Joined Team List</asp:Panel></td>
                                        <td class="GridTitleBox" width=1>
                                            <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                    </tr>
                                    <tr>
                                        <td colspan="3" class="GridBottomLine"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="1"></td>
                                    </tr>
                                </table>
                                <telerik:RadGrid ID="RadGridTeams" runat="server" AllowPaging="True" HorizontalAlign="NotSet"
                                    Width="358" AutoGenerateColumns="False" CssClass="RadGrid" AllowMultiRowSelection="False"
                                    OnPageIndexChanged="RadGridTeams_OnPageIndexChanged" OnItemDataBound="RadGridTeams_OnItemDataBound">
                                    <MasterTableView Width="358" DataKeyNames="TeamID">
                                        <Columns>
                                            <telerik:GridBoundColumn UniqueName="TeamName" DataField="TeamName" HeaderText="Team Name"
                                                AllowSorting="False">
                                                <HeaderStyle HorizontalAlign="Center" />
                                                <ItemStyle Width="110px" HorizontalAlign="Center" />
                                            </telerik:GridBoundColumn>
                                            <telerik:GridBoundColumn UniqueName="TeamRole" DataField="TeamRole" HeaderText="Team Role"
                                                AllowSorting="False">
                                                <HeaderStyle HorizontalAlign="Center" />
                                                <ItemStyle Width="180px" HorizontalAlign="Center" />
                                            </telerik:GridBoundColumn>
                                            <telerik:GridBoundColumn UniqueName="TeamDelete" DataField="TeamDelete" AllowSorting="False">
                                                <HeaderStyle HorizontalAlign="Center" />
                                                <ItemStyle Width="30px" HorizontalAlign="Center" />
                                            </telerik:GridBoundColumn>
                                            <telerik:GridBoundColumn Visible="False" DataType="System.Int32" UniqueName="TeamID" DataField="TeamID">
                                            </telerik:GridBoundColumn>
                                        </Columns>
                                        <HeaderStyle Height="21px" />
                                        <PagerStyle Mode="NextPrevAndNumeric" />
                                    </MasterTableView>
                                </telerik:RadGrid>
                                <br />                                                                
                                <asp:Button ID="BtnSuperTeamAdmin" runat="server" CssClass="defaultbutton" Visible="False"
                                    OnClick="BtnSuperTeamAdmin_OnClick" Style="width:290px;" />
                            </td>
                        </tr>
                    </table>
                    </asp:Panel>
                    <input id="changedteam" type="hidden" runat="server" />
                    <input id="changedrole" type="hidden" runat="server" />
                    <input id="userid" type="hidden" runat="server" />
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <ucFooter:footer id="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
