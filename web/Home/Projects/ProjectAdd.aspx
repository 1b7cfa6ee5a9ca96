<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Projects_ProjectAdd" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head id="Head1" runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr><td><uc2:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td><uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
            <tr>
                <td>
                    <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                    <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                    Project Name: <asp:TextBox ID="txtProjectName" runat="server" CssClass="Fld" MaxLength="50" Width="300px"></asp:TextBox>
                    <radG:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtProjectName" />
                    <asp:Label ID="lblProjNmHint" runat="server" Text="(up to 50 characters)"></asp:Label>
                    <asp:RequiredFieldValidator ID="rfvProjectName" runat="server" ControlToValidate="txtProjectName" Display="None"></asp:RequiredFieldValidator>
                    <asp:RegularExpressionValidator ID="revProjectName" runat="server" ControlToValidate="txtProjectName" Display="None"></asp:RegularExpressionValidator>
                    <br />
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="btnSubmit_OnClick" />
                    <asp:Panel ID="pnlReturn" runat="server">
                        <asp:Button ID="btnReturn" runat="server" Text="Return" CssClass="defaultbutton" CausesValidation="false" OnClick="btnReturn_OnClick" />
                    </asp:Panel>
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
