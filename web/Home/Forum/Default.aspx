<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Forum_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavForum.ascx" TagName="ucLeftNavForum" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Forum</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
        <table border="0" cellpadding="0" cellspacing="0" width="760">
            <tr><td colspan="2"><uc1:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr>
                <td valign="top" width="200">
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="10" /></td></tr>
                        <tr><td><uc1:ucLeftNavForum ID="UcLeftNavForum1" runat="server" /></td></tr>
                    </table>
                </td>
                <td valign="top" width="560">
                    <table border="0" cellpadding="0" cellspacing="0" width="560">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="10" /></td></tr>
                        <tr><td valign="top"><uc1:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
                        <tr><td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
                        <tr><td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="2">
                    <table border="0" cellpadding="0" cellspacing="0" width="760">
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" height="15" /></td></tr>
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td><asp:Panel ID="pnlAddForum" runat="server" Visible="false"><a href="ForumAdd.aspx" class="ForumLink">Add a new Forum</a></asp:Panel></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td>Time Zone: <asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" AutoPostBack="True" OnSelectedIndexChanged="cboTimeZone_OnSelectedIndexChanged"></asp:DropDownList></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                        <tr><td><asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="100%">Forums</asp:Panel></td></tr>
                        <tr><td>
            <radG:RadGrid ID="RadGridForum" runat="server" AllowPaging="True" AutoGenerateColumns="False" CssClass="RadGrid" Width="760px" OnPageIndexChanged="RadGridForum_OnPageIndexChanged" OnDetailTableDataBind="RadGridForum_OnDetailTableDataBind">
            <MasterTableView DataKeyNames="ForumID" AllowSorting="False" Width="760px">
                <NoRecordsTemplate>*** No available forums found. ***</NoRecordsTemplate>
                <PagerStyle Mode="NextPrevAndNumeric" />
                <RowIndicatorColumn UniqueName="RowIndicator" Visible="False"></RowIndicatorColumn>
                <Columns>
                <radG:GridTemplateColumn UniqueName="ForumNameDesc">
                    <HeaderStyle HorizontalAlign="Center" Width="520px" />
                    <HeaderTemplate><span>Name / Description</span></HeaderTemplate>
                    <ItemTemplate><%# Convert.ToString(DataBinder.Eval(Container.DataItem, "ForumNameDescHtml"))%></ItemTemplate>
                </radG:GridTemplateColumn>
                <radG:GridTemplateColumn UniqueName="LastPostCol">
                    <HeaderStyle HorizontalAlign="Center" Width="120px" />
                    <HeaderTemplate><span>Last Post</span></HeaderTemplate>
                    <ItemTemplate><%# Convert.ToString(DataBinder.Eval(Container.DataItem, "LastPostHtml"))%></ItemTemplate>
                </radG:GridTemplateColumn>
                <radG:GridBoundColumn DataField="ThreadTot" HeaderText="Threads" UniqueName="ForumThreadsNum" AllowSorting="False">
                    <HeaderStyle HorizontalAlign="Center" Width="40px" /><ItemStyle HorizontalAlign="Center" Width="40px" />
                </radG:GridBoundColumn>
                <radG:GridBoundColumn DataField="PostTot" HeaderText="Posts" UniqueName="ForumPostsNum" AllowSorting="False">
                    <HeaderStyle HorizontalAlign="Center" Width="40px" /><ItemStyle HorizontalAlign="Center" Width="40px" />
                </radG:GridBoundColumn>
                <radG:GridBoundColumn DataField="ForumID" UniqueName="ForumID" Visible="False" />
                </Columns>
                <DetailTables>
                    <radG:GridTableView DataKeyNames="ThreadID" Width="100%">
                        <NoRecordsTemplate>*** No Threads found. ***</NoRecordsTemplate>
                        <ParentTableRelation><radG:GridRelationFields DetailKeyField="ForumID" MasterKeyField="ForumID" /></ParentTableRelation>
                        <RowIndicatorColumn UniqueName="RowIndicator" Visible="False"></RowIndicatorColumn>
                        <Columns>
                <radG:GridTemplateColumn UniqueName="ThreadCol">
                    <HeaderStyle HorizontalAlign="Center" />
                    <HeaderTemplate><span>Thread / Created By</span></HeaderTemplate>
                    <ItemTemplate><%# Convert.ToString(DataBinder.Eval(Container.DataItem, "ThreadCreateHtml"))%></ItemTemplate>
                </radG:GridTemplateColumn>
                <radG:GridTemplateColumn UniqueName="LastPostCol">
                    <HeaderStyle HorizontalAlign="Center" Width="120px" />
                    <HeaderTemplate><span>Last Post</span></HeaderTemplate>
                    <ItemTemplate><%# Convert.ToString(DataBinder.Eval(Container.DataItem, "LastPostHtml"))%></ItemTemplate>
                </radG:GridTemplateColumn>
                <radG:GridBoundColumn DataField="ReplyTot" HeaderText="Replies" UniqueName="ReplyTot" AllowSorting="False">
                    <HeaderStyle HorizontalAlign="Center" Width="40px" /><ItemStyle HorizontalAlign="Center" Width="40px" />
                </radG:GridBoundColumn>
                <radG:GridBoundColumn DataField="ViewTot" HeaderText="Views" UniqueName="ViewTot" AllowSorting="False">
                    <HeaderStyle HorizontalAlign="Center" Width="40px" /><ItemStyle HorizontalAlign="Center" Width="40px" />
                </radG:GridBoundColumn>
                <radG:GridBoundColumn DataField="ForumID" UniqueName="ForumID" Visible="False" />
                <radG:GridBoundColumn DataField="ThreadID" UniqueName="ThreadID" Visible="False" />
                        </Columns>
                    </radG:GridTableView>
                </DetailTables>
            </MasterTableView>
            </radG:RadGrid>
                        </td></tr>
                    </table>
                </td>
            </tr>
            <tr><td colspan="2"><uc1:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
