<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Events_EventDelete" Theme="ThemeDefault" %>

<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude"
    TagPrefix="uc1" %>

<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>

<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc2" %>

<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
  <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server"/></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td colspan="3">
                    <uc1:ucheader ID="UcHeader1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr>
                            <td>
                                <table cellSpacing="0" cellPadding="0" width="100%">
                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top" width=10>
                                        <img src="<%=imagePath%>spacer.gif" border=0 width="200" height=1></td>
                                        <td valign="top" width="100%">
                                            <uc2:ucbreadcrumb ID="UcBreadCrumb1" runat="server" />
                                        </td>
                                    </tr>
                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 width="200" height="10 "></td>
                                        <td valign="top">
                                            <table cellSpacing="0" cellPadding="0" width="100%">
                                                <tr>
                                                    <td>
                                            <asp:panel id="PnlTitle" CSSClass="PnlPageTitle" Runat="server"><asp:literal ID="lblPageTitle" Runat="server"></asp:literal></asp:panel></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:panel id="PnlDesc" CSSClass="PnlPageTitleDesc" Runat="server"><asp:literal id="lblPageTitleDesc" runat="server"></asp:literal></asp:panel></td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td>
                                                </tr>
                                                <tr>
                                                    <td align="left"><asp:Label ID="lblMsg" CssClass="Status" Runat="server" Visible="False"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server"></asp:ValidationSummary></td>
                                                </tr>
                                                <asp:panel id="pnlDelete" Runat="server" Visible="True">
                                                <tr>
                                                    <td align="left"><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                                <tr>
                                                    <td>
                                                            <TABLE cellSpacing="0" cellPadding="3" border="0">
                                                            <asp:panel id="pnlListTeamMembers" Runat="server" visible=false>
                                                            <tr>
                                                                <td class="FldReq">
                                                                    Team(s):
                                                                </td>
                                                                <td class="FldReq">
                                                                </td>
                                                                <td>
                                                                <asp:TextBox id="txtTeamMember" cssClass="FldReadOnly" readonly="true" Width="200px" Runat="server"></asp:TextBox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            </asp:panel>
                                                            <tr>
                                                                <td class="FldText">
                                                                    Event Type:
                                                                </td>
                                                                <td></td>
                                                                <td class="FldText">
                                                                    Event View Type:
                                                                </td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:textbox id="txtEventType" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:textbox></td>
                                                                <td></td>
                                                                <td><asp:textbox id="txtEventViewType" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:textbox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText">
                                                                    Reminder:
                                                                </td>
                                                                <td class="FldReq">
                                                                    <img src="<%=imagePath%>spacer.gif" border=0 width="3" height="1">
                                                                </td>
                                                                <td class="FldText">
                                                                    Display On Home Page?:
                                                                </td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:textbox id="txtReminder" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:textbox></td>
                                                                <td></td>
                                                                <td><asp:textbox id="txtHomePageFlag" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:textbox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td colspan="3" class="FldText">Time Zone:</td>
                                                            </tr>
                                                            <tr>
                                                                <td colspan="3"><asp:dropdownlist id="cboTimeZone" Runat="server" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged"
                                                                        CssClass="Lst" AutoPostBack="True"></asp:dropdownlist></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText">
                                                                    Start Date:
                                                                </td>
                                                                <td class="FldReq">
                                                                </td>
                                                                <td>
                                                                   <asp:TextBox id="txtStartDt" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:TextBox>
                                                                </td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText">
                                                                    End Date:
                                                                </td>
                                                                <td class="FldReq">
                                                                </td>
                                                                <td>
                                                                <asp:textbox id="txtEndDt" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="200px"></asp:textbox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr><td colspan=3 class="FldText">Title:</td></tr>
                                                            <tr><td colspan=3><asp:textbox id="txtEventTitle" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="250px"></asp:textbox></td></tr>
                                                            <tr><td colspan=3 class="FldText">Location:</td></tr>
                                                            <tr><td colspan=3><asp:textbox id="txtLocation" runat="server" CssClass="FldReadOnly" ReadOnly="True" Width="250px"></asp:textbox></td>
                                                            </tr>
                                                            <tr>
                                                                <td colspan="3" class="FldText">Description:</td>
                                                            </tr>
                                                            <tr>
                                                                <td colspan="3"><asp:textbox id="txtDesc" runat="server" CssClass="FldReadOnly" ReadOnly="True" Rows="5" Columns="45" TextMode="MultiLine"></asp:textbox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%=imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td colspan="3">
                                                                <asp:panel id="Panel2" CssClass="PnlDeleteMsg" Runat="server">
                                                                                            <img src="<%=imagePath%>spacer.gif" border=0 width="5">Are you sure want to
                                                                                            delete this event?
                                                                                            <asp:button id="btnSubmit" runat="server" CssClass="defaultbutton" Text="Yes" OnClick="btnSubmit_OnClick" style="width:60px;"></asp:button>
                                                                                            <img src="<%=imagePath%>spacer.gif" border=0 width="15" height="1">
                                                                                            <asp:button id="btnReturn" runat="server" CssClass="defaultbutton" Text="No" OnClick="btnReturn_OnClick" style="width:60px;"></asp:button>
                                                                </asp:panel>
                                                                </td>
                                                            </tr>
                                                            </TABLE>
                                                    </td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                                                </asp:panel>
                                            </table>
                                            <asp:panel id="pnlDeleteMsg" Runat="server" Visible="False">
                                            <table cellSpacing="0" cellPadding="0" border="0">
                                                <tr>
                                                    <td>
                                                            The event has been deleted.&nbsp;
                                                            <asp:button id="btnReturn2" runat="server" CssClass="defaultbutton" Text="Return" OnClick="btnReturn_OnClick"></asp:button>
                                                    </td>
                                                </tr>
                                            </table>
                                            </asp:panel>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width="1" height="15"></td></tr>
                        <tr>
                            <td>
                                <uc1:ucfooter ID="UcFooter1" runat="server" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
        <input id="txtEID" type="hidden" runat=server/>
        <input id="txtStartUtcDt" type="hidden" runat=server/>
        <input id="txtEndUtcDt" type="hidden" runat=server/>
    </form>
</div>
</body>
</html>
