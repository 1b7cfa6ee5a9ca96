<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Files_WaitingFile" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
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
                    <radG:RadAjaxPanel ID="RadAjaxPanel1" runat="server" OnAjaxRequest="RadAjaxPanel1_OnAjaxRequest">
                        <radG:RadAjaxTimer ID="RadAjaxTimer1" runat="server" />
                        <table id="tblWait" runat="server" border="0" cellpadding="2" cellspacing="0">
                            <tr><td>Please wait while the file is prepared for download. This page checks again by itself.</td></tr>
                            <tr><td><asp:Button ID="BtnReturn" runat="server" Text="Return" CssClass="defaultbutton" /></td></tr>
                        </table>
                        <table id="tblDownload" runat="server" border="0" cellpadding="2" cellspacing="0">
                            <tr><td>The file is ready. Its download starts by itself, or press Download.</td></tr>
                            <tr><td><asp:Button ID="BtnDownload" runat="server" Text="Download" CssClass="defaultbutton" /></td></tr>
                        </table>
                        <asp:Button ID="BtnReturn2" runat="server" Text="Return" CssClass="defaultbutton" Visible="false" />
                    </radG:RadAjaxPanel>
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
