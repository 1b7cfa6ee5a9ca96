<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Events_EventView" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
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
                                <img src="<%= imagePath %>spacer.gif" border="0" height="15"><br />
                                <asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                                <table border="0" cellpadding="3" cellspacing="0">
                                    <asp:Panel ID="pnlListTeamMembers" runat="server" Visible="False">
                                    <tr><td colspan="3" class="FldText">Team Member:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtTeamMember" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    </asp:Panel>
                                    <tr><td class="FldText">Event Type:</td><td></td><td class="FldText">Event View Type:</td></tr>
                                    <tr><td><asp:TextBox ID="txtEventType" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td><td><img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1"></td><td><asp:TextBox ID="txtEventViewType" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td class="FldText">Reminder:</td><td></td><td class="FldText">Display On Home Page?:</td></tr>
                                    <tr><td><asp:TextBox ID="txtReminder" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td><td></td><td><asp:TextBox ID="txtHomePageFlag" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText">Time Zone:</td></tr>
                                    <tr><td colspan="3"><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="True" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged" /></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td class="FldText">Start Date:</td><td></td><td><asp:TextBox ID="txtStartDt" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td class="FldText">End Date:</td><td></td><td><asp:TextBox ID="txtEndDt" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3" class="FldText">Title:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtEventTitle" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="250px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3" class="FldText">Location:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtLocation" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="250px"></asp:TextBox></td></tr>
                                    <tr><td colspan="3" class="FldText">Description:</td></tr>
                                    <tr><td colspan="3"><asp:TextBox ID="txtDesc" runat="server" CssClass="FldReadOnly" ReadOnly="True" Columns="45" Rows="5" TextMode="MultiLine"></asp:TextBox></td></tr>
                                    <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                    <tr><td colspan="3">
                                        <asp:Button ID="btnModify" runat="server" CssClass="defaultbutton" Text="Modify" Visible="False" OnClick="btnModify_OnClick" />
                                        <img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1">
                                        <asp:Button ID="btnDelete" runat="server" CssClass="defaultbutton" Text="Delete" Visible="False" OnClick="btnDelete_OnClick" />
                                        <img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1">
                                        <asp:Button ID="btnNew" runat="server" CssClass="defaultbutton" Text="Add New Event" Visible="False" OnClick="btnNew_OnClick" />
                                        <img src="<%= imagePath %>spacer.gif" border="0" width="15" height="1">
                                        <asp:Button ID="btnReturn" runat="server" CssClass="defaultbutton" Text="Return" OnClick="btnReturn_OnClick" />
                                    </td></tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td colspan="2"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr><td colspan="2"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
                    </table>
                </td>
            </tr>
        </table>
        <input id="txtEID" type="hidden" runat="server" />
        <input id="txtStartUtcDt" type="hidden" runat="server" />
        <input id="txtEndUtcDt" type="hidden" runat="server" />
    </form>
</div>
</body>
</html>
