<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Logoff_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc3" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0>
        <tr><td>
            <uc2:ucHeader ID="UcHeader1" runat="server" />
        </td></tr>
        <tr><td>
            <table border=0 cellpadding=0 cellspacing=0><tr><td align="center">
                You have been sucessfully logged off the system. 
            </td></tr>
            <tr><td><img src="<%=imagePath%>spacer.gif" height=40 width=1 border=0 /></td></tr>
            <tr><td>To login again, click here&nbsp;<asp:Button ID="btnLogin" runat="server" CssClass="Btn" Text="Login" OnClick="btnLogin_Click" /></td></tr></table>
        </td></tr>    
        <tr><td>
            <uc3:ucFooter ID="UcFooter1" runat="server" />
        </td></tr>
        </table>
    </form>
</div>
</body>
</html>
