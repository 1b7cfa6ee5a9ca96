/*
 * Builds the home page on its first request from the business layer: a team, event and location
 * menu, a grid of recent logins, a news rotator, a welcome label and a menu of today's events with
 * the members assigned to each location. Every loader stores its result in the shared ds field and
 * overwrites what the previous loader left there. AddRollupMenus depends on this order, because it
 * reads the dataset that GetTodaysEvents stored. The edit-layout buttons switch between the view
 * and edit panels and load, save or reset the docking layout, changing zone orientation to match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.BUS.Exceptions;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Default : System.Web.UI.Page
{
    /// <summary>
    /// Shared by all loaders. Only AddRollupMenus reads it after assignment, so it must still hold
    /// the today's-events dataset when that method runs.
    /// </summary>
    private TeamLinkDS ds;

    protected void Page_Init(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Data is fetched only on the first request, not on postbacks such as the layout button
    /// clicks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            if (!IsPostBack)
            {
                GetPageData();
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// GetTodaysEvents must stay after the others or be the last to set ds before AddRollupMenus
    /// runs. GetContactTeams runs first, while ds is still null on this page instance.
    /// </summary>
    private void GetPageData()
    {
        GetContactTeams();
        GetLastLogins();
        GetNewStories();
        GetWelcomeMessage();
        GetTodaysEvents();
    }

    /// <summary>
    /// Each user-type flag appends its own text independently. If several flags are true the
    /// messages run together, and if none is true the label ends up empty.
    /// </summary>
    private void GetWelcomeMessage()
    {
        StringBuilder message = new StringBuilder();

        // Field Reps/Admin Get This
        if (LoginBean.isCurrentUserContactOrAdminType)
        {
            message.Append("Welcome " + LoginBean.ContactId + "! \r\n");
            message.Append("If you need further assistance Please call Customer Care at (555) 010-0100");
        }

        // Teams Get This
        if (LoginBean.isCurrentUserTeamType)
        {
            message.Append("Welcome " + LoginBean.ContactId + "! \r\n");
            message.Append("If you need further assistance Please call your Field Rep or Customer Care at (555) 010-0100");
        }

        //End User Gets This Message 
        if (LoginBean.isCurrentUserIndividualType)
        {
            message.Append("Welcome " + LoginBean.ContactId + "! \r\n");
            message.Append("If you need further assistance Please call Customer Care at (555) 010-0100");
        }
        
        lblWelcome.Text = message.ToString();
    }

    /// <summary>
    /// Builds a tree of event, then location, then details, then assigned members. The dataset can
    /// hold several rows for one event, so the event item is created once and each later row adds
    /// another location under it. For example, rows (event 7, location 3) and (event 7, location 4)
    /// give one item valued "7" with two location children.
    /// </summary>
    private void GetTodaysEvents()
    {
        EventsBiz biz = new EventsBiz();

        try
        {
            ds = biz.GetTodaysEvents(LoginBean.UserSessionInfo);

            if ((ds != null) && (ds.AtEvent.Count > 0))
            {
                JALMETO.TEAMLINK.DATA.TeamLinkDS.AtEventRow row;
                foreach (DataRow dataRow in ds.AtEvent.Rows)
                {
                    row = (JALMETO.TEAMLINK.DATA.TeamLinkDS.AtEventRow)dataRow;
                    // Reuses an event item already added for an earlier row, looked up by its
                    // event id value.
                    MenuItem mainMenuItem = RadMenuEvents.FindItemByValue(row.EventId.ToString());
                    if (mainMenuItem == null)
                    {
                        // Names from data are HTML-encoded because the menu text is rendered as
                        // markup. The detail labels below rely on literal <b> tags for that
                        // reason.
                        mainMenuItem = new MenuItem(HttpUtility.HtmlEncode(row.EventName), row.EventId.ToString());
                        mainMenuItem.NavigateUrl = "~/Tools/EditEvent.aspx?EventId=" + row.EventId.ToString();
                        RadMenuEvents.Items.Add(mainMenuItem);
                    }

                    MenuItem location = new MenuItem(HttpUtility.HtmlEncode(row.LocationName), row.LocationId.ToString());
                    // The javascript:void URL gives the location node a link that navigates
                    // nowhere.
                    location.NavigateUrl = "javascript:void('location-" + row.LocationId.ToString() + "')";
                    mainMenuItem.CssClass = "HomePageEvents";
                    location.CssClass = "HomePageEventsLocation";

                    // Each child value carries the row Id after its prefix, so children of
                    // different rows get different values.
                    location.Items.Add(new MenuItem("<b>Type:</b> " + HttpUtility.HtmlEncode(row.DisplayDtType), "TYPE-" + row.Id.ToString()));
                    location.Items.Add(new MenuItem("<b>Address:</b> " + HttpUtility.HtmlEncode(row.Address1), "ADDRESS1-" + row.Id.ToString()));

                    // The second address line is shown only when it is not blank after trimming.
                    if (row.Address2.Trim() != "")
                    {
                        location.Items.Add(new MenuItem("<b>Address:</b> " + HttpUtility.HtmlEncode(row.Address2), "ADDRESS1-" + row.Id.ToString()));
                    }

                    // Only the time part of the site start and end is shown, formatted by the
                    // current culture.
                    location.Items.Add(new MenuItem("<b>Site Starts:</b> " + row.SiteDttmStart.ToShortTimeString(), "STARTHOURS-" + row.Id.ToString()));
                    location.Items.Add(new MenuItem("<b>Site Ends:</b> " + row.SiteDttmEnd.ToShortTimeString(), "ENDHOURS-" + row.Id.ToString()));

                    // Header node under which AddRollupMenus places one node per assigned member.
                    MenuItem MemberMenu = new MenuItem("<b>Assigned Member</b>", "ASSIGNED-" + row.Id.ToString());
                    location.Items.Add(MemberMenu);

                    // Only the rollup rows for this location and event are added under it.
                    if (ds.Rollup.Rows.Count > 0)
                    {
                        AddRollupMenus(MemberMenu, row.LocationId, row.EventId);
                    }
                    // The location is attached only after all its children are built.
                    mainMenuItem.Items.Add(location);
                }
            }
            else
            {
                // Both a null dataset and an empty AtEvent table show the no-events label and hide
                // the menu.
                lblNoEvents.Visible = true;
                RadMenuEvents.Visible = false;
            }
        }
        catch (LogicException except) { }
        catch (Exception except)
        {
            throw;
        }
    }

    /// <summary>
    /// Adds one member node with name, e-mail, work and cell children for each row in ds.Rollup
    /// that belongs to the given location and event.
    /// </summary>
    private void AddRollupMenus(MenuItem MemberMenu, int location_id, int event_id)
    {
        JALMETO.TEAMLINK.DATA.TeamLinkDS.RollupRow row;
        // The filter is built from two integers, so no quoting is needed. With location 3 and
        // event 7 it reads "LocationId = 3 AND EventId = 7".
        foreach (DataRow dataRow in ds.Rollup.Select("LocationId = " + location_id.ToString() + " AND EventId = " + event_id.ToString()))
        {
            row = (JALMETO.TEAMLINK.DATA.TeamLinkDS.RollupRow)dataRow;
            MenuItem MemberFieldRepMenu;
            // Values combine FieldRepName, a field tag and MemberId, and are not encoded. Only the
            // display text is.
            MenuItem first_name = new MenuItem("<b>Name:</b> " + HttpUtility.HtmlEncode(row.FieldRepName), row.FieldRepName + "-name-" + row.MemberId.ToString());
            MenuItem email = new MenuItem("<b>E-Mail:</b> " + HttpUtility.HtmlEncode(row.EmailAddr), row.FieldRepName + "-email-" + row.MemberId.ToString());
            MenuItem work_phone = new MenuItem("<b>Work:</b> " + HttpUtility.HtmlEncode(row.Phone1), row.FieldRepName + "-work-" + row.MemberId.ToString());
            MenuItem cell_phone = new MenuItem("<b>Cell:</b> " + HttpUtility.HtmlEncode(row.CellAddress), row.FieldRepName + "-cell-" + row.MemberId.ToString());
            MemberFieldRepMenu = new MenuItem("<b>" + HttpUtility.HtmlEncode(row.FieldRepName) + "</b>", row.FieldRepName + "-" + row.MemberId.ToString());
            MemberFieldRepMenu.ImageUrl = "~/App_Images/Teams/Member.gif";
            MemberFieldRepMenu.Items.Add(first_name);
            MemberFieldRepMenu.Items.Add(email);
            MemberFieldRepMenu.Items.Add(work_phone);
            MemberFieldRepMenu.Items.Add(cell_phone);
            MemberMenu.Items.Add(MemberFieldRepMenu);
        }
    }

    /// <summary>
    /// Builds a tree of team, then event, then location. The Event and Location tables can repeat
    /// an id across rows, so each level first takes the distinct ids and then uses the first row
    /// for each id.
    /// </summary>
    private void GetContactTeams()
    {
        TeamBiz biz = new TeamBiz();
        JALMETO.TEAMLINK.DATA.TeamLinkDS.LkpTeamRow teamRow;
        JALMETO.TEAMLINK.DATA.TeamLinkDS.EventRow eventRow;
        JALMETO.TEAMLINK.DATA.TeamLinkDS.LocationRow locRow;

        try
        {
            DataRow[] eventRows = null;
            DataRow[] locRows = null;
            // Without session info ds keeps its current value. Because this runs first, that value
            // is null and the no-teams branch is taken.
            if (LoginBean.UserSessionInfo != null)
            {
                ds = biz.GetTeamsContact(LoginBean.UserSessionInfo);
            }

            if ((ds != null) && (ds.LkpTeam.Count > 0))
            {
                foreach (DataRow dataRow in ds.LkpTeam.Rows)
                {
                    teamRow = (JALMETO.TEAMLINK.DATA.TeamLinkDS.LkpTeamRow)dataRow;

                    MenuItem mainMenuItem = new MenuItem(HttpUtility.HtmlEncode(teamRow.Name), teamRow.Id.ToString());
                    // The javascript:void URL keeps the team node from navigating.
                    mainMenuItem.NavigateUrl = "javascript:void('" + teamRow.Id.ToString() + "')";
                    mainMenuItem.CssClass = "HomePageTeams";
                    RadMenuTeams.Items.Add(mainMenuItem);

                    // This result is used only to test whether the team has any events.
                    eventRows = ds.Event.Select("LkpTeamId = " + teamRow.Id.ToString());
                    if (eventRows.Length > 0)
                    {
                        // Work around to get Unduikate rows.
                        DataView view = new DataView(ds.Event, "LkpTeamId = " + teamRow.Id.ToString(), "", DataViewRowState.CurrentRows);
                        // ToTable(true, column) returns the distinct values of the first column of
                        // Event. The next line reads that column as "EventId", so EventId must
                        // stay the first column. For team 5 with event rows 7, 7 and 9, this gives
                        // two rows, 7 and 9.
                        DataTable selected = view.ToTable(true, ds.Event.Columns[0].ColumnName);

                        foreach (DataRow selectedRow in selected.Rows)
                        {
                            // The lookup is by event id alone, so the first matching row supplies
                            // the name even if it belongs to another team.
                            eventRows = ds.Event.Select("EventId = " + selectedRow["EventId"]);

                            if (eventRows.Length > 0)
                            {
                                eventRow = (JALMETO.TEAMLINK.DATA.TeamLinkDS.EventRow)eventRows[0];
                                MenuItem eventsMenuItem = new MenuItem(HttpUtility.HtmlEncode(eventRow.EventName), eventRow.EventId.ToString());
                                eventsMenuItem.NavigateUrl = "~/Tools/EditEvent.aspx?EventId=" + eventRow.EventId.ToString();
                                eventsMenuItem.ImageUrl = "~/App_Images/Teams/Event.gif";
                                mainMenuItem.Items.Add(eventsMenuItem);

                                locRows = ds.Location.Select("EventId = " + eventRow.EventId.ToString());

                                if (locRows.Length > 0)
                                {
                                     view = new DataView(ds.Location, "EventId = " + eventRow.EventId.ToString(), "", DataViewRowState.CurrentRows);
                                     // As with events, this relies on LocationId being the first
                                     // column of the Location table.
                                     DataTable selectedLocationRows = view.ToTable(true, ds.Location.Columns[0].ColumnName);

                                    foreach (DataRow selectedLocation in selectedLocationRows.Rows)
                                    {
                                        locRows = ds.Location.Select("LocationId = " + selectedLocation["LocationId"]);


                                        // The id came from the Location table, so this Select
                                        // always finds at least that row.
                                        locRow = (JALMETO.TEAMLINK.DATA.TeamLinkDS.LocationRow)locRows[0];
                                        // The item value is the event id, so all locations under
                                        // one event share the same value.
                                        MenuItem locationMenuItem = new MenuItem(HttpUtility.HtmlEncode(locRow.Name), eventRow.EventId.ToString());
                                        locationMenuItem.NavigateUrl = "~/Sites/LocationEdit.aspx?LocationId=" + locRow.LocationId.ToString();
                                        locationMenuItem.ImageUrl = "~/App_Images/Teams/Location.gif";
                                        eventsMenuItem.Items.Add(locationMenuItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                lblNoTeams.Visible = true;
                RadMenuTeams.Visible = false;
            }
        }
        catch { throw; }
        finally
        {
            teamRow = null;
        }
    }

    /// <summary>
    /// The string arguments are passed through unchanged to the business layer.
    /// </summary>
    private void GetNewStories()
    {
        PageContentBiz biz = new PageContentBiz();

        try
        {
            // GET ADMIN/FIELD REP NEWS
            // GET TEAM NEWS
            ds = biz.GetPageContentExtWith(LoginBean.UserSessionInfo, true, "DT", "NEWS", "");
            
            if ((ds != null) && (ds.PageContentExt.Count > 0))
            {
                // The rotator binds to the PageContentExt table of the returned dataset. A null or
                // empty table shows the no-news literal instead.
                RadRotatorNews.DataSource = ds;
                RadRotatorNews.DataMember = "PageContentExt";
                RadRotatorNews.DataBind();
            }
            else
            {
                litNoNews.Visible = true;
                RadRotatorNews.Visible = false;
            }
        }
        catch
        {
            throw;
        }
    }

    private void GetLastLogins()
    {
        TeamMemberBiz biz = new TeamMemberBiz();

        try
        {
            if (LoginBean.UserSessionInfo != null)
            {
                ds = biz.GetLastLogins(LoginBean.UserSessionInfo);
            }
            gvLogins.DataSource = ds;
            gvLogins.DataBind();
        }
        catch
        {
            throw;
        }
    }

    #region edit layout
    /// <summary>
    /// Shows the edit panel and reloads the stored layout. Layout saving is enabled and zones are
    /// stacked vertically while editing.
    /// </summary>
    protected void BtnEdit_OnClick(Object sender, EventArgs e)
    {
        try
        {
            pnlView.Visible = false;
            pnlEdit.Visible = true;

            RadDockingManager1.EnableSaveLayout = true;
            RadDockingManager1.LoadLayout(); 

            foreach (Telerik.WebControls.RadDockingZone ctrl in RadDockingManager1.DockingZones)
            {
                ctrl.LayoutOrientation = Telerik.WebControls.DockLayoutOrientation.Vertical;
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Writes the current dock arrangement with SaveLayout, then returns the zones to horizontal
    /// view mode.
    /// </summary>
    protected void BtnSave_OnClick(Object sender, EventArgs e)
    {
        try
        {
            pnlView.Visible = true;
            pnlEdit.Visible = false;

            RadDockingManager1.EnableSaveLayout = false;
            RadDockingManager1.SaveLayout();

            foreach (Telerik.WebControls.RadDockingZone ctrl in RadDockingManager1.DockingZones)
            {
                ctrl.LayoutOrientation = Telerik.WebControls.DockLayoutOrientation.Horizontal;
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Reloads the stored layout instead of saving it, which drops any moves made while editing.
    /// </summary>
    protected void BtnCancel_OnClick(Object sender, EventArgs e)
    {
        try
        {
            pnlView.Visible = true;
            pnlEdit.Visible = false;

            RadDockingManager1.EnableSaveLayout = false;
            RadDockingManager1.LoadLayout();

            foreach (Telerik.WebControls.RadDockingZone ctrl in RadDockingManager1.DockingZones)
            {
                ctrl.LayoutOrientation = Telerik.WebControls.DockLayoutOrientation.Horizontal;
            }
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// ResetLayout returns the docks to their default arrangement rather than the stored one.
    /// </summary>
    protected void BtnClear_OnClick(Object sender, EventArgs e)
    {
        try
        {
            pnlView.Visible = true;
            pnlEdit.Visible = false;

            RadDockingManager1.EnableSaveLayout = false;
            RadDockingManager1.ResetLayout();

            foreach (Telerik.WebControls.RadDockingZone ctrl in RadDockingManager1.DockingZones)
            {
                ctrl.LayoutOrientation = Telerik.WebControls.DockLayoutOrientation.Horizontal;
            }
        }
        catch
        {
            throw;
        }
    }
    #endregion
}
