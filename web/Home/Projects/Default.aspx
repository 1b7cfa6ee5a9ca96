<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Projects_Default" Theme="ThemeDefault" %>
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
                    <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel>
                    <asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Button ID="btnAddProject" runat="server" Text="Add Project" CssClass="defaultbutton" OnClick="btnAddProject_OnClick" />
                    <asp:Button ID="btnAddTask" runat="server" Text="Add Task" CssClass="defaultbutton" OnClick="btnAddTask_OnClick" />
                    <span id="spanSelectProject" runat="server">Project:
                        <asp:DropDownList ID="lstProjects" runat="server" CssClass="Lst" AutoPostBack="true" OnSelectedIndexChanged="lstProjects_OnSelectedIndexChanged"></asp:DropDownList></span>
                    <asp:Panel ID="pnlNoProjects" runat="server" Visible="false">No projects exist yet. Press Add Project to create the first one.</asp:Panel>
                </td>
            </tr>
            <tr>
                <td>
                    <div id="HdrProjects" runat="server" class="GridTitle">Project Tasks</div>
                    <radG:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" CssClass="RadGrid" Width="760px"
                        OnItemCreated="RadGrid1_OnItemCreated" OnItemDataBound="RadGrid1_ItemDataBound">
                        <MasterTableView Width="760px">
                            <Columns>
                                <radG:GridBoundColumn DataField="Priority" HeaderText="Pri" UniqueName="Priority"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="Attachments" UniqueName="Attachments"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="Subject" HeaderText="Subject" UniqueName="Subject" />
                                <radG:GridBoundColumn DataField="AssignedTo" HeaderText="Assigned To" UniqueName="AssignedTo" />
                                <radG:GridBoundColumn DataField="PctComp" HeaderText="% Done" UniqueName="PctComp"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="StartDt" HeaderText="Start" UniqueName="StartDt"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="EndDt" HeaderText="End" UniqueName="EndDt"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="Notes" UniqueName="Notes"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="Actions" HeaderText="Actions" UniqueName="Actions"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="TaskType" UniqueName="TaskType" Display="false" />
                            </Columns>
                        </MasterTableView>
                    </radG:RadGrid>
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
