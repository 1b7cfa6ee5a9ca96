<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc3" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radD" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <radD:RadDockingManager ID="RadDockingManager1" runat="server" />
        <table border=0 cellpadding=0 cellspacing=0 width="760">
            <tr><td colspan="3"><uc2:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border=0 width=1 height=10 /></td></tr>
            <tr>
                <td colspan="3" align="right">
                    <asp:Panel ID="pnlView" runat="server">
                        <asp:ImageButton ID="BtnEdit" runat="server" AlternateText="Edit the layout" ToolTip="Edit the layout" OnClick="BtnEdit_OnClick" />
                    </asp:Panel>
                    <asp:Panel ID="pnlEdit" runat="server" Visible="false">
                        <asp:Button ID="BtnSave" runat="server" Text="Save" CssClass="Btn" OnClick="BtnSave_OnClick" />
                        <asp:Button ID="BtnCancel" runat="server" Text="Cancel" CssClass="Btn" OnClick="BtnCancel_OnClick" />
                        <asp:Button ID="BtnClear" runat="server" Text="Clear" CssClass="Btn" OnClick="BtnClear_OnClick" />
                    </asp:Panel>
                </td>
            </tr>
            <tr>
                <td valign="top" width="200">
                    <radD:RadDockingZone ID="RadDockingZone1" runat="server" Width="200px">
                        <radD:RadDockableObject ID="RadDockableObjNews" runat="server" Text="News">
                            <radD:RadRotator ID="RadRotatorNews" runat="server" Height="200px">
                                <ItemTemplate>
                                    <div class="NewsHomeRotator"><b><%# Eval("Title") %></b> (<%# Eval("StartDt") %>)<br /><%# Eval("DescText") %></div>
                                </ItemTemplate>
                            </radD:RadRotator>
                            <asp:Literal ID="litNoNews" runat="server" Visible="false"></asp:Literal>
                        </radD:RadDockableObject>
                        <radD:RadDockableObject ID="RadDockableObjTeams" runat="server" Text="My Teams">
                            <radD:RadMenu ID="RadMenuTeams" runat="server" />
                            <asp:Label ID="lblNoTeams" runat="server" Visible="false" Text="No other teams."></asp:Label>
                        </radD:RadDockableObject>
                    </radD:RadDockingZone>
                </td>
                <td valign="top" width="360">
                    <radD:RadDockingZone ID="RadDockingZone2" runat="server" Width="360px">
                        <radD:RadDockableObject ID="RadDockableObjWelcome" runat="server" Text="Welcome">
                            <asp:Literal ID="lblWelcome" runat="server"></asp:Literal>
                        </radD:RadDockableObject>
                    </radD:RadDockingZone>
                </td>
                <td valign="top" width="200">
                    <radD:RadDockingZone ID="RadDockingZone3" runat="server" Width="200px">
                        <radD:RadDockableObject ID="RadDockableObjEvents" runat="server" Text="Today's Events">
                            <radD:RadMenu ID="RadMenuEvents" runat="server" />
                            <asp:Label ID="lblNoEvents" runat="server" Visible="false" Text="No events today."></asp:Label>
                        </radD:RadDockableObject>
                        <radD:RadDockableObject ID="RadDockableObjTeamMembers" runat="server" Text="Last Logins">
                            <asp:GridView ID="gvLogins" runat="server" AutoGenerateColumns="false" GridLines="None" ShowHeader="false" EmptyDataText="No logins yet.">
                                <Columns>
                                    <asp:BoundField DataField="Name" />
                                    <asp:BoundField DataField="CreateWhen" />
                                </Columns>
                            </asp:GridView>
                        </radD:RadDockableObject>
                    </radD:RadDockingZone>
                </td>
            </tr>
            <tr><td colspan="3"><uc3:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
