<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Projects_TaskModify" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radS" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radCln" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border="0" cellpadding="0" cellspacing="0">
            <tr>
                <td colspan="3">
                    <uc2:ucHeader ID="UcHeader1" runat="server" />
                </td>
            </tr>
            <tr>
                <td colspan="3"><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top" width=10>
                                        <img src="<%= imagePath %>spacer.gif" border=0 width="200" height=1></td>
                                        <td valign="top" width="100%">
                                            <uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                                    <tr>
                                        <td valign="top"><img src="<%= imagePath %>spacer.gif" border=0 height="1">
                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                <tr>
                                                    <td><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td>
                                                </tr>
                                                <tr>
                                                    <td><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                                                            <tr>
                                                                <td align="left"><asp:Panel ID="Panel1" runat="server" CssClass="PnlMsgTitle"><asp:Literal ID="lblMsgTitle" runat="server"></asp:Literal></asp:Panel></td>
                                                            </tr>
                                                            <tr>
                                                                <td align="left"><asp:Panel ID="Panel4" runat="server" CssClass="PnlMsgTitleDesc"><asp:Literal ID="lblMsgDesc" runat="server"></asp:Literal></asp:Panel></td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height=10></td>
                                                </tr>
                                                <tr>
                                                    <td align="left"><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td>
                                                </tr>
                                                <tr>
                                                    <td align="left"><img src="<%= imagePath %>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%= imagePath %>required.gif" border=0>) are required.</td>
                                                </tr>
                                                <tr><td><img src="<%= imagePath %>spacer.gif" border=0 height="10"></td></tr>
                                                <tr>
                                                    <td>
                                                        <table border="0" cellpadding="0" cellspacing="0">
                                                            <tr>
                                                                <td class="FldText" align="left" colspan="3"><asp:TextBox ID="txtTaskType" runat="server" CssClass="FldReadOnly" ReadOnly="True"></asp:TextBox></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText" align="left"></td>
                                                                <td><img src="<%= imagePath %>spacer.gif" border=0 width="15" height="1"></td>
                                                                <td class="FldText" align="left"><img src="<%= imagePath %>required.gif" border=0>&nbsp;</td>
                                                            </tr>
                                                            <tr>
                                                                <td valign="top"><asp:TextBox ID="txtMilestone" runat="server" CssClass="FldReadOnly" ReadOnly="True"></asp:TextBox></td>
                                                                <td></td>
                                                                <td valign="top"><asp:TextBox ID="txtTaskName" runat="server" MaxLength="50" CssClass="Fld" Width="150px"></asp:TextBox>
                                                                    <br /><asp:Label ID="lblTaskNmHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe. 50 character maximum."></asp:Label>
                                                                    <radS:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtTaskName" />
                                                                    <asp:RequiredFieldValidator ID="rfvTaskName" runat="server" ControlToValidate="txtTaskName" Display="None"></asp:RequiredFieldValidator>
                                                                            <asp:RegularExpressionValidator ID="revTaskName" runat="server" ControlToValidate="txtTaskName" Display="None"></asp:RegularExpressionValidator></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <asp:Panel ID="pnlTask" runat="server" Visible="False">
                                                            <tr>
                                                                <td class="FldText" align="left"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Priority:</td>
                                                                <td><img src="<%= imagePath %>spacer.gif" border=0 width="15" height="1"></td>
                                                                <td class="FldText" align="left"><asp:Image ID="imgReqPctComplete" runat="server" BorderWidth="0px" Visible="False" />&nbsp;<asp:Label ID="lblPctComplete" runat="server" Text="Percent Completed:" Visible="False"></asp:Label></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:DropDownList ID="cboPriority" runat="server" CssClass="Lst"></asp:DropDownList></td>
                                                                <td></td>
                                                                <td><asp:DropDownList ID="cboTaskCompPct" runat="server" CssClass="Lst" Visible="False"></asp:DropDownList></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText" align="left"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Start Date:</td>
                                                                <td><img src="<%= imagePath %>spacer.gif" border=0 width="15" height="1"></td>
                                                                <td class="FldText" align="left"><img src="<%= imagePath %>required.gif" border=0>&nbsp;</td>
                                                            </tr>
                                                            <tr>
                                                                <td valign="top">
                                                                    <radCln:RadDatePicker ID="RadDatePickerStartDate" runat="server" DateInput-DateFormat="MM/dd/yyyy" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31" DateInput-Width="80px" DateInput-ReadOnly="True">
                                                                        <Calendar ID="CalStartDate" RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False"></Calendar>
                                                                        <DateInput ID="DateInputStartDate" ReadOnly="True"></DateInput>
                                                                    </radCln:RadDatePicker></td>
                                                                <td></td>
                                                                <td valign="top">
                                                                    <radCln:RadDatePicker ID="RadDatePickerEndDate" runat="server" DateInput-DateFormat="MM/dd/yyyy" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31" DateInput-Width="80px" DateInput-ReadOnly="True">
                                                                        <Calendar ID="CalEndDate" RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False"></Calendar>
                                                                        <DateInput ID="DateInputEndDate" ReadOnly="True"></DateInput>
                                                                    </radCln:RadDatePicker></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td class="FldText"><img src="<%= imagePath %>required.gif" border=0>&nbsp;Assigned To:</td>
                                                                <td><img src="<%= imagePath %>spacer.gif" border=0 width="15" height="1"></td>
                                                                <td rowspan=2 class="FldText" align="left">
                                                                    <asp:Button ID="btnAttachFiles" runat="server" Text="Attach Files" CssClass="defaultbutton" OnClick="btnAttachFiles_OnClick" /></td>
                                                            </tr>
                                                            <tr>
                                                                <td><asp:DropDownList ID="cboAssignedTo" runat="server" CssClass="Lst"></asp:DropDownList></td>
                                                                <td></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            </asp:Panel>
                                                            <tr><td colspan="3" class="FldText" align="left"></td></tr>
                                                            <tr>
                                                                <td colspan="3" valign="top"><asp:TextBox ID="txtComments" runat="server" MaxLength="10000" Width="300px" CssClass="Fld"></asp:TextBox>
                                                                <br /><asp:Label ID="lblCommentsHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe."></asp:Label>
                                                                <radS:RadSpell ID="RadSpell2" runat="server" ControlToCheck="txtComments" />
                                                                <asp:RegularExpressionValidator ID="revComments" runat="server" ControlToValidate="txtComments" Display="None"></asp:RegularExpressionValidator></td>
                                                            </tr>
                                                            <tr><td colspan=3><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                                                            <tr>
                                                                <td colspan="3" align="left"><asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="btnSubmit_OnClick" />
                                                                    <img src="<%= imagePath %>spacer.gif" border=0 width="15" height="1">
                                                                    <asp:Button ID="btnReturn" runat="server" Text="Return" CssClass="defaultbutton" OnClick="btnReturn_OnClick" /></td>
                                                            </tr>
                                                        </table>
                                                    </td>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                        <tr><td><img src="<%= imagePath %>spacer.gif" border=0 width="1" height="15"></td></tr>
                        <tr>
                            <td>
                                <uc4:ucFooter ID="UcFooter1" runat="server" />
                            </td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>
        <asp:PlaceHolder ID="sharedCalendarPlaceHolder" runat="server"></asp:PlaceHolder>
        <input type="hidden" id="txtCcID" runat="server" />
        <input type="hidden" id="txtTID" runat="server" />
        <input type="hidden" id="txtTType" runat="server" />
        <input type="hidden" id="txtPID" runat="server" />
        <script language="Javascript">
			document.form1.<%= txtTaskName.ClientID %>.focus();
        </script>    
    </form>
</div>
</body>
</html>
