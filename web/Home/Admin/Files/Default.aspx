<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_Files_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td valign="top">
                    <img src="<%= imagePath %>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td style="height: 15px"><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="15"></td></tr>
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                            <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td><asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="true" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged"></asp:DropDownList></td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                        <tr><td>Action for the selected files: <asp:DropDownList ID="lstAction" runat="server" CssClass="Lst"></asp:DropDownList>
                            <asp:Button ID="btnGo" runat="server" CssClass="defaultbutton" Text="Go" OnClick="btnGo_OnClick" /></td></tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border="0" width="1" height="10"></td></tr>
                        <tr><td><asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="558px">Files Marked for Delete</asp:Panel></td></tr>
                        <tr>
                            <td>
                                <radG:RadGrid ID="RadGrid1" runat="server" CssClass="RadGrid" Width="558px" AllowPaging="True" PageSize="10" AutoGenerateColumns="False" OnPageIndexChanged="RadGrid1_OnPageIndexChanged" OnDetailTableDataBind="RadGrid1_OnDetailTableDataBind">
                                    <MasterTableView Width="558px" DataKeyNames="MasterFileInfoID">
                                        <NoRecordsTemplate>***No items marked for delete***</NoRecordsTemplate>
                                        <PagerStyle Mode="NextPrevAndNumeric" />
                                        <Columns>
                                                        <radG:GridTemplateColumn UniqueName="Select" HeaderText="Select">
                                                            <ItemTemplate><asp:CheckBox ID="chkFileSet" runat="server" /></ItemTemplate>
                                                        </radG:GridTemplateColumn>
                                                        <radG:GridBoundColumn DataField="MasterFileInfoID" HeaderText="MasterFileInfoID" UniqueName="MasterFileInfoID" Display="False" />
                                                        <radG:GridBoundColumn DataField="FileViewText" HeaderText="Type" UniqueName="FileViewText" />
                                                        <radG:GridBoundColumn DataField="FileName" HeaderText="File Name" UniqueName="FileName" />
                                                        <radG:GridBoundColumn DataField="FileVersion" HeaderText="Version" UniqueName="FileVersion" />
                                                        <radG:GridBoundColumn DataField="FileSizeK" HeaderText="Size" UniqueName="FileSizeK" />
                                                        <radG:GridBoundColumn DataField="FileDescLink" HeaderText="Desc" UniqueName="FileDescLink" />
                                                        <radG:GridBoundColumn DataField="FileCreateWhenLink" HeaderText="Created" UniqueName="FileCreateWhenLink" />
                                                        <radG:GridBoundColumn DataField="FiledeleteWhoLink" HeaderText="Deleted By" UniqueName="FiledeleteWhoLink" />
                                                        <radG:GridBoundColumn DataField="FileDeleteWhenLink" HeaderText="Deleted" UniqueName="FileDeleteWhenLink" />
                                        </Columns>
                                        <DetailTables>
                                            <radG:GridTableView Width="100%" DataKeyNames="FileInfoID">
                                                <Columns>
                                                    <radG:GridBoundColumn DataField="FileName" HeaderText="File Name" UniqueName="FileName" />
                                                    <radG:GridBoundColumn DataField="FileVersion" HeaderText="Version" UniqueName="FileVersion" />
                                                    <radG:GridBoundColumn DataField="FileSizeK" HeaderText="Size" UniqueName="FileSizeK" />
                                                    <radG:GridBoundColumn DataField="FileCreateWhenLink" HeaderText="Created" UniqueName="FileCreateWhenLink" />
                                                </Columns>
                                            </radG:GridTableView>
                                        </DetailTables>
                                    </MasterTableView>
                                </radG:RadGrid>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
