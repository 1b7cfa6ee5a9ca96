<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_EventLog_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radC" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radS" %>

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
                <td valign="top" width="190"><uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" />
                    <asp:Panel ID="Panel1" runat="server" CssClass="PnlFilterTitle">BROWSE BY MONTH:</asp:Panel>
                    <table border="0" cellpadding="0" cellspacing="0">
                        <tr><td><asp:DropDownList ID="cboMonth" runat="server" Width="80px" CssClass="Lst">
                                <asp:ListItem Value="1">January</asp:ListItem>
                                <asp:ListItem Value="2">February</asp:ListItem>
                                <asp:ListItem Value="3">March</asp:ListItem>
                                <asp:ListItem Value="4">April</asp:ListItem>
                                <asp:ListItem Value="5">May</asp:ListItem>
                                <asp:ListItem Value="6">June</asp:ListItem>
                                <asp:ListItem Value="7">July</asp:ListItem>
                                <asp:ListItem Value="8">August</asp:ListItem>
                                <asp:ListItem Value="9">September</asp:ListItem>
                                <asp:ListItem Value="10">October</asp:ListItem>
                                <asp:ListItem Value="11">November</asp:ListItem>
                                <asp:ListItem Value="12">December</asp:ListItem>
                            </asp:DropDownList></td></tr>
                        <tr><td><asp:DropDownList ID="cboYear" runat="server" Width="80px" CssClass="Lst">
                                <asp:ListItem Value="2006">2006</asp:ListItem>
                                <asp:ListItem Value="2007">2007</asp:ListItem>
                                <asp:ListItem Value="2008">2008</asp:ListItem>
                                <asp:ListItem Value="2009">2009</asp:ListItem>
                                <asp:ListItem Value="2010">2010</asp:ListItem>
                                <asp:ListItem Value="2011">2011</asp:ListItem>
                                <asp:ListItem Value="2012">2012</asp:ListItem>
                                <asp:ListItem Value="2013">2013</asp:ListItem>
                                <asp:ListItem Value="2014">2014</asp:ListItem>
                                <asp:ListItem Value="2015">2015</asp:ListItem>
                                <asp:ListItem Value="2016">2016</asp:ListItem>
                                <asp:ListItem Value="2017">2017</asp:ListItem>
                                <asp:ListItem Value="2018">2018</asp:ListItem>
                                <asp:ListItem Value="2019">2019</asp:ListItem>
                                <asp:ListItem Value="2020">2020</asp:ListItem>
                                <asp:ListItem Value="2021">2021</asp:ListItem>
                                <asp:ListItem Value="2022">2022</asp:ListItem>
                                <asp:ListItem Value="2023">2023</asp:ListItem>
                                <asp:ListItem Value="2024">2024</asp:ListItem>
                                <asp:ListItem Value="2025">2025</asp:ListItem>
                                <asp:ListItem Value="2026">2026</asp:ListItem>
                                <asp:ListItem Value="2027">2027</asp:ListItem>
                                <asp:ListItem Value="2028">2028</asp:ListItem>
                                <asp:ListItem Value="2029">2029</asp:ListItem>
                                <asp:ListItem Value="2030">2030</asp:ListItem>
                            </asp:DropDownList>&nbsp;<asp:Button ID="btnMonth" runat="server" CssClass="defaultbutton" Text="Go" style="width:23px" OnClick="btnMonth_OnClick" /></td></tr>
                    </table>
                    <asp:Panel ID="pnlCal" runat="server" Visible="true">
                        <radC:RadCalendar ID="RadCalendar1" runat="server" AutoPostBack="True" EnableMultiSelect="False" ShowRowHeaders="False" OnSelectionChanged="RadCalendar1_OnSelectionChanged" OnDefaultViewChanged="RadCalendar1_OnDefaultViewChanged" />
                    </asp:Panel></td>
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
                        <tr><td>
                            <table border="0" cellpadding="0" cellspacing="0" width="560">
                                <tr>
                                    <td>Time Zone: <asp:DropDownList ID="cboTimeZone" runat="server" AutoPostBack="True" CssClass="Lst" Width="300px" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged"></asp:DropDownList></td>
                                    <td align="right"><asp:Panel ID="pnlDelete" runat="server" Visible="false"><asp:Button ID="BtnDelete" runat="server" CssClass="defaultbutton" Text="Delete" OnClick="BtnDelete_OnClick" /></asp:Panel></td>
                                </tr>
                                <tr>
                                    <td colspan="2" align="right"><div id="divEntriesPerPage" runat="server" visible="false">
                                        <asp:Label ID="lblEntriesPerPage" runat="server" CssClass="PerPage">Event Log Entries per page:</asp:Label>&nbsp;
                                        <asp:DropDownList ID="cboEntriesPerPage" runat="server" Width="80px" AutoPostBack="True" CssClass="Lst" OnSelectedIndexChanged="cboEntriesPerPage_SelectedIndexChanged">
                                    <asp:ListItem Value="10">10</asp:ListItem>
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
                                        </asp:DropDownList></div></td>
                                </tr>
                            </table>
                        </td></tr>
                        <tr><td>
                            <asp:Panel ID="Panel2" runat="server" CssClass="GridTitle" Width="560px">Event Log Details</asp:Panel>
                            <radS:RadSplitter ID="RadSplitter1" runat="server" Height="1000px" Width="560px" ResizeMode="EndPane">
                                <radS:RadPane ID="pnMain" runat="server">
                                    <radG:RadGrid ID="RadGrid1" runat="server" CssClass="RadGrid" Width="560px" AllowPaging="True" AutoGenerateColumns="False" Title="Event Log" OnDetailTableDataBind="RadGrid1_OnDetailTableDataBind" OnPageIndexChanged="RadGrid1_OnPageIndexChanged">
                                        <ClientSettings>
                                            <Selecting AllowRowSelect="False" />
                                        </ClientSettings>
                                        <MasterTableView Width="560px" DataKeyNames="EventLogID">
                                            <NoRecordsTemplate>***No Event Log Entries found, try a different date***</NoRecordsTemplate>
                                            <HeaderStyle Height="21px" />
                                            <PagerStyle Mode="NextPrevAndNumeric" />
                                            <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn"><HeaderStyle Width="19px" /></ExpandCollapseColumn>
                                            <RowIndicatorColumn UniqueName="RowIndicator" Visible="False"><HeaderStyle Width="20px" /></RowIndicatorColumn>
                                            <Columns>
                                                <radG:GridTemplateColumn UniqueName="colEventLogSet" Groupable="False">
                                                    <HeaderStyle Width="20px" />
                                                    <ItemStyle CssClass="ResizeItem" />
                                                    <ItemTemplate><asp:CheckBox ID="chkEventLogSet" runat="server" /></ItemTemplate>
                                                </radG:GridTemplateColumn>
                                                <radG:GridBoundColumn DataField="EventLogID" Display="False" HeaderText="EventLogID" UniqueName="EventLogID"><HeaderStyle Width="0px" /></radG:GridBoundColumn>
                                                <radG:GridBoundColumn DataField="EventCreateWhen" HeaderText="When" UniqueName="When"><HeaderStyle Width="50px" /></radG:GridBoundColumn>
                                                <radG:GridBoundColumn DataField="EventType" HeaderText="Type" UniqueName="Type"><HeaderStyle Width="50px" /></radG:GridBoundColumn>
                                                <radG:GridBoundColumn DataField="EventDesc" HeaderText="Desc" UniqueName="Desc"><HeaderStyle Width="370px" /><ItemStyle Width="370px" Wrap="True" /></radG:GridBoundColumn>
                                            </Columns>
                                            <DetailTables>
                                                <radG:GridTableView DataKeyNames="EventLogID" Width="100%">
                                                    <ParentTableRelation>
                                                        <radG:GridRelationFields DetailKeyField="EventLogID" MasterKeyField="EventLogID" />
                                                    </ParentTableRelation>
                                                    <NoRecordsTemplate>*** No event details found. ***</NoRecordsTemplate>
                                                    <HeaderStyle Height="21px" />
                                                    <ExpandCollapseColumn Visible="False" />
                                                    <RowIndicatorColumn Visible="False" />
                                                    <Columns>
                                                        <radG:GridBoundColumn DataField="EventLogID" Display="False" HeaderText="EventLogID" UniqueName="EventLogID" />
                                                        <radG:GridBoundColumn DataField="EventDetails" HeaderText="Event Details" UniqueName="Eventetails"><ItemStyle Width="100%" HorizontalAlign="Left" /><HeaderStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                                    </Columns>
                                                </radG:GridTableView>
                                            </DetailTables>
                                        </MasterTableView>
                                    </radG:RadGrid>
                                </radS:RadPane>
                            </radS:RadSplitter>
                        </td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="3"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
        <input type="hidden" id="txtLastType" runat="server" />
        <input type="hidden" id="txtLastDt" runat="server" />
        <input type="hidden" id="txtLastMonth" runat="server" />
        <input type="hidden" id="txtLastYear" runat="server" />
    </form>
</div>
</body>
</html>
