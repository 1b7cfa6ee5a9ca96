<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Events_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>
<%@ Register Assembly="DayPilot" Namespace="DayPilot.Web.Ui" TagPrefix="DayPilot" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title></title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td colspan="3">
                    <uc1:ucHeader ID="UcHeader1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" height="10"></td></tr>
                        <tr>
                            <td valign="top" width="10"><img src="<%= imagePath %>spacer.gif" border="0" width="200" height="1"></td>
                            <td valign="top" width="100%"><uc2:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td>
                        </tr>
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" height="10"></td></tr>
                        <tr>
                            <td valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="200" height="1"></td>
                            <td valign="top">
                                <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                                <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                                <img src="<%= imagePath %>spacer.gif" border="0" height="15">
                            </td>
                        </tr>
                        <tr>
                            <td valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="200" height="1"></td>
                            <td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td>
                        </tr>
                        <tr>
                            <td valign="top"><img src="<%= imagePath %>spacer.gif" border="0" width="175" height="1"></td>
                            <td valign="top">
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td width="170" valign="top" align="left">
                                            <radG:RadCalendar ID="RadCalendar1" runat="server" AutoPostBack="True" Font-Names="Arial,Verdana,Tahoma" TitleFormat="MMMM yyyy"
                                                EnableMultiSelect="False" ForeColor="Black" Style="border-color: #ececec"
                                                OnSelectionChanged="RadCalendar1_OnSelectionChanged" OnDefaultViewChanged="RadCalendar1_OnDefaultViewChanged" />
                                        </td>
                                        <td><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="1"></td>
                                        <td valign="top">
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <asp:Panel ID="pnlMember" runat="server">
                                                <tr><td class="FldText">Member:</td></tr>
                                                <tr><td><asp:DropDownList ID="cboMember" runat="server" CssClass="Lst" AutoPostBack="True" OnSelectedIndexChanged="cboMember_OnSelectedIndexChanged" /></td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                                                </asp:Panel>
                                                <tr><td class="FldText">View:</td></tr>
                                                <tr><td><asp:DropDownList ID="cboEventDisplayView" runat="server" CssClass="Lst" AutoPostBack="True" OnSelectedIndexChanged="cboEventDisplayView_OnSelectedIndexChanged" /></td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                                                <tr><td class="FldText">Time Zone:</td></tr>
                                                <tr><td><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="True" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged" /></td></tr>
                                            </table>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="760">
                        <tr><td>
                            <div id="divMembersPerPage" runat="server" align="right" visible="false">
                                <asp:Label ID="lblMembersPerPage" runat="server" CssClass="PerPage">Members per page:</asp:Label>&nbsp;
                                <asp:DropDownList ID="cboMembersPerPage" runat="server" Width="80px" AutoPostBack="True" CssClass="Lst" OnSelectedIndexChanged="cboMembersPerPage_SelectedIndexChanged">
                                    <asp:ListItem Selected="True" Value="10">10</asp:ListItem>
                                    <asp:ListItem Value="20">20</asp:ListItem>
                                    <asp:ListItem Value="30">30</asp:ListItem>
                                    <asp:ListItem Value="40">40</asp:ListItem>
                                    <asp:ListItem Value="50">50</asp:ListItem>
                                    <asp:ListItem Value="60">60</asp:ListItem>
                                    <asp:ListItem Value="70">70</asp:ListItem>
                                    <asp:ListItem Value="80">80</asp:ListItem>
                                    <asp:ListItem Value="90">90</asp:ListItem>
                                    <asp:ListItem Value="100">100</asp:ListItem>
                                    <asp:ListItem Value="200">200</asp:ListItem>
                                    <asp:ListItem Value="300">300</asp:ListItem>
                                    <asp:ListItem Value="500">500</asp:ListItem>
                                    <asp:ListItem Value="1000">1000</asp:ListItem>
                                </asp:DropDownList>
                                <img height="1" src="<%= imagePath %>spacer.gif" width="10">
                            </div>
                        </td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" height="3" /></td></tr>
                        <tr>
                            <td>
                                <DayPilot:DayPilotCalendar ID="DayPilotCalendar1" runat="server" Width="760px" BusinessBeginsHour="0" BusinessEndsHour="24"
                                    EventClickHandling="PostBack" FreetimeClickHandling="PostBack"
                                    OnEventClick="DayPilotCalendar1_OnEventClick" OnFreeTimeClick="DayPilotCalendar1_OnFreeTimeClick" />
                                <radG:RadGrid ID="RadGridGroup" runat="server" AllowPaging="True" AutoGenerateColumns="False" CssClass="RadGrid" Width="760px"
                                    OnPageIndexChanged="RadGridGroup_OnPageIndexChanged">
                                    <ItemStyle CssClass="RadGridNoPad_ThemeDefault" />
                                    <AlternatingItemStyle CssClass="RadGridAltRowNoPad_ThemeDefault" />
                                    <HeaderStyle CssClass="RadGridNoPad_ThemeDefault" />
                                    <ClientSettings><Selecting AllowRowSelect="False" /></ClientSettings>
                                    <MasterTableView AllowSorting="False" Width="760px">
                                        <HeaderStyle Height="21px" />
                                        <PagerStyle Mode="NextPrevAndNumeric" />
                                        <NoRecordsTemplate>*** No available Users Events found. ***</NoRecordsTemplate>
                                        <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn"><HeaderStyle Width="19px" /></ExpandCollapseColumn>
                                        <RowIndicatorColumn UniqueName="RowIndicator" Visible="False"><HeaderStyle Width="20px" /></RowIndicatorColumn>
                                        <Columns>
                                            <radG:GridTemplateColumn UniqueName="UserNmCol">
                                                <HeaderTemplate><span>Members</span></HeaderTemplate>
                                                <ItemTemplate><%# Eval("UserNm") %></ItemTemplate>
                                                <HeaderStyle Width="120px" HorizontalAlign="Center" />
                                                <ItemStyle Height="15px" Width="120px" Wrap="True" />
                                            </radG:GridTemplateColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_0" HeaderText="0" UniqueName="ColHtml_0">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_1" HeaderText="1" UniqueName="ColHtml_1">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_2" HeaderText="2" UniqueName="ColHtml_2">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_3" HeaderText="3" UniqueName="ColHtml_3">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_4" HeaderText="4" UniqueName="ColHtml_4">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_5" HeaderText="5" UniqueName="ColHtml_5">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_6" HeaderText="6" UniqueName="ColHtml_6">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_7" HeaderText="7" UniqueName="ColHtml_7">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_8" HeaderText="8" UniqueName="ColHtml_8">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_9" HeaderText="9" UniqueName="ColHtml_9">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_10" HeaderText="10" UniqueName="ColHtml_10">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_11" HeaderText="11" UniqueName="ColHtml_11">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_12" HeaderText="12" UniqueName="ColHtml_12">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_13" HeaderText="13" UniqueName="ColHtml_13">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_14" HeaderText="14" UniqueName="ColHtml_14">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_15" HeaderText="15" UniqueName="ColHtml_15">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_16" HeaderText="16" UniqueName="ColHtml_16">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_17" HeaderText="17" UniqueName="ColHtml_17">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_18" HeaderText="18" UniqueName="ColHtml_18">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_19" HeaderText="19" UniqueName="ColHtml_19">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_20" HeaderText="20" UniqueName="ColHtml_20">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_21" HeaderText="21" UniqueName="ColHtml_21">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_22" HeaderText="22" UniqueName="ColHtml_22">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn AllowSorting="False" DataField="ColHtml_23" HeaderText="23" UniqueName="ColHtml_23">
                                                <HeaderStyle HorizontalAlign="Center" Width="25px" /><ItemStyle HorizontalAlign="Center" Width="25px" />
                                            </radG:GridBoundColumn>
                                        </Columns>
                                    </MasterTableView>
                                </radG:RadGrid>
                                <radG:RadCalendar ID="RadCalendarMonthly" runat="server" AutoPostBack="True" Font-Names="Arial,Verdana,Tahoma" TitleFormat="MMMM yyyy"
                                    EnableMultiSelect="False" ForeColor="Black" Style="border-color: #ececec" ShowOtherMonthsDays="False" ShowRowHeaders="False"
                                    OnDefaultViewChanged="RadCalendarMonthly_OnDefaultViewChanged" OnDayRender="RadCalendarMonthly_OnDayRender" />
                            </td>
                        </tr>
                        <tr><td><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
                    </table>
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
