<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_Admin_News_NewsAdmin" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucLeftNavAdmin.ascx" TagName="ucLeftNavAdmin" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc4" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc5" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radCln" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radE" %>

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
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
            <tr>
                <td valign="top">
                    <uc3:ucLeftNavAdmin ID="UcLeftNavAdmin1" runat="server" /></td>
                <td>
                    <img src="<%=imagePath%>spacer.gif" border="0" width="10" height="5" /></td>
                <td valign="top">
                    <uc4:ucBreadCrumb ID="UcBreadCrumb1" runat="server" />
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
                        <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=8></td></tr>
                        <asp:Panel ID="PnlEdit" runat="server" Visible="True">
                        <tr><td><asp:Label ID="lblMsg" runat="server" Visible="False" CssClass="Status"></asp:Label>
                            <asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
                        <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=8></td></tr>
                        <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                        <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                        <tr>
                            <td>
                                <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                    <tr>
                                        <td>
                                            <asp:Panel ID="pnlNews" runat="server" CssClass="Pnl" Width="540px">
                                                <table border=0 cellpadding=0 cellspacing=0 width="100%">
                                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=5></td></tr>
                                                    <tr>
                                                        <td>
                                                            <table border=0 cellpadding=0 cellspacing=0>
                                                            <tr>
                                                                <td class="FldText"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Start Date:
                                                                </td>
                                                                <td><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=15></td>
                                                                <td class="FldText"><img src="<%=imagePath%>required.gif" border=0>&nbsp;End Date:</td>
                                                                <td><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=15></td>
                                                                <td><img src="<%=imagePath%>required.gif" border=0>&nbsp;Show on Home Page:</td>
                                                                <td><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=15></td>
                                                                <td><img src="<%=imagePath%>required.gif" border=0>&nbsp;Active:</td>
                                                            </tr>
                                                            <tr><td colspan=7><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                            <tr>
                                                                <td>
                                                                    <radCln:RadDatePicker ID="RadDatePickerStartDate" runat="server" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31" DateInput-Width="80px" DateInput-ReadOnly="True">
                                                                        <Calendar ID="CalStartDate" RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False"></Calendar>
                                                                        <DateInput ID="DateInputStartDate" ReadOnly="True"></DateInput>
                                                                    </radCln:RadDatePicker>
                                                                </td>
                                                                <td></td>
                                                                <td>
                                                                    <radCln:RadDatePicker ID="RadDatePickerEndDate" runat="server" AllowEmpty="False" MinDate="1980-01-01" MaxDate="2030-12-31" DateInput-Width="80px" DateInput-ReadOnly="True">
                                                                        <Calendar ID="CalEndDate" RangeMinDate="1980-01-01" RangeMaxDate="2030-12-31" EnableMultiSelect="False"></Calendar>
                                                                        <DateInput ID="DateInputEndDate" ReadOnly="True"></DateInput>
                                                                    </radCln:RadDatePicker>
                                                                </td>
                                                                <td></td>
                                                                <td>
                                                                    <asp:DropDownList ID="cboHomePage" runat="server" Width="90px" CssClass="Lst"></asp:DropDownList>
                                                                    <asp:TextBox ID="txtHomePage" runat="server" MaxLength="10" CssClass="Fld" Width="90px" Visible="False"></asp:TextBox>
                                                                </td>
                                                                <td></td>
                                                                <td>
                                                                    <asp:DropDownList ID="cboActive" runat="server" Width="90px" CssClass="Lst"></asp:DropDownList>
                                                                    <asp:TextBox ID="txtActive" runat="server" MaxLength="10" CssClass="Fld" Width="90px" Visible="False"></asp:TextBox>
                                                                </td>
                                                            </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                                    <tr>
                                                        <td class="FldText"><img src="<%=imagePath%>required.gif" border=0>&nbsp;Title:
                                                                </td>
                                                            </tr>
                                                            <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=2></td></tr>
                                                            <tr>
                                                                <td>
                                                                    <asp:TextBox ID="txtTitle" runat="server" CssClass="Fld" Width="525px" MaxLength="255"></asp:TextBox>
                                                                    <asp:RequiredFieldValidator ID="rfvTitle" runat="server" ControlToValidate="txtTitle" Display="None"></asp:RequiredFieldValidator>
                                                                    <asp:RegularExpressionValidator ID="revTitle" runat="server" ControlToValidate="txtTitle" Display="None"></asp:RegularExpressionValidator>
                                                        </td>
                                                    </tr>
                                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                                    <tr>
                                                        <td>
                                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                                <tr>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                            <td>
                                                                                <asp:Panel ID="RadGridHdrDesc" runat="server" CssClass="GridTitle">
                                                                                    <img src="<%=imagePath%>required.gif" border=0>&nbsp;News Description</asp:Panel>
                                                                            </td>
                                                                </tr>
                                                                <tr>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                    <td>
                                                                    <asp:Panel ID="pnlNewsDesc" runat="server" CssClass="PnlNews">                                                                   
                                                                    <radE:RadEditor ID="RadEditorDesc" runat="server" Width="523px"></radE:RadEditor>
                                                                    <asp:RequiredFieldValidator ID="rfvDesc" runat="server" ControlToValidate="RadEditorDesc" Display="None"></asp:RequiredFieldValidator>
                                                                    </asp:Panel>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                                    <tr>
                                                        <td>
                                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                                <tr>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                            <td>
                                                                                <asp:Panel ID="RadGridHdrLocation" runat="server" CssClass="GridTitle">
                                                                                    Location Information</asp:Panel>
                                                                            </td>
                                                                </tr>
                                                                <tr>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                    <td>
                                                                    <asp:Panel ID="pnlNewsLocation" runat="server" CssClass="PnlNews">                                                                   
                                                                    <radE:RadEditor ID="RadEditorLocation" runat="server" Width="523px"></radE:RadEditor></asp:Panel>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                                    <tr>
                                                        <td>
                                                            <table border="0" cellpadding="0" cellspacing="0" width="100%">
                                                                <tr>
                                                                            <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                            <td>
                                                                                <asp:Panel ID="RadGridHdrContact" runat="server" CssClass="GridTitle">
                                                                                    Contact Information</asp:Panel>
                                                                            </td>
                                                                </tr>
                                                                <tr>
                                                                    <td><img src="<%=imagePath%>spacer.gif" border="0" width="1"></td>
                                                                    <td>
                                                                    <asp:Panel ID="pnlNewsContact" runat="server" CssClass="PnlNews">
                                                                    <radE:RadEditor ID="RadEditorContact" runat="server" Width="523px"></radE:RadEditor></asp:Panel>
                                                                    </td>
                                                                </tr>
                                                            </table>
                                                        </td>
                                                    </tr>
                                                </table>
                                            </asp:Panel>
                                        </td>
                                    </tr>
                                    <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                    <tr><td><img src="<%=imagePath%>spacer.gif" border=0 width=5>Note: Fields indicated with an asterisk (<img src="<%=imagePath%>required.gif" border=0>) are required.</td></tr>
                                    <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                    <tr>
                                        <td>
                                            <table border="0" cellpadding="0" cellspacing="0">
                                                <tr>
                                                    <td>
                                                        <asp:Button ID="btnSubmit" runat="server" Text="Submit" CssClass="defaultbutton" OnClick="OnSubmit" />
                                                    </td>
                                                    <td>
                                                        &nbsp;&nbsp;</td>
                                                    <td>
                                                        <asp:Button ID="btnReset" runat="server" Text="Reset" CssClass="defaultbutton" OnClick="OnReset" />
                                                    </td>
                                                    <asp:Panel ID="PnlViewFromEdit" runat="server" Visible="False">
                                                    <td>
                                                        &nbsp;&nbsp;</td>
                                                    <td>
                                                        <asp:Button ID="btnViewFromEdit" runat="server" Text="Switch to View" CssClass="defaultbutton" OnClick="OnSwitchToView" />
                                                    </td>
                                                    </asp:Panel>
                                                </tr>
                                            </table>
                                        </td>
                                    </tr>
                                    <tr><td style="height: 15px"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                                </table>
                            </td>
                        </tr>
                        </asp:Panel>
                    </table>
                </td>
            </tr>
            <tr><td colspan=3><img src="<%=imagePath%>spacer.gif" border="0" width="1" height="10" /></td></tr>
                <asp:Panel ID="PnlView" runat="server" Visible="False">
                    <tr>
                        <td colspan="3">                                                    
                            <asp:GridView ID="GridView1" runat="server" AllowPaging="True" AutoGenerateColumns="False" Width="100%" OnPageIndexChanging="GridView1_OnPageIndexChanging">
                                <Columns>
                                    <asp:TemplateField HeaderText="News Stories">
                                        <HeaderStyle CssClass="NewsGridViewTitle" />
                                        <ItemTemplate>
                                            <table border=0 cellpadding=0 cellspacing=10 width="100%">
                                                <tr>
                                                    <td width="100%">
                                                        <table border=0 cellpadding=0 cellspacing=0 width="100%">
                                                            <tr>
                                                                <td class="NewsGridViewStoryTitleRow" colspan=3><label class="NewsGridViewStoryDate"><%# Convert.ToDateTime(Eval("StartDt")).ToLongDateString() %>:</label><label class="NewsGridViewStoryTitle"> <%# Eval("Title") %></label></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                                <td><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                                <td width="100%">
                                                                    <table border=0 cellpadding=0 cellspacing=10 width="100%">
                                                                        <tr>
                                                                            <td>
                                                                                <%# HttpUtility.HtmlDecode((string)Eval("DescHtml")) %>
                                                                            </td>
                                                                        </tr>
                                                                    </table>                
                                                                </td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                                <td width="100%">
                                                                    <table border=0 cellpadding=0 cellspacing=0 width="100%">
                                                                        <tr>
                                                                            <td>
                                                                                <img src="<%=imagePath%>spacer.gif" border=0 height=1 width=5>
                                                                            </td>
                                                                            <td width="100%">
                                                                                <%# HttpUtility.HtmlDecode((string)Eval("LocationHtml")) %>
                                                                            </td>
                                                                            <td>
                                                                                <img src="<%=imagePath%>spacer.gif" border=0 height=1 width=5>
                                                                            </td>
                                                                        </tr>
                                                                    </table>
                                                                </td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                                <td width="100%">
                                                                    <table border=0 cellpadding=0 cellspacing=0 width="100%">
                                                                        <tr>
                                                                            <td>
                                                                                <img src="<%=imagePath%>spacer.gif" border="0" height="1" width="5">
                                                                            </td>
                                                                            <td width="100%">
                                                                                <%# HttpUtility.HtmlDecode((string)Eval("ContactHtml")) %>
                                                                            </td>
                                                                            <td>
                                                                                <img src="<%=imagePath%>spacer.gif" border="0" height="1" width="5">
                                                                            </td>
                                                                        </tr>
                                                                    </table>
                                                                </td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=1 width=1></td>
                                                            </tr>
                                                            <tr>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                                <td class="NewsGridViewStoryBox"><img src="<%=imagePath%>spacer.gif" border=0 height=5 width=1></td>
                                                            </tr>
                                                        </table>
                                                    </td>
                                                </tr>
                                            </table>
                                        </ItemTemplate>
                                    </asp:TemplateField>
                                </Columns>
                            </asp:GridView>
                        </td>
                    </tr>                      
                    <asp:Panel ID="PnlEditFromView" runat="server" Visible="False">
                    <tr><td style="height: 15px" colspan="3"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                    <tr>
                        <td colspan="3">
                            <table border="0" cellpadding="0" cellspacing="0">
                                <tr>
                                    <td>
                                        <asp:Button ID="btnEditFromView" runat="server" Text="Switch to Edit" CssClass="defaultbutton" OnClick="OnSwitchToEdit" />
                                    </td>
                                </tr>
                            </table>
                        </td>
                    </tr>
                    <tr><td style="height: 15px" colspan="3"><img src="<%=imagePath%>spacer.gif" border=0 height=15></td></tr>
                    </asp:Panel>
                </asp:Panel>
            <tr>
                <td colspan="3">
                    <uc5:ucFooter ID="UcFooter1" runat="server" />
                </td>
            </tr>
        </table>
        <input type="hidden" id="txtNewsCID" runat="server" />
        <input type="hidden" id="txtNewsID" runat="server" />
        <input type="hidden" id="txtNewsGuid" runat="server" />
    </form>
</div>
</body>
</html>
