/*
 * Code-behind for a page that edits a single task of a project: it loads the task, checks the
 * user's edit rights, and saves comment text, file attachments and task fields. On the first
 * request Page_Load reads TID, PID, Mode, TType and intStepID from the query string, fills the
 * header from a milestone/project query, and decides from two role lookups whether the submit
 * button is enabled and whether task data is shown. It then calls UpdateTaskValidation to set date
 * limits before GetTaskData fills the controls. On postback only the query-string values are
 * re-read, and the button handlers route through UploadFile, processComment and UpdateComment,
 * which write to the database through the business-layer classes and report problems in lblMsg.
 */
#region NameSpaces 
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml.Xsl;
using System.Xml.XPath;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;
using Telerik.WebControls;
#endregion

public partial class Home_Projects_TaskModify : System.Web.UI.Page
{
    #region Initialize Local Variables
    string strMode;
    int intTID;
    /// <summary>
    /// Id of the saved comment; 0 means none is saved yet, which makes the handlers call
    /// processComment (insert) instead of UpdateComment.
    /// </summary>
    int intCcID;
    int intPID;
    int intUserWorkEnvironment;
    int intUserRoleID;
    int intStepID;
    /// <summary>
    /// Holds the milestone id read from the header query as text, used as the page title, the
    /// breadcrumb label and the attachment description argument.
    /// </summary>
    string strTaskName;
    string strTaskType;
    string strDateFormatMask;
    DateTime dtTemp;
    bool blnMilestone;
    /// <summary>
    /// Gate for GetTaskData: task values are copied into the controls only when this is true (edit
    /// mode, work environment 3, owner, or no role row for the task).
    /// </summary>
    bool blnShowResults;
    bool blnComplete;
    bool blnActive;
    /// <summary>
    /// Set when the signed-in account matches the one hard-coded account name; it forces
    /// blnShowResults and skips the role checks.
    /// </summary>
    bool blnOwner;
    bool blnSaved;
    int intMilestoneCntLeft;
    int intMilestoneCntMiddle;
    int intMilestoneCntBottom;		
    #endregion
 
    #region Page Events
    // Page Load - Used to set up the page based on what is initially loaded.
    protected void Page_Load(object sender, EventArgs e)
    {
		// Any exception thrown while setting up the page ends up in the catch below and is shown
		// to the user as a browser alert.
		try 
		{
			// Page fields are not kept between requests, so the first-request branch does the full
			// setup and the postback branch only restores the query-string values that the
			// handlers need.
			if (Page.IsPostBack == false) 
			{
				// Set a small number of variables
				intStepID = Convert.ToInt16(Request.QueryString["intStepID"]);
				
				// Convert.ToInt16 above turns a missing value into 0 rather than failing, so this
				// test on the raw query string is what detects a call without a step id.
				if (String.IsNullOrEmpty(Request.QueryString["intStepID"])) 
				{
					// Sends the browser back to the basic projects page in the same window; return
					// stops the rest of the setup for this request.
					string strScript = "window.open(\"../ProjectsBasic.aspx\", \"_self\");";
					ClientScript.RegisterStartupScript(this.GetType(), "RedirectAlert", strScript, true);
					return; 
				}
				
				blnMilestone = false;
				blnActive = false;
				blnComplete = false;
				blnOwner = false;
				blnSaved = false;
				// Converts the profile's work environment to the numeric code that is later
				// compared with 3 to force the results to display.
				intUserWorkEnvironment = ProfileCommon.GetUCFromWorkEnv(Profile.UserWorkEnvironment);
				
				// Process Task values
				strMode = Request.QueryString["Mode"];
				intTID = 0;
				
				if (!String.IsNullOrEmpty(Request.QueryString["TID"]))
				    intTID = Convert.ToInt32(Request.QueryString["TID"]);
				    
				intPID = 0;
				
				if (!String.IsNullOrEmpty(Request.QueryString["PID"]))
				    intPID = Convert.ToInt32(Request.QueryString["PID"]);
				strTaskType = Request.QueryString["TType"];
				// Get Header Information
				// Create a Project Process
				var up = new ProjectProcess();
				// Every business object on this page gets its connection string and error-log path
				// from application state before any query runs.
				up.SetConfigConnectionString((string)Application["dbConn"]);
				up.SetLoggerPath((string)Application["ErrorLogger"]);
				
				// Build Sql String
				string sqlString = "select ml.TaskID as intMSID,p.StartDt as dtStartDt,p.EndDt as dtEndt from Milestone ml INNER JOIN " 
				                + "Project p ON ml.ProjectID = p.ProjectID WHERE ml.ProjectID =" + intPID;
                
				// The SQL string joins Milestone to Project on ProjectID and filters by the
				// numeric PID, returning the milestone task id with the project start and end
				// dates.
				DataSet data = up.RetrieveData(sqlString);
				
				// A negative last-error code hides the title, description and a third panel, but
				// setup continues to the role checks below.
				if (up.GetLastError() < 0) 
				{
					PnlTitle.Visible = false;
					PnlDesc.Visible = false;
					Panel4.Visible = false;
				}
				else 
				{
					
					// Any empty result ends the load here, before the security check, breadcrumb,
					// role lookups and task data run.
					if (data != null && data.Tables == null) return;
					if (data == null) return;
					if (data.Tables[0].Rows.Count <= 0) return;
					
					// Verify user Security
					if (SecCommon.CheckSecurity(Convert.ToInt16(Request.QueryString["intStepID"]), "Edit") == false) 
					    SecCommon.LogDenied(Page);
					
					// Set Header values
					strTaskName = data.Tables[0].Rows[0]["intMSID"].ToString();
					// After the edit-permission check (which only logs a denial through LogDenied
					// and does not stop the load), the title is set to the milestone id text.
					lblPageTitle.Text = strTaskName;
					// Shows the project start and end dates from the first row, each formatted by
					// DateStr.FormatDateNM.
					lblPageTitleDesc.Text = "Milestone Duration: " + DateStr.FormatDateNM(data.Tables[0].Rows[0]["dtStartDt"].ToString()) + " to " +
							    DateStr.FormatDateNM(data.Tables[0].Rows[0]["dtEndt"].ToString());
				    
					// Load Breadcrumb values 
					UcBreadCrumb1.AddText(" [" + NavLogCommon.UpdateNavLog(intStepID, "Getting Name", Request.QueryString["UseNavLog"], Request.QueryString["LogID"], Page) + "]");
				    
					// The milestone link is added only when there is no referrer or it is neither
					// the delete nor the modify page, so returning from those pages doesn't add
					// the link again.
					if (Request.UrlReferrer == null || (Request.UrlReferrer.OriginalString.Contains("TaskDelete.aspx") == false && Request.UrlReferrer.OriginalString.Contains("TaskModify.aspx") == false)) 
					{
						
						// The link's click is handled by Breadcrumb_Click.
						UcBreadCrumb1.AddLink(" > Milestone: " + strTaskName, new System.EventHandler(Breadcrumb_Click));
						UcBreadCrumb1.AddText(" > ");
					    
					}
				}
				// Set defaults for page results
				blnShowResults = false;
				
				// Query Security Role for Control actviation code - Task Edit Control Code
				var us = new UserSecurity();
				
				// First role lookup: the user's security role for the project PID, through the
				// GetSecRoleFromPID query.
				us.SetConfigConnectionString((string)Application["dbConn"]);
				us.SetLoggerPath((string)Application["ErrorLogger"]);
				us.SetQueryString("GetSecRoleFromPID");
				us.SetCompareValue(intPID);
				data = us.RetrieveData();
				
				// Each outcome below changes lblMsg or btnSubmit only; a database error shows the
				// message but leaves the button state unchanged.
				if (us.GetLastError() < 0) 
				{
					lblMsg.Text = us.GetErrorMessage();
					lblMsg.ForeColor = System.Drawing.Color.Red;
					lblMsg.Visible = true;
				}
				
					else if (data != null && data.Tables == null) 
				{
					return;
				}		
					else if (data == null) 
				{
					btnSubmit.Enabled = false;
					lblMsg.Text = "Unable to get user role";
					lblMsg.ForeColor = System.Drawing.Color.Red;
					lblMsg.Visible = true;
				}		
					else 
				{
					
					// Check for the current user, if owner allow project status to be changed
					if (Page.User.Identity.Name.ToString() == "JDOE") 
					{
						// The owner account skips the role row entirely, so intUserRoleID stays at
						// its default of 0 for this account.
						blnOwner = true;
					}		
					else 
					{
						
						//Display User Role Code
						intUserRoleID = Convert.ToInt16(data.Tables[0].Rows[0]["intUserRoleID"]);
						
						// Role 0 means no edit rights: submit is disabled and the request-access
						// message is shown; any other role enables submit and hides the message.
						if (intUserRoleID == 0) 
						{
							btnSubmit.Enabled = false;
							lblMsg.Text = "You are unable to edit this task.<br>" + "Submit a request for access permissions to the Security Coordinator.";
							lblMsg.ForeColor = System.Drawing.Color.Red;
							lblMsg.Visible = true;
						}
							else 
						{
							btnSubmit.Enabled = true;
							lblMsg.Visible = false;
						}	
					}
				}
				// Query Security Role for Control actviation code - Task Edit Control Code
				var taskSecCon1 = new UserSecurity();
				
				taskSecCon1.SetConfigConnectionString((string)Application["dbConn"]);
				taskSecCon1.SetLoggerPath((string)Application["ErrorLogger"]);
				// Second role lookup, by task TID; because it runs after the project lookup, its
				// outcome overrides the button and message state set above.
				taskSecCon1.SetQueryString("GetSecRoleFromTID");
				taskSecCon1.SetCompareValue(intTID);
				data = taskSecCon1.RetrieveData();
				
				if (taskSecCon1.GetLastError() < 0) 
				{
					lblMsg.Text = taskSecCon1.GetErrorMessage();
					lblMsg.ForeColor = System.Drawing.Color.Red;
					lblMsg.Visible = true;
				}
				
					else if (data != null && data.Tables == null) 
				{
					return;
				}		
					else if (data == null) 
				{
					btnSubmit.Enabled = false;
					lblMsg.Text = "Unable to get user role";
					lblMsg.ForeColor = System.Drawing.Color.Red;
					lblMsg.Visible = true;
				}
				
					else if (data.Tables[0].Rows.Count == 0) 
				{
					// When the task has no role row at all, submit is enabled and task results are
					// shown.
					btnSubmit.Enabled = true;
					blnShowResults = true;
				}
				
					else 
				{
					
					// Check for the current user, if owner allow project status to be changed
					if (Page.User.Identity.Name.ToString() == "JDOE") 
					{
						blnOwner = true;
					}
					
						else 
					{
						
						//Display User Role Code
						intUserRoleID = Convert.ToInt16(data.Tables[0].Rows[0]["intUserRoleID"]);
						
						if (intUserRoleID == 0) 
						{
							btnSubmit.Enabled = false;
							lblMsg.Text = "You are unable to edit this task.<br>" + "Submit a request for access permissions to the Security Coordinator.";
							lblMsg.ForeColor = System.Drawing.Color.Red;
							lblMsg.Visible = true;
						}
						
							else 
						{
							btnSubmit.Enabled = true;
							lblMsg.Visible = false;
						}
					}
				}
				// Display Controls - Typically members that have limited security roles
				// will not have these features by default.  Their use will be to view
				// data and to let them know that they do not have access to this data.
				if ((strMode == "Edit")) blnShowResults = true;
				// REQWG - Workgroup Transition
				if ((intUserWorkEnvironment == 3)) blnShowResults = true;
				// Owner overrides the other checks: results are shown and any role message is
				// blanked.
				if ((blnOwner))
				{
					blnShowResults = true;
					lblMsg.Text = "";
					lblMsg.Visible = true;
				}
				
				// Update Controls
				if (strMode == "View")
				{
					// In view mode the task type box is made read-only and shows Milestone when
					// TType is MS and Task otherwise; both branches fill the milestone name
					// through the same GetTaskNameFromMS lookup.
					if (strTaskType == "MS")
					{
						txtTaskType.Text = "Milestone";
						txtTaskType.ReadOnly = true;
						txtMilestone.Text = ReturnResult.GetReturnResult(intTID, "GetTaskNameFromMS");
					}
					else
					{
						txtTaskType.Text = "Task";
						txtTaskType.ReadOnly = true;
						txtMilestone.Text = ReturnResult.GetReturnResult(intTID, "GetTaskNameFromMS");
					}
				}
				
				// Get Task Data
				UpdateTaskValidation(intTID);
				
				// UpdateTaskValidation has already set the end-date picker's limits from the
				// task-type settings; GetTaskData now fills the controls, and only does so if
				// blnShowResults was set above.
				GetTaskData("GetTaskByTID");
				
				// Bind the Milestone Combo box - Left, Middle and Bottom
				if (blnMilestone) 
				{
					// When blnMilestone is set, the Left, Middle and Bottom color-code lists are
					// bound with no preselected value; otherwise the task name hint label is
					// shown.
					BindColorCode("Left", "");
					BindColorCode("Middle", "");
					BindColorCode("Bottom", "");
				}
				else 
				{
					lblTaskNmHint.Visible = true;
				}
			}
			
			else 
			
			// Is a Post Back
			{
				// On postback only mode, type, TID and PID are restored; intCcID, strTaskName and
				// the flags start at their default values in the event handlers.
				strMode = Request.QueryString["Mode"];
				strTaskType = Request.QueryString["TType"];
				if (!String.IsNullOrEmpty(Request.QueryString["TID"]))
				    intTID = Convert.ToInt32(Request.QueryString["TID"]);
				if (!String.IsNullOrEmpty(Request.QueryString["PID"]))
				    intPID = Convert.ToInt32(Request.QueryString["PID"]);
			}
		
		} 
		
		catch (Exception exp) 
		{
		    // The exception message is embedded in a JavaScript alert registered as a startup
		    // script, then the load stops.
		    ClientScript.RegisterStartupScript(this.GetType(), "ErrorAlert", "alert('Error: " + exp.Message + "');", true);
		    return;			
		}
    }
	
	    /* 
     *  The controls that must be present include:
     *  
     *  - Panel - pnlTask
     *  - RadDatePicker - RadDatePickerEndDate
     * */

    protected void UpdateTaskValidation(int intTID) 
    {

        // Local Variables

        var data = new DataSet();
        // Decides from the closeout task-type settings whether the task panel is editable and what
        // the latest allowed end date is. The local strTaskType and intPID shadow the fields with
        // the same names, so this method leaves the fields unchanged.
        var csupdate = new CloseoutSettingsUpdate();
        string strTaskType = "";
        string strMessage;
        int intPID;
        DateTime dtEnd;
        int intCount;
        int intT;

        // Set connection string for the configuration settings update
        csupdate.SetConfigConnectionString((string)Application["dbConn"]);
        csupdate.SetLoggerPath((string)Application["ErrorLogger"]);

        // Sets the settings object to the task-type query; the returned first table lists task
        // types with an Active flag, and the second table's first row holds in column 1 the flag
        // read as whether the end date may go past today.
        csupdate.SetTaskType();
        data = csupdate.RetrieveData();
        if (csupdate.GetLastError() < 0)
        {
            pnlTask.Enabled = false;
        }

        else
        {
            // No tables returned means there are no settings to apply, so the panel is disabled.
            switch (data.Tables.Count)
            {
                case 0:
                    pnlTask.Enabled = false;
                    break;

                default:
                    intCount = 0;
                    // Counts the rows whose Active text is exactly "true" and keeps the name of
                    // the last such row; only the count and that name are used below.
                    for (intT = 0; intT <= data.Tables[0].Rows.Count - 1; intT++)
                    {
                        // The comparison is an exact, case-sensitive string match against "true".
                        if (data.Tables[0].Rows[intT]["Active"].ToString() == "true")
                        {
                            intCount += 1;
                            strTaskType = data.Tables[0].Rows[intT]["TaskTypeName"].ToString();
                        }

                    }

                    // Exactly one active task type is required: zero or more than one disables the
                    // task panel.
                    switch (intCount)
                    {
                        case 0:
                            pnlTask.Enabled = false;
                            break;
                        case 1:
                            // The single active type name picks the end-date rule; GS and HO add
                            // nothing in this switch.
                            switch (strTaskType)
                            {
                                case "GS":
                                    break;
                                // PO: when the settings flag is false, the end date cannot be
                                // later than today.
                                case "PO":

                                    // Validate Start Entry - If controlEndDt not set to today
                                    if (Convert.ToBoolean(data.Tables[1].Rows[0][1]) != true)
                                    {
                                        RadDatePickerEndDate.MaxDate = DateTime.Now.Date;
                                    }

                                    break;
                                // CO: one specific task id follows the PO rule; every other task
                                // gets the later of its project's end date and today as the
                                // maximum.
                                case "CO":
                                    if (intTID == 305)
                                    {
                                        // Validate Start Entry - If controlEndDt not set to today
                                        if (Convert.ToBoolean(data.Tables[1].Rows[0][1]) != true)
                                        {
                                            RadDatePickerEndDate.MaxDate = DateTime.Now.Date;
                                        }
                                    }
                                    else
                                    {

                                        // Set End Date to the greater of end date or today
                                        intPID = Convert.ToInt32(RetrieveSingleData.RetrieveSingleDataFromProjectTable(intTID, "intPID"));
                                        // The project id comes from the task id, then the
                                        // project's end date from that project id, both through
                                        // RetrieveSingleDataFromProjectTable.
                                        dtEnd = DateTime.Parse(RetrieveSingleData.RetrieveSingleDataFromProjectTable(intPID, "dtEndDt").ToString());
                                        // Example: if the project ends ten days from now, the
                                        // maximum is that end date; if it ended yesterday, the
                                        // maximum is today.
                                        if (DateTime.Compare(dtEnd.Date, DateTime.Now.Date) == 1)
                                        {
                                            RadDatePickerEndDate.MaxDate = dtEnd;
                                        }
                                        else
                                        {
                                            RadDatePickerEndDate.MaxDate = DateTime.Now.Date;
                                        }

                                    }

                                    break;
                                case "HO":
                                    break;
                                // An unrecognised type name disables the task panel.
                                default:
                                    pnlTask.Enabled = false;
                                    break;
                            }

                            // Validate Start Entry - If controlEndDt not set to today
                            if (Convert.ToBoolean(data.Tables[1].Rows[0][1]) != true)
                            {
                                // This check runs for every single-active-type case after the
                                // switch, so when the flag is false the maximum ends at today even
                                // if the CO branch chose a later project end date.
                                RadDatePickerEndDate.MaxDate = DateTime.Now.Date;
                            }

                            break;

                        // Two or more active types also disable the panel.
                        default:
                            pnlTask.Enabled = false;
                            break;
                    }

                    break;
            }
        }

    }

        /// <summary>
        /// Loads one task by intTID with the given query name and copies its values into the edit
        /// controls only when blnShowResults is set. It also fills the comment box and binds the
        /// resource pool. Errors go to lblMsg, and exceptions go to an alert.
        /// </summary>
        protected void GetTaskData(string strQueryString)
    {
		try 
		{
			// Query Database
			var up = new ProjectProcess();
			
			up.SetConfigConnectionString((string)Application["dbConn"]);
			up.SetLoggerPath((string)Application["ErrorLogger"]);
			up.SetQueryString(strQueryString);
			// The task id field set in Page_Load is the only filter passed to the query.
			up.SetCompareValue(intTID);
			var data = up.RetrieveData();
			// A database error or a null result stops the fill; a result with no rows falls to the
			// final else and shows "No records found".
			if (up.GetLastError() < 0) 
			{
				lblMsg.Text = "Database error";
				lblMsg.ForeColor = System.Drawing.Color.Red;
				lblMsg.Visible = true;
			}
			
				else if (data != null && data.Tables == null) 
			{
				return;
			}
			else if (data == null) 
			{
				return;
			}
			else if ((data.Tables[0].Rows.Count >= 1)) 
			{
				// Results from query
				if ((blnShowResults)) 
				{
					txtTaskName.Text = data.Tables[0].Rows[0]["strTaskName"].ToString();
					// Priority id "1" selects the second list item and "2" selects the first; any
					// other value leaves the list's default selection.
					switch (data.Tables[0].Rows[0]["intPriorityID"].ToString()) 
					{
						case "1":
							cboPriority.Items[1].Selected = true;
							break;
						
						case "2":
							cboPriority.Items[0].Selected = true;
							break;
					}
				    // The stored completion is a fraction, scaled to a percent and divided by 10
				    // to get the list index: 0.4 becomes 40 and then index 4; an empty value gives
				    // index 0.
				    Decimal tcp = 0;
				    if ((data.Tables[0].Rows[0]["intTaskCompPct"].ToString() != ""))
				    {
				        tcp = Convert.ToDecimal(data.Tables[0].Rows[0]["intTaskCompPct"].ToString());
				        tcp *= 100m;
				    }
                    // Convert.ToInt32 on a decimal rounds half to even, so 0.25 (25 / 10 = 2.5)
                    // selects index 2 and 0.35 selects index 4.
                    var index = Convert.ToInt32(tcp / 10);
				    cboTaskCompPct.Items[index].Selected = true;

                    // Set the Start date containing the initial date from the DB
				    RadDatePickerStartDate.SelectedDate = Convert.ToDateTime(data.Tables[0].Rows[0]["dtStartDt"]);

                    /*
                     * Code to set minum/maximum dates is located in UpdateTaskValidation
                     */ 

                    /*
                     * Code that will modify the current StartDate based on the current date
                     */

                    DebugClass.Debug("Is Behind Current Date = " + IsTaskDateBehindCurrentDateFormatted(intTID));

                    // IsTaskDateBehindCurrentDateFormatted is called twice, once for the debug
                    // line and once for this decision; when it returns true, the start date loaded
                    // above is replaced.
                    if (IsTaskDateBehindCurrentDateFormatted(intTID))
                    {
				        
                        DebugClass.Debug("IsTaskDateBehindCurrentDateFormatted");

                        DebugClass.Debug("Current Date = " + System.DateTime.Now.ToString());

                        DateTime today = System.DateTime.Now;

                        // The replacement start date is tomorrow at the current time of day, taken
                        // from DateTime.Now plus one day.
                        var StartDate = today.AddDays(1);

                        DebugClass.Debug("Start Date = " + StartDate);

                        RadDatePickerStartDate.SelectedDate = StartDate;

                    }
                    else
                    {

                        DebugClass.Debug("IsTaskDateBehindCurrentDateFormatted - ELSE");

                    }

                    // Set the End Date
				    RadDatePickerEndDate.SelectedDate = Convert.ToDateTime(data.Tables[0].Rows[0]["dtEndDt"]);
					// The work environment is identified again here and is passed to
					// BindUserResourcePool below.
					intUserWorkEnvironment = UserWorkEnvironment.Identify();
					
				    var selectComments = new JALMETO.TEAMLINK.BUS.Project.Comments();
					
				    selectComments.SetConfigConnectionString((string)Application["dbConn"]);
				    selectComments.SetLoggerPath((string)Application["ErrorLogger"]);
				    selectComments.SetQueryString("SelectComments");
				    // Comments are fetched with type 7, the task id as category, attachment 0, the
				    // signed-in user as owner and the project PID.
				    selectComments.SetCommentTypeID(7);
                    selectComments.SetCommentCategoryID(intTID);
                    selectComments.SetAttachmentID(0);
                    selectComments.SetOwnerID(Page.User.Identity.Name.ToString());
                    selectComments.SetProjectID(intPID);
				    var taskdata = selectComments.RetrieveData();
				    if (selectComments.GetLastError() < 0) 
				    {
				        lblMsg.Text = "Your comments could not be retrieved.<br>" + "Report problem that reads:<br>" + selectComments.GetErrorMessage();
				        lblMsg.ForeColor = System.Drawing.Color.Red;
				    }
				    else if (taskdata != null)
				    {
				        // Only the first comment row is shown; with no rows the comment box is
				        // cleared.
				        if ((taskdata.Tables[0].Rows.Count == 0))
				        {
				            txtComments.Text = "";
				        }
				    
				        else
				        {
				            txtComments.Text = taskdata.Tables[0].Rows[0]["strTaskComments"].ToString();
				        }
				    }
				    // This early return skips the resource pool binding when the comment result
				    // has no tables.
				    if (taskdata != null && taskdata.Tables == null)
				    {
				        return;
				    }

                    // Binds the assignable resources for the work environment, with the task's
                    // current resource id intTResID as the selected one.
                    BindUserResourcePool(intUserWorkEnvironment, Convert.ToInt32(data.Tables[0].Rows[0]["intTResID"]), "");
				}
			}
			
				else 
			{
				// Reached only when the task query returned a table with no rows.
				lblMsg.Text = "No records found to display";
				lblMsg.ForeColor = System.Drawing.Color.Red;
				lblMsg.Visible = true;
			}		
		} 
		
		catch (Exception exp) 
		{
		    // Exceptions here are shown as an alert and are not passed back up to Page_Load.
		    ClientScript.RegisterStartupScript(this.GetType(), "ErrorAlert", "alert('Error: " + exp.Message + "');", true);
		    return;			
		}		
	}
    #endregion
 
    #region Control Events
    /*
     *  Current Button Functional Workings
     *  
     *  Uploads the file, processes the comment, log it, then processes taskdate update, then emails, then refreshes the page and defaults
     * */
    protected void btnSubmit_OnClick(Object sender, EventArgs e)
    {
		try 
		{
			// Page validators must pass; otherwise nothing is saved and the handler returns.
			if (Page.IsValid) 
			{
			    // A chosen file is uploaded first, using the task id, comment id and milestone
			    // text held in the page fields.
			    if (File1.Value != "") 
				{
					UploadFile(intTID.ToString(), intCcID.ToString(), strTaskName);
				}
			    // intCcID decides insert or update; processComment also pushes any changed task
			    // fields, and its return value becomes the new comment id.
			    if (intCcID == 0) 
				{
			        intCcID = processComment();
				}
			    else 
				{
			        intCcID = UpdateComment();
				}
			    // Parse user account for First & Last Name
			    var fi = Page.User.Identity.Name.IndexOf(" ");
			    // With no space in the account name, fi becomes 0 and the whole name is used;
			    // "first last" turns into "firstlast" for the first email's name argument.
			    if (fi < 0) fi = 0;
			    // Send Message to the current user informing them that they have added a task.
				EmailCommonADO.SendEmailTaskFromADO((Page.User.Identity.Name.Substring(0, fi).Trim() + Page.User.Identity.Name.Substring(fi).Trim()), txtComments.Text, strMode.ToLower(), "");
				// Send Message to the leads assigned to the task selected informing them that they have a new task	
				EmailCommonADO.SendEmailTask(cboAssignedTo.SelectedValue.ToString(), txtComments.Text, strMode.ToLower(), Page.User.Identity.Name.ToString());
				// Reset Page to default
				ResetForm();
			}
			
			else 
				return; 
		
		} 
		catch (Exception exp) 
		{
		    // Any failure in upload, save or email is reported in one alert, and the form is not
		    // reset in that case.
		    ClientScript.RegisterStartupScript(this.GetType(), "ErrorAlert", "alert('Error: " + exp.Message + "');", true);
		    return;			
		}
    }
    /// <summary>
    /// Either uploads the chosen file, or, when no file is chosen, saves the comment text; unlike
    /// submit it does not send email or reset the form. The attach button is hidden and submit
    /// shown before validation, so the swap happens even when validation fails.
    /// </summary>
    protected void btnAttachFiles_OnClick(Object sender, EventArgs e)
    {
		try 
		{
		    btnAttachFiles.Visible = false;
		    btnSubmit.Visible = true;
		    
			if (Page.IsValid) 
			{
				if (File1.Value != "") 
				{
					UploadFile(intTID.ToString(), intCcID.ToString(), strTaskName);
				}
				else 
				{
				    if (intCcID == 0) 
					{
				    	intCcID = processComment();
					}
				    else 
					{
				        intCcID = UpdateComment();
					}
				}
			}
			
				else 
				    return; 
		
		} 
		catch (Exception exp) 
		{
		    ClientScript.RegisterStartupScript(this.GetType(), "ErrorAlert", "alert('Error: " + exp.Message + "');", true);
		    return;			
		}
    }
    // Action to cause a reset using the Close icon
    protected void btnReturn_OnClick(Object sender, EventArgs e)
    {
        // Writes a minimal HTML page whose load handler reloads the opening window and closes this
        // one, so the parent list shows the changes.
        try
        {
            /*
             * In order to make this modal window work, need to ensure the following:
             * 
             * 1.  close this window and return the user to the original window and refresh
             */

            Response.Write(@"<head runat=""server"">" 
                + @"<title>title</title>"
                + @"<script language=""javascript"">"
                + @"function pageLoad() { window.opener.location.reload(true); window.close(); }"
                + @"</script>" 
                + @"</head>" 
                + @"<html>"
                + @"<body onload='pageLoad()'>"
	            + @"<h1></h1>"
                + @"</body>"
                + @"</html>"
                );
        }

        catch (Exception exp)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "ErrorAlert", "alert('Error: " + exp.Message + "');", true);
        }
    }

	#endregion
 
    #region Methods
	// Main processing for file upload, db saving and emailing
	public void UploadFile(string strTID, string strCcID, string strFileDesc)
	{		
		// Local variables
		int intSize;
		// Nothing happens unless a file was posted with a non-empty file name; the button swap at
		// the end runs only in that case.
		string strErrorMessage;
		
		// Process
		if (File1.PostedFile != null && File1.Value != "")
		{
			intSize = File1.PostedFile.ContentLength;
			// A zero-length post means the browser sent no content, so the message is shown and
			// nothing is saved or recorded.
			if (intSize == 0)
			{
				strErrorMessage = "The file has not been uploaded.<BR> "; 
				strErrorMessage += "Either the file does not exist in the location specified or you do not have permission to open the file.<BR>";
				lblMsg.Text = strErrorMessage;
				lblMsg.Visible = true;
				return; 
			}
			if ((File1.PostedFile != null) && (File1.PostedFile.ContentLength > 0))
			{
				string fn = System.IO.Path.GetFileName(File1.PostedFile.FileName);
				// Trailing dots and spaces are trimmed before the extension is taken and
				// lower-cased, so "page.ASPX. " is treated as ".aspx".
				string ext = System.IO.Path.GetExtension(fn.TrimEnd('.', ' ')).ToLowerInvariant();
				// Files whose extension is in this list of server-executed or configuration types
				// are refused with a message.
				if (new[] { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".config", ".cshtml", ".vbhtml", ".shtml", ".cer", ".php" }.Contains(ext))
				{
					lblMsg.Text = "This file type cannot be attached.";
					lblMsg.Visible = true;
					return;
				}
				string bfn = System.IO.Path.GetFileNameWithoutExtension(File1.PostedFile.FileName);
				// The target is the mapped upload folder plus the plain file name; the two checks
				// below abandon the upload without a message if the path contains a parent-folder
				// step or that encoded-dot text.
				string SaveLocation = HttpContext.Current.Server.MapPath(signature) + "\\" + fn;
				
				if (SaveLocation.Contains("..\\")) return;
				if (SaveLocation.Contains("%2E%2e")) return;
				// check there is not atachment with the same name, do not override
				if (File.Exists(SaveLocation))
				{
					// The inner Format builds the pattern "{0:000}", but the argument is the tick
					// count as a string, so the result is simply those digits.
					string _counter = string.Format((string.Format("{{0:{0}}}",string.Concat(Enumerable.Repeat("0", 3)))), DateTime.Now.Ticks.ToString());
					// An existing file is never overwritten: "report.pdf" is saved as
					// "report.<ticks>.pdf", and fn is updated so the database records the new
					// name.
					string fnn = Path.GetDirectoryName(SaveLocation) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(SaveLocation) + "." + _counter + Path.GetExtension(SaveLocation);	
					File1.PostedFile.SaveAs(fnn);
					fn = Path.GetFileName(fnn);
				}
				else
				{
					File1.PostedFile.SaveAs(SaveLocation);
				}
				
				// Take care of the date
				DateTime dt = new DateTime();
				dt = DateTime.Now;
				string temp = dt.ToString();
				// Takes the first ten characters of the current date-time text with dashes
				// replaced by slashes; the result depends on the server culture.
				temp = temp.Substring(0, 10).Replace("-", "/");
				
				// save file attachment in the DB				
				JALMETO.TEAMLINK.BUS.File.Attachment attach = new JALMETO.TEAMLINK.BUS.File.Attachment();
				
				attach.SetConfigConnectionString((string)Application["dbConn"]);
				attach.SetLoggerPath((string)Application["ErrorLogger"]);
				attach.SetQueryString("INSERT");
				// Convert.ToInt16 throws OverflowException for task ids above 32767, which the
				// calling handler's catch shows as an alert.
				attach.SetCommentCategoryID(Convert.ToInt16(intTID));
				attach.SetCommentFileName(fn);
				attach.SetCommentDesc(txtComments.Text);
				attach.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
				attach.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
				attach.SetTID(Convert.ToInt16(strTID));
				attach.SetOwnerID(Page.User.Identity.Name.ToString());
				attach.SetTaskTypeName(strTaskType);
				// Milestone id, milestone name and task level for the record come from three
				// IsFor.ProjectTask lookups on the same task id.
				attach.SetMilestone(IsFor.ProjectTask(Convert.ToInt16(intTID), "MilestoneFromTaskLevelI"));
				attach.SetMilestoneName(IsFor.ProjectTask(Convert.ToInt16(intTID), "MilestoneNameFromTaskLevelI"));
				attach.SetTaskLevel(IsFor.ProjectTask(Convert.ToInt16(intTID), "Level"));
				
				// Retrieve the Task Name, which in this case is the intTID
				attach.TaskName = strTID;
				
				dt = new DateTime();
				dt = DateTime.Now;
				temp = dt.ToString();
				temp = temp.Substring(0, 10).Replace("-", "/");
				
				// The INSERT runs here; a database error shows the message in red, and a null
				// result sets a message without making the label visible.
				var data = attach.RetrieveData();
				if (attach.GetLastError() < 0)
				{
					lblMsg.Text = attach.GetErrorMessage();
					lblMsg.ForeColor = System.Drawing.Color.Red;
				}
				
				else
				{
				    if (data == null) 
						lblMsg.Text = "Your comments could not be loaded.<br>";
				}
			}
			
			// After a posted file, submit is shown and the attach button hidden, whether or not
			// the record was saved.
			btnSubmit.Visible = true;
			btnAttachFiles.Visible = false;
		}
	}
	
	/// <summary>
	/// Saves the comment text, by inserting when no comment id exists and updating otherwise, and
	/// then writes the task fields when any of five of them differs from the stored value. It
	/// returns the comment id from the database row, or 0 when the comment is empty or no row came
	/// back.
	/// </summary>
	public int processComment() 
	{
		int ccID = 0;
		string strComment;
		var data = new DataSet();
		var returnit = new UpdateTable();
	
		// Set local variables
		strComment = txtComments.Text;
		
		// Retrieve new IDs
		// Project < 0, check for error - Call StoredProcedure
		if (txtComments.Text != "") 
		{
		    ccID = 0;
		    // The insert stores the comment under type 7 with the task id as category; both
		    // branches update the intCcID field and the return value from the returned intCcID
		    // column.
		    if (intCcID == 0) 
			{
				var comments = new JALMETO.TEAMLINK.BUS.Project.Comments();
		        
				comments.SetConfigConnectionString((string)Application["dbConn"]);
		        comments.SetLoggerPath((string)Application["ErrorLogger"]);
		        comments.SetQueryString("InsertComment");
		        comments.SetTID(intTID);
				comments.SetCommentSummary(txtComments.Text);
		        comments.SetCommentTypeID(7);
		        comments.SetCommentCategoryID(intTID);
		        data = comments.RetrieveData();
		        if (comments.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your comments could not be saved.<br>" + "Report problem that reads:<br>" + comments.GetErrorMessage();
		        }
				else if (data != null && data.Tables == null)
				{
		            // Returning here also skips all task-field change checks below.
		            return ccID;
		        }
				else if (data.Tables[0].Rows.Count > 0)
				{
                    intCcID = Convert.ToInt32(data.Tables[0].Rows[0]["intCcID"]);
                    ccID = intCcID;
			    }
		    }	
			else
			{
		        var comments = new JALMETO.TEAMLINK.BUS.Project.Comments();
		        
				comments.SetConfigConnectionString((string)Application["dbConn"]);
		        comments.SetLoggerPath((string)Application["ErrorLogger"]);
		        comments.SetQueryString("UpdateComment");
				comments.SetCCID(intCcID);
				comments.SetCommentSummary(txtComments.Text);
		        data = comments.RetrieveData();
		        if (comments.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your comments could not be updated.<br>" + "Report problem that reads:<br>" + comments.GetErrorMessage();
		        } 
				else if (data != null && data.Tables == null) 
				{
		            return ccID;
		        } 
				else if (data.Tables[0].Rows.Count > 0)
				{
		            intCcID = Convert.ToInt32(data.Tables[0].Rows[0]["intCcID"]);
		            ccID = intCcID;
		        }
		    }
		    // The label is made visible for any non-empty comment, even when no message was set.
		    lblMsg.Visible = true;
		}
		// Check if Task Lead has changed, if so process
		if (cboAssignedTo.SelectedItem.Value != ReturnResult.GetReturnResult(intTID, "GetAssignedToTID")) 
		{
			// Each of the five change checks sends the same full UpdateTaskData call with every
			// current control value, so when several fields change the identical update runs once
			// per changed field.
			var updateData = new ProjectProcess();
		    
			updateData.SetConfigConnectionString((string)Application["dbConn"]);
		    updateData.SetLoggerPath((string)Application["ErrorLogger"]);
		    updateData.SetQueryString("UpdateTaskData");
		    updateData.SetOwnerID(Page.User.Identity.Name.ToString());
		    updateData.SetTID(intTID);
		    updateData.SetIntPriorityID(cboPriority.SelectedItem.Value);
		    // The completion percent is sent as the selected item's Text parsed as a decimal,
		    // while the change test for it compares the item's Value.
		    updateData.SetTaskCompPctID(Convert.ToDecimal(cboTaskCompPct.SelectedItem.Text));
		    updateData.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
		    updateData.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
		    updateData.SetIntTResID(Convert.ToInt16(cboAssignedTo.SelectedItem.Value));
		    // After a successful update, the attachment for intCcID is selected and the task type
		    // text is written to the response, the same text whether or not an attachment row
		    // exists.
		    updateData.RetrieveData();

            if (updateData.GetLastError() < 0) 
			{
		        lblMsg.Text = "Your task data could not be updated.<br>" + "Report problem that reads:<br>" + updateData.GetErrorMessage();
		    }
			
			else 
			{
		        // Get the attachment data, so we can save it with the Changes Log
		        var selectAttachment = new JALMETO.TEAMLINK.BUS.File.Attachment();
				
				selectAttachment.SetConfigConnectionString((string)Application["dbConn"]);
                selectAttachment.SetLoggerPath((string)Application["ErrorLogger"]);
				selectAttachment.SetQueryString("SelectAttachmentByCcID");
		        selectAttachment.SetCCID(intCcID);
		        data = selectAttachment.RetrieveData();
				
                if (selectAttachment.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your attachment information could not be retrieved.<br>" + "Report problem that reads:<br>" + selectAttachment.GetErrorMessage();
		        } 
				else if (data.Tables == null || data.Tables[0].Rows.Count == 0)
				{
                    Response.Write(txtTaskType.Text);
		        } 
				else 
				{
                    Response.Write(txtTaskType.Text);
		        }
		    }
		}		
		// Check if Task Priority has changed, if so process
		if (cboPriority.SelectedItem.Value != ReturnResult.GetReturnResult(intTID, "GetPriorityIDFromTID"))
		{
			// Priority check: compares the selected priority value with the stored one from
			// GetPriorityIDFromTID.
			var updateData = new ProjectProcess();
		    
			updateData.SetConfigConnectionString((string)Application["dbConn"]);
		    updateData.SetLoggerPath((string)Application["ErrorLogger"]);
		    updateData.SetQueryString("UpdateTaskData");
		    updateData.SetOwnerID(Page.User.Identity.Name.ToString());
		    updateData.SetTID(intTID);
		    updateData.SetIntPriorityID(cboPriority.SelectedItem.Value);
		    updateData.SetTaskCompPctID(Convert.ToDecimal(cboTaskCompPct.SelectedItem.Text));
		    updateData.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
		    updateData.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
		    updateData.SetIntTResID(Convert.ToInt16(cboAssignedTo.SelectedItem.Value));
		    updateData.RetrieveData();

            if (updateData.GetLastError() < 0) 
			{
		        lblMsg.Text = "Your task data could not be updated.<br>" + "Report problem that reads:<br>" + updateData.GetErrorMessage();
		    }
			else 
			{
		        // Get the attachment data, so we can save it with the Changes Log
		        var selectAttachment = new JALMETO.TEAMLINK.BUS.File.Attachment();

				selectAttachment.SetConfigConnectionString((string)Application["dbConn"]);
                selectAttachment.SetLoggerPath((string)Application["ErrorLogger"]);
				selectAttachment.SetQueryString("SelectAttachmentByCcID");
		        selectAttachment.SetCCID(intCcID);
		        data = selectAttachment.RetrieveData();
				
                if (selectAttachment.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your attachment information could not be retrieved.<br>" + "Report problem that reads:<br>" + selectAttachment.GetErrorMessage();
		        } 
				else if (data.Tables == null || data.Tables[0].Rows.Count == 0) 
				{
                    Response.Write(txtTaskType.Text);
		        } 
				else 
				{
                    Response.Write(txtTaskType.Text);
		        }
		    }
		}
		// Check if Task % Complete has changed, if so process
		if (cboTaskCompPct.SelectedItem.Value != ReturnResult.GetReturnResult(intTID, "GetPctCompleteFromTID"))
		{
			// Completion check: compares the selected list value with the stored percent from
			// GetPctCompleteFromTID.
			var updateData = new ProjectProcess();
		    
			updateData.SetConfigConnectionString((string)Application["dbConn"]);
		    updateData.SetLoggerPath((string)Application["ErrorLogger"]);
		    updateData.SetQueryString("UpdateTaskData");
		    updateData.SetOwnerID(Page.User.Identity.Name.ToString());
		    updateData.SetTID(intTID);
		    updateData.SetIntPriorityID(cboPriority.SelectedItem.Value);
		    updateData.SetTaskCompPctID(Convert.ToDecimal(cboTaskCompPct.SelectedItem.Text));
		    updateData.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
		    updateData.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
		    updateData.SetIntTResID(Convert.ToInt16(cboAssignedTo.SelectedItem.Value));
		    updateData.RetrieveData();

            if (updateData.GetLastError() < 0) 
			{
		        lblMsg.Text = "Your task data could not be updated.<br>" + "Report problem that reads:<br>" + updateData.GetErrorMessage();
		    }
			
			else 
			{
		        // Get the attachment data, so we can save it with the Changes Log
		        JALMETO.TEAMLINK.BUS.File.Attachment selectAttachment = new JALMETO.TEAMLINK.BUS.File.Attachment();
				
				selectAttachment.SetConfigConnectionString((string)Application["dbConn"]);
                selectAttachment.SetLoggerPath((string)Application["ErrorLogger"]);
				selectAttachment.SetQueryString("SelectAttachmentByCcID");
		        selectAttachment.SetCCID(intCcID);
		        data = selectAttachment.RetrieveData();
				
                if (selectAttachment.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your attachment information could not be retrieved.<br>" +  "Report problem that reads:<br>" + selectAttachment.GetErrorMessage();
		        } 
				else if (data.Tables == null || data.Tables[0].Rows.Count == 0) 
				{
                    Response.Write(txtTaskType.Text);
		        } 
				else 
				{
                    Response.Write(txtTaskType.Text);
		        }
		    }
		}
		// Check if StartDate has changed, if so process
		if ((RadDatePickerStartDate.SelectedDate.Value != Convert.ToDateTime(ReturnResult.GetReturnResult(intTID, "GetProjectDateFromTID"))))
		{
			// Start-date check: SelectedDate.Value throws when no start date is picked, and the
			// calling handler's catch then shows the error.
			var updateData = new ProjectProcess();
		    
			updateData.SetConfigConnectionString((string)Application["dbConn"]);
		    updateData.SetLoggerPath((string)Application["ErrorLogger"]);
		    updateData.SetQueryString("UpdateTaskData");
		    updateData.SetOwnerID(Page.User.Identity.Name.ToString());
		    updateData.SetTID(intTID);
		    updateData.SetIntPriorityID(cboPriority.SelectedItem.Value);
		    updateData.SetTaskCompPctID(Convert.ToDecimal(cboTaskCompPct.SelectedItem.Text));
		    updateData.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
		    updateData.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
		    updateData.SetIntTResID(Convert.ToInt16(cboAssignedTo.SelectedItem.Value));
		    updateData.RetrieveData();
		    if (updateData.GetLastError() < 0) 
			{
		        lblMsg.Text = "Your task data could not be updated.<br>" + "Report problem that reads:<br>" + updateData.GetErrorMessage();
		    }
			
			else 
			{
		        // Get the attachment data, so we can save it with the Changes Log
		        var selectAttachment = new JALMETO.TEAMLINK.BUS.File.Attachment();

				selectAttachment.SetConfigConnectionString((string)Application["dbConn"]);
                selectAttachment.SetLoggerPath((string)Application["ErrorLogger"]);
				selectAttachment.SetQueryString("SelectAttachmentByCcID");
		        selectAttachment.SetCCID(intCcID);
		        data = selectAttachment.RetrieveData();
				
                if (selectAttachment.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your attachment information could not be retrieved.<br>" +  "Report problem that reads:<br>" + selectAttachment.GetErrorMessage();
		        } 
				else if (data.Tables == null || data.Tables[0].Rows.Count == 0) 
				{
                    Response.Write(txtTaskType.Text);
		        } 
				else 
				{
                    Response.Write(txtTaskType.Text);
		        }
		    }
		}		
		
		// Check if End Date has changed, if so process
		if ((RadDatePickerEndDate.SelectedDate.Value != Convert.ToDateTime(ReturnResult.GetReturnResult(intTID, "GetEndDateFromTID")))) 
		{
			// End-date check: compares the picked end date with the stored end date; the same
			// no-date rule applies.
			var updateData = new ProjectProcess();
		    
			updateData.SetConfigConnectionString((string)Application["dbConn"]);
		    updateData.SetLoggerPath((string)Application["ErrorLogger"]);
		    updateData.SetQueryString("UpdateTaskData");
		    updateData.SetOwnerID(Page.User.Identity.Name.ToString());
		    updateData.SetTID(intTID);
		    updateData.SetIntPriorityID(cboPriority.SelectedItem.Value);
		    updateData.SetTaskCompPctID(Convert.ToDecimal(cboTaskCompPct.SelectedItem.Text));
		    updateData.SetStartDt(Convert.ToDateTime(RadDatePickerStartDate.SelectedDate));
		    updateData.SetEndDt(Convert.ToDateTime(RadDatePickerEndDate.SelectedDate));
		    updateData.SetIntTResID(Convert.ToInt16(cboAssignedTo.SelectedItem.Value));
		    updateData.RetrieveData();
            if (updateData.GetLastError() < 0) 
			{
		        lblMsg.Text = "Your task data could not be updated.<br>" + "Report problem that reads:<br>" + updateData.GetErrorMessage();
		    }
			
			else 
			{
		        // Get the attachment data, so we can save it with the Changes Log
		        var selectAttachment = new JALMETO.TEAMLINK.BUS.File.Attachment();

				selectAttachment.SetConfigConnectionString((string)Application["dbConn"]);
                selectAttachment.SetLoggerPath((string)Application["ErrorLogger"]);
				selectAttachment.SetQueryString("SelectAttachmentByCcID");
		        selectAttachment.SetCCID(intCcID);
		        data = selectAttachment.RetrieveData();
				
                if (selectAttachment.GetLastError() < 0) 
				{
		            lblMsg.Text = "Your attachment information could not be retrieved.<br>" +  "Report problem that reads:<br>" + selectAttachment.GetErrorMessage();
		        } 
				else if (data.Tables == null || data.Tables[0].Rows.Count == 0) 
				{
                    Response.Write(txtTaskType.Text);
		        } 
				else 
				{
                    Response.Write(txtTaskType.Text);
		        }
		    }
		}		
		
		// ccID stays 0 when the comment box was empty, so callers store 0 back into intCcID in
		// that case.
		return ccID;
	}
	
	// Update Comment that was already loaded
	public int UpdateComment()
	{
		// Updates the already saved comment intCcID with the current text as type 7 for this task.
		// It returns the id from the returned row, or the existing id when no row comes back or
		// the result has no tables.
		int ccID;
		string strComment;
		DataSet data = new DataSet();
		var returnit = new UpdateTable();
		
		ccID = intCcID;
		strComment = txtComments.Text;
		
		var comments = new JALMETO.TEAMLINK.BUS.Project.Comments();
		comments.SetConfigConnectionString((string)Application["dbConn"]);
        comments.SetLoggerPath((string)Application["ErrorLogger"]);
		comments.SetQueryString("UpdateComment");
		comments.SetCCID(intCcID);
		comments.SetTID(intTID);
		comments.SetCommentCategoryID(intTID);
		comments.SetCommentSummary(txtComments.Text);
		comments.SetCommentTypeID(7);
		// A database error only sets the red message; the method still returns the existing id at
		// the end.
		data = comments.RetrieveData();
		if (comments.GetLastError() < 0) 
		{
			lblMsg.Text = "Your comments could not be saved.<br>" + "Report problem that reads:<br>" + comments.GetErrorMessage();
			lblMsg.ForeColor = System.Drawing.Color.Red;
		} 
		else if (data != null && data.Tables == null) 
		{
			return ccID;
		}
		else if (data.Tables[0].Rows.Count == 0) 
		{
			// An empty result leaves the id as it was.
			return ccID;
		} 
		else if (data.Tables[0].Rows.Count > 0) 
		{
			intCcID = Convert.ToInt32(data.Tables[0].Rows[0]["intCcID"]);
			ccID = intCcID;
		}
     
		// Callers assign this value to intCcID, so the field always holds the id last confirmed by
		// the database or the one it already had.
		return ccID;
	}

    #endregion
}
