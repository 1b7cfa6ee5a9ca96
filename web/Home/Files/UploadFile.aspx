<%@ Page Language="C#" AutoEventWireup="true" Inherits="Members_Files_UploadFile" Theme="ThemeDefault" %>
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
    <form id="form1" runat="server" enctype="multipart/form-data">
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
                    <asp:PlaceHolder ID="phPrevFileInfo" runat="server">
                        <asp:Panel ID="Panel1" runat="server" CssClass="PnlMsgTitle"><asp:Literal ID="lblMsgTitle" runat="server"></asp:Literal></asp:Panel>
                        <asp:Panel ID="Panel4" runat="server" CssClass="PnlMsgTitleDesc"><asp:Literal ID="lblMsgDesc" runat="server"></asp:Literal></asp:Panel>
                    </asp:PlaceHolder>
                    <asp:Panel ID="pnlDocContainer" runat="server" Visible="false">
                    <radG:RadGrid ID="RadGrid1" runat="server" AutoGenerateColumns="false" CssClass="RadGrid" Width="510px">
                        <MasterTableView DataKeyNames="MasterFileInfoID,FileInfoID" Width="510px">
                            <Columns>
                                <radG:GridBoundColumn DataField="FileVersion" HeaderText="Ver" UniqueName="FileVersion"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridHyperLinkColumn UniqueName="View" DataNavigateUrlFields="FileViewURL" DataNavigateUrlFormatString="{0}" DataTextField="FileViewText" DataTextFormatString="{0}"><ItemStyle HorizontalAlign="Center" /></radG:GridHyperLinkColumn>
                                <radG:GridBoundColumn DataField="FileName" HeaderText="File Name" UniqueName="FileName" />
                                <radG:GridBoundColumn DataField="FileSizeK" HeaderText="Size (MB)" UniqueName="FileSize"><ItemStyle HorizontalAlign="Right" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileDescLink" UniqueName="FileDescription"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                                <radG:GridBoundColumn DataField="FileCreateWho" HeaderText="Added By" UniqueName="FileCreateWho" />
                                <radG:GridBoundColumn DataField="FileCreateWhenLink" HeaderText="Date" UniqueName="FileCreateWhenLink"><ItemStyle HorizontalAlign="Center" /></radG:GridBoundColumn>
                            </Columns>
                        </MasterTableView>
                    </radG:RadGrid>
                    </asp:Panel>
                </td>
            </tr>
            <tr>
                <td>
                    <asp:Panel ID="pnlStats" runat="server">
                        Upload space (MB): maximum <asp:Label ID="lblMaxSize" runat="server"></asp:Label>,
                        used <asp:Label ID="lblUsedSize" runat="server"></asp:Label>,
                        available <asp:Label ID="lblAvailSize" runat="server"></asp:Label>
                    </asp:Panel>
                    <radG:RadProgressManager ID="RadProgressManager1" runat="server" />
                    <radG:RadUpload ID="RadUpload1" runat="server" InitialFileInputsCount="1" TargetFolder="<%$ AppSettings:uploadPath %>" />
                    <radG:RadProgressArea ID="RadUploadProgressArea1" runat="server" />
                    <asp:Label ID="lblFileDesc" runat="server" Text="File Description:"></asp:Label><br />
                    <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="5" Width="500px" CssClass="Fld"></asp:TextBox>
                    <asp:RegularExpressionValidator ID="revDescription" runat="server" ControlToValidate="txtDescription" Display="None"></asp:RegularExpressionValidator>
                    <br />
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="btnSubmit_Click" />
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
