<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Email_EmailTemplateModify" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radE" %>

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
                <td valign="top" width="190"><uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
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
                        <tr><td><asp:Panel ID="pnlTeamInfo" runat="server" CssClass="Pnl" Width="546px">
                                <table border="0" cellpadding="2" cellspacing="0">
                                    <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Template Type:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateType" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="220px"></asp:TextBox></td></tr>
<asp:Panel ID="pnlTeam" runat="server" Visible="false">
                                    <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Team:</td></tr>
                                    <tr><td><asp:DropDownList ID="cboTeamNm" runat="server" CssClass="Lst" Width="220px"></asp:DropDownList></td></tr>
</asp:Panel>
                                    <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Description:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateDesc" runat="server" MaxLength="255" CssClass="Fld" Width="500px"></asp:TextBox>
                                        <asp:RequiredFieldValidator ID="rfvTemplateDesc" runat="server" ControlToValidate="txtTemplateDesc" Display="None"></asp:RequiredFieldValidator>
                                        <asp:RegularExpressionValidator ID="revTemplateDesc" runat="server" ControlToValidate="txtTemplateDesc" Display="None"></asp:RegularExpressionValidator></td></tr>
<tr><td class="FldText">Subject:</td></tr>
                                    <tr><td><asp:TextBox ID="txtTemplateSubject" runat="server" MaxLength="100" CssClass="Fld" Width="200px"></asp:TextBox>
                                        <asp:RegularExpressionValidator ID="revTemplateSubject" runat="server" ControlToValidate="txtTemplateSubject" Display="None"></asp:RegularExpressionValidator></td></tr>
<tr><td class="FldText">Reply Email Address:</td></tr>
                                    <tr><td><asp:TextBox ID="txtReplyEmailAddress" runat="server" MaxLength="100" CssClass="Fld" Width="200px"></asp:TextBox>
                                        <asp:RegularExpressionValidator ID="revReplyEmailAddress" runat="server" ControlToValidate="txtReplyEmailAddress" Display="None"></asp:RegularExpressionValidator></td></tr>
</table>
                            </asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="Panel1" runat="server" CssClass="GridTitle" Width="546px"><img src="<%= imagePath %>required.gif" border="0">&nbsp;Email Template</asp:Panel>
                            <asp:Panel ID="pnlEmailTemplate" runat="server" CssClass="PnlEmail"><radE:RadEditor ID="RadEditorEmailTemplate" runat="server" Width="545px"></radE:RadEditor></asp:Panel>
                            <asp:RequiredFieldValidator ID="rfvEmailTemplate" runat="server" ControlToValidate="RadEditorEmailTemplate" Display="None"></asp:RequiredFieldValidator></td></tr>
                        <tr><td><asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Submit" OnClick="BtnSubmit_OnClick" /></td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="3"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
        <input type="hidden" id="txtCCID" runat="server" />
        <input type="hidden" id="txtEID" runat="server" />
        <input type="hidden" id="txtType" runat="server" />
    </form>
</div>
</body>
</html>
