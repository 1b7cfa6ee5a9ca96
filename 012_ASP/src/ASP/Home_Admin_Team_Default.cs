/*
 * Defines the page class that serves "~/Home/Admin/Team/Default.aspx" and builds its whole control
 * tree in code, along with a small factory that creates instances of it. On first construction the
 * page loads a shared string resource and a list of file dependencies into static fields, and
 * every later instance reuses them. FrameworkInitialize points the page at that resource, builds
 * the tree (head, header controls, title and description panels, a hidden status label, a hidden
 * "Add New Team" panel, a paged RadGrid of teams, and a footer) and registers the dependencies. At
 * render time, __Renderform1 writes static layout HTML around the form's children by their
 * position in the form's Controls collection. The page therefore depends on the children being
 * added in exactly the order __BuildControlform1 uses.
 */
namespace ASP
{
    #region Imports.
    
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    #endregion

    /// <summary>
    /// Page handler class. It inherits its control fields (lblMsg, RadGrid1, btnNewTeam and
    /// others), event handlers and imagePath from Home_Admin_Team_Default. Its only job is to
    /// create those controls, assign them to the fields and lay them out, so the base class's code
    /// can use the controls by field.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class home_admin_team_default_aspx : global::Home_Admin_Team_Default, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true once the first instance has filled __stringResource and __fileDependencies.
        /// Because the flag is static, every instance in the application domain shares it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handle returned by ReadStringResource. Each instance passes it to
        /// SetStringResourcePointer in FrameworkInitialize, and __Renderform1 then writes slices of
        /// it with WriteUTF8ResourceString.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the twelve paths below. Each instance adds it as file dependencies in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path first, because ReadStringResource and GetWrappedFileDependencies
        /// run on this instance. The shared statics are filled only while __initialized is false,
        /// so only the first construction pays that cost.
        /// </summary>
        public home_admin_team_default_aspx() {
            string[] dependencies;
            // This path is the page's own markup file, which also appears as dependency 9, so it
            // must stay in step with where the page actually lives.
            this.AppRelativeVirtualPath = "~/Home/Admin/Team/Default.aspx";
            if ((ASP.home_admin_team_default_aspx.@__initialized == false)) {
                // Must run before FrameworkInitialize on any instance. That method passes this
                // value to SetStringResourcePointer, and rendering reads offsets up to 3798 from
                // it.
                ASP.home_admin_team_default_aspx.@__stringResource = this.ReadStringResource();
                // The array holds the page, its code file, and each of the five user controls as
                // both .ascx and .ascx.cs: 2 + 5 × 2 = 12 entries. Adding a user control to the
                // tree means adding two entries and growing the array.
                dependencies = new string[12];
                dependencies[0] = "~/App_UserControls/ucLeftNavAdmin.ascx";
                dependencies[1] = "~/App_UserControls/ucFooter.ascx.cs";
                dependencies[2] = "~/App_UserControls/ucHeaderInclude.ascx.cs";
                dependencies[3] = "~/App_UserControls/ucBreadCrumb.ascx.cs";
                dependencies[4] = "~/App_UserControls/ucHeaderInclude.ascx";
                dependencies[5] = "~/App_UserControls/ucBreadCrumb.ascx";
                dependencies[6] = "~/App_UserControls/ucHeader.ascx";
                dependencies[7] = "~/App_UserControls/ucLeftNavAdmin.ascx.cs";
                dependencies[8] = "~/App_UserControls/ucFooter.ascx";
                dependencies[9] = "~/Home/Admin/Team/Default.aspx";
                dependencies[10] = "~/App_UserControls/ucHeader.ascx.cs";
                dependencies[11] = "~/Home/Admin/Team/Default.aspx.cs";
                // Wraps the paths once so that every instance can reuse the same object.
                ASP.home_admin_team_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.home_admin_team_default_aspx.@__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is measured in seconds. So 30,000,000 allows a
            // request on this page to run for about 347 days (30,000,000 / 86,400) before it is
            // stopped.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Title element whose only child is the literal text "Untitled Page". It is added as the
        /// first child of the head built in __BuildControl__control2.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Untitled Page"));
            return @__ctrl;
        }
        
        /// <summary>
        /// The same pattern is used by all five user-control builders. Each stores the new control
        /// in its base-class field so code-behind can reach it, initializes it against this.Page so
        /// it joins the page's lifecycle, and then assigns its ID.
        /// </summary>
        private global::app_usercontrols_ucheaderinclude_ascx @__BuildControlUcHeaderInclude1() {
            global::app_usercontrols_ucheaderinclude_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheaderinclude_ascx();
            this.UcHeaderInclude1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeaderInclude1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head with two children in order: the title first, then the header-include
        /// user control, which places that control's output inside the head element.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::app_usercontrols_ucheaderinclude_ascx @__ctrl2 = this.@__BuildControlUcHeaderInclude1();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Header user control. It becomes Controls[0] of the form and renders inside the top,
        /// three-column-wide cell of the layout table.
        /// </summary>
        private global::app_usercontrols_ucheader_ascx @__BuildControlUcHeader1() {
            global::app_usercontrols_ucheader_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucheader_ascx();
            this.UcHeader1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcHeader1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Admin left navigation. It becomes form child 1 and renders in the left, top-aligned
        /// cell.
        /// </summary>
        private global::app_usercontrols_ucleftnavadmin_ascx @__BuildControlUcLeftNavAdmin1() {
            global::app_usercontrols_ucleftnavadmin_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucleftnavadmin_ascx();
            this.UcLeftNavAdmin1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcLeftNavAdmin1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Breadcrumb control. It becomes form child 2, the first thing in the right-hand content
        /// cell.
        /// </summary>
        private global::app_usercontrols_ucbreadcrumb_ascx @__BuildControlUcBreadCrumb1() {
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucbreadcrumb_ascx();
            this.UcBreadCrumb1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcBreadCrumb1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty Literal stored in lblPageTitle. A Literal applies no skin and renders only its
        /// Text, so the page title shows whatever text the base class sets here.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitle() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitle = @__ctrl;
            @__ctrl.ID = "lblPageTitle";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel styled "PnlPageTitle" that wraps lblPageTitle. It becomes form child 3.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlTitle() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlTitle = @__ctrl;
            // The theme skin is applied before CssClass and ID are set, so the explicit values
            // below take precedence over anything the skin sets for those properties.
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitle";
            @__ctrl.ID = "PnlTitle";
            global::System.Web.UI.WebControls.Literal @__ctrl1 = this.@__BuildControllblPageTitle();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Empty Literal for the page description, filled in by the base class. It is the only
        /// child of PnlDesc.
        /// </summary>
        private global::System.Web.UI.WebControls.Literal @__BuildControllblPageTitleDesc() {
            global::System.Web.UI.WebControls.Literal @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Literal();
            this.lblPageTitleDesc = @__ctrl;
            @__ctrl.ID = "lblPageTitleDesc";
            return @__ctrl;
        }
        
        /// <summary>
        /// Panel styled "PnlPageTitleDesc" around the description. It becomes form child 4.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlPnlDesc() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.PnlDesc = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.CssClass = "PnlPageTitleDesc";
            @__ctrl.ID = "PnlDesc";
            global::System.Web.UI.WebControls.Literal @__ctrl1 = this.@__BuildControllblPageTitleDesc();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Status label, hidden by default so that nothing renders until the base class makes it
        /// visible with a message. It becomes form child 5.
        /// </summary>
        private global::System.Web.UI.WebControls.Label @__BuildControllblMsg() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.lblMsg = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lblMsg";
            @__ctrl.Visible = false;
            @__ctrl.CssClass = "Status";
            return @__ctrl;
        }
        
        /// <summary>
        /// The Click handler is wired here to btnNewTeam_Click on the base page. The event fires
        /// only while the button is part of the rendered pnlNew.
        /// </summary>
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnNewTeam() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnNewTeam = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "btnNewTeam";
            @__ctrl.CssClass = "defaultbutton";
            @__ctrl.Text = "Add New Team";
            @__ctrl.Click += new global::System.EventHandler(this.btnNewTeam_Click);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden by default, and a hidden panel renders nothing, including its button. The base
        /// class must set Visible to true to offer "Add New Team". The literals around the button
        /// form a table row, so the panel's content fits into the surrounding table markup.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlNew() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlNew = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlNew";
            @__ctrl.Visible = false;
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("                                                                                               \r\n                                                <tr><td>"));
            global::System.Web.UI.WebControls.Button @__ctrl1 = this.@__BuildControlbtnNewTeam();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("</td>\r\n                                                    </tr>"));
            return @__ctrl;
        }
        
        /// <summary>
        /// "Your Teams" caption bar. Its 560 px width matches the grid and the 560-wide cell the
        /// render method writes around it. It becomes form child 7.
        /// </summary>
        private global::System.Web.UI.WebControls.Panel @__BuildControlpnlGrid2Title() {
            global::System.Web.UI.WebControls.Panel @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Panel();
            this.pnlGrid2Title = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "pnlGrid2Title";
            @__ctrl.CssClass = "GridTitle";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("Your Teams"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Turns off client-side row selection in the grid.
        /// </summary>
        private void @__BuildControl__control5(global::Telerik.WebControls.GridSelecting @__ctrl) {
            @__ctrl.AllowRowSelect = false;
        }
        
        /// <summary>
        /// Client settings touch only the Selecting group.
        /// </summary>
        private void @__BuildControl__control4(global::Telerik.WebControls.GridClientSettings @__ctrl) {
            this.@__BuildControl__control5(@__ctrl.Selecting);
        }
        
        /// <summary>
        /// Template body for the grid's NoRecordsTemplate, used when the bound data has no rows. It
        /// adds one literal, "No Teams found.", to the container it is given.
        /// </summary>
        private void @__BuildControl__control7(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("No Teams found."));
        }
        
        /// <summary>
        /// A 0 px header width for the hidden TeamID column.
        /// </summary>
        private void @__BuildControl__control10(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(0D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Binds "TeamID" but sets Display to false. The value is still part of each grid row while
        /// the column stays out of view.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control9() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "TeamID";
            @__ctrl.Display = false;
            @__ctrl.HeaderText = "TeamID";
            @__ctrl.UniqueName = "TeamID";
            this.@__BuildControl__control10(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// The team-name header takes 20% of the table width. For example, 20% of the 560 px grid
        /// is 112 px.
        /// </summary>
        private void @__BuildControl__control12(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control11() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            // Binds the "TeamNm" field of each data item. The data source must expose a field with
            // this exact name.
            @__ctrl.DataField = "TeamNm";
            @__ctrl.HeaderText = "Team Name";
            @__ctrl.UniqueName = "TeamNm";
            this.@__BuildControl__control12(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// The description header takes 55%, or 308 px of 560.
        /// </summary>
        private void @__BuildControl__control14(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(55D, System.Web.UI.WebControls.UnitType.Percentage);
        }
        
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control13() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "TeamDesc";
            @__ctrl.HeaderText = "Description";
            @__ctrl.UniqueName = "TeamDesc";
            this.@__BuildControl__control14(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        private void @__BuildControl__control16(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// Role column with a fixed 60 px header. Together with the 20% and 55% columns and the 60
        /// px Actions column, it shares the 560 px grid width.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control15() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "RoleNm";
            @__ctrl.HeaderText = "Your Role";
            @__ctrl.UniqueName = "RoleNm";
            this.@__BuildControl__control16(@__ctrl.HeaderStyle);
            return @__ctrl;
        }
        
        private void @__BuildControl__control18(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(60D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        private void @__BuildControl__control19(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
        }
        
        /// <summary>
        /// Binds an "Actions" data field, so the data source must supply that field. Both the
        /// header and the cells are centred, and the header is fixed at 60 px.
        /// </summary>
        private global::Telerik.WebControls.GridBoundColumn @__BuildControl__control17() {
            global::Telerik.WebControls.GridBoundColumn @__ctrl;
            @__ctrl = new global::Telerik.WebControls.GridBoundColumn();
            @__ctrl.DataField = "Actions";
            @__ctrl.HeaderText = "Actions";
            @__ctrl.UniqueName = "Actions";
            this.@__BuildControl__control18(@__ctrl.HeaderStyle);
            this.@__BuildControl__control19(@__ctrl.ItemStyle);
            return @__ctrl;
        }
        
        /// <summary>
        /// Columns are added in this order, so the grid shows TeamID (hidden), Team Name,
        /// Description, Your Role and Actions from left to right.
        /// </summary>
        private void @__BuildControl__control8(global::Telerik.WebControls.GridColumnCollection @__ctrl) {
            global::Telerik.WebControls.GridBoundColumn @__ctrl1 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl1);
            global::Telerik.WebControls.GridBoundColumn @__ctrl2 = this.@__BuildControl__control11();
            @__ctrl.Add(@__ctrl2);
            global::Telerik.WebControls.GridBoundColumn @__ctrl3 = this.@__BuildControl__control13();
            @__ctrl.Add(@__ctrl3);
            global::Telerik.WebControls.GridBoundColumn @__ctrl4 = this.@__BuildControl__control15();
            @__ctrl.Add(@__ctrl4);
            global::Telerik.WebControls.GridBoundColumn @__ctrl5 = this.@__BuildControl__control17();
            @__ctrl.Add(@__ctrl5);
        }
        
        private void @__BuildControl__control21(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(19D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// The expand/collapse column is an image button with a 19 px header, but it is hidden.
        /// </summary>
        private void @__BuildControl__control20(global::Telerik.WebControls.GridExpandColumn @__ctrl) {
            @__ctrl.ButtonType = global::Telerik.WebControls.GridExpandColumnType.ImageButton;
            @__ctrl.UniqueName = "ExpandColumn";
            @__ctrl.Visible = false;
            this.@__BuildControl__control21(@__ctrl.HeaderStyle);
        }
        
        private void @__BuildControl__control23(global::System.Web.UI.WebControls.TableItemStyle @__ctrl) {
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(20D, System.Web.UI.WebControls.UnitType.Pixel);
        }
        
        /// <summary>
        /// The row indicator column is hidden, with a 20 px header width.
        /// </summary>
        private void @__BuildControl__control22(global::Telerik.WebControls.GridRowIndicatorColumn @__ctrl) {
            @__ctrl.UniqueName = "RowIndicator";
            @__ctrl.Visible = false;
            this.@__BuildControl__control23(@__ctrl.HeaderStyle);
        }
        
        /// <summary>
        /// Configures the master table: a no-records template, a 560 px width, no sorting, a 21 px
        /// header row and a next/previous plus numeric pager. It then fills the column list and
        /// sets up the two hidden helper columns.
        /// </summary>
        private void @__BuildControl__control6(global::Telerik.WebControls.GridTableView @__ctrl) {
            @__ctrl.NoRecordsTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control7));
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.AllowSorting = false;
            @__ctrl.HeaderStyle.Height = new System.Web.UI.WebControls.Unit(21D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.PagerStyle.Mode = global::Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
            this.@__BuildControl__control8(@__ctrl.Columns);
            this.@__BuildControl__control20(@__ctrl.ExpandCollapseColumn);
            this.@__BuildControl__control22(@__ctrl.RowIndicatorColumn);
        }
        
        /// <summary>
        /// Team grid, stored in RadGrid1 and added as form child 8. AutoGenerateColumns is false,
        /// so only the five columns built in __BuildControl__control8 appear, whatever fields the
        /// data source has.
        /// </summary>
        private global::Telerik.WebControls.RadGrid @__BuildControlRadGrid1() {
            global::Telerik.WebControls.RadGrid @__ctrl;
            @__ctrl = new global::Telerik.WebControls.RadGrid();
            this.RadGrid1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "RadGrid1";
            @__ctrl.CssClass = "RadGrid";
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(560D, System.Web.UI.WebControls.UnitType.Pixel);
            // Paging is on. Every change of page raises PageIndexChanged, which is wired below.
            @__ctrl.AllowPaging = true;
            @__ctrl.AutoGenerateColumns = false;
            @__ctrl.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.NotSet;
            this.@__BuildControl__control4(@__ctrl.ClientSettings);
            this.@__BuildControl__control6(@__ctrl.MasterTableView);
            // RadGrid1_OnPageIndexChanged on the base page handles page moves. It has to set the
            // new page index and rebind the grid.
            @__ctrl.PageIndexChanged += new Telerik.WebControls.GridPageChangedEventHandler(this.RadGrid1_OnPageIndexChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Footer user control. It becomes form child 9, the last child, and renders just before
        /// the closing layout table tags.
        /// </summary>
        private global::app_usercontrols_ucfooter_ascx @__BuildControlUcFooter1() {
            global::app_usercontrols_ucfooter_ascx @__ctrl;
            @__ctrl = new global::app_usercontrols_ucfooter_ascx();
            this.UcFooter1 = @__ctrl;
            @__ctrl.InitializeAsUserControl(this.Page);
            @__ctrl.ID = "UcFooter1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the ten form children in a fixed order that fixes their indexes, 0 through 9, in
        /// Controls. __Renderform1 writes each child by that index, so inserting, removing or
        /// reordering a child here shifts every later index and puts markup in the wrong places.
        /// </summary>
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::app_usercontrols_ucheader_ascx @__ctrl1 = this.@__BuildControlUcHeader1();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::app_usercontrols_ucleftnavadmin_ascx @__ctrl2 = this.@__BuildControlUcLeftNavAdmin1();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::app_usercontrols_ucbreadcrumb_ascx @__ctrl3 = this.@__BuildControlUcBreadCrumb1();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.WebControls.Panel @__ctrl4 = this.@__BuildControlPnlTitle();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.WebControls.Panel @__ctrl5 = this.@__BuildControlPnlDesc();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.WebControls.Label @__ctrl6 = this.@__BuildControllblMsg();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.WebControls.Panel @__ctrl7 = this.@__BuildControlpnlNew();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.WebControls.Panel @__ctrl8 = this.@__BuildControlpnlGrid2Title();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::Telerik.WebControls.RadGrid @__ctrl9 = this.@__BuildControlRadGrid1();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::app_usercontrols_ucfooter_ascx @__ctrl10 = this.@__BuildControlUcFooter1();
            @__parser.AddParsedSubObject(@__ctrl10);
            // With a render delegate set, the form writes its children through __Renderform1
            // instead of one after another, which lets the static layout HTML go between them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's layout table. Literal HTML, imagePath-based spacer images and resource
        /// slices are interleaved with RenderControl calls on parameterContainer.Controls[0]
        /// through [9]. Each child is rendered exactly once and in index order.
        /// </summary>
        private void @__Renderform1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=760>\r\n            <tr>\r\n                <td colspan=\"3\">\r\n                    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n                </td>\r\n            </tr>\r\n            <tr><td colspan=3><img src=\"");
            // imagePath comes from the base page and is written just before "spacer.gif". It must
            // end with a path separator, or the image URL runs together.
            __w.Write(imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\" height=\"10\" /></td></tr>\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("</td>\r\n                <td>\r\n                    <img src=\"");
            __w.Write(imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"10\" height=\"5\" /></td>\r\n                <td>\r\n                    ");
            parameterContainer.Controls[2].RenderControl(__w);
            // Writes bytes 0 to 352 of the string resource. The next slice starts where this one
            // ends: 0 + 352 = 352.
            this.WriteUTF8ResourceString(__w, 0, 352, true);
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                    <tr>\r\n                                        <td>");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("</td>\r\n                                    </tr>\r\n                                </table>\r\n                            </td>\r\n                        </tr>\r\n                        <tr><td style=\"height: 15px\"><img src=\"");
            __w.Write(imagePath);
            // Slice from 352, of length 463, ends at 815, which is where the next slice begins.
            this.WriteUTF8ResourceString(__w, 352, 463, true);
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n                                                </td></tr>\r\n                                                ");
            parameterContainer.Controls[6].RenderControl(__w);
            // Slice 815 to 1702 (815 + 887). The next slice starts at 1702.
            this.WriteUTF8ResourceString(__w, 815, 887, true);
            __w.Write(imagePath);
            // Slice 1702 to 2111 (1702 + 409). Then imagePath and the spacer cell to the left of
            // the grid title.
            this.WriteUTF8ResourceString(__w, 1702, 409, true);
            __w.Write(imagePath);
            __w.Write("spacer.gif\" border=\"0\" width=\"1\"></td>\r\n                                                                            <td width=\"560\">\r\n                                                                                ");
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("</td>\r\n                                                                            <td class=\"GridTitleBox\" width=1>\r\n                                                                                <img src=\"");
            __w.Write(imagePath);
            // Slice 2111 to 2522 (2111 + 411).
            this.WriteUTF8ResourceString(__w, 2111, 411, true);
            __w.Write(imagePath);
            // Slice 2522 to 3082 (2522 + 560). It ends just before the grid is rendered.
            this.WriteUTF8ResourceString(__w, 2522, 560, true);
            parameterContainer.Controls[8].RenderControl(__w);
            // The last slice, 3082 to 3798 (3082 + 716). It comes after the grid and before the
            // footer, so the string resource must be at least 3798 bytes long.
            this.WriteUTF8ResourceString(__w, 3082, 716, true);
            parameterContainer.Controls[9].RenderControl(__w);
            // Closes the layout table that the first write opened.
            __w.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }
        
        /// <summary>
        /// Sets the theme, runs InitializeCulture, then adds the page's top-level children in
        /// order: doctype literal, head, body/div literal, form, and closing literal.
        /// </summary>
        private void @__BuildControlTree(home_admin_team_default_aspx @__ctrl) {
            // Page.Theme can be set only up to PreInit. Setting it here, during
            // FrameworkInitialize, is early enough that ApplyStyleSheetSkin in the builders below
            // can find "ThemeDefault".
            @__ctrl.Theme = "ThemeDefault";
            // Called before any control is built, so culture set by this method is in effect while
            // the controls are created.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\" >\r\n"));
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n<body>\r\n<div class=\"mainPage\">\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</div>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The order matters. The base runs first, the resource pointer has to exist before any
        /// render writes slices, the tree is built, and then dependencies are added. The statics
        /// read here were filled in the constructor.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared resource from offset 0. The
            // WriteUTF8ResourceString offsets are counted from that point.
            this.SetStringResourcePointer(ASP.home_admin_team_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Registers the twelve paths gathered in the constructor as file dependencies of this
            // page.
            this.AddWrappedFileDependencies(ASP.home_admin_team_default_aspx.@__fileDependencies);
            // HttpRequest.ValidateInput turns on validation of the request collections, so they
            // are checked when they are next read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns the same constant for every instance and request, so the page type always
        /// reports one stable hash.
        /// </summary>
        public override int GetTypeHashCode() {
            return 1840541264;
        }
        
        /// <summary>
        /// Delegates unchanged to the base handler, which runs the page lifecycle that calls
        /// FrameworkInitialize and, later, rendering.
        /// </summary>
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    
    
    /// <summary>
    /// Holds one static method that creates a new home_admin_team_default_aspx. Each call runs that
    /// class's constructor, and so its one-time static setup.
    /// </summary>
    internal class @FastObjectFactory_app_web_default_aspx_78da43a2 {
        
        /// <summary>
        /// The private constructor means no instance of this holder can be made from outside. Its
        /// static method is used without an instance.
        /// </summary>
        private @FastObjectFactory_app_web_default_aspx_78da43a2() {
        }
        
        /// <summary>
        /// Returns a new page instance typed as object. Nothing is cached, so every call yields a
        /// separate page.
        /// </summary>
        private static object @Create_ASP_home_admin_team_default_aspx() {
            return new ASP.home_admin_team_default_aspx();
        }
    }
}
