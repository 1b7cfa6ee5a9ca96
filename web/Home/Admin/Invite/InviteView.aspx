<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Invite_InviteView" Theme="ThemeDefault" %>

<%@ Register TagPrefix="uc1" TagName="ucHeader" Src="~/App_UserControls/ucHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ucLeftNavAdmin" Src="~/App_UserControls/ucLeftNavAdmin.ascx" %>
<%@ Register TagPrefix="uc2" TagName="ucBreadCrum" Src="~/App_UserControls/ucBreadCrumb.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ucFooter" Src="~/App_UserControls/ucFooter.ascx" %>
<%@ Register TagPrefix="uc3" TagName="ucHeaderInclude" Src="~/App_UserControls/ucHeaderInclude.ascx" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc3:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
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
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td valign="top">
                    <img src="<%=imagePath%>spacer.gif" border="0" width="10" /></td>
                <td valign="top">
                    <uc2:ucBreadCrum ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="546">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="546">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" CssClass="PnlPageTitle" runat="server"><asp:Literal ID="lblPageTitle" runat="server"/></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" CssClass="PnlPageTitleDesc" runat="server"><asp:Literal ID="lblPageTitleDesc" runat="server"/></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=1 height=5></td></tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="546">
                                    <tr>
                                        <td class="FldText">Original Invitation:</td>
                                        <td><img src="<%=imagePath%>spacer.gif" border="0" width="10" height="1"></td>
                                        <td>
                                            <asp:TextBox ID="txtOrigInviteDt" ReadOnly="true" CssClass="FldReadOnly" Width="200px" runat="server" /></td>
                                    </tr>
                                    <asp:Panel ID="pnlLastInvite" Visible="false" runat="server">
                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                    <tr>
                                        <td class="FldText">Last Invitation:</td>
                                        <td><img src="<%=imagePath%>spacer.gif" border="0" width="10" height="1"></td>
                                        <td>
                                            <asp:TextBox ID="txtLastInviteDt" ReadOnly="true" CssClass="FldReadOnly" Width="200px" runat="server" /></td>
                                    </tr>
                                    </asp:Panel>
                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                    <tr>
                                        <td class="FldText">To:</td>
                                        <td><img src="<%=imagePath%>spacer.gif" border="0" width="10" height="1"></td>
                                        <td>
                                            <asp:TextBox ID="txtToView" ReadOnly="true" CssClass="FldReadOnly" Width="350px" runat="server" /></td>
                                    </tr>
                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                    <tr>
                                        <td class="FldText">Subject:</td>
                                        <td><img src="<%=imagePath%>spacer.gif" border="0" width="10" height="1"></td>
                                        <td>
                                            <asp:TextBox ID="txtSubjectView" ReadOnly="true" CssClass="FldReadOnly" Width="350px" runat="server" /></td>
                                    </tr>
                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width=1 height=5></td></tr>
                                    <tr>
                                        <td colspan=3><asp:Panel ID="pnlViewEmail" CssClass="Pnl" Width="546px" runat="server">
                                            <table border="0" cellpadding="0" cellspacing="0" width="546">
                                                <tr>
                                                    <td align="center" class="BodyText">
                                                        <asp:Literal ID="litBodyHtml" runat="server"/>
                                                    </td>
                                                </tr>
                                            </table></asp:Panel>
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
                    <uc1:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
