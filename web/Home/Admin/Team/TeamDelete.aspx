<%@ Page Language="C#" Inherits="Home_Admin_Team_TeamDelete" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="HeaderInclude" TagPrefix="UC" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="Header" TagPrefix="UC" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="LeftNavAdmin" TagPrefix="UC" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="BreadCrumb" TagPrefix="UC" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="Footer" TagPrefix="UC" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <UC:HeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <UC:Header ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <UC:LeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td>
                    <img src="<%=imagePath%>spacer.gif" border="0" width="10" height="5" /></td>
                <td>
                    <UC:BreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                        <tr>
                            <td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>spacer.gif" border=0 width=5>) are required</td></tr>
                        <tr>
                            <td>
                    <asp:Panel ID="pnlTeamInfo" runat="server" CssClass="Pnl" Width="546px"><table border=0 cellSpacing=0 cellPadding=1 width=490 >
                                                                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                       <tr>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>spacer.gif" border=0 width=5>Team Name: (50 characters max)</td>
                                                                        </tr>
                                                                        <tr>
                                                                            <td>
                                                                                <asp:TextBox ID="txtTeamName" runat="server" CssClass="FldReadOnly" MaxLength="50" Width="150px"></asp:TextBox></td>
                                                                        </tr>                                                            
                                                                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>spacer.gif" border=0 width=5>Description:</td>
                                                                        </tr>
                                                                        <tr>
                                                                            <td>
                                                                                <asp:TextBox ID="txtTeamDesc" runat="server" CssClass="FldReadOnly" MaxLength="2000" Width="500px"></asp:TextBox></td>
                                                                        </tr>
                                                                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                        
                                                                        <tr >
                                                                          <td class="FldText"><img src="../../../spacer.gif" border=0 width=5>Displayed modules:</td>
                                                                        </tr>
                                                                        <tr><td><img src="../../../spacer.gif" border=0 height=5></td></tr>
                                                                            <tr><td>
                                                                                    <table border=0 cellSpacing=0 cellPadding=1 width=300 >
                                                                                        <tr>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>File Repository</td>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>Project Management</td>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>Discussion Forum</td>
                                                                                        </tr>
                                                                                        <tr>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtFiles" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtProjects" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtForum" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                    </tr>
                                                                                    <tr><td colspan=5><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                                        <tr>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>Email Archive</td>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>New Items</td>
                                                                                            <td class="FldText" vAlign="bottom" noWrap><img src="<%=imagePath%>spacer.gif" border=0 width=5>Meetings & Events</td>
                                                                                        </tr>
                                                                                        <tr>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtEmail" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtEvents" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                            <td vAlign="center" align="left"><asp:TextBox ID="txtNews" runat="server" CssClass="FldReadOnly" MaxLength="10" Width="40px" Visible="False"></asp:TextBox></td>
                                                                                        </tr>
                                                                                    </table>
                                                                            </td></tr>
                                                                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                    </table>
                                                                    </asp:Panel></td>
                                    </tr>
                                    <tr language="javascript">
                                        <td>
                                            <asp:Panel ID="pnlSubmitButtons" runat="server">
<asp:Panel ID="Panel2" Runat=server CssClass=PnlDeleteMsg>
<TABLE cellSpacing=0 cellPadding=0 border=0 width="590"><TR><TD><IMG src="spacer.gif" width=20 border=0></TD><TD><IMG src="spacer.gif" border=0></TD><TD vAlign=center width="100%"><TABLE height="100%" cellSpacing=0 cellPadding=5 border=0><TR><TD><IMG src="<%=imagePath%>spacer.gif" border=0 ></TD></TR><TR><TD align=middle width="100%"><TABLE width="545"><TR><TD>
<STRONG>Are you sure you want to delete this team?
<BR>
<BR>If yes, please click on the "Yes" button to continue.
<BR>
<BR>Otherwise, please click on one of the links on the left navigation bar or the bread crumb to return to the previous page.
<BR>&nbsp;</STRONG></TD>
                            <td align=middle><asp:Button ID="btnSubmit" Runat="server" CssClass=defaultbutton Text="Yes" style="width:60px;" OnClick="OnSubmit"></asp:Button></td></tr></TABLE></TD></TR><TR><TD><IMG src="spacer.gif" border=0 height=10></TD></TR></TABLE><IMG src="spacer.gif" border=0 ></TD><TD></TD></TR></TABLE>
                                            </asp:Panel>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                    </table>
                    <UC:Footer ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <input type="hidden" id="txtTeamCID" runat="server" />
        <input type="hidden" id="txtTeamGuid" runat="server" />
        <script language="Javascript">
			document.form1.<%=txtTeamName.ClientID%>.focus();
	    </script>
    </form>
</div>
</body>
</html>
