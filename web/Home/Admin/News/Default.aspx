<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_News_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radC" %>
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
                    <uc1:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height="10" width="1"></td></tr>
            <tr>
                <td valign="top" width="190">
                    <uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="190">
                        <tr><td class="FilterTitleBox" colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height=1 width="190"></td></tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td width="188"><asp:Panel ID="pnlKeyword" runat="server" CssClass="PnlFilterTitle">SEARCH BY KEYWORD:</asp:Panel></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td><img src="<%= imagePath %>spacer.gif" border=0 height=5 width="188"></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td align="center">
                                <asp:TextBox ID="txtKeyword" runat="server" MaxLength="50" CssClass="Fld" Width="140px"></asp:TextBox>
                                <asp:RegularExpressionValidator ID="revKeyword" runat="server" ControlToValidate="txtKeyword" Display="None"></asp:RegularExpressionValidator>
                                <asp:Button ID="btnKeyword" runat="server" CssClass="defaultbutton" Text="Go" style="width:23px" OnClick="btnKeyword_OnClick" />
                            </td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td><img src="<%= imagePath %>spacer.gif" border=0 height=5 width="188"></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr><td class="FilterTitleBox" colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height=1 width="190"></td></tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="190">
                        <tr><td class="FilterTitleBox" colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height=1 width="190"></td></tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td width="188"><asp:Panel ID="Panel1" runat="server" CssClass="PnlFilterTitle">BROWSE BY MONTH:</asp:Panel></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td><img src="<%= imagePath %>spacer.gif" border=0 height=5 width="188"></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                        <td align="left">
                                            <asp:DropDownList ID="cboMonth" runat="server" Width="80px" CssClass="Lst">
                                                <asp:ListItem Selected="True" Value="1">January</asp:ListItem>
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
                                            </asp:DropDownList>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                        <td align="left">
                                            <asp:DropDownList ID="cboYear" runat="server" Width="80px" CssClass="Lst">
                                                <asp:ListItem Selected="True" Value="2006">2006</asp:ListItem>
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
                                            </asp:DropDownList>&nbsp;<asp:Button ID="btnMonth" runat="server" CssClass="defaultbutton" Text="Go" style="width:23px" OnClick="btnMonth_OnClick" />
                                        </td>
                                    </tr>
                                </table>
                            </td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                            <td><img src="<%= imagePath %>spacer.gif" border=0 height=5 width="188"></td>
                            <td class="FilterTitleBox"><img src="<%= imagePath %>spacer.gif" border=0 width=1></td>
                        </tr>
                        <tr><td class="FilterTitleBox" colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height=1 width="190"></td></tr>
                    </table>
                    <table border="0" cellpadding="0" cellspacing="0" width="190">
                        <asp:Panel ID="pnlCal" runat="server" Visible="true">
                                                <tr>    
                                                    <td>
                                                        <radC:RadCalendar ID="RadCalendar1" runat="server" Font-Names="Arial,Verdana,Tahoma" ForeColor="Black" Style="border-color: #ececec" AutoPostBack="True" EnableMultiSelect="False" ShowRowHeaders="False" OnSelectionChanged="RadCalendar1_OnSelectionChanged" OnDefaultViewChanged="RadCalendar1_OnDefaultViewChanged" />
                                                    </td>
                                                </tr>
                        </asp:Panel>
                    </table>
                </td>
                <td><img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc1:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr>
                            <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                        </tr>
                        <tr>
                            <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                        </tr>
                        <tr>
                            <td>
                                <img src="<%= imagePath %>spacer.gif" border=0 width=5 height=1 />
                                <asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label>
                                <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="560">
                                    <tr>
                                        <asp:Panel ID="pnlNew" runat="server" Visible="true">
                                                                <td>
                                                                    <table border="0" cellpadding="0" cellspacing="0">
                                                                        <tr>
                                                                            <td><asp:Button ID="btnNew" runat="server" CssClass="defaultbutton" Text="Add New News Article" OnClick="btnNew_OnClick" /></td>
                                                                            <td>
                                                                                <img src="<%= imagePath %>spacer.gif" border=0 height=1 width="10"></td>
                                                                        </tr>
                                                                        <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border=0 height="10" width="1"></td></tr>
                                                                    </table>
                                                                </td>
                                        </asp:Panel>
                                                                <td valign="bottom">
                                                                    <div align="right" id="divNewsPerPage" runat="server" visible="false">
                                                                    <asp:Label ID="lblNewsPerPage" runat="server" CssClass="PerPage">News Articles per page:</asp:Label>&nbsp;
                                                                    <asp:DropDownList ID="cboNewsPerPage" runat="server" Width="80px" AutoPostBack="True" CssClass="Lst" OnSelectedIndexChanged="cboNewsPerPage_SelectedIndexChanged">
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
                                                                    <IMG height="1" src="<%= imagePath %>spacer.gif" width="10"></div>
                                                                </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="562">
                                                                        <tr>
                                                                            <td class="GridTitleBox" width=1><img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                                            <td width="560">
                                                                                <asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="560px">Your Team's News</asp:Panel></td>
                                                                            <td class="GridTitleBox" width=1>
                                                                                <img src="<%= imagePath %>spacer.gif" border="0" width="1"></td>
                                                                        </tr>
                                </table>
                                <radG:RadGrid ID="RadGridNews" runat="server" CssClass="RadGrid" Width="560px" AllowPaging="True" AutoGenerateColumns="False" HorizontalAlign="NotSet" Title="News Artcles" OnPageIndexChanged="RadGridNews_PageIndexChanged">
                                    <ClientSettings>
                                        <Selecting AllowRowSelect="False" />
                                    </ClientSettings>
                                    <MasterTableView Width="560px">
                                        <NoRecordsTemplate>
                                                                                ***No News Artcles found for this Team, try a different date***
                                                                            </NoRecordsTemplate>
                                        <HeaderStyle Height="21px" />
                                        <PagerStyle Mode="NextPrevAndNumeric" />
                                        <Columns>
                                            <radG:GridBoundColumn DataField="NewsID" Display="False" HeaderText="NewsID" UniqueName="NewsID">
                                                <HeaderStyle Width="0px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn DataField="StartDt" HeaderText="Start" UniqueName="Start">
                                                <HeaderStyle Width="50px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn DataField="EndDt" HeaderText="End" UniqueName="End">
                                                <HeaderStyle Width="50px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn DataField="Title" HeaderText="Title" UniqueName="Title">
                                                <HeaderStyle Width="600px" />
                                                <ItemStyle Width="600px" />
                                            </radG:GridBoundColumn>
                                            <radG:GridBoundColumn DataField="ActionsHtml" HeaderText="Actions" UniqueName="Actions">
                                                <HeaderStyle Width="85px" HorizontalAlign="Center" />
                                                <ItemStyle Width="85px" HorizontalAlign="Right" Wrap="False" />
                                            </radG:GridBoundColumn>
                                        </Columns>
                                        <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn" Visible="False">
                                            <HeaderStyle Width="19px" />
                                        </ExpandCollapseColumn>
                                        <RowIndicatorColumn UniqueName="RowIndicator" Visible="False">
                                            <HeaderStyle Width="20px" />
                                        </RowIndicatorColumn>
                                    </MasterTableView>
                                </radG:RadGrid>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc1:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
