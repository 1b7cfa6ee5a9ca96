<%@ Page Language="C#" AutoEventWireup="true" Inherits="Home_News_Default" Theme="ThemeDefault" %>
<%@ Register Src="~/App_UserControls/ucHeaderInclude.ascx" TagName="ucHeaderInclude" TagPrefix="uc1" %>
<%@ Register Src="~/App_UserControls/ucHeader.ascx" TagName="ucHeader" TagPrefix="uc2" %>
<%@ Register Src="~/App_UserControls/ucBreadCrumb.ascx" TagName="ucBreadCrumb" TagPrefix="uc3" %>
<%@ Register Src="~/App_UserControls/ucFooter.ascx" TagName="ucFooter" TagPrefix="uc4" %>
<%@ Register Assembly="Telerik.WebControls" Namespace="Telerik.WebControls" TagPrefix="radC" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head runat="server"><title>Untitled Page</title><uc1:ucHeaderInclude ID="UcHeaderInclude1" runat="server" /></head>
<body>
<div class="mainPage">
    <form id="form1" runat="server">
        <table border=0 cellpadding=0 cellspacing=0 width="760">
            <tr><td colspan="2"><uc2:ucHeader ID="UcHeader1" runat="server" /></td></tr>
            <tr><td colspan="2"><uc3:ucBreadCrumb ID="UcBreadCrumb1" runat="server" /></td></tr>
            <tr><td colspan="2"><asp:Panel ID="PnlTitle" runat="server" CssClass="PnlPageTitle"><asp:Literal ID="lblPageTitle" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td colspan="2"><asp:Panel ID="PnlDesc" runat="server" CssClass="PnlPageTitleDesc"><asp:Literal ID="lblPageTitleDesc" runat="server"></asp:Literal></asp:Panel></td></tr>
            <tr><td colspan="2"><asp:ValidationSummary ID="ValidationSummary1" runat="server" /></td></tr>
            <tr>
                <td valign="top" width="220">
                    <table border=0 cellpadding=2 cellspacing=0>
                        <tr><td class="FldText">Browse by month:</td></tr>
                        <tr><td>
                            <asp:DropDownList ID="cboMonth" runat="server" CssClass="Lst">
                                <asp:ListItem Value="1">January</asp:ListItem>
                                <asp:ListItem Value="2">February</asp:ListItem>
                                <asp:ListItem Value="3">March</asp:ListItem>
                                <asp:ListItem Value="4">April</asp:ListItem>
                                <asp:ListItem Value="5">May</asp:ListItem>
                                <asp:ListItem Value="6">June</asp:ListItem>
                                <asp:ListItem Value="7">July</asp:ListItem>
                                <asp:ListItem Value="8">August</asp:ListItem>
                                <asp:ListItem Value="9">September</asp:ListItem>
                                <asp:ListItem Value="10">October</asp:ListItem>
                                <asp:ListItem Value="11">November</asp:ListItem>
                                <asp:ListItem Value="12">December</asp:ListItem>
                            </asp:DropDownList>
                            <asp:DropDownList ID="cboYear" runat="server" CssClass="Lst">
                                <asp:ListItem Value="2006">2006</asp:ListItem>
                                <asp:ListItem Value="2007">2007</asp:ListItem>
                                <asp:ListItem Value="2008">2008</asp:ListItem>
                                <asp:ListItem Value="2009">2009</asp:ListItem>
                                <asp:ListItem Value="2010">2010</asp:ListItem>
                                <asp:ListItem Value="2011">2011</asp:ListItem>
                                <asp:ListItem Value="2012">2012</asp:ListItem>
                                <asp:ListItem Value="2013">2013</asp:ListItem>
                                <asp:ListItem Value="2014">2014</asp:ListItem>
                                <asp:ListItem Value="2015">2015</asp:ListItem>
                                <asp:ListItem Value="2016">2016</asp:ListItem>
                                <asp:ListItem Value="2017">2017</asp:ListItem>
                                <asp:ListItem Value="2018">2018</asp:ListItem>
                                <asp:ListItem Value="2019">2019</asp:ListItem>
                                <asp:ListItem Value="2020">2020</asp:ListItem>
                                <asp:ListItem Value="2021">2021</asp:ListItem>
                                <asp:ListItem Value="2022">2022</asp:ListItem>
                                <asp:ListItem Value="2023">2023</asp:ListItem>
                                <asp:ListItem Value="2024">2024</asp:ListItem>
                                <asp:ListItem Value="2025">2025</asp:ListItem>
                                <asp:ListItem Value="2026">2026</asp:ListItem>
                                <asp:ListItem Value="2027">2027</asp:ListItem>
                                <asp:ListItem Value="2028">2028</asp:ListItem>
                                <asp:ListItem Value="2029">2029</asp:ListItem>
                                <asp:ListItem Value="2030">2030</asp:ListItem>
                            </asp:DropDownList>
                            <asp:Button ID="btnMonth" runat="server" Text="Go" CssClass="Btn" CausesValidation="false" OnClick="btnMonth_Click" />
                        </td></tr>
                        <tr><td class="FldText">Search by keyword:</td></tr>
                        <tr><td>
                            <asp:TextBox ID="txtKeyword" runat="server" MaxLength="50" Width="130px" CssClass="Fld"></asp:TextBox>
                            <asp:RegularExpressionValidator ID="revKeyword" runat="server" ControlToValidate="txtKeyword" Display="None"></asp:RegularExpressionValidator>
                            <asp:Button ID="btnKeyword" runat="server" Text="Search" CssClass="Btn" OnClick="btnKeyword_Click" />
                        </td></tr>
                        <tr><td class="FldText">Browse by day:</td></tr>
                        <tr><td>
                            <radC:RadCalendar ID="RadCalendar1" runat="server" AutoPostBack="true" OnSelectionChanged="RadCalendar1_OnSelectionChanged" OnDefaultViewChanged="RadCalendar1_OnDefaultViewChanged" />
                        </td></tr>
                    </table>
                </td>
                <td valign="top">
                    <a name="news"></a>
                    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" GridLines="None" ShowHeader="false" Width="100%"
                        EmptyDataText="No News Stories Found." OnPageIndexChanging="GridView1_OnPageIndexChanging">
                        <Columns>
                            <asp:TemplateField>
                                <ItemTemplate>
                                    <div class="NewsTitle"><%# Eval("Title") %></div>
                                    <div class="NewsDate"><%# Eval("StartDt") %> - <%# Eval("EndDt") %></div>
                                    <div class="NewsDesc"><%# HttpUtility.HtmlDecode((string)Eval("DescHtml")) %></div>
                                    <div class="NewsLocation"><%# HttpUtility.HtmlDecode((string)Eval("LocationHtml")) %></div>
                                    <div class="NewsContact"><%# HttpUtility.HtmlDecode((string)Eval("ContactHtml")) %></div>
                                </ItemTemplate>
                            </asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </td>
            </tr>
            <tr><td colspan="2"><uc4:ucFooter ID="UcFooter1" runat="server" /></td></tr>
        </table>
    </form>
</div>
</body>
</html>
