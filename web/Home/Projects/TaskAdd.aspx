<%@ Page Language="C#" AutoEventWireup="true" Inherits="JALMETO.TEAMLINK.Pages.Home_Projects_TaskAdd" Theme="ThemeDefault" %>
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
                    <asp:Panel ID="Panel1" runat="server" CssClass="PnlMsgTitle"><asp:Literal ID="lblMsgTitle" runat="server"></asp:Literal></asp:Panel>
                    <asp:Panel ID="Panel4" runat="server" CssClass="PnlMsgTitleDesc"><asp:Literal ID="lblMsgDesc" runat="server"></asp:Literal></asp:Panel>
                    <asp:Label ID="lblMsg" runat="server" Visible="false" CssClass="Status"></asp:Label>
                    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
                </td>
            </tr>
            <tr>
                <td>
                    <table border="0" cellpadding="2" cellspacing="0">
                        <tr>
                            <td class="FldText">Type:<br /><asp:DropDownList ID="cboTaskType" runat="server" CssClass="Lst" AutoPostBack="true" OnSelectedIndexChanged="TaskType_OnSelectedIndexChanged"></asp:DropDownList></td>
                            <td class="FldText">Under:<br /><asp:DropDownList ID="cboMilestone" runat="server" CssClass="Lst"></asp:DropDownList></td>
                        </tr>
                        <tr>
                            <td colspan="2" class="FldText">Description:<br /><asp:TextBox ID="txtTaskName" runat="server" MaxLength="50" CssClass="Fld" Width="300px"></asp:TextBox>
                                <radG:RadSpell ID="RadSpell1" runat="server" ControlToCheck="txtTaskName" />
                                <br /><asp:Label ID="lblTaskHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe. 50 character maximum."></asp:Label>
                                <asp:RequiredFieldValidator ID="rfvTaskName" runat="server" ControlToValidate="txtTaskName" Display="None"></asp:RequiredFieldValidator>
                                <asp:RegularExpressionValidator ID="revTaskName" runat="server" ControlToValidate="txtTaskName" Display="None"></asp:RegularExpressionValidator></td>
                        </tr>
                        <tr>
                            <td class="FldText" colspan="2"><asp:Image ID="imgReqPctComplete" runat="server" BorderWidth="0px" Visible="false" />
                                <asp:Label ID="lblPctComplete" runat="server" Text="Percent Completed:" Visible="false"></asp:Label>
                                <asp:DropDownList ID="cboTaskCompPct" runat="server" CssClass="Lst" Visible="false"></asp:DropDownList></td>
                        </tr>
                    </table>
                    <asp:Panel ID="pnlTask" runat="server" Visible="false">
                        <table border="0" cellpadding="2" cellspacing="0">
                            <tr>
                                <td class="FldText">Priority:<br /><asp:DropDownList ID="cboPriority" runat="server" CssClass="Lst"></asp:DropDownList></td>
                                <td class="FldText">Assigned To:<br /><asp:DropDownList ID="cboAssignedTo" runat="server" CssClass="Lst"></asp:DropDownList></td>
                            </tr>
                            <tr>
                                <td class="FldText">Start Date:<br /><radG:RadDatePicker ID="RadDatePickerStartDate" runat="server" DateInput-DateFormat="MM/dd/yyyy" AllowEmpty="False" /></td>
                                <td class="FldText">End Date:<br /><radG:RadDatePicker ID="RadDatePickerEndDate" runat="server" DateInput-DateFormat="MM/dd/yyyy" AllowEmpty="False" /></td>
                            </tr>
                        </table>
                    </asp:Panel>
                    <div class="FldText">Comments:</div>
                    <asp:TextBox ID="txtComments" runat="server" MaxLength="10000" Width="300px" CssClass="Fld"></asp:TextBox>
                    <radG:RadSpell ID="RadSpell2" runat="server" ControlToCheck="txtComments" />
                    <br /><asp:Label ID="lblCommentsHint" runat="server" CssClass="LblHint" Text="Note: Do not use the character apostrophe."></asp:Label>
                    <asp:RegularExpressionValidator ID="revComments" runat="server" ControlToValidate="txtComments" Display="None"></asp:RegularExpressionValidator>
                    <br />
                    <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="btnSubmit_OnClick" />
                    <asp:Button ID="btnReturn" runat="server" Text="Return" CssClass="defaultbutton" CausesValidation="false" OnClick="btnReturn_OnClick" />
                    <asp:PlaceHolder ID="sharedCalendarPlaceHolder" runat="server"></asp:PlaceHolder>
                </td>
            </tr>
            <tr><td><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
