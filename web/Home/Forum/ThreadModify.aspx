<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Forum_ThreadModify" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavForum.ascx" TagName="ucLeftNavForum" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Forum</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
        <table border="0" cellpadding="0" cellspacing="0" width="760">
            <tr><td colspan="2"><uc1:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr>
                <td valign="top" width="200">
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="10" /></td></tr>
                        <tr><td><uc1:ucLeftNavForum ID="UcLeftNavForum1" runat="server" /></td></tr>
                    </table>
                </td>
                <td valign="top" width="560">
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="10" /></td></tr>
                        <tr><td valign="top"><uc1:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
                        <tr><td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="2">
                    <table border="0" cellpadding="0" cellspacing="0" width="760">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="15" /></td></tr>
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border="0" />) are required.</td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td>Forum:</td></tr>
                        <tr><td><asp:TextBox ID="txtName" runat="server" CssClass="FldReadOnly" ReadOnly="true" Width="350px"></asp:TextBox></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td><img src="<%=imagePath%>required.gif" border="0" />&nbsp;Brief Description:</td></tr>
                        <tr><td><asp:TextBox ID="txtDesc" runat="server" CssClass="Fld" MaxLength="300" Width="350px"></asp:TextBox><br /><asp:Label ID="lblDescHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe. 300 character maximum."></asp:Label><radG:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtDesc" /><asp:RequiredFieldValidator ID="rfvDesc" runat="server" ControlToValidate="txtDesc" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revDesc" runat="server" ControlToValidate="txtDesc" Display="None"></asp:RegularExpressionValidator></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td><asp:Panel ID="RadGridHdrDesc" runat="server" CssClass="GridTitle"><img src="<%=imagePath%>required.gif" border="0" />&nbsp;Full Description</asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="pnlForumPost" runat="server" CssClass="PnlForumPost"><radG:RadEditor ID="RadEditorDesc" runat="server" Width="545px" /></asp:Panel><asp:RequiredFieldValidator ID="rfvFullDesc" runat="server" ControlToValidate="RadEditorDesc" Display="None"></asp:RequiredFieldValidator></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td><asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Submit" ToolTip="Save Modified Thread" OnClick="BtnSubmit_OnClick" /></td></tr>
                        <tr><td><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" Visible="false"></asp:DropDownList></td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="2"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
        <input type="hidden" runat="server" id="txtFTCID" />
        <input type="hidden" runat="server" id="txtFPCID" />
        <input type="hidden" runat="server" id="txttID" />
        <input type="hidden" runat="server" id="txtfID" />
    </form>
</div>
</body>
</html>
