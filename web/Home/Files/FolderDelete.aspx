<%@ Page Language="C#" AutoEventWireup="true" Inherits="Members_Files_FolderDelete" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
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
            <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label></td></tr>
            <tr>
                <td>
                    <asp:Panel ID="Panel2" runat="server" CssClass="PnlDeleteMsg">
                        Do you really want to delete the folder [<asp:Literal ID="lblFolderNm" runat="server"></asp:Literal>]?
                        <asp:Button ID="btnSubmit" runat="server" Text="Yes" CssClass="defaultbutton" OnClick="btnSubmit_OnClick" style="width:60px;" />
                        <asp:Button ID="btnReturn" runat="server" Text="No" CssClass="defaultbutton" OnClick="btnReturn_OnClick" style="width:60px;" />
                    </asp:Panel>
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
