<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Forum_ForumDelete" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucLeftNavForum.ascx" TagName="ucLeftNavForum" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc1" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="Telerik" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
    <div id="overDiv" style="position:absolute; visibility:hidden; z-index:1000;"></div>
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan=2>
                    <uc1:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr>
                <td valign="top" width="200">
                    <table border=0 cellpadding=0 cellspacing=0 width="100%">
                        <tr><td><img src="<%=imagePath+"spacer.gif"%>" border=0 height="10"></td></tr>
                        <tr>
                            <td>
                            <uc1:ucLeftNavForum ID="UcLeftNavForum1" runat="server" /></td>
                        </tr>
                        <tr><td><img src="<%=imagePath+"spacer.gif"%>" border=0 height="10"></td></tr>
                        <tr>
                            <td valign="top" width="100%">
                                <uc1:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td>
                        </tr>
                        <tr><td valign="top"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="100" height="1"></td>                            
                            <tr>
                                <td valign="top">
                                    <asp:Panel ID="PnlTitle" CssClass="PnlPageTitle" runat="server"><asp:Literal runat="server" id="lblPageTitle"/></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" CssClass="PnlPageTitleDesc" runat="server"><asp:Literal runat="server" id="lblPageTitleDesc"/></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr>
                            <td><img src="<%=imagePath+"spacer.gif"%>" border=0 height=15></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblMsg" runat="server" CssClass="Status"
                                    Visible="False"></asp:Label><asp:ValidationSummary runat="server" ID="ValidationSummary1"></asp:ValidationSummary></td>
                        </tr>
                        <tr><td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="100" height="1"></td>                                        
                                    </tr>
                                    <tr>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                        <td colspan=5><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="3"></td>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                        <td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="5" height="1"></td>
                                        <td align="left" nowrap>Time Zone: </td>
                                        <td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="3" height="1"></td>
                                        <td><asp:DropDownList ID="cboTimeZone" CssClass="Lst" runat="server"
                                                onselectedindexchanged="cboTimeZone_OnSelectedIndexChanged" AutoPostBack="True"></asp:DropDownList></td>
                                        <td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="3" height="1"></td>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                        <td colspan=5><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="3"></td>
                                        <td class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td colspan=7 class="Box"><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="1"></td>
                                    </tr>
                                    <tr><td><img src="<%=imagePath+"spacer.gif"%>" border="0" height="1"></td>
                                    </tr>
                                    <tr>
                                        <td class="GridTitleBox" width=1>
                                            <img src="<%=imagePath+"spacer.gif"%>" border="0" width="1"></td>
                                        <td>
                                            <asp:Panel id="RadGridHdr1" runat="server" CssClass="GridTitle"
                                                Width="100%"> Forum Topic Delete</asp:Panel>
                                        </td>
                                        <td class="GridTitleBox" width=1>
                                            <img src="<%=imagePath+"spacer.gif"%>" border="0" width="1"></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <asp:Panel id="pnlDelete" runat="server">
                        <tr>
                            <td>
                                <Telerik:RadGrid AllowPaging="True" HorizontalAlign="NotSet" AutoGenerateColumns="False"
                                    CssClass="RadGrid" ID="RadGridForum" runat="server" Width="760px" onpageindexchanged="RadGridForum_OnPageIndexChanged" OnDetailTableDataBind="RadGridForum_OnDetailTableDataBind">
                                    <MasterTableView AllowSorting="False" DataKeyNames="ForumID" Width="760px" 
                                        HeaderStyle-Height="21px">
                                        <NoRecordsTemplate>*** No available forums found. ***</NoRecordsTemplate>
                                        <PagerStyle Mode="NextPrevAndNumeric" />
                                        <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn">
                                            <HeaderStyle Width="19px" />
                                        </ExpandCollapseColumn>
                                        <RowIndicatorColumn UniqueName="RowIndicator" Visible="False">
                                            <HeaderStyle Width="20px" />
                                        </RowIndicatorColumn>
                                        <Columns>
                                            <Telerik:GridTemplateColumn UniqueName="ForumNameDesc">
                                                <HeaderStyle HorizontalAlign="Center" Width="520px" />
                                                <ItemStyle Width="520px" Wrap="True" Height="36px" />
                                                <HeaderTemplate>
                                                    <span>Name / Description</span>
                                                </HeaderTemplate>
                                                <ItemTemplate>
                                                    <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "ForumNameDescHtml"))%>
                                                </ItemTemplate>
                                            </Telerik:GridTemplateColumn>
                                            <Telerik:GridTemplateColumn UniqueName="LastPostCol">
                                                <HeaderStyle HorizontalAlign="Center" Width="120px" />
                                                <ItemStyle Width="120px" Wrap="True" Height="36px" HorizontalAlign="Center" />
                                                <HeaderTemplate>
                                                    <span>Last Post</span>
                                                </HeaderTemplate>
                                                <ItemTemplate>
                                                    <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "LastPostHtml"))%>
                                                </ItemTemplate>
                                            </Telerik:GridTemplateColumn>
                                            <Telerik:GridBoundColumn DataField="ThreadTot" AllowSorting="False" HeaderText="Threads"
                                                UniqueName="ForumThreadsNum">
                                                <HeaderStyle HorizontalAlign="Center" Width="40px" />
                                                <ItemStyle HorizontalAlign="Center" Width="40px" />
                                            </Telerik:GridBoundColumn>
                                            <Telerik:GridBoundColumn DataField="PostTot" AllowSorting="False" HeaderText="Posts"
                                                UniqueName="ForumPostsNum">
                                                <HeaderStyle HorizontalAlign="Center" Width="40px" />
                                                <ItemStyle HorizontalAlign="Center" Width="40px" />
                                            </Telerik:GridBoundColumn>
                                            <Telerik:GridBoundColumn DataField="ForumID" UniqueName="ForumID" Visible="False" />
                                        </Columns>
                                        <DetailTables>
                                            <Telerik:GridTableView DataKeyNames="ThreadID" Width="100%" 
                                                HeaderStyle-Height="21px">
                                                <NoRecordsTemplate>
                                                    *** No Threads found. ***
                                                </NoRecordsTemplate>
                                                <ParentTableRelation>
                                                    <Telerik:GridRelationFields DetailKeyField="ForumID" MasterKeyField="ForumID" />
                                                </ParentTableRelation>
                                                <ExpandCollapseColumn ButtonType="ImageButton" UniqueName="ExpandColumn" Visible="True">
                                                    <HeaderStyle Width="19px" />
                                                </ExpandCollapseColumn>
                                                <RowIndicatorColumn UniqueName="RowIndicator" Visible="False">
                                                    <HeaderStyle Width="20px" />
                                                </RowIndicatorColumn>
                                                <Columns>
                                                    <Telerik:GridTemplateColumn UniqueName="ThreadCol">
                                                        <HeaderStyle HorizontalAlign="Center" />
                                                        <ItemStyle Wrap="True" Height="36px" />
                                                        <HeaderTemplate>
                                                            <span>Thread / Created By</span>
                                                        </HeaderTemplate>
                                                        <ItemTemplate>
                                                            <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "ThreadCreateHtml"))%>
                                                        </ItemTemplate>
                                                    </Telerik:GridTemplateColumn>
                                                    <Telerik:GridTemplateColumn UniqueName="LastPostCol">
                                                        <HeaderStyle HorizontalAlign="Center" Width="120px" />
                                                        <ItemStyle Width="120px" Wrap="True" Height="36px" HorizontalAlign="Center" />
                                                        <HeaderTemplate>
                                                            <span>Last Post</span>
                                                        </HeaderTemplate>
                                                        <ItemTemplate>
                                                            <%# Convert.ToString(DataBinder.Eval(Container.DataItem, "LastPostHtml"))%>
                                                        </ItemTemplate>
                                                    </Telerik:GridTemplateColumn>
                                                    <Telerik:GridBoundColumn DataField="ReplyTot" AllowSorting="False" HeaderText="Replies"
                                                        UniqueName="ReplyTot">
                                                        <HeaderStyle HorizontalAlign="Center" Width="40px" />
                                                        <ItemStyle HorizontalAlign="Center" Width="40px" />
                                                    </Telerik:GridBoundColumn>
                                                    <Telerik:GridBoundColumn DataField="ViewTot" AllowSorting="False" HeaderText="Views"
                                                        UniqueName="ViewTot">
                                                        <HeaderStyle HorizontalAlign="Center" Width="40px" />
                                                        <ItemStyle HorizontalAlign="Center" Width="40px" />
                                                    </Telerik:GridBoundColumn>
                                                    <Telerik:GridBoundColumn DataField="ForumID" UniqueName="ForumID" Visible="False" />
                                                    <Telerik:GridBoundColumn DataField="ThreadID" UniqueName="ThreadID" Visible="False" />
                                                </Columns>
                                            </Telerik:GridTableView>
                                        </DetailTables>
                                    </MasterTableView>
                                    <ClientSettings>
                                        <Selecting AllowRowSelect="False" />
                                    </ClientSettings>
                                </Telerik:RadGrid>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="15"></td></tr>
                        <tr>
                            <td align="center">
                                <table border="0" cellpadding="0" cellspacing="0">
                                    <tr>
                                        <td align="center">
                            <asp:Panel ID="Panel2" CssClass="PnlDeleteMsg" runat="server">
                                <table border="0" cellpadding="0" cellspacing="0" width="200">
                                    <tr>
                                        <td align="center" nowrap> Do you really want to Delete selected forums/topics? &nbsp;</td>
                                    </tr>
                                    <tr><td><img src="<%=imagePath+"spacer.gif"%>" border=0 width="1" height="15"></td></tr>
                                    <tr>
                                        <td align="center">
                                            <asp:Button ID="btnSubmit" runat="server" Text="Yes" 
                                                CssClass="defaultbutton" onclick="BtnSubmit_OnClick" style="width:60px;"></asp:Button>  
                                        </td>
                                    </tr>
                                </table>
                            </asp:Panel>  
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath+"spacer.gif"%>" border="0" width="1" height="15"></td></tr>
                        <tr><td align="center"></td></tr>
                        </asp:Panel>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="2">
                    <uc1:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <input type="hidden" runat="server" id="txtFID" />
    </form>
</div>
</body>
</html>
