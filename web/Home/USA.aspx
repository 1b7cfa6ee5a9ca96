<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_USA" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Use of Services Agreement</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 align="center">
            <tr>
                <td>
                    <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle">
                        <asp:Label ID="lblTitle" runat="server" Text="Use of Services Agreement"></asp:Label>
                    </asp:Panel>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc">
                        <asp:Label ID="lblPleaseRead" runat="server" Text="Please read the agreement below. To continue, tick the box to accept it and press Continue."></asp:Label>
                    </asp:Panel>
                </td>
            </tr>
            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
            <tr>
                <td><asp:TextBox ID="txtUSA" runat="server" TextMode="MultiLine" ReadOnly="true" Rows="16" Width="600px" CssClass="Fld">USE OF SERVICES AGREEMENT

This site is provided to the members of its teams for sharing news, events, forums, files, projects and tasks.

1. Your account. Keep your Login ID and password to yourself. You are responsible for what is done under your account. Tell an administrator at once if you think someone else has used it.

2. Acceptable use. Use the site only for the work of your teams. Do not post or upload material that is unlawful, offensive, or that you have no right to share, and do not try to reach data or areas you have not been given access to.

3. Content. What you post stays yours, but you allow the site and the members of your teams to store, show and copy it for the work of the teams. Administrators may edit or remove content that breaks this agreement.

4. Privacy. The site records your sign-ins, the pages you visit and the address you connect from, to run and protect the service. Your name and e-mail address are shown to the members of your teams.

5. Availability. The service is provided as is, without any warranty. It may be changed, suspended or ended at any time.

6. Ending. An administrator may lock or remove an account that breaks this agreement.

By ticking the box below you confirm that you have read this agreement and accept it.</asp:TextBox></td>
            </tr>
            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
            <tr>
                <td><asp:CheckBox ID="chkAgree" runat="server" AutoPostBack="true" Text="I have read and accept the Use of Services Agreement." /></td>
            </tr>
            <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
            <tr>
                <td align="center"><asp:Button ID="btnAgree" runat="server" Text="Continue" CssClass="defaultbutton" Enabled="false" OnClick="btnAgree_OnClick" /></td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
