<%@ Page Language="C#" AutoEventWireup="true"
    Theme="ThemeDefault" Inherits="Home_Teams_Default" %>

<%@ Register Src="../../App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc2" %>
<%@ Register Src="../../App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc3" %>
<%@ Register Src="../../App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb"
    TagPrefix="uc6" %>
<%@ Register Src="../../App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radG" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radM" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>

    <uc2:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />

    <style type="text/css">
			.MouseOver td
			{
				background-color: lightblue !important;
			}
    </style>   
</head>
<body>
<script>

    function Grid1RowSelected(gridRow)
    {
        __doPostBack("<%=RadGrid1.UniqueID%>","");
    }
    function Grid2RowSelected(gridRow)
    {
        __doPostBack("<%=RadGrid2.UniqueID%>","");
    }
</script>
<div>
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc3:ucHeader ID="UcHeader1" runat="server" />
                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                <tr>
                                    <td colspan="2"><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top" width=10>
                                        <img src="<%=imagePath%>spacer.gif" border=0 width="200" height=1></td>
                                        <td valign="top" width="100%">
                                            <uc6:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                                            </td></tr>
                                    <tr>
                                        <td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 width="200" height=1></td>
                                        <td valign="top" text-align="right">
                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                <tr>
                                                    <td><!---Page Title ---><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal runat="server" ID="lblPageTitle" /></asp:Panel></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Panel ID="PnlDesc" CssClass="PnlPageTitleDesc" runat="server"><asp:Literal runat="server" ID="lblPageTitleDesc" /></asp:Panel></td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 width="200" height=1></td>
                                        <td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td>
                                    </tr>
                                    <tr>
                                        <td valign="top"><img src="<%=imagePath%>spacer.gif" border=0 width="200" height=1></td>
                                        <td><asp:Label ID="lblMsg" CssClass="Status" Visible="false" runat="server" /><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td>
                                    </tr>
                                    <tr>
                                        <td colspan="2">
                                <table border="0" cellpadding="0" cellspacing="0" width="760">
                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                    <tr><td width="100%">
                                    <div id="divTeamsPerPage" Visible="true" align="right" runat="server">
                                        <asp:Label ID="lblTeamsPerPage" CssClass="PerPage" Visible="true" runat="server">Teams per page:</asp:Label>&nbsp;
                                        <asp:DropDownList ID="cboTeamsPerPage" runat="server" Width="80" AutoPostBack="true" CssClass="Lst" onselectedindexchanged="cboTeamsPerPage_SelectedIndexChanged">
                                                <asp:ListItem Selected="True" Text="10" value="10"></asp:ListItem>      
                                                <asp:ListItem Text="20" value="20"></asp:ListItem>
                                                <asp:ListItem Text="30" value="30"></asp:ListItem>
                                                <asp:ListItem Text="40" value="40"></asp:ListItem>
                                                <asp:ListItem Text="50" value="50"></asp:ListItem>
                                                <asp:ListItem Text="60" value="60"></asp:ListItem>
                                                <asp:ListItem Text="70" value="70"></asp:ListItem>
                                                <asp:ListItem Text="80" value="80"></asp:ListItem>
                                                <asp:ListItem Text="90" value="90"></asp:ListItem>
                                                <asp:ListItem Text="100" value="100"></asp:ListItem>
                                                <asp:ListItem Text="200" value="200"></asp:ListItem>
                                                <asp:ListItem Text="300" value="300"></asp:ListItem>
                                                <asp:ListItem Text="500" value="500"></asp:ListItem>
                                                <asp:ListItem Text="1000" value="1000"></asp:ListItem>        		            		        
                                        </asp:DropDownList>
                                        <IMG height="1" src="<%=imagePath%>spacer.gif" width="10"></div>
                                    </td></tr>
                                    <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="760" height=15></td></tr>
                                    <tr><td>
                                        <table border="0" cellpadding="0" cellspacing="0" width="760">
                                            <tr><td colspan="3"><img src="<%=imagePath%>spacer.gif" border="0" height="1"></td></tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758">
                                                    <asp:Panel ID="pnlGrid2Title" runat="server" CssClass="GridTitle" Width="758px">Change Your Team</asp:Panel></td>
                                                <td class="GridTitleBox" width=1>
                                                    <img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758">
                                                        <!--- beginning of rad grid 1 --->
                                                           <radG:RadGrid ID="RadGrid1" runat="server" Width="758px" OnItemDataBound="RadGrid1_OnItemDataBound" OnSelectedIndexChanged="RadGrid1_OnSelectedIndexChanged" OnPageIndexChanged="RadGrid1_PageIndexChanged" AutoGenerateColumns="false" AllowPaging="True" HorizontalAlign="NotSet" Title="Change Current Team" AllowMultiRowSelection="False">
                                                                <ClientSettings>
                                                                    <Selecting AllowRowSelect="True"/>
                                                                        <ClientEvents OnRowSelected="Grid1RowSelected" OnRowMouseOver="RowMouseOver" OnRowMouseOut="RowMouseOut" />
                                                                </ClientSettings>
                                                                <MasterTableView AllowSorting="False" Width="758px" DataKeyNames="TeamID" HeaderStyle-Height="21px">
                                                                    <NoRecordsTemplate>No records found.</NoRecordsTemplate>
                                                                    <PagerStyle Mode="NextPrevAndNumeric" />
                                                                    <Columns>
                                                                        <radG:GridBoundColumn DataField="TeamID" Display="false" HeaderText="TeamID" UniqueName="TeamID">
                                                                            <HeaderStyle Width="0px" />
                                                                        </radG:GridBoundColumn>
                                                                        <radG:GridBoundColumn DataField="TeamNm" HeaderText="Team Name" UniqueName="TeamNm" AllowSorting="False">
                                                                            <HeaderStyle Width="30%" />
                                                                        </radG:GridBoundColumn>
                                                                        <radG:GridBoundColumn DataField="TeamDesc" HeaderText="Description" UniqueName="TeamDesc" AllowSorting="False">
                                                                            <HeaderStyle Width="50%" />
                                                                        </radG:GridBoundColumn>
                                                                        <radG:GridBoundColumn DataField="RoleNm" HeaderText="Your Role" UniqueName="RoleNm" AllowSorting="False">
                                                                            <HeaderStyle Width="20%" />
                                                                        </radG:GridBoundColumn>
                                                                    </Columns>
                                                                    <expandcollapsecolumn ButtonType="ImageButton" visible="false" uniquename="ExpandColumn">
                                                                    <HeaderStyle width="19px" />
                                                                    </expandcollapsecolumn>
                                                                    <rowindicatorcolumn visible="False" uniquename="RowIndicator">
                                                                    <HeaderStyle width="20px" />
                                                                    </rowindicatorcolumn>
                                                                </MasterTableView>
                                                            </radG:RadGrid>  
                                                        <!--- end of rad grid 1 --->     
                                                </td>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                        </table>
                                    </td></tr>
                                    <tr><td>
                                        <div id="divMembersPerPage" Visible="false" align="right" runat="server">
                                                                            <table border="0" cellpadding="0" cellspacing="0" width="760">
                                                                                <tr>
                                                                                    <td align="right">
                                            <asp:Label ID="lblMembersPerPage" CssClass="PerPage" runat="server">Members per page:</asp:Label>&nbsp;
                                                                                        <asp:DropDownList ID="cboMembersPerPage" Width="80" AutoPostBack="true" CssClass="Lst" onselectedindexchanged="cboMembersPerPage_SelectedIndexChanged" runat="server">
                                                <asp:ListItem Selected="True" Text="10" value="10"></asp:ListItem>      
                                                <asp:ListItem Text="20" value="20"></asp:ListItem>
                                                <asp:ListItem Text="30" value="30"></asp:ListItem>
                                                <asp:ListItem Text="40" value="40"></asp:ListItem>
                                                <asp:ListItem Text="50" value="50"></asp:ListItem>
                                                <asp:ListItem Text="60" value="60"></asp:ListItem>
                                                <asp:ListItem Text="70" value="70"></asp:ListItem>
                                                <asp:ListItem Text="80" value="80"></asp:ListItem>
                                                <asp:ListItem Text="90" value="90"></asp:ListItem>
                                                <asp:ListItem Text="100" value="100"></asp:ListItem>
                                                <asp:ListItem Text="200" value="200"></asp:ListItem>
                                                <asp:ListItem Text="300" value="300"></asp:ListItem>
                                                <asp:ListItem Text="500" value="500"></asp:ListItem>
                                                <asp:ListItem Text="1000" value="1000"></asp:ListItem>        		            		        
                                        </asp:DropDownList></td>
                                                                                </tr>
                                                                                <tr><td><img src="<%=imagePath%>spacer.gif" border="0" width="760" height=15></td></tr>                    
                                                                            </table>
                                        </div>
                                    </td></tr>
                                    <tr><td>
                                        <!--- Team Members --->
                                        <table border="0" cellpadding="0" cellspacing="0" width="760">
                                            <tr><td colspan="3"><img src="<%=imagePath%>spacer.gif" border="0" height="1"></td></tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758">
                                                    <asp:Panel ID="Panel1" CssClass="GridTitle" Width="758px" runat="server">Your Current Team's Members</asp:Panel></td>
                                                <td class="GridTitleBox" width=1>
                                                    <img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                            <tr><td colspan="3"><img src="<%=imagePath%>spacer.gif" border="0" height="1"></td></tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758">
                                                    <!--- Alpha Filter menu --->  
                                                    <asp:Panel ID="Panel2" CssClass="AlphaMenuTitle" Width="758px" runat="server">Filter Users Last Name by Selecting Appropriate Letter</asp:Panel></td>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758"><img src="<%=imagePath%>spacer.gif" border="0" width="10" height="1"><radM:RadMenu ID="RadMenuAlphaFilter" Width="750px" ExpandDelay="0" runat="server">
                                                    </radM:RadMenu></td>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                            <tr>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                <td width="758">
                                            <!--- beginning of rad grid 2 --->
                                           <radG:RadGrid ID="RadGrid2" runat="server" CssClass="RadGrid" Width="758px" OnSelectedIndexChanged="RadGrid2_OnSelectedIndexChanged" OnPageIndexChanged="RadGrid2_PageIndexChanged"  AutoGenerateColumns="false" AllowPaging="True" AllowCustomPaging="True" HorizontalAlign="NotSet" Title="Team Members">
                                                <ClientSettings>
                                                    <Selecting AllowRowSelect="True"/>
                                                        <ClientEvents OnRowSelected="Grid2RowSelected" OnRowMouseOver="RowMouseOver" OnRowMouseOut="RowMouseOut" />
                                                </ClientSettings>
                                                <MasterTableView AllowSorting="False" Width="758px" DataKeyNames="UserID" HeaderStyle-Height="21px">
                                                    <NoRecordsTemplate>No records found.</NoRecordsTemplate>
                                                    <PagerStyle Mode="NextPrevAndNumeric" />
                                                    <Columns>
                                                        <radG:GridBoundColumn DataField="UserID" Display="false" HeaderText="UserID" UniqueName="UserID">
                                                            <HeaderStyle Width="0px" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="FirstNm" HeaderText="First Name" UniqueName="FirstNm" AllowSorting="False">
                                                            <HeaderStyle Width="30%" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="LastNm" HeaderText="Last Name" UniqueName="LastNm" AllowSorting="False">
                                                            <HeaderStyle Width="30%" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="Email" HeaderText="Email" UniqueName="Email" AllowSorting="False">
                                                            <HeaderStyle Width="20%" />
                                                        </radG:GridBoundColumn>
                                                        <radG:GridBoundColumn DataField="RoleNm" HeaderText="Member's Role" UniqueName="RoleNm" AllowSorting="False">
                                                            <HeaderStyle Width="20%" />
                                                        </radG:GridBoundColumn>
                                                    </Columns>
                                                    <expandcollapsecolumn ButtonType="ImageButton" visible="false" uniquename="ExpandColumn">
                                                    <HeaderStyle width="19px" />
                                                    </expandcollapsecolumn>
                                                    <rowindicatorcolumn visible="False" uniquename="RowIndicator">
                                                    <HeaderStyle width="20px" />
                                                    </rowindicatorcolumn>
                                                </MasterTableView>
                                            </radG:RadGrid>      
                                            <!--- end of rad grid 2 Team Members --->
                                                </td>
                                                <td class="GridTitleBox" width=1><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                            </tr>
                                        </table>
                                    </td></tr>
                                </table>
                                        </td>
                                    </tr>
                            </table>
                                            <br><uc4:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
