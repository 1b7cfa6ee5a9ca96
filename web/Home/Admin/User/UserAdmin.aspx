<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_User_UserAdmin" Theme="ThemeDefault" %>
<%@ Register Src="../../../App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude"
    TagPrefix="uc4" %>
<%@ Register Src="../../../App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc1" %>
<%@ Register Src="../../../App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc2" %>
<%@ Register Src="../../../App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin"
    TagPrefix="uc1" %>
<%@ Register Src="../../../App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb"
    TagPrefix="uc3" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server">
    <title>Untitled Page</title>
    <uc4:ucHeaderInclude ID="UcHeaderInclude1" runat="server" />
</head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0" width=760>
            <tr>
                <td colspan="3">
                    <uc1:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc1:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td>
                    <img src="<%=imagePath%>spacer.gif" border="0" width="10" /></td>
                <td>
                    <uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                    <table width="100%">
                        <tr>
                            <td>
                                <table width=90%>
                                    <tr><td colspan=7>&nbsp;</td></tr>
                                    <tr>
                                        <td>
                                            <asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                    <tr>
                                        <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                    </tr>
                                </table>
                            </td>
                        </tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=3></td></tr>
                        <tr>
                            <td>
                                <table width="100%" cellpadding="0" cellspacing="0">
                                                <tr><td><asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status" />
                                                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required!</td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="pnlBasicInfo" runat="server" CssClass="Pnl" Width="546px">
                                                                    <table width="530" cellpadding="0" cellspacing="0">
                                                                        <tr>
                                                                            <td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=5></td>
                                                                        </tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom"></td>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;First Name:</td>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                            <td class="FldText" valign="bottom"></td>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                            <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Last Name:</td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                        <tr>
                                                                            <td>
                                                                                <asp:DropDownList ID="cboSalutation" Width="50" runat="server" CssClass="Lst">
                                                                                    <asp:ListItem Value="Mr" Text="Mr" Selected="True" />
                                                                                    <asp:ListItem Value="Mrs" Text="Mrs" />
                                                                                    <asp:ListItem Value="Miss" Text="Miss" />
                                                                                </asp:DropDownList>
                                                                                <asp:TextBox ID="txtSalutation" runat="server" MaxLength="10" CssClass="Fld" Width="40" Visible="false" />
                                                                            </td>
                                                                            <td></td>
                                                                            <td><asp:TextBox ID="txtFirstName" runat="server" MaxLength="50" CssClass="Fld" Width="150px"></asp:TextBox>
                                                                                <asp:RequiredFieldValidator ID="rfvFirstName" runat="server" ControlToValidate="txtFirstName"
                                                                                    Display="None" />
                                                                                <asp:RegularExpressionValidator ID="revFirstName" runat="server" ControlToValidate="txtFirstName"
                                                                                    Display="None" /></td>
                                                                            <td></td>
                                                                            <td><asp:TextBox ID="txtMI" runat="server" MaxLength="1" CssClass="Fld" Width="25"></asp:TextBox><asp:RegularExpressionValidator ID="revMI" runat="server" ControlToValidate="txtMI"
                                                                                    Display="None" /></td>
                                                                            <td></td>
                                                                            <td><asp:TextBox ID="txtLastName" runat="server" MaxLength="50" CssClass="Fld" Width="150px"></asp:TextBox>
                                                                            <asp:RequiredFieldValidator ID="rfvLastName" runat="server" ControlToValidate="txtLastName"
                                                                                Display="None" />
                                                                            <asp:RegularExpressionValidator ID="revLastName" runat="server" ControlToValidate="txtLastName"
                                                                                Display="None" /></td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom" colspan=7><img src="<%=imagePath%>required.gif" border=0>&nbsp;Time Zone:</td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                        <tr>
                                                                            <td colspan=7><asp:TextBox ID="txtTimeZone" runat="server" ReadOnly="True" CssClass="FldReadOnly"
                                                                                Width="250px" Visible="false" />                                            
                                                                                <asp:DropDownList ID="cboTimeZone" runat="server" CssClass="Lst" /></td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td colspan=7>
                                                                                <table cellpadding="0" cellspacing="0">
                                                                                    <tr>
                                                                                        <td class="FldText" valign="bottom" width=200>Maiden Name:</td>
                                                                                        <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                                        <td class="FldText" valign="bottom" width=180>Nickname:</td>
                                                                                    </tr>
                                                                                    <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                                    <tr>
                                                                                        <td>
                                                                                            <asp:TextBox ID="txtMaidenName" runat="server" MaxLength="50" CssClass="Fld" Width="150px"></asp:TextBox>
                                                                                            <asp:RegularExpressionValidator ID="revMaidenName" runat="server" ControlToValidate="txtMaidenName"
                                                                                                Display="None" /></td>
                                                                                        <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                                        <td valign="bottom">
                                                                                            <asp:TextBox ID="txtNickname" runat="server" MaxLength="50" CssClass="Fld" Width="150px"></asp:TextBox>
                                                                                            <asp:RegularExpressionValidator ID="revNickname" runat="server" ControlToValidate="txtNickname"
                                                                                                Display="None" /></td>
                                                                                    </tr>
                                                                                </table>
                                                                            </td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                        <tr>
                                                                            <td class="FldText" valign="bottom" colspan=7><img src="<%=imagePath%>required.gif" border=0>&nbsp;Email Address:</td>
                                                                        </tr>
                                                                        <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                        <tr>
                                                                            <td colspan=7><asp:TextBox ID="txtEmail" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>                                            
                                                                                <asp:RequiredFieldValidator ID="rfvEmail" runat="server" ControlToValidate="txtEmail"
                                                                                    Display="None" />
                                                                                <asp:RegularExpressionValidator ID="revEmail" runat="server" ControlToValidate="txtEmail"
                                                                                    Display="None" />
                                                                                <asp:RegularExpressionValidator ID="rev2Email" runat="server" ControlToValidate="txtEmail"
                                                                                    Display="None" /></td>
                                                                        </tr>
                                                                    </table>
                                                                    </asp:Panel>
                                                    </td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Panel ID="pnlSystemOn" runat="server">
                                            <table width="100%" cellpadding="0" cellspacing="0">
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="pnlSystem" runat="server" CssClass="Pnl" Width="546px">
                                                            <table width="530" cellpadding="0" cellspacing="0">
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;User Role:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                                                    <td class="FldText" valign="bottom" rowspan=3><asp:Panel ID="pnlChgPwdBtn" runat="server">
                                                                        <asp:Button ID="BtnChgPwd" runat="server" CssClass="defaultbutton" Text="Change Password" /></asp:Panel></td>
                                                                </tr>
                                                                <tr><td colspan=2><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td><asp:DropDownList ID="cboRole" Width="220" runat="server"
                                                                        CssClass="Lst"></asp:DropDownList>
                                                                        <asp:TextBox ID="txtRole" runat="server" MaxLength="50" CssClass="Fld" Width="220"
                                                                        Visible="False"></asp:TextBox></td>
                                                                    <td></td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Login ID:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                                                    <td class="FldText" valign="bottom">
                                                                        <asp:Panel ID="pnlPwdLbl" runat="server" Visible=false>                                                                        
                                                                        <img src="<%=imagePath%>required.gif" border=0>&nbsp;Password:</asp:Panel></td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:TextBox ID="txtLoginID" runat="server" MaxLength="50" CssClass="Fld" Width="220"
                                                                            ToolTip="Must be at least 6 characters or numbers" />
                                                                        <asp:RequiredFieldValidator ID="rfvLoginID" runat="server" ControlToValidate="txtLoginID"
                                                                            Display="None" />
                                                                        <asp:RegularExpressionValidator ID="revLoginID" runat="server" ControlToValidate="txtLoginID"
                                                                            Display="None" /></td>
                                                                    <td></td>
                                                                    <td valign="bottom">
                                                                        <asp:Panel ID="pnlPwd" runat="server" Visible="False">                                                                        
                                                                        <asp:TextBox ID="txtPwd" runat="server" MaxLength="50" CssClass="Fld" Width="220"
                                                                            TextMode="Password" ToolTip="Must be at least 6 characters or numbers" />                                            
                                                                        <asp:RequiredFieldValidator ID="rfvPwd" runat="server" ControlToValidate="txtPwd"
                                                                            Display="None" />
                                                                        <asp:RegularExpressionValidator ID="revPwd" runat="server" ControlToValidate="txtPwd"
                                                                            Display="None" /></asp:Panel></td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Number of incorrect attempts:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Account Locked:</td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:DropDownList ID="cboAllowed" Width="220" runat="server" CssClass="Lst" />
                                                                        <asp:TextBox ID="txtAllowed" runat="server" MaxLength="50" CssClass="Fld" Width="220"
                                                                            Visible="False" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:DropDownList ID="cboLocked" Width="220" runat="server" CssClass="Lst" />
                                                                        <asp:TextBox ID="txtLocked" runat="server" MaxLength="50" CssClass="Fld" Width="220"
                                                                            Visible="False" />
                                                                    </td>
                                                                </tr>
                                                                <asp:Panel ID="pnlPwdHint" runat="server" Visible=false>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Password Hint:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Password Hint Answer:</td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:DropDownList ID="cboPasswordHint" Width="220" runat="server" CssClass="Lst" />
                                                                        <asp:TextBox ID="txtPasswordHint" runat="server" MaxLength="200" CssClass="Fld" Width="220"
                                                                            Visible="False"></asp:TextBox></td>
                                                                    <td></td>
                                                                    <td valign="bottom">
                                                                        <asp:TextBox ID="txtPasswordHintAnswer" runat="server" MaxLength="50" CssClass="Fld" Width="220"></asp:TextBox>                                            
                                                                        <asp:RequiredFieldValidator ID="rfvPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer"
                                                                            Display="None" />
                                                                        <asp:RegularExpressionValidator ID="revPasswordHintAnswer" runat="server" ControlToValidate="txtPasswordHintAnswer"
                                                                            Display="None" /></td>
                                                                </tr>
                                                                </asp:Panel>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Maximum Total File Size Upload (MB):</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width="10"></td>
                                                                    <td class="FldText" valign="bottom">
                                                                        </td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:TextBox ID="txtMaxTotFileSizeUpload" runat="server" MaxLength="50" CssClass="Fld" Width="220"></asp:TextBox>                                            
                                                                        <asp:RequiredFieldValidator ID="rfvMaxTotFileSizeUpload" runat="server" ControlToValidate="txtMaxTotFileSizeUpload"
                                                                            Display="None" />
                                                                        <asp:RangeValidator ID="rvMaxTotFileSizeUpload" runat="server" ControlToValidate="txtMaxTotFileSizeUpload" Type="Integer" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td></td>
                                                                </tr>
                                                            </table>
                                                        </asp:Panel>
                                                    </td>
                                                </tr>
                                            </table></asp:Panel>
                                            <table width="100%" cellpadding="0" cellspacing="0">
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="PnlIM" runat="server" CssClass="Pnl" Width="546px">
                                                            <table width="530" cellpadding="0" cellspacing="0">
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">MSN:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">AOL:</td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:TextBox ID="txtIMMSN" runat="server" MaxLength="200" CssClass="Fld" Width="220"></asp:TextBox>
                                                                        <asp:RegularExpressionValidator ID="revIMMSN" runat="server" ControlToValidate="txtIMMSN"
                                                                            Display="None" /></td>
                                                                    <td></td>
                                                                    <td>
                                                                        <asp:TextBox ID="txtIMAOL" runat="server" MaxLength="200" CssClass="Fld" Width="220"></asp:TextBox>
                                                                        <asp:RegularExpressionValidator ID="revIMAOL" runat="server" ControlToValidate="txtIMAOL"
                                                                            Display="None" /></td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=10></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">Yahoo:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Other:</td>
                                                                </tr>
                                                                <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td>
                                                                        <asp:TextBox ID="txtIMYahoo" runat="server" MaxLength="200" CssClass="Fld" Width="220"></asp:TextBox>
                                                                        <asp:RegularExpressionValidator ID="revIMYahoo" runat="server" ControlToValidate="txtIMYahoo"
                                                                            Display="None" /></td>
                                                                    <td></td>
                                                                    <td>
                                                                        <asp:TextBox ID="txtIMOther" runat="server" MaxLength="200" CssClass="Fld" Width="220"></asp:TextBox>
                                                                        <asp:RegularExpressionValidator ID="revIMOther" runat="server" ControlToValidate="txtIMOther"
                                                                            Display="None" /></td>
                                                                </tr>
                                                            </table>
                                                        </asp:Panel>
                                                    </td>
                                                </tr>
                                            </table><asp:Panel ID="pnlHomeOn" runat="server">
                                            <table width="100%" cellpadding="0" cellspacing="0">
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="pnlHome" runat="server" CssClass="Pnl" Width="546px">
                                                            <table width="530" cellpadding="0" cellspacing="0">
                                                                <tr>
                                                                    <td colspan="11"><asp:CheckBox ID="chkViewResidence" runat="server" Checked="True" Text="Allow Members to view residence"
                                                                        CssClass="Chk" /></td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Mailing Address Line 1:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtAddress1" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revAddress1" runat="server" ControlToValidate="txtAddress1"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan="11"><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Mailing Address Line 2:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtAddress2" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revAddress2" runat="server" ControlToValidate="txtAddress2"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=3>City:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom" colspan=3>State:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom" colspan=3>Zip Code:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan=3><asp:TextBox ID="txtCity" runat="server" MaxLength="50" CssClass="Fld" Width="130px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCity" runat="server" ControlToValidate="txtCity"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td colspan=3><asp:DropDownList ID="cboState" Width="140" runat="server" CssClass="Lst"></asp:DropDownList>
                                                                        <asp:TextBox ID="txtState" runat="server" CssClass="Fld" Width="130px" Visible="False"></asp:TextBox></td>
                                                                    <td></td>
                                                                    <td colspan=3><asp:TextBox ID="txtZip" runat="server" MaxLength="20" CssClass="Fld" Width="70px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revZip" runat="server" ControlToValidate="txtZip"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Country:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:DropDownList ID="cboCountry" Width="250" runat="server" CssClass="Lst"></asp:DropDownList>
                                                                    <asp:TextBox ID="txtCountry" runat="server" MaxLength="100" CssClass="Fld" Width="250px" Visible="False"></asp:TextBox></td>
                                                                </tr>
                                                                <tr><td colspan="11"><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">Phone 1:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext1:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Phone2:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext2:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Phone3:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext3:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td><asp:TextBox ID="txtPhone1" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhone1" runat="server" ControlToValidate="txtPhone1"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtPhoneExt1" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhoneExt1" runat="server" ControlToValidate="txtPhoneExt1"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtPhone2" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhone2" runat="server" ControlToValidate="txtPhone2"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtPhoneExt2" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhoneExt2" runat="server" ControlToValidate="txtPhoneExt2"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtPhone3" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhone3" runat="server" ControlToValidate="txtPhone3"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtPhoneExt3" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revPhoneExt3" runat="server" ControlToValidate="txtPhoneExt3"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">Fax:</td>
                                                                    <td colspan=3></td>
                                                                    <td class="FldText" valign="bottom" colspan="7">Cell Phone:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td><asp:TextBox ID="txtFax" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revFax" runat="server" ControlToValidate="txtFax"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td colspan=3></td>
                                                                    <td colspan="7"><asp:TextBox ID="txtCellPhone" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCellPhone" runat="server" ControlToValidate="txtCellPhone"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </asp:Panel>
                                                    </td>
                                                </tr>
                                            </table></asp:Panel>
                                            <table width="100%" cellpadding="0" cellspacing="0">
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                                                        <asp:Panel ID="PnlCompany" runat="server" CssClass="Pnl" Width="546px">
                                                            <table width="530" cellpadding="0" cellspacing="0">
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Company Name:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtCompanyName" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyName" runat="server" ControlToValidate="txtCompanyName"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Title:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtTitle" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revTitle" runat="server" ControlToValidate="txtTitle"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Business Address 1:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtCompanyAddress1" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyAddress1" runat="server" ControlToValidate="txtCompanyAddress1"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan="11"><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Business Address 2:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:TextBox ID="txtCompanyAddress2" runat="server" MaxLength="200" CssClass="Fld" Width="250px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyAddress2" runat="server" ControlToValidate="txtCompanyAddress2"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=3>City:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom" colspan=3>State:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom" colspan=3>Zip Code:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan=3><asp:TextBox ID="txtCompanyCity" runat="server" MaxLength="50" CssClass="Fld" Width="130px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyCity" runat="server" ControlToValidate="txtCompanyCity"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td colspan=3><asp:DropDownList ID="cboCompanyState" Width="140" runat="server" CssClass="Lst"></asp:DropDownList>
                                                                        <asp:TextBox ID="txtCompanyState" runat="server" MaxLength="50" CssClass="Fld" Width="130px" Visible="False"></asp:TextBox></td>
                                                                    <td></td>
                                                                    <td colspan=3><asp:TextBox ID="txtCompanyZip" runat="server" MaxLength="20" CssClass="Fld" Width="70px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyZip" runat="server" ControlToValidate="txtCompanyZip"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom" colspan=11>Country:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td colspan="11"><asp:DropDownList ID="cboCompanyCountry" Width="250" runat="server" CssClass="Lst"></asp:DropDownList>
                                                                    <asp:TextBox ID="txtCompanyCountry" runat="server" MaxLength="100" CssClass="Fld" Width="250px" Visible="False"></asp:TextBox></td>
                                                                </tr>
                                                                <tr><td colspan="11"><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">Phone 1:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext1:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Phone2:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext2:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Phone3:</td>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border=0 width=5></td>
                                                                    <td class="FldText" valign="bottom">Ext3:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td><asp:TextBox ID="txtCompanyPhone1" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhone1" runat="server" ControlToValidate="txtCompanyPhone1"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPhoneExt1" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhoneExt1" runat="server" ControlToValidate="txtCompanyPhoneExt1"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPhone2" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhone2" runat="server" ControlToValidate="txtCompanyPhone2"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPhoneExt2" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhoneExt2" runat="server" ControlToValidate="txtCompanyPhoneExt2"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPhone3" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhone3" runat="server" ControlToValidate="txtCompanyPhone3"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPhoneExt3" runat="server" MaxLength="10" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPhoneExt3" runat="server" ControlToValidate="txtCompanyPhoneExt3"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                                <tr>
                                                                    <td class="FldText" valign="bottom">Fax:</td>
                                                                    <td colspan=3></td>
                                                                    <td class="FldText" valign="bottom">Cell Phone:</td>
                                                                    <td colspan=3></td>
                                                                    <td class="FldText" valign="bottom">Pager:</td>
                                                                    <td></td>
                                                                    <td class="FldText" valign="bottom">Pin:</td>
                                                                </tr>
                                                                <tr><td colspan=11><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                                <tr>
                                                                    <td><asp:TextBox ID="txtCompanyFax" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyFax" runat="server" ControlToValidate="txtCompanyFax"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td colspan=3></td>
                                                                    <td><asp:TextBox ID="txtCompanyCellPhone" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyCellPhone" runat="server" ControlToValidate="txtCompanyCellPhone"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td colspan=3></td>
                                                                    <td><asp:TextBox ID="txtCompanyPager" runat="server" MaxLength="25" CssClass="Fld" Width="90px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPager" runat="server" ControlToValidate="txtCompanyPager"
                                                                        Display="None" />
                                                                    </td>
                                                                    <td></td>
                                                                    <td><asp:TextBox ID="txtCompanyPagerPin" runat="server" MaxLength="20" CssClass="Fld" Width="50px"></asp:TextBox>
                                                                    <asp:RegularExpressionValidator ID="revCompanyPagerPin" runat="server" ControlToValidate="txtCompanyPagerPin"
                                                                        Display="None" />
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </asp:Panel>
                                                    </td>
                                                </tr>
                                            </table>
                                                    </td>
                                                </tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required!</td></tr>
                                                <tr><td>&nbsp;</td></tr>
                                                <tr>
                                                    <td>
                        <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="OnSubmit" />&nbsp;
                        <asp:Button ID="btnReset" runat="server" Text="Reset" CssClass="defaultbutton" OnClick="OnReset" /></td>
                                                </tr>
                                                <tr><td>&nbsp;</td></tr>
                                </table>
                            </td>
                        </tr>
                    </table>
                    <uc2:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <input id="txtUserCID" type="hidden" runat="server" />
        <input id="txtUserDetailsCID" type="hidden" runat="server" />
        <input id="txtUserGuid" type="hidden" runat="server" />
        <script language="Javascript">
			document.form1.<%=txtFirstName.ClientID%>.focus();
	    </script>
    </form>
</div>
</body>
</html>
