<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Team_UserView" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc5" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc2:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <table border="0" cellpadding="0" cellspacing="0" width="100%">
                        <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                        <tr>
                            <td valign="top" width=10>
                            <img src="<%= imagePath %>spacer.gif" border=0 width="200" height=1></td>
                            <td valign="top" width="100%">
                                <uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                            </td>
                        </tr>
                        <tr><td colspan="3"><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                        <tr>
                            <td valign="top"><img src="<%= imagePath %>spacer.gif" border=0 width="200" height=1></td>
                            <td valign="top">
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlBasicInfo" runat="server" CssClass="Pnl" Width="546px">
                                                <table border="0" cellpadding="0" cellspacing="0">
                                                    <tr>
                                                        <td><asp:TextBox ID="txtSalutation" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="40px" ReadOnly="True"></asp:TextBox></td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtFirstName" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="150px" ReadOnly="True"></asp:TextBox></td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtMI" runat="server" MaxLength="1" CssClass="FldReadOnly" Width="25px" ReadOnly="True"></asp:TextBox></td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtLastName" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="150px" ReadOnly="True"></asp:TextBox></td>
                                                    </tr>
                                                    <tr><td colspan=7><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=7><asp:TextBox ID="txtTimeZone" runat="server" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox></td>
                                                    </tr>
                                                    <tr><td colspan=7><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=7>
                                                            <table border="0" cellpadding="0" cellspacing="0">
                                                                <tr>
                                                                    <td><asp:TextBox ID="txtMaidenName" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="150px"></asp:TextBox></td>
                                                                    <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                                    <td valign="bottom">
                                                                        <asp:TextBox ID="txtNickname" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="150px"></asp:TextBox>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=7><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=7><asp:TextBox ID="txtEmail" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox></td>
                                                    </tr>
                                                </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="PnlIM" runat="server" CssClass="Pnl" Width="546px">
                                                <table border="0" cellpadding="0" cellspacing="0">
                                                    <tr>
                                                        <td><asp:TextBox ID="txtIMMSN" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="220px" ReadOnly="True"></asp:TextBox></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td>
                                                            <asp:TextBox ID="txtIMAOL" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="220px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td><asp:TextBox ID="txtIMYahoo" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="220px" ReadOnly="True"></asp:TextBox></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td>
                                                            <asp:TextBox ID="txtIMOther" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="220px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                </table><asp:Panel ID="pnlHomeOn" runat="server">
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlHome" runat="server" CssClass="Pnl" Width="546px">
                                                <table border="0" cellpadding="0" cellspacing="0">
                                                    <tr>
                                                        <td colspan="11"><asp:CheckBox ID="chkViewResidence" runat="server" Text="Allow Members to view residence" Enabled="False" CssClass="Chk" /></td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtAddress1" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan="11"><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtAddress2" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=3></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom" colspan=3>State:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td colspan=3></td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=3><asp:TextBox ID="txtCity" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="130px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td colspan=3><asp:TextBox ID="txtState" runat="server" CssClass="FldReadOnly" Width="130px" ReadOnly="True"></asp:TextBox></td>
                                                        <td></td>
                                                        <td colspan=3><asp:TextBox ID="txtZip" runat="server" MaxLength="20" CssClass="FldReadOnly" Width="70px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtCountry" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Ext1:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Phone2:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Ext2:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Phone3:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td></td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td><asp:TextBox ID="txtPhone1" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtPhoneExt1" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtPhone2" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtPhoneExt2" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtPhone3" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtPhoneExt3" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td><asp:TextBox ID="txtFax" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td colspan=3></td>
                                                        <td colspan="7"><asp:TextBox ID="txtCellPhone" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                </table></asp:Panel>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td>
                                            <asp:Panel ID="PnlCompany" runat="server" CssClass="Pnl" Width="546px">
                                                <table border="0" cellpadding="0" cellspacing="0">
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtCompanyName" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtTitle" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtCompanyAddress1" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan="11"><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtCompanyAddress2" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=3></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom" colspan=3>State:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td colspan=3></td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan=3><asp:TextBox ID="txtCompanyCity" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="130px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td colspan=3><asp:TextBox ID="txtCompanyState" runat="server" MaxLength="50" CssClass="FldReadOnly" Width="130px" ReadOnly="True"></asp:TextBox></td>
                                                        <td></td>
                                                        <td colspan=3><asp:TextBox ID="txtCompanyZip" runat="server" MaxLength="20" CssClass="FldReadOnly" Width="70px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td colspan="11"><asp:TextBox ID="txtCompanyCountry" runat="server" MaxLength="200" CssClass="FldReadOnly" Width="250px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td></td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Ext1:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Phone2:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Ext2:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td class="FldText" valign="bottom">Phone3:</td>
                                                        <td><img src="<%= imagePath %>spacer.gif" border=0 width=5></td>
                                                        <td></td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td><asp:TextBox ID="txtCompanyPhone1" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPhoneExt1" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPhone2" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPhoneExt2" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPhone3" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPhoneExt3" runat="server" MaxLength="10" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                    <tr><td colspan=11><img src="<%= imagePath %>spacer.gif" border=0 height=2></td></tr>
                                                    <tr>
                                                        <td><asp:TextBox ID="txtCompanyFax" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td colspan=3></td>
                                                        <td><asp:TextBox ID="txtCompanyCellPhone" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td colspan=3></td>
                                                        <td><asp:TextBox ID="txtCompanyPager" runat="server" MaxLength="25" CssClass="FldReadOnly" Width="90px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                        <td></td>
                                                        <td><asp:TextBox ID="txtCompanyPagerPin" runat="server" MaxLength="20" CssClass="FldReadOnly" Width="50px" ReadOnly="True"></asp:TextBox>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
            <tr>
                <td colspan="3">
                    <uc4:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
    </form>
</div>
</body>
</html>
