<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Invite_InviteModify" Theme="ThemeDefault" %>

<%@ Register TagPrefix="uc1" TagName="ucHeader" Src="~/App_UserControls/ucHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ucLeftNavAdmin" Src="~/App_UserControls/ucLeftNavAdmin.ascx" %>
<%@ Register TagPrefix="uc2" TagName="ucBreadCrum" Src="~/App_UserControls/ucBreadCrumb.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ucFooter" Src="~/App_UserControls/ucFooter.ascx" %>
<%@ Register TagPrefix="uc3" TagName="ucHeaderInclude" Src="~/App_UserControls/ucHeaderInclude.ascx" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.WebControls" Assembly="Telerik.WebControls" %>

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
                        <asp:Panel ID="pnlEdit" runat="server">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="5"></td></tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="546">
                                    <tr>
                                        <td>
                                                    <asp:Label ID="lblMsg" Visible="false" CssClass="Status" runat="server" />
                                                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                                                <tr><td height="5"></td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="pnlBasicInfo" CssClass="Pnl" Width="546px" runat="server">
                                                                    <table border="0" cellpadding="0" cellspacing="0" width="546">
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                       <tr>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;First Name:</td>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                            <td class="FldText" valign="bottom">&nbsp;MI:</td>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Last Name:</td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                        <tr>
                                                                           <td><asp:TextBox ID="txtFirstName" MaxLength="50" CssClass="Fld" Width="150px" runat="server" />
                                                                                <asp:RequiredFieldValidator ID="rfvFirstName" ControlToValidate="txtFirstName" Display="None" runat="server" />
                                                                                <asp:RegularExpressionValidator ID="revFirstName" ControlToValidate="txtFirstName" Display="None" runat="server" /></td>
                                                                            <td></td>
                                                                            <td><asp:TextBox ID="txtMI" MaxLength="1" CssClass="Fld" Width="25px" runat="server" /><asp:RegularExpressionValidator ID="revMI" ControlToValidate="txtMI" Display="None" runat="server" /></td>
                                                                            <td></td>
                                                                            <td><asp:TextBox ID="txtLastName" MaxLength="50" CssClass="Fld" Width="150px" runat="server" />
                                                                            <asp:RequiredFieldValidator ID="rfvLastName" ControlToValidate="txtLastName" Display="None" runat="server" />
                                                                            <asp:RegularExpressionValidator ID="revLastName" ControlToValidate="txtLastName" Display="None" runat="server" /></td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom" colspan=5><img src="<%=imagePath%>required.gif" border=0>&nbsp;Login ID:</td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=4></td></tr>
                                                                        <tr>
                                                                            <td colspan=5><asp:TextBox ID="txtLoginID" MaxLength="50" CssClass="Fld" Width="220px" ToolTip="Must be at least 6 characters or numbers" runat="server" />
                                                                                <asp:RequiredFieldValidator ID="rfvLoginID" ControlToValidate="txtLoginID" Display="None" runat="server" />
                                                                                <asp:RegularExpressionValidator ID="revLoginID" ControlToValidate="txtLoginID" Display="None" runat="server" /></td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom" colspan=5><img src="<%=imagePath%>required.gif" border=0>&nbsp;Email Address:</td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=4></td></tr>
                                                                        <tr>
                                                                            <td colspan=5><asp:TextBox ID="txtEmail" MaxLength="100" CssClass="Fld" Width="250px" runat="server" />                                            
                                                                                <asp:RequiredFieldValidator ID="rfvEmail" ControlToValidate="txtEmail" Display="None" runat="server" />
                                                                                <asp:RegularExpressionValidator ID="revEmail" ControlToValidate="txtEmail" Display="None" runat="server" />
                                                                                <asp:RegularExpressionValidator ID="rev2Email" ControlToValidate="txtEmail" Display="None" runat="server" /></td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom" colspan=5><img src="<%=imagePath%>required.gif" border=0>&nbsp;Email Subject:</td>
                                                                        </tr>
                                                                        <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=4></td></tr>
                                                                        <tr>
                                                                            <td colspan=5><asp:TextBox ID="txtSubject" MaxLength="100" CssClass="Fld" Width="250px" runat="server" />                                            
                                                                                <asp:RequiredFieldValidator ID="rfvSubject" ControlToValidate="txtSubject" Display="None" runat="server" />
                                                                                <asp:RegularExpressionValidator ID="revSubject" ControlToValidate="txtSubject" Display="None" runat="server" /></td>
                                                                        </tr>
                                                                    </table>
                                                                    </asp:Panel>
                                                    </td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                                                <tr>
                                                    <td>
                                                        <table border="0" cellpadding="0" cellspacing="0" width="546">
                                                            <tr>
                                                                <td class="GridTitleBox" colspan="3"><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="1"></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="GridTitleBox" width="1"><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                <td>
                                                                    <asp:Panel ID="Panel1" CssClass="GridTitle" runat="server">
                                                                        <img src="<%=imagePath%>required.gif" border="0">&nbsp;Email Template</asp:Panel>
                                                                </td>
                                                                <td class="GridTitleBox" width="1">
                                                                    <img src="<%=imagePath%>spacer.gif" border="0" width="1" height="1"></td>
                                                            </tr>
                                                            <tr>
                                                                <td colspan="3">
                                                        <asp:Panel ID="pnlEmailTemplate" CssClass="PnlEmail" runat="server">
                                                            <telerik:RadEditor ID="RadEditorEmailTemplate" Width="545px" runat="server" />                                                            
                                                        </asp:Panel>
                                                        <asp:RequiredFieldValidator ID="rfvEmailTemplate" Display="None" ControlToValidate="RadEditorEmailTemplate" runat="server" />
                                                    </td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                                                <tr><td align="center"><asp:Button ID="Btn_RefreshEmailTemplate" OnClick="BtnRefreshEmailTemplate_OnClick" CssClass="defaultbutton" Text="Refresh this Email Template with saved default Email Template" style="width:380px;" runat="server" /></td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                                                        </table>
                                                    </td>
                                                </tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                <tr>
                                                    <td colspan=3 align="center">
                                                        <asp:Button ID="Btn_Preview" OnClick="BtnPreview_OnClick" CssClass="defaultbutton" Text="Preview Email and Send Invitation" style="width:210px;" runat="server" />
                                                    </td>
                                                </tr>
                                </table>
                            </td>
                        </tr>
                        </asp:Panel>
                        <asp:Panel ID="pnlView" runat="server" Visible="False">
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
                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 width=1 height=10></td></tr>
                                    <tr>
                                        <td colspan=3 align="center">
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <tr>
                                                    <td align="center">
                                                        <asp:Button ID="Btn_Submit" OnClick="BtnSubmit_OnClick" CssClass="defaultbutton" Text="Send Invitation" runat="server" />
                                                    </td>
                                                    <td align="center">
                                                        <img src="<%=imagePath%>spacer.gif" border="0" width="15">
                                                    </td>
                                                    <td align="center">
                                                        <asp:Button ID="Btn_Edit" OnClick="BtnEdit_OnClick" CssClass="defaultbutton" Text="Back to Invitation" style="width:120px;" runat="server" />
                                                    </td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        </asp:Panel>
                        <asp:Panel ID="pnlSuccess" runat="server" Visible="False">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                        <tr>
                            <td>
                                <table border="0" width="544" cellpadding="10" cellspacing="0">
                                    <tr>
                                        <td class="Status">
                                            Invitation has been sent successfully
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        </asp:Panel>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc1:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <input type="hidden" id="txtLinkUrl" runat="server" />
        <input type="hidden" id="txtUserMI" runat="server" />
        <input type="hidden" id="txtUserGuid" runat="server" />
        <input type="hidden" id="txtReplyEmail" runat="server" />
        <input type="hidden" id="txtSavedLoginID" runat="server" />
        <input type="hidden" id="txtUIID" runat="server" />
        <input type="hidden" id="txtCCID" runat="server" />
        <input type="hidden" id="txtCreateWhen" runat="server" />
        <input type="hidden" id="txtLastChangedWho" runat="server" />
        <input type="hidden" id="txtLastChangedWhen" runat="server" />
        <asp:Panel id="pnlEdit2" runat="server" Visible="true">
        <script language="Javascript">
			document.form1.<%=txtFirstName.ClientID%>.focus();
	    </script>
	    </asp:Panel>
    </form>
</div>
</body>
</html>
