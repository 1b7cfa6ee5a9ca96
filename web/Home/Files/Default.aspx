<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Files_Default" Theme="ThemeDefault" %>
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
            <tr><td colspan="2"><uc2:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td colspan="2"><uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
            <tr>
                <td colspan="2">
                    <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                    <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                    <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                </td>
            </tr>
            <tr>
                <td valign="top" width="200">
                    <asp:Button ID="btnAddFolder" runat="server" Text="Add Folder" CssClass="defaultbutton" OnClick="btnAddFolder_OnClick" />
                    <asp:Button ID="btnDeletFolder" runat="server" Text="Delete Folder" CssClass="defaultbutton" OnClick="btnDeleteFolder_OnClick" />
                    <br /><img src="<%= imagePath %>spacer.gif" border="0" height="10" /><br />
                    <radG:RadTreeView ID="RadTreeView1" runat="server" AutoPostBack="true" OnNodeClick="RadTreeView1_NodeClick" />
                </td>
                <td valign="top">
                    <table border="0" cellpadding="2" cellspacing="0">
                        <tr>
                            <td>Folder: <asp:Label ID="lblFolderNm" runat="server" Text=""></asp:Label></td>
                            <td align="left" nowrap>Time Zone: <asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="true" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged"></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td>Move checked files to:<br /><asp:DropDownList ID="lstMoveToFolder" runat="server" CssClass="Lst"></asp:DropDownList> <asp:Button ID="btnMove" runat="server" CssClass="defaultbutton" Text="Go" OnClick="btnMove_OnClick" /></td>
                            <td>Action on checked files:<br /><asp:DropDownList ID="lstAction" runat="server" CssClass="Lst"></asp:DropDownList> <asp:Button ID="btnAction" runat="server" CssClass="defaultbutton" Text="Go" OnClick="btnAction_OnClick" /></td>
                        </tr>
                        <tr><td colspan="2"><asp:Label ID="lblUploadButton" runat="server"></asp:Label></td></tr>
                    </table>
                    <asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="510px">Files</asp:Panel>
                    <radG:RadGrid ID="RadGrid1" runat="server" AllowPaging="true" AutoGenerateColumns="false" CssClass="RadGrid" Width="510px"
                        OnDetailTableDataBind="RadGrid1_OnDetailTableDataBind" OnPageIndexChanged="RadGrid1_OnPageIndexChanged" OnItemCreated="RadGrid1_OnItemCreated">
                        <ClientSettings><Selecting AllowRowSelect="false" /><ClientEvents OnGridCreated="GridCreated" /></ClientSettings>
                        <PagerStyle Mode="NextPrevAndNumeric" />
                        <MasterTableView AllowSorting="false" Width="510px" DataKeyNames="MasterFileInfoID,FileInfoID">
                            <NoRecordsTemplate>*** No files found in this folder. ***</NoRecordsTemplate>
                            <HeaderStyle Height="21px" />
                            <PagerStyle Mode="NextPrevAndNumeric" />
                            <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn"><HeaderStyle Width="19px" /></ExpandCollapseColumn>
                            <RowIndicatorColumn UniqueName="RowIndicator" Visible="false"><HeaderStyle Width="20px" /></RowIndicatorColumn>
                            <Columns>
                                <radG:GridTemplateColumn UniqueName="FileSet" Groupable="false">
                                    <HeaderTemplate><input onclick="CheckAll();" type="checkbox"></HeaderTemplate>
                                    <ItemTemplate><asp:CheckBox ID="chkFileSet" runat="server" /></ItemTemplate>
                                    <HeaderStyle Width="20px" />
                                    <ItemStyle CssClass="ResizeItem" />
                                </radG:GridTemplateColumn>
                                <radG:GridBoundColumn DataField="FileVersion" HeaderText="Ver" UniqueName="FileVersion" AllowSorting="false"><HeaderStyle HorizontalAlign="Center" Width="30px" /><ItemStyle HorizontalAlign="Center" Width="30px" /></radG:GridBoundColumn>
                                <radG:GridHyperLinkColumn UniqueName="View" DataNavigateUrlFields="FileViewURL" DataNavigateUrlFormatString="{0}" DataTextField="FileViewText" DataTextFormatString="{0}"><HeaderStyle HorizontalAlign="Center" /><ItemStyle HorizontalAlign="Center" /></radG:GridHyperLinkColumn>
                                <radG:GridBoundColumn DataField="FileName" HeaderText="File Name" UniqueName="FileName" AllowSorting="false"><ItemStyle HorizontalAlign="Left" Width="110px" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileSizeK" HeaderText="Size (MB)" UniqueName="FileSize" AllowSorting="false"><ItemStyle HorizontalAlign="Right" Width="60px" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileDescLink" UniqueName="FileDescription" AllowSorting="false"><HeaderStyle HorizontalAlign="Center" /><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridHyperLinkColumn HeaderText="Upload" UniqueName="FileUpload" DataTextField="FileUploadText" DataTextFormatString="{0}" DataNavigateUrlFields="FileUploadLink" DataNavigateUrlFormatString="{0}"><HeaderStyle HorizontalAlign="Center" /><ItemStyle HorizontalAlign="Center" Width="70px" /></radG:GridHyperLinkColumn>
                                <radG:GridBoundColumn DataField="FileCreateWho" HeaderText="Added By" UniqueName="FileCreateWho" AllowSorting="false"><ItemStyle HorizontalAlign="Center" Width="40px" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileCreateWhenLink" HeaderText="Date" UniqueName="FileCreateWhenLink" AllowSorting="false"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileInfoID" UniqueName="FileInfoID" Visible="false" />
                                <radG:GridBoundColumn DataField="MasterFileInfoID" UniqueName="MasterFileInfoID" Visible="false" />
                                <radG:GridBoundColumn DataField="FileMimeType" HeaderText="Mime Type" UniqueName="FileMimeType" Visible="false" />
                            </Columns>
                            <DetailTables>
                                <radG:GridTableView DataKeyNames="MasterFileInfoID" Width="100%">
                                    <NoRecordsTemplate>*** No previous versions of this file found. ***</NoRecordsTemplate>
                                    <HeaderStyle Height="21px" />
                                    <ParentTableRelation><radG:GridRelationFields DetailKeyField="MasterFileInfoID" MasterKeyField="MasterFileInfoID" /></ParentTableRelation>
                                    <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn" Visible="true"><HeaderStyle Width="19px" /></ExpandCollapseColumn>
                                    <RowIndicatorColumn UniqueName="RowIndicator" Visible="false"><HeaderStyle Width="20px" /></RowIndicatorColumn>
                                    <Columns>
                                        <radG:GridBoundColumn DataField="FileVersion" HeaderText="Ver" UniqueName="FileVersion"><HeaderStyle HorizontalAlign="Center" Width="30px" /><ItemStyle HorizontalAlign="Center" Width="30px" /></radG:GridBoundColumn>
                                        <radG:GridHyperLinkColumn UniqueName="View" DataNavigateUrlFields="FileViewURL" DataNavigateUrlFormatString="{0}" DataTextField="FileViewText" DataTextFormatString="{0}"><HeaderStyle HorizontalAlign="Center" /><ItemStyle HorizontalAlign="Center" /></radG:GridHyperLinkColumn>
                                        <radG:GridBoundColumn DataField="FileName" HeaderText="File Name" UniqueName="FileName" />
                                        <radG:GridBoundColumn DataField="FileSizeK" HeaderText="Size (MB)" UniqueName="FileSize"><ItemStyle HorizontalAlign="Right" /></radG:GridBoundColumn>
                                        <radG:GridBoundColumn DataField="FileDescLink" UniqueName="FileDescription"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                        <radG:GridBoundColumn DataField="FileCreateWho" HeaderText="Added By" UniqueName="FileCreateWho" />
                                        <radG:GridBoundColumn DataField="FileCreateWhenLink" HeaderText="Date" UniqueName="FileCreateWhenLink"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                        <radG:GridBoundColumn DataField="FileInfoID" UniqueName="FileInfoID" Visible="false" />
                                        <radG:GridBoundColumn DataField="MasterFileInfoID" UniqueName="MasterFileInfoID" Visible="false" />
                                        <radG:GridBoundColumn DataField="FileMimeType" HeaderText="Mime Type" UniqueName="FileMimeType" Visible="false" />
                                    </Columns>
                                </radG:GridTableView>
                            </DetailTables>
                        </MasterTableView>
                    </radG:RadGrid>
                </td>
            </tr>
            <tr><td colspan="2"><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
