/*
 * Code-behind for an admin page that lists event log entries for a chosen day or month in a
 * Telerik RadGrid, shows per-entry details in nested tables, and deletes checked entries. Each
 * event handler except the empty calendar view-change handler runs the same access gate before
 * doing any work: a session check, a non-zero user id, IP, domain and page-view-right 503 checks,
 * and a user AppBinNum of 14. A failure ends the handler quietly. Four hidden inputs (txtLastDt,
 * txtLastMonth, txtLastYear, txtLastType) carry the current selection across postbacks. LoadData
 * reads those inputs, copies them into SecureApp, queries the event log in the session's time
 * zone, and rebuilds the grid's columns and detail tables in code. RadGrid1_OnDetailTableDataBind
 * fetches an entry's detail rows only when that entry is expanded.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

	///<summary>
	///Partial Class for default
	///</summary>
	public partial class Home_Admin_EventLog_Default :  SiteBasePage 
    {        	
		///<summary>
		/// Page_Load
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Page_Load binds data only on the first request. Postbacks depend on the hidden
            // inputs and view state to keep the selection.
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;

            try
            {
                // The first step of the gate. A UserID of 0 stops the handler, and so does a true
                // result from the IP, domain or view-rights checks. No message is shown in either
                // case.
                SecureApp.CheckSecureAppAccess(this);
                if (SecureApp.UserID == 0)
                {
                    return;
                }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503,0))
                {
                    return;
                }

                // The user record is loaded again on every request. Only AppBinNum 14 passes, and
                // any other value returns without output.
                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }

                if (!IsPostBack)
                {

                    // When SecureApp.EventFromPage holds data, the page restores the date and type
                    // saved by an earlier LoadData call. A "Detail" origin uses today's date
                    // instead of the saved date.
                    if (utility.HaveData(SecureApp.EventFromPage))
                    {
                        if (SecureApp.EventFromPage == "Detail")
                        {
                            txtLastDt.Value = DateTime.Now.ToString("MM/dd/yyyy");
                        }
                        else
                        {
                            txtLastDt.Value = SecureApp.EventDateSelected.ToString("MM/dd/yyyy");
                        }


                        // txtLastDt is in MM/dd/yyyy form here, so characters 6 to 9 are the year
                        // and characters 0 to 1 are the month. The month keeps its leading zero,
                        // as in "03".
                        txtLastYear.Value = txtLastDt.Value.Substring(6, 4);
                        // The leading zero is removed by ConvertToInteger before the month is
                        // selected in cboMonth, because that list's values are "1" to "12" with no
                        // padding.
                        txtLastMonth.Value = txtLastDt.Value.Substring(0, 2);
                        txtLastType.Value = SecureApp.EventTypeSelected;

                        // get the month day and year                        
                        cboMonth.SelectedValue = utility.ConvertToInteger(txtLastMonth.Value).ToString();
                        // cboYear only offers 2006 to 2020. A stored year outside that range makes
                        // the DropDownList throw, and the catch below passes the exception to
                        // utility.ErrHandle.
                        cboYear.SelectedValue = txtLastYear.Value;
                        pnlCal.Visible = false;
                        pnlDelete.Visible = false;
                        // VisibleDate and SelectedDate both take the stored date, so the calendar
                        // opens on the month of the restored selection.
                        RadCalendar1.VisibleDate = SecureApp.EventDateSelected;

                        RadCalendar1.SelectedDate = SecureApp.EventDateSelected;
                        this.LoadData();
                    }
                    else
                    {
                        // With no stored origin, the page starts on the current month. The
                        // calendar and both month and year lists are set to today.
                        RadCalendar1.VisibleDate = System.DateTime.Now;

                        RadCalendar1.SelectedDate = System.DateTime.Now;
                        cboMonth.SelectedValue = System.DateTime.Now.Month.ToString();
                        cboYear.SelectedValue = System.DateTime.Now.Year.ToString();
                        pnlCal.Visible = false;
                        pnlDelete.Visible = false;

                        txtLastYear.Value = cboYear.SelectedValue;
                        txtLastMonth.Value = cboMonth.SelectedValue;
                        // The query date becomes the first of the current month, built as month +
                        // "/01/" + year. For July this gives "7/01/" followed by the year, with
                        // the month unpadded. LoadData parses it through
                        // utility.ConvertToDateTime.
                        txtLastDt.Value = txtLastMonth.Value + "/01/" + txtLastYear.Value;
                        this.LoadData();
                    }

                    // The time zone list is bound once, on the first request. Its selection is set
                    // from the session's time zone id, which cboTimeZone_OnSelectedIndexChanged
                    // later updates.
                    cboTimeZone.DataSource = busGeneral.GetTimeZoneName();
                    cboTimeZone.DataTextField = "TimeDescription";
                    cboTimeZone.DataValueField = "TimeZoneID";
                    cboTimeZone.DataBind();
                    cboTimeZone.SelectedValue = UserSession.LoggedInUserTimeZoneID.ToString();
                }
            }
            catch (Exception err)
            {
                // Any exception in the gate or the setup goes to utility.ErrHandle, tagged with
                // the handler's name.
                utility.ErrHandle(err, "Page_Load");
            }}

		///<summary>
		///btnMonth_OnClick
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void btnMonth_OnClick(object sender, System.EventArgs e)
        {

            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;
            int iCount;
            string sMonth;
            string sYear;
            string sDate;


            try
            {
                // Postback handlers use CheckSecureApp() rather than CheckSecureAppAccess(this),
                // then apply the same UserID, IP, domain, rights and AppBinNum checks.
                SecureApp.CheckSecureApp();
                if (SecureApp.UserID == 0)
                {
                    return;
                }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503, 0))
                {
                    return;
                }

                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }
            
            // A month search shows the delete panel with BtnDelete disabled and hides the
            // page-size picker. It also hides the calendar panel.
            pnlCal.Visible = false;
            RadGrid1.Visible = true;
            BtnDelete.Enabled = false;
            lblEntriesPerPage.Visible = false;
            cboEntriesPerPage.Visible = false;
            pnlDelete.Visible = true;
            // This clears every enabled row checkbox on the current grid page, so ticks from the
            // previous data set are not applied to the newly loaded rows.
            for (iCount = 0; iCount < RadGrid1.MasterTableView.Items.Count; iCount++)
            {
                var item = (RadGrid1.MasterTableView.Items[iCount]);
                var checkbox = item.FindControl("chkEventLogSet") as CheckBox;
                if (checkbox != null && checkbox.Enabled)
                {
                    checkbox.Checked = false;
                }

            }          


            // The query date starts as January 1 of the chosen year ("01/1/" + year).
            // utility.AddMonths then applies the chosen month number to it, and the resulting
            // string becomes txtLastDt for LoadData.
            sDate = "01/1/" + cboYear.SelectedValue;
            sDate = utility.AddMonths(utility.ConvertToDateTime(sDate), utility.ConvertToInteger(cboMonth.SelectedValue));
            sMonth = cboMonth.SelectedValue.ToString();
            sYear = cboYear.SelectedValue.ToString();
            

            txtLastMonth.Value = sMonth;
            txtLastYear.Value = sYear;
            txtLastDt.Value = sDate;
            // Setting the origin to "Default" means a later first-time load restores this
            // selection instead of today. LoadData sets the same value again.
            SecureApp.EventFromPage = "Default";
            this.LoadData();
            }

            catch (Exception err)
            {
                utility.ErrHandle(err, "btnMonth_OnClick");
            }
        }

		///<summary>
		///RadCalendar1_OnSelectionChanged
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void RadCalendar1_OnSelectionChanged(object sender, Telerik.WebControls.Base.Calendar.Events.SelectedDatesEventArgs e)
        {
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;
            int iCount;
            string sYear;
            string sMonth;

            try
            {
                SecureApp.CheckSecureApp();
                    if (SecureApp.UserID == 0)
                    {
                        return;
                    }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503, 0))
                {
                    return;
                }

                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }

                // A calendar pick resets the same controls as a month search, with BtnDelete
                // disabled and the page-size picker hidden.
                BtnDelete.Enabled = false;
                lblEntriesPerPage.Visible = false;
                cboEntriesPerPage.Visible = false;
                pnlDelete.Visible = true;
                pnlCal.Visible = false;                

                for (iCount = 0; iCount < RadGrid1.MasterTableView.Items.Count; iCount++)
                {
                    var item = (RadGrid1.MasterTableView.Items[iCount]);
                    var checkbox = item.FindControl("chkEventLogSet") as CheckBox;
                    if (checkbox != null && checkbox.Enabled)
                    {
                        checkbox.Checked = false;
                    }

                }


                // The grid returns to page 0 because a new date produces a different row set.
                // Keeping the old page index could point past the end.
                RadGrid1.CurrentPageIndex = 0;

                // Year and month come from the picked date without padding, as in "7", so they
                // match the cboMonth and cboYear item values directly.
                sYear = RadCalendar1.SelectedDate.Year.ToString();
                sMonth = RadCalendar1.SelectedDate.Month.ToString();


                cboMonth.SelectedValue = sMonth.ToString();
                cboYear.SelectedValue = sYear;


                txtLastMonth.Value = sMonth;
                txtLastYear.Value = sYear;
                // Unlike a month search, a calendar pick stores the exact day in MM/dd/yyyy.
                // LoadData then queries that single date.
                txtLastDt.Value = RadCalendar1.SelectedDate.ToString("MM/dd/yyyy");

                SecureApp.EventFromPage = "Default";
                this.LoadData();
            }

            catch (Exception err)
            {
                utility.ErrHandle(err, "RadCalendar1_OnSelectionChanged");
            }
        }

		///<summary>
		///RadCalendar1_OnDefaultViewChanged
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void RadCalendar1_OnDefaultViewChanged(object sender, Telerik.WebControls.Base.Calendar.Events.DefaultViewChangedEventArgs e)
        {
        }

		///<summary>
		///LoadData
		///</summary>
        private void LoadData()
        {
            // LoadData is the shared refresh path for every handler. It saves the selection into
            // SecureApp, runs the query, and replaces the markup-declared grid hierarchy with one
            // built in code. busEventLog is closed in finally whether the call succeeds or fails.
            BusAdminEventLog busEventLog = new BusAdminEventLog();
            DataSet ds = null;
            SecureApp.EventFromPage = "Default";
            try
            {
                RadGrid1.Visible = true;
                btnMonth.Visible = true;
                pnlCal.Visible = false;
                // These saved values are what Page_Load restores on a later first visit when
                // EventFromPage has data.
                SecureApp.EventDateSelected = utility.ConvertToDateTime(txtLastDt.Value);
                SecureApp.EventTypeSelected = this.txtLastType.Value;

                // The query takes the date from txtLastDt, the type from txtLastType, and the
                // session time zone id cast to int.
                ds =  busEventLog.GetEventLogByDateAndType(utility.ConvertToDateTime(txtLastDt.Value),txtLastType.Value, (int)UserSession.LoggedInUserTimeZoneID);

                RadGrid1.Width = new System.Web.UI.WebControls.Unit(560);

                // Clearing the columns and detail tables first stops repeated LoadData calls from
                // stacking duplicate columns or nested views on top of earlier ones.
                RadGrid1.Columns.Clear();
                RadGrid1.MasterTableView.DetailTables.Clear();

                RadGrid1.DataSource = null;


                RadGrid1.DataSource = ds;
                RadGrid1.MasterTableView.DataMember = "tblEventLog";
                // This relation links tblEventLog.EventLogID to itself under the name "Events", so
                // each row relates to itself. The third-level view below uses "Events" as its
                // DataMember.
                DataRelation relation = new DataRelation("Events", ds.Tables["tblEventLog"].Columns["EventLogID"], ds.Tables["tblEventLog"].Columns["EventLogID"]);
                ds.Relations.Add(relation);
                // The second level is bound to tblEventLog with its header hidden. It links to the
                // master on EventLogID.
                GridTableView tableview1 = new GridTableView(RadGrid1);
                tableview1.Width = new System.Web.UI.WebControls.Unit(560);
                tableview1.DataMember = "tblEventLog";
                tableview1.DataKeyNames = new string[] { "EventLogID" };
                tableview1.Width = Unit.Percentage(100);
                tableview1.HeaderStyle.Height = Unit.Pixel(21);
                tableview1.ShowHeader = false;
                GridRelationFields relationFields = new GridRelationFields();
                relationFields.DetailKeyField = "EventLogID";
                relationFields.MasterKeyField = "EventLogID";
                tableview1.ParentTableRelation.Add(relationFields);

                RadGrid1.MasterTableView.DetailTables.Add(tableview1);

                // The third level reads the "Events" relation. When it has no rows, its no-records
                // template shows the "No Event Log Entries found" text.
                GridTableView tableview = new GridTableView(RadGrid1);
                tableview.Width = new System.Web.UI.WebControls.Unit(560);
                tableview.DataMember = "Events";
                tableview.DataKeyNames = new string[] { "EventLogID", "EventLogID" };
                tableview.HeaderStyle.Height = Unit.Pixel(21);
                tableview.NoRecordsTemplate = new CompiledTemplateBuilder(delegate(Control ctrl) 
                {

                    LiteralControl literal = new LiteralControl();
                    literal.Text = @"
                                                                                    ***No Event Log Entries found, try a different date***
                                                                                ";
                    ctrl.Controls.Add(literal);

                });

                tableview.PagerStyle.Mode = GridPagerMode.NextPrevAndNumeric;

                //Append the detail table
                tableview1.DetailTables.Add(tableview);

                // The expand button and row indicator are hidden at this level, so the nesting
                // stops here visually.
                tableview.ExpandCollapseColumn.ButtonType = GridExpandColumnType.ImageButton;
                tableview.ExpandCollapseColumn.UniqueName = "ExpandColumn";
                tableview.ExpandCollapseColumn.Visible = false;
                tableview.ExpandCollapseColumn.HeaderStyle.Width = Unit.Pixel(19);
                tableview.RowIndicatorColumn.UniqueName = "RowIndicator";
                tableview.RowIndicatorColumn.Visible = false;
                tableview.RowIndicatorColumn.HeaderStyle.Width = Unit.Pixel(20);

                // This is a hidden key column. Its UniqueName is "MessageID", not "EventLogID", so
                // code looking it up by unique name must use "MessageID".
                GridBoundColumn expandColumn = new GridBoundColumn();
                expandColumn.DataField = "EventLogID";
                expandColumn.HeaderText = "EventLogID";
                expandColumn.Display = false;
                expandColumn.UniqueName = "MessageID";
                expandColumn.HeaderStyle.Width = Unit.Pixel(0);
                tableview.Columns.Add(expandColumn);

                GridBoundColumn bColumn = new GridBoundColumn();
                bColumn.DataField = "EventCreateWhen";
                bColumn.HeaderText = "When";
                bColumn.UniqueName = "When";
                bColumn.HeaderStyle.Width = Unit.Pixel(50);
                tableview.Columns.Add(bColumn);

                GridBoundColumn bColumn1 = new GridBoundColumn();
                bColumn1.DataField = "EventType";
                bColumn1.HeaderText = "Type";
                bColumn1.UniqueName = "Type";
                bColumn1.HeaderStyle.Width = Unit.Pixel(50);
                tableview.Columns.Add(bColumn1);

                GridBoundColumn bColumn2 = new GridBoundColumn();
                bColumn2.DataField = "EventDesc";
                bColumn2.HeaderText = "Desc";
                bColumn2.UniqueName = "Desc";
                bColumn2.HeaderStyle.Width = Unit.Pixel(370);
                bColumn2.ItemStyle.Width = Unit.Pixel(370);
                bColumn2.ItemStyle.Wrap = true;
                tableview.Columns.Add(bColumn2);

                // tableview1 loses any columns and is bound immediately, before the master grid
                // binds.
                tableview1.Columns.Clear();

                tableview1.DataBind();

                // The master gets two columns: an image-button expand column and the checkbox
                // template column. These replace whatever columns the markup declared.
                RadGrid1.Columns.Clear();
                GridExpandColumn expCol = new GridExpandColumn();
                expCol.ButtonType = GridExpandColumnType.ImageButton;
                expCol.UniqueName = "ExpandColumn";

                expCol.HeaderStyle.Width = Unit.Pixel(19);
                RadGrid1.Columns.Add(expCol);


                GridTemplateColumn checkboxColumn = new GridTemplateColumn();
                checkboxColumn.UniqueName = "colEventLogSet";
                checkboxColumn.Groupable = false;
                checkboxColumn.HeaderStyle.Width = Unit.Pixel(20);
                checkboxColumn.ItemStyle.CssClass = "ResizeItem";
                // The header template emits a raw HTML checkbox whose click calls the client-side
                // CheckAll() function.
                checkboxColumn.HeaderTemplate = new CompiledBindableTemplateBuilder(delegate(Control control)
                {
                                       LiteralControl literal = new LiteralControl();
                                       literal.Text = @"
                                                                                            <INPUT onclick=""CheckAll();"" type=""checkbox"">
                                                                                        ";
                                       control.Controls.Add(literal);
                                       }, null);
                // Each row gets a CheckBox with ID "chkEventLogSet". btnMonth, the calendar
                // handler and BtnDelete all find it by that ID, so renaming it breaks clearing and
                // deleting.
                checkboxColumn.ItemTemplate = new CompiledBindableTemplateBuilder(delegate(Control control)
                                    {
                                        LiteralControl literal = new LiteralControl();

                                        CheckBox cBox = new CheckBox();
                                        cBox.TemplateControl = this;
                                       literal.Text = @"
                                                                                            ";
                                       control.Controls.Add(literal);
                                       control.Controls.Add(cBox);
                                       cBox.ID = "chkEventLogSet";
                                       literal = new LiteralControl();
                                       literal.Text = @"
                                                                                        ";
                                       control.Controls.Add(literal);
                                   }, null);
              
                RadGrid1.Columns.Add(checkboxColumn);
                RadGrid1.PagerStyle.Mode = Telerik.WebControls.GridPagerMode.NextPrevAndNumeric;
                RadGrid1.AutoGenerateColumns = false;

                // The month filter controls are re-enabled after a successful load.
                btnMonth.Enabled = true;
                cboMonth.Enabled = true;
                cboYear.Enabled = true;
            }

            catch (Exception err)
            {
                // Load errors are reported under the tag "PopulateList".
                utility.ErrHandle(err, "PopulateList");
            }
            finally
            {
                busEventLog.Close();
            }}

		///<summary>
		///cboTimeZone_OnSelectedIndexChanged
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void cboTimeZone_OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;

            try
            {
                SecureApp.CheckSecureApp();
                    if (SecureApp.UserID == 0)
                    {
                        return;
                    }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503, 0))
                {
                    return;
                }

                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }
                // The chosen time zone is stored in the session. LoadData passes it to the query,
                // and Page_Load and BtnDelete use it to reselect the list.
                UserSession.LoggedInUserTimeZoneID = utility.ConvertToInteger(this.cboTimeZone.SelectedValue);

                // The grid is hidden and shown again within the same request, so its net state is
                // visible. This handler also shows the page-size controls, which the date handlers
                // hide.
                RadGrid1.DataSource = null;
                RadGrid1.Columns.Clear();
                RadGrid1.Visible = false;

                RadGrid1.Visible = true;
                lblEntriesPerPage.Visible = true;
                cboEntriesPerPage.Visible = true;
                pnlCal.Visible = false;

                pnlDelete.Visible = true;
                SecureApp.EventFromPage = "Default";
                this.LoadData();
            }

            catch (Exception err)
            {
                utility.ErrHandle(err, "cboTimeZone_OnSelectedIndexChanged");
            }
        }

		///<summary>
		///BtnDelete_OnClick
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void BtnDelete_OnClick(object sender, System.EventArgs e)
        {
            BusAdminEventLog busEventLog = new BusAdminEventLog();
            string sEventLogIDs = "";
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;
            int iCount;

            try
            {
                SecureApp.CheckSecureApp();
                    if (SecureApp.UserID == 0)
                    {
                        return;
                    }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503, 0))
                {
                    return;
                }

                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }

                // Deleting needs more than page access: only SecLevel 1 may delete. Any other
                // level gets a visible message and nothing is deleted.
                if (secUser.SecLevel != 1)
                {
                    lblMsg.Visible = true;
                    lblMsg.Text = "You do not have access to perform this function";
                    return;
                }

                // This collects the EventLogID of every checked, enabled row on the current page,
                // reading DataKeyValues at the same index as the row. For example, ticking rows
                // with ids 5 and 9 gives "5,9," with a trailing comma.
                for (iCount = 0; iCount < RadGrid1.MasterTableView.Items.Count; iCount++)
                {
                    var item = (RadGrid1.MasterTableView.Items[iCount]);
                    var checkbox = item.FindControl("chkEventLogSet") as CheckBox;
                    if (checkbox != null && checkbox.Enabled)
                    {
                        if (checkbox.Checked)
                        {
                            sEventLogIDs += RadGrid1.MasterTableView.DataKeyValues[iCount]["EventLogID"].ToString() + ",";
                        }
                    }

                }

                // The delete covers the span from the stored date to one day later, together with
                // the collected id list.
                busEventLog.DeleteEventLogByDate(utility.ConvertToDateTime(txtLastDt.Value), utility.ConvertToDateTime(txtLastDt.Value).AddDays(1), sEventLogIDs);

                // The grid is reloaded so deleted rows disappear. The time zone list is then
                // rebound and reset to the session value.
                this.LoadData();


                cboTimeZone.DataSource = busGeneral.GetTimeZoneName();
                cboTimeZone.DataTextField = "TimeDescription";
                cboTimeZone.DataValueField = "TimeZoneID";
                cboTimeZone.DataBind();
                cboTimeZone.SelectedValue = UserSession.LoggedInUserTimeZoneID.ToString();
            }

            catch (Exception err)
            {
                utility.ErrHandle(err, "BtnDelete_OnClick");
            }
            finally
            {
                busEventLog.Close();
            }
        }

		///<summary>
		///RadGrid1_OnDetailTableDataBind
		///</summary>
		///<param name="source"></param>
		///<param name="e"></param>
        protected void RadGrid1_OnDetailTableDataBind(object source, GridDetailTableDataBindEventArgs e)
        {
            BusAdminEventLog busEventLog2 = new BusAdminEventLog();
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;

            // The parent row is the master item being expanded. Its EventLogID key selects which
            // details to fetch.
            GridDataItem dataItem = (GridDataItem)e.DetailTableView.ParentItem;
            DataSet ds;

            try
            {
                SecureApp.CheckSecureApp();
                    if (SecureApp.UserID == 0)
                    {
                        return;
                    }

                if (SecureApp.CheckIPAddress())
                {
                    return;
                }

                if (SecureApp.CheckDomain())
                {
                    return;
                }

                if (SecureApp.CheckPageViewRights(503, 0))
                {
                    return;
                }

                secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
                if (!(secUser.AppBinNum == 14))
                {
                    return;
                }

                // Only detail views named "Events" are handled. Any other name leaves the view
                // unbound.
                switch (e.DetailTableView.Name)
                {
                    case "Events":
                        // Details are fetched per expanded entry, using the parent row's key
                        // converted with utility.ConvertToInteger.
                        ds = busEventLog2.GetEventLogDetailByID(utility.ConvertToInteger(dataItem.GetDataKeyValue("EventLogID").ToString()));
                        // A result with no tables leaves the detail view without a data source.
                        if (ds.Tables.Count > 0)
                        {
                            e.DetailTableView.DataSource = ds;
                            e.DetailTableView.Columns.Clear();
                            e.DetailTableView.NoRecordsTemplate = new CompiledTemplateBuilder(delegate(Control ctrl)
              {
                        LiteralControl literal = new LiteralControl();
                        literal.Text = " \r\n                                                                                            *** No event details found. ***\r\n                                                                                        ";
                        ctrl.Controls.Add(literal);

                                  });

                            GridRelationFields dr = new GridRelationFields();
                            dr.DetailKeyField = "EventLogID";
                            dr.MasterKeyField = "EventLogID";

                            e.DetailTableView.ParentTableRelation.Add(dr);


                            // A further nested view is built over the same DataSet, with a hidden
                            // key column and a full-width "Event Details" column. It replaces any
                            // earlier nested views and is bound at once.
                            GridTableView tableview = new GridTableView(RadGrid1);

                            tableview.DataSource = ds;
                            tableview.DataKeyNames = new string[] { "EventLogID" };
                            tableview.Width = Unit.Percentage(100);
                            tableview.HeaderStyle.Height = Unit.Pixel(21);

                            tableview.ExpandCollapseColumn.ButtonType = GridExpandColumnType.ImageButton;
                            tableview.ExpandCollapseColumn.UniqueName = "ExpandColumn";
                            tableview.ExpandCollapseColumn.Visible = true;
                            tableview.ExpandCollapseColumn.HeaderStyle.Width = Unit.Pixel(19);
                            tableview.RowIndicatorColumn.UniqueName = "RowIndicator";
                            tableview.RowIndicatorColumn.Visible = false;
                            tableview.RowIndicatorColumn.HeaderStyle.Width = Unit.Pixel(20);

                            GridBoundColumn expandColumn = new GridBoundColumn();
                            expandColumn.DataField = "EventLogID";
                            expandColumn.HeaderText = "EventLogID";
                            expandColumn.Display = false;
                            expandColumn.UniqueName = "EventLogID";
                            expandColumn.HeaderStyle.Width = Unit.Pixel(0);
                            tableview.Columns.Add(expandColumn);

                            GridBoundColumn bColumn = new GridBoundColumn();
                            bColumn.DataField = "EventDetails";
                            bColumn.HeaderText = "Event Details";
                            bColumn.UniqueName = "Eventetails";
                            bColumn.ItemStyle.Width = Unit.Percentage(100);
                            bColumn.ItemStyle.HorizontalAlign = HorizontalAlign.Left;
                            bColumn.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;

                            tableview.Columns.Add(bColumn);

                            e.DetailTableView.Width = Unit.Pixel(560); 


                            tableview.DataMember = "Events";

                            e.DetailTableView.DetailTables.Clear();
                            e.DetailTableView.DetailTables.Add(tableview);
                            tableview.DataBind();
                        }
                        break;
                }
            }

            catch (Exception err)
            {
                utility.ErrHandle(err, "RadGrid1_OnDetailTableDataBind");
            }
            finally
            {
                busEventLog2.Close();
            }
        }

		///<summary>
		///cboEntriesPerPage_SelectedIndexChanged
		///</summary>
		///<param name="sender"></param>
		///<param name="e"></param>
        protected void cboEntriesPerPage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int iPageSize;
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;

            SecureApp.CheckSecureApp();
            if (SecureApp.UserID == 0)
            {
                return;
            }

            if (SecureApp.CheckIPAddress())
            {
                return;
            }

            if (SecureApp.CheckDomain())
            {
                return;
            }

            if (SecureApp.CheckPageViewRights(503, 0))
            {
                return;
            }

            secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
            if (!(secUser.AppBinNum == 14))
            {
                return;
            }

            // The page size comes from the list, which offers values from 10 to 1000. The grid
            // returns to page 0 so the current page stays in range.
            iPageSize = utility.ConvertToInteger(cboEntriesPerPage.SelectedValue);

            RadGrid1.MasterTableView.PageSize = iPageSize;
            RadGrid1.MasterTableView.CurrentPageIndex = 0;
            // LoadData rebuilds the grid hierarchy and data source, and DataBind then forces the
            // grid to rebind at the new size.
            LoadData();
            RadGrid1.DataBind();

        }

		///<summary>
		///RadGrid1_OnPageIndexChanged
		///</summary>
		///<param name="source"></param>
		///<param name="e"></param>
        protected void RadGrid1_OnPageIndexChanged(object source, GridPageChangedEventArgs e)
        {
            BusGeneral busGeneral = new BusGeneral();
            SecUser secUser;

            SecureApp.CheckSecureApp();
            if (SecureApp.UserID == 0)
            {
                return;
            }

            if (SecureApp.CheckIPAddress())
            {
                return;
            }

            if (SecureApp.CheckDomain())
            {
                return;
            }

            if (SecureApp.CheckPageViewRights(503, 0))
            {
                return;
            }

            secUser = busGeneral.GetSecUserById(SecureApp.UserID, 0);
            if (!(secUser.AppBinNum == 14))
            {
                return;
            }

            // The data source and columns are cleared, and the new page index is set before
            // LoadData rebuilds the grid. The explicit DataBind then renders that page.
            RadGrid1.DataSource = null;
            RadGrid1.Columns.Clear();
            RadGrid1.Visible = false;
            RadGrid1.CurrentPageIndex = e.NewPageIndex;
            LoadData();
            RadGrid1.DataBind();


        }
   } // end class
