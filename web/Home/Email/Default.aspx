<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Email_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radE" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<script type="text/javascript">
    // Adds the members chosen in the list to the To, Cc or Bcc box.
    function addMembers(p_Box)
    {
        var v_List = document.getElementById('<%= lstMembers.ClientID %>');
        var v_Box = document.getElementById(p_Box);
        for (var i = 0; i < v_List.options.length; i++)
        {
            if (v_List.options[i].selected && v_List.options[i].value != '')
                v_Box.value += (v_Box.value == '' ? '' : ',') + v_List.options[i].value;
        }
        return false;
    }
</script>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 width="760">
            <tr><td colspan="2"><uc2:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td colspan="2"><uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td colspan="2"><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td colspan="2"><asp:Label ID="lblMsg" runat="server" CssClass="Status" Visible="false"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
            <tr>
                <td valign="top" width="260">
                    <div class="FldText">Team members:</div>
                    <asp:ListBox ID="lstMembers" runat="server" SelectionMode="Multiple" Rows="15" Width="250px" CssClass="Lst"></asp:ListBox><br />
                    <input type="button" class="Btn" value="To" onclick="addMembers('<%= txtTo.ClientID %>')" />
                    <input type="button" class="Btn" value="Cc" onclick="addMembers('<%= txtCc.ClientID %>')" />
                    <input type="button" class="Btn" value="Bcc" onclick="addMembers('<%= txtBcc.ClientID %>')" />
                </td>
                <td valign="top">
                    <table border=0 cellpadding=2 cellspacing=0 width="100%">
                        <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border=0>&nbsp;To:</td>
                            <td><asp:TextBox ID="txtTo" runat="server" Width="400px" CssClass="Fld"></asp:TextBox>
                                <asp:RequiredFieldValidator ID="rfvTo" runat="server" ControlToValidate="txtTo" Display="None"></asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Cc:</td><td><asp:TextBox ID="txtCc" runat="server" Width="400px" CssClass="Fld"></asp:TextBox></td></tr>
                        <tr><td class="FldText">Bcc:</td><td><asp:TextBox ID="txtBcc" runat="server" Width="400px" CssClass="Fld"></asp:TextBox></td></tr>
                        <tr><td class="FldText"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Subject:</td>
                            <td><asp:TextBox ID="txtSub" runat="server" Width="400px" MaxLength="200" CssClass="Fld"></asp:TextBox>
                                <asp:RequiredFieldValidator ID="rfvSub" runat="server" ControlToValidate="txtSub" Display="None"></asp:RequiredFieldValidator></td></tr>
                        <tr><td class="FldText">Template:</td>
                            <td><asp:DropDownList ID="lstEmailTemplates" runat="server" CssClass="Lst"></asp:DropDownList>
                                <asp:Button ID="btnEmailTemplate" runat="server" Text="Use Template" CssClass="Btn" CausesValidation="false" OnClick="BtnEmailTemplate_OnClick" /></td></tr>
                        <tr><td colspan="2"><radE:RadEditor ID="RadEditorMsg" runat="server" Width="480px"></radE:RadEditor>
                                <asp:RequiredFieldValidator ID="rfvMsg" runat="server" ControlToValidate="RadEditorMsg" Display="None"></asp:RequiredFieldValidator></td></tr>
                        <tr><td colspan="2" align="center"><asp:Button ID="btnSubmit" runat="server" Text="Send" CssClass="Btn" OnClick="BtnSubmit_OnClick" /></td></tr>
                    </table>
                    <input type="hidden" id="txtCurrentUserEmailAddress" runat="server" />
                </td>
            </tr>
            <tr><td colspan="2"><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
