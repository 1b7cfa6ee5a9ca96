<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Forum_ForumAdd" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucLeftNavForum.ascx" TagName="ucLeftNavForum" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radS" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan=2>
                    <uc:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr>
                <td valign="top" width="200">
                    <table border=0 cellpadding=0 cellspacing=0 width="100%">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                        <tr>
                            <td>
                            <uc:ucLeftNavForum ID="UcLeftNavForum1" runat="server" /></td>
                        </tr>
                    </table>
                <td valign="top" width="560">
                    <table border=0 cellpadding=0 cellspacing=0 width="560">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                        <tr>
                            <td valign="top" width="560">
                                <uc:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td>
                        </tr>
                        <tr><td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 height="10">
                                <table border=0 cellpadding=0 cellspacing=0 width="560">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                        </td></tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=200></td>
                <td>
                    <table border=0 cellpadding=0 cellspacing=0 width=560>
                        <tr>
                            <td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                        <tr><td>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10"></td></tr>
                        <tr>
                            <td><img src="<%=imagePath%>required.gif" border=0>&nbsp;Name:</td>
                        </tr>
                        <tr>
                            <td>
                            <asp:TextBox ID="txtName" runat="server" CssClass="Fld" MaxLength="50" Width="350px"></asp:TextBox><br /><asp:Label ID="lblForumNameHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe. 50 character maximum."></asp:Label>
                                <radS:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtName" /><asp:RequiredFieldValidator ID="rfvName" runat="server" ControlToValidate="txtName" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revName" runat="server" ControlToValidate="txtName" Display="None"></asp:RegularExpressionValidator></td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr>
                            <td><img src="<%=imagePath%>required.gif" border=0>&nbsp;Description:</td>
                        </tr>
                        <tr>
                            <td>
                            <asp:TextBox ID="txtDesc" runat="server" CssClass="Fld" MaxLength="2000" Width="550px"></asp:TextBox><br /><asp:Label ID="lblForumDesc" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe. 2000 character maximum."></asp:Label>
                                <radS:RadSpell ID="RadSpell2" runat="server" ControlToCheck="txtDesc" /><asp:RequiredFieldValidator ID="rfvDesc" runat="server" ControlToValidate="txtDesc" Display="None"></asp:RequiredFieldValidator><asp:RegularExpressionValidator ID="revDesc" runat="server" ControlToValidate="txtDesc" Display="None"></asp:RegularExpressionValidator></td>
                        </tr>
                        <tr><td></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr>
                            <td><img src="<%=imagePath%>spacer.gif" border="0" width="150" height="1"><asp:Button ID="btnSubmit" runat="server" CssClass="defaultbutton" Text="Submit" ToolTip="Save New Forum" OnClick="BtnSubmit_OnClick" /></td></tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="2">
                    <uc:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <script language="Javascript">
			document.form1.<%=txtName.ClientID%>.focus();
	    </script>    
	</form>
</div>
</body>
</html>
