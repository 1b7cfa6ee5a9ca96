using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_admin_eventlog_default_aspx : global::Home_Admin_EventLog_Default, System.Web.IHttpHandler
    {
        
        #region Generated Designer Code
    private static bool __initialized;
    
    private static object __stringResource;
    
    private static object __fileDependencies;

        public home_admin_eventlog_default_aspx()
        {
            base.AppRelativeVirtualPath = "~/Home/Admin/EventLog/Default.aspx";
    if ((global::ASP.home_admin_eventlog_default_aspx.__initialized == false))
    {
		global::ASP.home_admin_eventlog_default_aspx.__stringResource = this.ReadStringResource();
		string[] dependencies;
		dependencies = new string[12];
		dependencies[0] = "~/Home/Admin/EventLog/Default.aspx.cs";
		dependencies[1] = "~/App_UserControls/ucFooter.ascx.cs";
		dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
		dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
		dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
		dependencies[5] = "~/Home/Admin/EventLog/Default.aspx";
		dependencies[6] = "~/App_UserControls/ucHeader.ascx";
		dependencies[7] = "~/App_UserControls/ucLeftNavAdmin.ascx.cs";
		dependencies[8] = "~/App_UserControls/ucFooter.ascx";
		dependencies[9] = "~/App_UserControls/ucBreadCrumb.ascx";
		dependencies[10] = "~/App_UserControls/ucHeader.ascx.cs";
		dependencies[11] = "~/App_UserControls/ucLeftNavAdmin.ascx";
		global::ASP.home_admin_eventlog_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
		global::ASP.home_admin_eventlog_default_aspx.__initialized = true;
	}
	this.Server.ScriptTimeout = 30000000;
        }

        private System.Web.UI.HtmlControls.HtmlTitle __BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Untitled Page"));
            return __ctrl;
        }

        private global::ASP.app_usercontrols_ucheaderinclude_ascx __BuildControlUcHeaderInclude1() {
            global::ASP.app_usercontrols_ucheaderinclude_ascx __ctrl = new global::ASP.app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcHeaderInclude1";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlHead __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle __ctrl1 = this.__BuildControl__control3();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            global::ASP.app_usercontrols_ucheaderinclude_ascx __ctrl2 = this.__BuildControlUcHeaderInclude1();
            __parser.AddParsedSubObject(__ctrl2);
            return __ctrl;
        }

        private global::ASP.app_usercontrols_ucheader_ascx __BuildControlUcHeader1() {
            global::ASP.app_usercontrols_ucheader_ascx __ctrl = new global::ASP.app_usercontrols_ucheader_ascx();
            this.UcHeader1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcHeader1";
            return __ctrl;
        }

        private global::ASP.app_usercontrols_ucleftnavadmin_ascx __BuildControlUcLeftNavAdmin1() {
            global::ASP.app_usercontrols_ucleftnavadmin_ascx __ctrl = new global::ASP.app_usercontrols_ucleftnavadmin_ascx();
            this.UcLeftNavAdmin1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcLeftNavAdmin1";
            return __ctrl;
        }

        private System.Web.UI.WebControls.Panel __BuildControlPanel1() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.CssClass = "PnlFilterTitle";
            __ctrl.ID = "Panel1";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("BROWSE BY MONTH:"));
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Selected = true;
            __ctrl.Text = "January";
            __ctrl.Value = "1";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "February";
            __ctrl.Value = "2";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "March";
            __ctrl.Value = "3";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control8() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "April";
            __ctrl.Value = "4";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control9() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "May";
            __ctrl.Value = "5";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control10() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "June";
            __ctrl.Value = "6";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control11() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "July";
            __ctrl.Value = "7";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control12() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "August";
            __ctrl.Value = "8";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control13() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "September";
            __ctrl.Value = "9";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control14() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "October";
            __ctrl.Value = "10";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control15() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "November";
            __ctrl.Value = "11";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control16() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "December";
            __ctrl.Value = "12";
            return __ctrl;
        }

        private void __BuildControl__control4(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control5();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control6();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control7();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control8();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5 = this.__BuildControl__control9();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6 = this.__BuildControl__control10();
            __ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ListItem __ctrl7 = this.__BuildControl__control11();
            __ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.ListItem __ctrl8 = this.__BuildControl__control12();
            __ctrl.Add(__ctrl8);
            System.Web.UI.WebControls.ListItem __ctrl9 = this.__BuildControl__control13();
            __ctrl.Add(__ctrl9);
            System.Web.UI.WebControls.ListItem __ctrl10 = this.__BuildControl__control14();
            __ctrl.Add(__ctrl10);
            System.Web.UI.WebControls.ListItem __ctrl11 = this.__BuildControl__control15();
            __ctrl.Add(__ctrl11);
            System.Web.UI.WebControls.ListItem __ctrl12 = this.__BuildControl__control16();
            __ctrl.Add(__ctrl12);
        }

        private System.Web.UI.WebControls.DropDownList __BuildControlcboMonth() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.cboMonth = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "cboMonth";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.CssClass = "Lst";
            this.__BuildControl__control4(__ctrl.Items);
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control18() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Selected = true;
            __ctrl.Text = "2006";
            __ctrl.Value = "2006";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control19() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2007";
            __ctrl.Value = "2007";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control20() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2008";
            __ctrl.Value = "2008";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control21() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2009";
            __ctrl.Value = "2009";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control22() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2010";
            __ctrl.Value = "2010";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control23() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2011";
            __ctrl.Value = "2011";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control24() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2012";
            __ctrl.Value = "2012";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control25() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2013";
            __ctrl.Value = "2013";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control26() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2014";
            __ctrl.Value = "2014";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control27() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2015";
            __ctrl.Value = "2015";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control28() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2016";
            __ctrl.Value = "2016";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control29() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2017";
            __ctrl.Value = "2017";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control30() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2018";
            __ctrl.Value = "2018";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control31() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2019";
            __ctrl.Value = "2019";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control32() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "2020";
            __ctrl.Value = "2020";
            return __ctrl;
        }

        private void __BuildControl__control17(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control18();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control19();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control20();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control21();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5 = this.__BuildControl__control22();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6 = this.__BuildControl__control23();
            __ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ListItem __ctrl7 = this.__BuildControl__control24();
            __ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.ListItem __ctrl8 = this.__BuildControl__control25();
            __ctrl.Add(__ctrl8);
            System.Web.UI.WebControls.ListItem __ctrl9 = this.__BuildControl__control26();
            __ctrl.Add(__ctrl9);
            System.Web.UI.WebControls.ListItem __ctrl10 = this.__BuildControl__control27();
            __ctrl.Add(__ctrl10);
            System.Web.UI.WebControls.ListItem __ctrl11 = this.__BuildControl__control28();
            __ctrl.Add(__ctrl11);
            System.Web.UI.WebControls.ListItem __ctrl12 = this.__BuildControl__control29();
            __ctrl.Add(__ctrl12);
            System.Web.UI.WebControls.ListItem __ctrl13 = this.__BuildControl__control30();
            __ctrl.Add(__ctrl13);
            System.Web.UI.WebControls.ListItem __ctrl14 = this.__BuildControl__control31();
            __ctrl.Add(__ctrl14);
            System.Web.UI.WebControls.ListItem __ctrl15 = this.__BuildControl__control32();
            __ctrl.Add(__ctrl15);
        }

        private System.Web.UI.WebControls.DropDownList __BuildControlcboYear() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.cboYear = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "cboYear";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.CssClass = "Lst";
            this.__BuildControl__control17(__ctrl.Items);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Button __BuildControlbtnMonth() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.btnMonth = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "btnMonth";
            __ctrl.CssClass = "defaultbutton";
            __ctrl.Text = "Go";
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("style", "width:23px");
            __ctrl.Click += new System.EventHandler(this.btnMonth_OnClick);
            return __ctrl;
        }

        private Telerik.WebControls.RadCalendar __BuildControlRadCalendar1() {
            Telerik.WebControls.RadCalendar __ctrl;
            __ctrl = new Telerik.WebControls.RadCalendar();
            this.RadCalendar1 = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "RadCalendar1";
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Font.Names = new string[] {
                    "Arial",
                    "Verdana",
                    "Tahoma"};
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).ForeColor = System.Drawing.Color.Black;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("Style", "border-color: #ececec");
            __ctrl.AutoPostBack = true;
            __ctrl.EnableMultiSelect = false;
            __ctrl.ShowRowHeaders = false;
            __ctrl.SelectionChanged += new Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventHandler(this.RadCalendar1_OnSelectionChanged);
            __ctrl.DefaultViewChanged += new Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventHandler(this.RadCalendar1_OnDefaultViewChanged);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Panel __BuildControlpnlCal() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlCal = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlCal";
            __ctrl.Visible = true;
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                <tr>    \r\n                                                    <td>\r\n                                                        "));
            Telerik.WebControls.RadCalendar __ctrl1 = this.__BuildControlRadCalendar1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                    "));
            return __ctrl;
        }

        private global::ASP.app_usercontrols_ucbreadcrumb_ascx __BuildControlUcBreadCrumb1() {
            global::ASP.app_usercontrols_ucbreadcrumb_ascx __ctrl = new global::ASP.app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcBreadCrumb1";
            return __ctrl;
        }

        private System.Web.UI.WebControls.Literal __BuildControllblPageTitle() {
            System.Web.UI.WebControls.Literal __ctrl;
            __ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitle = __ctrl;
            __ctrl.ID = "lblPageTitle";
            return __ctrl;
        }

        private System.Web.UI.WebControls.Panel __BuildControlPnlTitle() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlTitle = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.CssClass = "PnlPageTitle";
            __ctrl.ID = "PnlTitle";
            System.Web.UI.WebControls.Literal __ctrl1 = this.__BuildControllblPageTitle();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Literal __BuildControllblPageTitleDesc() {
            System.Web.UI.WebControls.Literal __ctrl;
            __ctrl = new System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = __ctrl;
            __ctrl.ID = "lblPageTitleDesc";
            return __ctrl;
        }

        private System.Web.UI.WebControls.Panel __BuildControlPnlDesc() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.PnlDesc = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.CssClass = "PnlPageTitleDesc";
            __ctrl.ID = "PnlDesc";
            System.Web.UI.WebControls.Literal __ctrl1 = this.__BuildControllblPageTitleDesc();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Label __BuildControllblMsg() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblMsg = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblMsg";
            __ctrl.Visible = false;
            __ctrl.CssClass = "Status";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ValidationSummary __BuildControlValidationSummary1() {
            System.Web.UI.WebControls.ValidationSummary __ctrl;
            __ctrl = new System.Web.UI.WebControls.ValidationSummary();
            this.ValidationSummary1 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "ValidationSummary1";
            return __ctrl;
        }

        private System.Web.UI.WebControls.DropDownList __BuildControlcboTimeZone() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.cboTimeZone = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "cboTimeZone";
            __ctrl.CssClass = "Lst";
            __ctrl.AutoPostBack = true;
            __ctrl.SelectedIndexChanged += new System.EventHandler(this.cboTimeZone_OnSelectedIndexChanged);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Button __BuildControlBtnDelete() {
            System.Web.UI.WebControls.Button __ctrl;
            __ctrl = new System.Web.UI.WebControls.Button();
            this.BtnDelete = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "BtnDelete";
            __ctrl.CssClass = "defaultbutton";
            __ctrl.Text = "Delete";
            __ctrl.Click += new System.EventHandler(this.BtnDelete_OnClick);
            return __ctrl;
        }

        private System.Web.UI.WebControls.Panel __BuildControlpnlDelete() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.pnlDelete = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "pnlDelete";
            __ctrl.Visible = false;
            System.Web.UI.WebControls.Button __ctrl1 = this.__BuildControlBtnDelete();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderpnlDelete));
            return __ctrl;
        }

        private void __RenderpnlDelete(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 0, 726, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 726, 388, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 1114, 346, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 1460, 310, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                                        <td>");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</td>\r\n                                                                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 1770, 346, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 2116, 356, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 2472, 542, true);
        }

        private System.Web.UI.WebControls.Label __BuildControllblEntriesPerPage() {
            System.Web.UI.WebControls.Label __ctrl;
            __ctrl = new System.Web.UI.WebControls.Label();
            this.lblEntriesPerPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "lblEntriesPerPage";
            __ctrl.CssClass = "PerPage";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Event Log Entries per page:"));
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control34() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Selected = true;
            __ctrl.Text = "10";
            __ctrl.Value = "10";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control35() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "20";
            __ctrl.Value = "20";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control36() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "30";
            __ctrl.Value = "30";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control37() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "40";
            __ctrl.Value = "40";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control38() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "50";
            __ctrl.Value = "50";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control39() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "60";
            __ctrl.Value = "60";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control40() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "70";
            __ctrl.Value = "70";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control41() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "80";
            __ctrl.Value = "80";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control42() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "90";
            __ctrl.Value = "90";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control43() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "100";
            __ctrl.Value = "100";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control44() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "200";
            __ctrl.Value = "200";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control45() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "300";
            __ctrl.Value = "300";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control46() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "500";
            __ctrl.Value = "500";
            return __ctrl;
        }

        private System.Web.UI.WebControls.ListItem __BuildControl__control47() {
            System.Web.UI.WebControls.ListItem __ctrl;
            __ctrl = new System.Web.UI.WebControls.ListItem();
            __ctrl.Text = "1000";
            __ctrl.Value = "1000";
            return __ctrl;
        }

        private void __BuildControl__control33(System.Web.UI.WebControls.ListItemCollection __ctrl) {
            System.Web.UI.WebControls.ListItem __ctrl1 = this.__BuildControl__control34();
            __ctrl.Add(__ctrl1);
            System.Web.UI.WebControls.ListItem __ctrl2 = this.__BuildControl__control35();
            __ctrl.Add(__ctrl2);
            System.Web.UI.WebControls.ListItem __ctrl3 = this.__BuildControl__control36();
            __ctrl.Add(__ctrl3);
            System.Web.UI.WebControls.ListItem __ctrl4 = this.__BuildControl__control37();
            __ctrl.Add(__ctrl4);
            System.Web.UI.WebControls.ListItem __ctrl5 = this.__BuildControl__control38();
            __ctrl.Add(__ctrl5);
            System.Web.UI.WebControls.ListItem __ctrl6 = this.__BuildControl__control39();
            __ctrl.Add(__ctrl6);
            System.Web.UI.WebControls.ListItem __ctrl7 = this.__BuildControl__control40();
            __ctrl.Add(__ctrl7);
            System.Web.UI.WebControls.ListItem __ctrl8 = this.__BuildControl__control41();
            __ctrl.Add(__ctrl8);
            System.Web.UI.WebControls.ListItem __ctrl9 = this.__BuildControl__control42();
            __ctrl.Add(__ctrl9);
            System.Web.UI.WebControls.ListItem __ctrl10 = this.__BuildControl__control43();
            __ctrl.Add(__ctrl10);
            System.Web.UI.WebControls.ListItem __ctrl11 = this.__BuildControl__control44();
            __ctrl.Add(__ctrl11);
            System.Web.UI.WebControls.ListItem __ctrl12 = this.__BuildControl__control45();
            __ctrl.Add(__ctrl12);
            System.Web.UI.WebControls.ListItem __ctrl13 = this.__BuildControl__control46();
            __ctrl.Add(__ctrl13);
            System.Web.UI.WebControls.ListItem __ctrl14 = this.__BuildControl__control47();
            __ctrl.Add(__ctrl14);
        }

        private System.Web.UI.WebControls.DropDownList __BuildControlcboEntriesPerPage() {
            System.Web.UI.WebControls.DropDownList __ctrl;
            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.cboEntriesPerPage = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "cboEntriesPerPage";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(80D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.AutoPostBack = true;
            __ctrl.CssClass = "Lst";
            this.__BuildControl__control33(__ctrl.Items);
            __ctrl.SelectedIndexChanged += new System.EventHandler(this.cboEntriesPerPage_SelectedIndexChanged);
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControldivEntriesPerPage() {
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.divEntriesPerPage = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("align", "right");
            __ctrl.ID = "divEntriesPerPage";
            __ctrl.Visible = false;
            System.Web.UI.WebControls.Label __ctrl1 = this.__BuildControllblEntriesPerPage();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.DropDownList __ctrl2 = this.__BuildControlcboEntriesPerPage();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderdivEntriesPerPage));
            return __ctrl;
        }

        private void __RenderdivEntriesPerPage(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(__w, 3014, 344, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 3358, 388, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 3746, 346, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"5\" height=\"1\"></td>\r\n                                                                                        <td align=\"left\" nowrap>");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("</td>\r\n                                                                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                                        <td>");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</td>\r\n                                                                                        <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4092, 346, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                                        <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                                        <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4438, 356, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 4794, 314, true);
        }

        private System.Web.UI.WebControls.Panel __BuildControlPanel2() {
            System.Web.UI.WebControls.Panel __ctrl;
            __ctrl = new System.Web.UI.WebControls.Panel();
            this.Panel2 = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "Panel2";
            __ctrl.CssClass = "GridTitle";
            __ctrl.Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("Event Log Details"));
            return __ctrl;
        }

        private void __BuildControl__control50(Telerik.WebControls.GridSelecting __ctrl) {
            __ctrl.AllowRowSelect = false;
        }

        private void __BuildControl__control51(Telerik.WebControls.GridClientEvents __ctrl) {
            __ctrl.OnGridCreated = "GridCreated";
        }

        private void __BuildControl__control49(Telerik.WebControls.GridClientSettings __ctrl) {
            this.__BuildControl__control50(__ctrl.Selecting);
            this.__BuildControl__control51(__ctrl.ClientEvents);
        }

        private void __BuildControl__control53(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                                    ***No Event Log Entries found, try a different d" +
                        "ate***\r\n                                                                                "));
        }

        private void __BuildControl__control55(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control54(Telerik.WebControls.GridExpandColumn __ctrl) {
            __ctrl.ButtonType = Telerik.WebControls.GridExpandColumnType.ImageButton;
            __ctrl.UniqueName = "ExpandColumn";
            this.__BuildControl__control55(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control57(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control56(Telerik.WebControls.GridRowIndicatorColumn __ctrl) {
            __ctrl.UniqueName = "RowIndicator";
            __ctrl.Visible = false;
            this.__BuildControl__control57(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control60(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                                            <INPUT onclic" +
                        "k=\"CheckAll();\" type=\"checkbox\">\r\n                                                                                        "));
        }

        private System.Web.UI.WebControls.CheckBox __BuildControl__control62() {
            System.Web.UI.WebControls.CheckBox __ctrl;
            __ctrl = new System.Web.UI.WebControls.CheckBox();
            __ctrl.TemplateControl = this;
            __ctrl.ApplyStyleSheetSkin(this.Page);
            __ctrl.ID = "chkEventLogSet";
            return __ctrl;
        }

        private void __BuildControl__control61(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                                            "));
            System.Web.UI.WebControls.CheckBox __ctrl1 = this.__BuildControl__control62();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                                        "));
        }

        private void __BuildControl__control63(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control64(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.CssClass = "ResizeItem";
        }

        private Telerik.WebControls.GridTemplateColumn __BuildControl__control59() {
            Telerik.WebControls.GridTemplateColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridTemplateColumn();
            __ctrl.HeaderTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control60), null);
            __ctrl.ItemTemplate = new System.Web.UI.CompiledBindableTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control61), null);
            __ctrl.Groupable = false;
            __ctrl.UniqueName = "colEventLogSet";
            this.__BuildControl__control63(__ctrl.HeaderStyle);
            this.__BuildControl__control64(__ctrl.ItemStyle);
            return __ctrl;
        }

        private void __BuildControl__control66(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control65() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventLogID";
            __ctrl.Display = false;
            __ctrl.HeaderText = "EventLogID";
            __ctrl.UniqueName = "EventLogID";
            this.__BuildControl__control66(__ctrl.HeaderStyle);
            return __ctrl;
        }

        private void __BuildControl__control68(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(50D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control67() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventCreateWhen";
            __ctrl.HeaderText = "When";
            __ctrl.UniqueName = "When";
            this.__BuildControl__control68(__ctrl.HeaderStyle);
            return __ctrl;
        }

        private void __BuildControl__control70(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(50D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control69() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventType";
            __ctrl.HeaderText = "Type";
            __ctrl.UniqueName = "Type";
            this.__BuildControl__control70(__ctrl.HeaderStyle);
            return __ctrl;
        }

        private void __BuildControl__control72(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(370D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control73(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(370D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.Wrap = true;
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control71() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventDesc";
            __ctrl.HeaderText = "Desc";
            __ctrl.UniqueName = "Desc";
            this.__BuildControl__control72(__ctrl.HeaderStyle);
            this.__BuildControl__control73(__ctrl.ItemStyle);
            return __ctrl;
        }

        private void __BuildControl__control58(Telerik.WebControls.GridColumnCollection __ctrl) {
            Telerik.WebControls.GridTemplateColumn __ctrl1 = this.__BuildControl__control59();
            __ctrl.Add(__ctrl1);
            Telerik.WebControls.GridBoundColumn __ctrl2 = this.__BuildControl__control65();
            __ctrl.Add(__ctrl2);
            Telerik.WebControls.GridBoundColumn __ctrl3 = this.__BuildControl__control67();
            __ctrl.Add(__ctrl3);
            Telerik.WebControls.GridBoundColumn __ctrl4 = this.__BuildControl__control69();
            __ctrl.Add(__ctrl4);
            Telerik.WebControls.GridBoundColumn __ctrl5 = this.__BuildControl__control71();
            __ctrl.Add(__ctrl5);
        }

        private void __BuildControl__control75(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control74(Telerik.WebControls.GridExpandColumn __ctrl) {
            __ctrl.ButtonType = Telerik.WebControls.GridExpandColumnType.ImageButton;
            __ctrl.UniqueName = "ExpandColumn";
            __ctrl.Visible = false;
            this.__BuildControl__control75(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control77(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control76(Telerik.WebControls.GridRowIndicatorColumn __ctrl) {
            __ctrl.UniqueName = "RowIndicator";
            __ctrl.Visible = false;
            this.__BuildControl__control77(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control80(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n                                                                                            *** No event details found. ***\r\n                                                                                        "));
        }

        private Telerik.WebControls.GridRelationFields __BuildControl__control82() {
            Telerik.WebControls.GridRelationFields __ctrl;
            __ctrl = new Telerik.WebControls.GridRelationFields();
            __ctrl.DetailKeyField = "EventLogID";
            __ctrl.MasterKeyField = "EventLogID";
            return __ctrl;
        }

        private void __BuildControl__control81(Telerik.WebControls.GridTableViewRelation __ctrl) {
            Telerik.WebControls.GridRelationFields __ctrl1 = this.__BuildControl__control82();
            __ctrl.Add(__ctrl1);
        }

        private void __BuildControl__control84(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control83(Telerik.WebControls.GridExpandColumn __ctrl) {
            __ctrl.ButtonType = Telerik.WebControls.GridExpandColumnType.ImageButton;
            __ctrl.UniqueName = "ExpandColumn";
            __ctrl.Visible = true;
            this.__BuildControl__control84(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control86(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private void __BuildControl__control85(Telerik.WebControls.GridRowIndicatorColumn __ctrl) {
            __ctrl.UniqueName = "RowIndicator";
            __ctrl.Visible = false;
            this.__BuildControl__control86(__ctrl.HeaderStyle);
        }

        private void __BuildControl__control89(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.Width = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control88() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventLogID";
            __ctrl.Display = false;
            __ctrl.HeaderText = "EventLogID";
            __ctrl.UniqueName = "EventLogID";
            this.__BuildControl__control89(__ctrl.HeaderStyle);
            return __ctrl;
        }

        private void __BuildControl__control91(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
        }

        private void __BuildControl__control92(System.Web.UI.WebControls.TableItemStyle __ctrl) {
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }

        private Telerik.WebControls.GridBoundColumn __BuildControl__control90() {
            Telerik.WebControls.GridBoundColumn __ctrl;
            __ctrl = new Telerik.WebControls.GridBoundColumn();
            __ctrl.DataField = "EventDetails";
            __ctrl.HeaderText = "Event Details";
            __ctrl.UniqueName = "Eventetails";
            __ctrl.ItemStyle.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            this.__BuildControl__control91(__ctrl.ItemStyle);
            this.__BuildControl__control92(__ctrl.HeaderStyle);
            return __ctrl;
        }

        private void __BuildControl__control87(Telerik.WebControls.GridColumnCollection __ctrl) {
            Telerik.WebControls.GridBoundColumn __ctrl1 = this.__BuildControl__control88();
            __ctrl.Add(__ctrl1);
            Telerik.WebControls.GridBoundColumn __ctrl2 = this.__BuildControl__control90();
            __ctrl.Add(__ctrl2);
        }

        private Telerik.WebControls.GridTableView __BuildControl__control79() {
            Telerik.WebControls.GridTableView __ctrl;
            __ctrl = new Telerik.WebControls.GridTableView();
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            __ctrl.NoRecordsTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control80));
            __ctrl.DataKeyNames = new string[] {
                    "EventLogID"};
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            ((System.Web.UI.WebControls.Style)(__ctrl.HeaderStyle)).Height = new System.Web.UI.WebControls.Unit(21D, System.Web.UI.WebControls.UnitType.Pixel);
            this.__BuildControl__control81(__ctrl.ParentTableRelation);
            this.__BuildControl__control83(__ctrl.ExpandCollapseColumn);
            this.__BuildControl__control85(__ctrl.RowIndicatorColumn);
            this.__BuildControl__control87(__ctrl.Columns);
            return __ctrl;
        }

        private void __BuildControl__control78(Telerik.WebControls.GridTableViewCollection __ctrl) {
            Telerik.WebControls.GridTableView __ctrl1 = this.__BuildControl__control79();
            __ctrl.Add(__ctrl1);
        }

        private void __BuildControl__control52(Telerik.WebControls.GridTableView __ctrl) {
            __ctrl.NoRecordsTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControl__control53));
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.DataKeyNames = new string[] {
                    "EventLogID",
                    "EventLogID"};
            ((System.Web.UI.WebControls.Style)(__ctrl.HeaderStyle)).Height = new System.Web.UI.WebControls.Unit(21D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.PagerStyle.Mode = Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
            this.__BuildControl__control54(__ctrl.ExpandCollapseColumn);
            this.__BuildControl__control74(__ctrl.ExpandCollapseColumn);
            this.__BuildControl__control56(__ctrl.RowIndicatorColumn);
            this.__BuildControl__control76(__ctrl.RowIndicatorColumn);
            this.__BuildControl__control58(__ctrl.Columns);
            this.__BuildControl__control78(__ctrl.DetailTables);
        }

        private Telerik.WebControls.RadGrid __BuildControlRadGrid1() {
            Telerik.WebControls.RadGrid __ctrl;
            __ctrl = new Telerik.WebControls.RadGrid();
            this.RadGrid1 = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "RadGrid1";
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).CssClass = "RadGrid";
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.AllowPaging = true;
            __ctrl.AutoGenerateColumns = false;
            __ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.NotSet;
            __ctrl.Title = "Event Log";
            this.__BuildControl__control49(__ctrl.ClientSettings);
            this.__BuildControl__control52(__ctrl.MasterTableView);
            __ctrl.DetailTableDataBind += new Telerik.WebControls.GridDetailTableDataBindEventHandler(this.RadGrid1_OnDetailTableDataBind);
            __ctrl.PageIndexChanged += new Telerik.WebControls.GridPageChangedEventHandler(this.RadGrid1_OnPageIndexChanged);
            return __ctrl;
        }

        private Telerik.WebControls.RadPane __BuildControlpnMain() {
            Telerik.WebControls.RadPane __ctrl;
            __ctrl = new Telerik.WebControls.RadPane();
            this.pnMain = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "pnMain";
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                        "));
            Telerik.WebControls.RadGrid __ctrl1 = this.__BuildControlRadGrid1();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n                                                                        "));
            return __ctrl;
        }

        private void __BuildControl__control48(Telerik.WebControls.RadSplitterItemsCollection __ctrl) {
            Telerik.WebControls.RadPane __ctrl1 = this.__BuildControlpnMain();
            __ctrl.Add(__ctrl1);
        }

        private Telerik.WebControls.RadSplitter __BuildControlRadSplitter1() {
            Telerik.WebControls.RadSplitter __ctrl;
            __ctrl = new Telerik.WebControls.RadSplitter();
            this.RadSplitter1 = __ctrl;
            ((System.Web.UI.Control)(__ctrl)).ApplyStyleSheetSkin(this.Page);
            ((System.Web.UI.Control)(__ctrl)).ID = "RadSplitter1";
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Height = new System.Web.UI.WebControls.Unit(1000D, System.Web.UI.WebControls.UnitType.Pixel);
            ((System.Web.UI.WebControls.WebControl)(__ctrl)).Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            __ctrl.ResizeMode = Telerik.WebControls.RadSplitterResizeMode.EndPane;
            this.__BuildControl__control48(__ctrl.Items);
            return __ctrl;
        }

        private global::ASP.app_usercontrols_ucfooter_ascx __BuildControlUcFooter1() {
            global::ASP.app_usercontrols_ucfooter_ascx __ctrl = new global::ASP.app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = __ctrl;
            __ctrl.InitializeAsUserControl(this.Page);
            __ctrl.ID = "UcFooter1";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtLastType() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtLastType = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtLastType";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtLastDt() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtLastDt = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtLastDt";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtLastMonth() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtLastMonth = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtLastMonth";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControltxtLastYear() {
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.txtLastYear = __ctrl;
            ((System.Web.UI.IAttributeAccessor)(__ctrl)).SetAttribute("type", "hidden");
            __ctrl.ID = "txtLastYear";
            return __ctrl;
        }

        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;
            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = __ctrl;
            __ctrl.ID = "form1";
            global::ASP.app_usercontrols_ucheader_ascx __ctrl1 = this.__BuildControlUcHeader1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            global::ASP.app_usercontrols_ucleftnavadmin_ascx __ctrl2 = this.__BuildControlUcLeftNavAdmin1();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.Panel __ctrl3 = this.__BuildControlPanel1();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.DropDownList __ctrl4 = this.__BuildControlcboMonth();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.DropDownList __ctrl5 = this.__BuildControlcboYear();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.Button __ctrl6 = this.__BuildControlbtnMonth();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.WebControls.Panel __ctrl7 = this.__BuildControlpnlCal();
            __parser.AddParsedSubObject(__ctrl7);
            global::ASP.app_usercontrols_ucbreadcrumb_ascx __ctrl8 = this.__BuildControlUcBreadCrumb1();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.WebControls.Panel __ctrl9 = this.__BuildControlPnlTitle();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.WebControls.Panel __ctrl10 = this.__BuildControlPnlDesc();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.WebControls.Label __ctrl11 = this.__BuildControllblMsg();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.WebControls.ValidationSummary __ctrl12 = this.__BuildControlValidationSummary1();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.WebControls.DropDownList __ctrl13 = this.__BuildControlcboTimeZone();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.WebControls.Panel __ctrl14 = this.__BuildControlpnlDelete();
            __parser.AddParsedSubObject(__ctrl14);
            System.Web.UI.HtmlControls.HtmlGenericControl __ctrl15 = this.__BuildControldivEntriesPerPage();
            __parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.WebControls.Panel __ctrl16 = this.__BuildControlPanel2();
            __parser.AddParsedSubObject(__ctrl16);
            Telerik.WebControls.RadSplitter __ctrl17 = this.__BuildControlRadSplitter1();
            __parser.AddParsedSubObject(__ctrl17);
            global::ASP.app_usercontrols_ucfooter_ascx __ctrl18 = this.__BuildControlUcFooter1();
            __parser.AddParsedSubObject(__ctrl18);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl19 = this.__BuildControltxtLastType();
            __parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl20 = this.__BuildControltxtLastDt();
            __parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl21 = this.__BuildControltxtLastMonth();
            __parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl22 = this.__BuildControltxtLastYear();
            __parser.AddParsedSubObject(__ctrl22);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return __ctrl;
        }

        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr><td colspan=3><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 5108, 313, true);
            parameterContainer.Controls[1].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 5421, 379, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 5800, 392, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=1 width=\"190\"></td></tr>                              \r\n                                                <tr>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                    <td width=\"188\">");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("</td>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                    <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=5 width=\"188\"></td>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 6192, 450, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=5></td>\r\n                                                                <td align=\"left\">");
            parameterContainer.Controls[3].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 6642, 377, true);
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("&nbsp;");
            parameterContainer.Controls[5].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 7019, 288, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                </tr>\r\n                                                <tr>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                    <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 height=5 width=\"188\"></td>\r\n                                                    <td class=\"FilterTitleBox\"><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=1></td>\r\n                                                </tr>\r\n                                                <tr><td class=\"FilterTitleBox\" colspan=3><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 7307, 324, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 7631, 343, true);
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n                                                <tr>    \r\n                                                    <td>\r\n                                                        <img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 7974, 528, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"10\" height=\"5\" /></td>\r\n                <td valign=\"top\">\r\n                    ");
            parameterContainer.Controls[7].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 8502, 352, true);
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td>");
            parameterContainer.Controls[9].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 8854, 589, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 9443, 268, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=0 width=5 height=1 />\r\n                                                        ");
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n                                                        ");
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("\r\n                                                    </td>\r\n                                                </tr>\r\n                                                <tr><td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 9711, 820, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 10531, 352, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                            <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                            <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 10883, 310, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                            <td><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 11193, 259, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                            <td>");
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("</td>\r\n                                                                            <td><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"3\" height=\"1\"></td>\r\n                                                                            <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 11452, 310, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"1\"></td>\r\n                                                                            <td colspan=5><img src=\"");
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"3\"></td>\r\n                                                                            <td class=\"Box\"><img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 11762, 320, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 12082, 594, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 12676, 582, true);
            parameterContainer.Controls[13].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 13258, 623, true);
            parameterContainer.Controls[14].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 13881, 801, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 14682, 836, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 15518, 409, true);
            __w.Write(this.imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                                                            <td width=\"560\">\r\n                                                                                ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("</td>\r\n                                                                            <td class=\"GridTitleBox\" width=1>\r\n                                                                                <img src=\"");
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 15927, 411, true);
            __w.Write(this.imagePath);
            this.WriteUTF8ResourceString(__w, 16338, 582, true);
            parameterContainer.Controls[16].RenderControl(__w);
            this.WriteUTF8ResourceString(__w, 16920, 716, true);
            parameterContainer.Controls[17].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        ");
            parameterContainer.Controls[18].RenderControl(__w);
            __w.Write("\r\n        ");
            parameterContainer.Controls[19].RenderControl(__w);
            __w.Write("\r\n        ");
            parameterContainer.Controls[20].RenderControl(__w);
            __w.Write("\r\n        ");
            parameterContainer.Controls[21].RenderControl(__w);
            __w.Write("\r\n    ");
        }

        private void __BuildControlTree(home_admin_eventlog_default_aspx __ctrl) {
            __ctrl.Theme = "ThemeDefault";
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            System.Web.UI.HtmlControls.HtmlHead __ctrl1 = this.__BuildControl__control2();
            __parser.AddParsedSubObject(__ctrl1);
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(17636, 941, true));
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl2);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</" +
                        "html>\r\n"));
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.home_admin_eventlog_default_aspx.__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.home_admin_eventlog_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        public override int GetTypeHashCode() {
            return -1294894490;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
