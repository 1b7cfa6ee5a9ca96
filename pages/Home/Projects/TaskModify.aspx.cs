/*
 * Loads one task or milestone into an edit form and saves the user's changes back through
 * ProjectBus. Page_Load reads the project and task IDs from the query string on every request, but
 * InitFlds fills the form only on the first load. InitFlds reads the task row and shows the task
 * type and parent milestone as text. For tasks whose type is not "1" it also binds the priority,
 * completion and assignee lists and sets both dates. It stores the row's concurrency ID, task ID,
 * type and project ID in hidden fields through CryptoBus.SetHidden. On submit, btnSubmit_OnClick
 * reads those hidden values back with GetHidden, adds the form values, calls UpdateTask and shows
 * the outcome in lblMsg.
 */
using Telerik.WebControls;
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Page for modifing an existing task
/// </summary>
public class Home_Projects_TaskModify : BasePage
{
    protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected App_Controls_ucHeader UcHeader1;
    protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected Literal lblPageTitle;
    protected Panel PnlTitle;
    protected Literal lblPageTitleDesc;
    protected Panel PnlDesc;
    protected Literal lblMsgTitle;
    protected Panel Panel1;
    protected Literal lblMsgDesc;
    protected Panel Panel4;
    protected Label lblMsg;
    protected ValidationSummary ValidationSummary1;
    protected TextBox txtTaskType;
    protected TextBox txtMilestone;
    protected TextBox txtTaskName;
    protected Label lblTaskNmHint;
    protected RadSpell RadSpell1;
    protected RequiredFieldValidator rfvTaskName;
    protected RegularExpressionValidator revTaskName;
    protected System.Web.UI.WebControls.Image imgReqPctComplete;
    protected Label lblPctComplete;
    protected DropDownList cboPriority;
    protected DropDownList cboTaskCompPct;
    protected RadDatePicker RadDatePickerStartDate;
    protected RadDatePicker RadDatePickerEndDate;
    protected Button btnAttachFiles;
    protected DropDownList cboAssignedTo;
    protected Panel pnlTask;
    protected TextBox txtComments;
    protected Label lblCommentsHint;
    protected RadSpell RadSpell2;
    protected RegularExpressionValidator revComments;
    protected Button btnSubmit;
    protected Button btnReturn;
    protected App_UserControls_ucFooter UcFooter1;
    protected PlaceHolder sharedCalendarPlaceHolder;
    protected HtmlInputHidden txtCcID;
    protected HtmlInputHidden txtTID;
    protected HtmlInputHidden txtTType;
    protected HtmlInputHidden txtPID;
    protected HtmlForm form1;

    /// <summary>
    /// Created fresh in Page_Load on every request and disposed in Page_Unload, so it is never
    /// reused across requests.
    /// </summary>
    protected ProjectBus _ProjBus;
    /// <summary>
    /// Taken from the query string on every request, postbacks included. Only the Return and Attach
    /// Files redirects use it; Submit uses the project ID from the hidden field instead.
    /// </summary>
    protected int _ProjectID;
    protected int _TaskID;
    protected CryptoBus _cryptoBus ;

    #region Page Events

    protected void Page_Load(object sender, System.EventArgs e)
    {
        PageInit();
        // These are parsed before the postback check, so the button handlers also see them.
        _ProjectID = Qs.getInt32("pID");
        _TaskID = Qs.getInt32("tID");
        _ProjBus = new ProjectBus();
        _cryptoBus = new CryptoBus();
        // On postback the controls keep their posted values, so the row is not reloaded and the
        // user's edits are not overwritten.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        if (_ProjBus != null)
        {
            _ProjBus.Dispose();
            _ProjBus = null;
        }
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// Populates initial controls on the page
    /// </summary>
    protected void InitFlds()
    {
        //check first to see if a Sitemap node exists
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        // A separate instance from _ProjBus. It is used here only to look up the project name.
        ProjectBus _Projbus = new ProjectBus();
        lblMsgTitle.Text = "Additional Information";
        // Only the project name is HTML-encoded, because the Literal renders its text as markup
        // and the surrounding bold tags must stay live.
        lblMsgDesc.Text = "The Project name is: " + "<b>" + HttpUtility.HtmlEncode(_Projbus.GetProjectNm(_ProjectID)) + "</b>";

        imgReqPctComplete.ImageUrl = imagePath + "required.gif";


        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Submit");

        btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnReturn.Attributes.Add("Title", "Return");

        btnAttachFiles.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnAttachFiles.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnAttachFiles.Attributes.Add("Title", "Attach Files to this Task");

        //RadSpellControls
        RadSpell1.Skin = Page.Theme;
        RadSpell1.ButtonType = Telerik.WebControls.ButtonType.ImageButton;
        RadSpell2.Skin = Page.Theme;
        RadSpell2.ButtonType = Telerik.WebControls.ButtonType.ImageButton;

        //DatePicker & Calendar
        RadDatePickerStartDate.Calendar.Skin = Page.Theme + "Popup";
        RadDatePickerStartDate.DateInput.Skin = Page.Theme + "Popup";
        RadDatePickerEndDate.Calendar.Skin = Page.Theme + "Popup";
        RadDatePickerEndDate.DateInput.Skin = Page.Theme + "Popup";


        // Every field below is read from row 0 of this table by column name.
        DataTable dtTask = _ProjBus.GetTask(_ProjectID, _TaskID);

        txtTaskName.Text = Db.getString(dtTask, 0, "TaskDesc");
        txtComments.Text = Db.getString(dtTask, 0, "Notes");

        Combo c1 = new Combo();
        // The integer type is turned into a string so it can be compared with the string
        // OptionValue column of the type list.
        String taskType = ConvertNull.ToString(Db.getInt32(dtTask, 0, "TaskType"));
        DataTable dtTaskType = c1.GetProjTaskType();

        for (int c = 0; c < dtTaskType.Rows.Count; c++)
        {
            if (Db.getString(dtTaskType, c, "OptionValue")== taskType )
            {
                txtTaskType.Text = Db.getString(dtTaskType, c, "OptionText");
                // Setting the counter to Rows.Count ends the loop after the first match. If no
                // option matches, the type box stays empty and the completion controls keep the
                // visibility set in the markup.
                c = dtTaskType.Rows.Count;

                // Type "1" gets no percent-complete controls. The submit handler treats the same
                // type as a milestone in its messages.
                if (taskType == "1")
                {
                    lblPctComplete.Visible = false;
                    pnlTask.Visible = false;
                    cboTaskCompPct.Visible = false;
                    imgReqPctComplete.Visible = false;
                }
                else
                {
                    lblPctComplete.Visible = true;
                    pnlTask.Visible = true;
                    cboTaskCompPct.Visible = true;
                    imgReqPctComplete.Visible = true;
                }
            }
        }

        // The parent ID is compared as a string with each milestone's TaskID, and the search stops
        // at the first match in the same way.
        String MID = ConvertNull.ToString(Db.getInt32(dtTask, 0, "ParentTaskID"));
        DataTable dtMid = _ProjBus.GetMilestoneCombo(_ProjectID);
        for (int c = 0; c < dtMid.Rows.Count; c++)
        {
            if (Db.getString(dtMid, c, "TaskID") == MID)
            {
                txtMilestone.Text = Db.getString(dtMid, c, "TaskDesc");
                c = dtMid.Rows.Count;
            }
        }

        // For type "1" the lists, dates and shared calendar below are never set up. Submit also
        // skips reading them for that type.
        if (taskType != "1")
        {
            cboTaskCompPct.DataSource = c1.GetProjTaskPctComp();
            cboTaskCompPct.DataTextField = "OptionText";
            cboTaskCompPct.DataValueField = "OptionValue";
            // The selection is set before DataBind, and ASP.NET applies it once the items are
            // bound. If the stored value is not among the options, DataBind throws.
            cboTaskCompPct.SelectedValue = ConvertNull.ToString(Db.getInt32(dtTask, 0, "CompletionPct"));
            cboTaskCompPct.DataBind();

            cboPriority.DataSource = c1.GetProjTaskPriority();
            cboPriority.DataTextField = "OptionText";
            cboPriority.DataValueField = "OptionValue";
            cboPriority.SelectedValue = ConvertNull.ToString(Db.getInt32(dtTask, 0, "TaskPriority"));
            cboPriority.DataBind();

            cboAssignedTo.DataSource = _ProjBus.GetTeamMemberCombo();
            cboAssignedTo.DataTextField = "OptionText";
            cboAssignedTo.DataValueField = "OptionValue";
            cboAssignedTo.SelectedValue = ConvertNull.ToString(Db.getInt32(dtTask, 0, "AssignedToID"));
            cboAssignedTo.DataBind();

            // One calendar is built here and shared by both date pickers, limiting choosable dates
            // to 1980-01-01 through 2030-12-31. It is created only on first load, not on
            // postbacks.
            RadCalendar dynamicCalendar = new RadCalendar();
            dynamicCalendar.ID = "sharedDynamicCalendar";
            dynamicCalendar.EnableMultiSelect = false;
            dynamicCalendar.Skin = Page.Theme + "Popup";

            dynamicCalendar.RangeMaxDate = new DateTime(2030, 12, 31);
            dynamicCalendar.RangeMinDate = new DateTime(1980, 1, 1);
            // Placing the calendar in the placeholder puts it in the control tree so it renders.
            // Both pickers then point to this one instance.
            sharedCalendarPlaceHolder.Controls.Add(dynamicCalendar);

            RadDatePickerStartDate.SharedCalendar = dynamicCalendar;
            RadDatePickerEndDate.SharedCalendar = dynamicCalendar;

            // The date is formatted to a month/day/year string and parsed back, which drops the
            // time of day. A stored 14:30 becomes midnight of the same day.
            RadDatePickerStartDate.SelectedDate = ConvertNull.ToDateTime(Db.getDateTime(dtTask, 0, "StartDt").ToString("MM/dd/yyyy"));
            RadDatePickerEndDate.SelectedDate = ConvertNull.ToDateTime(Db.getDateTime(dtTask, 0, "EndDt").ToString("MM/dd/yyyy"));

        }

        // Submit reads the IDs and type back from these fields rather than from the query string.
        // The concurrency ID goes to UpdateTask along with the edits.
        txtCcID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtTask, 0, "ConcurrencyID")));
        txtTID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtTask, 0, "TaskID")));
        txtTType.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtTask, 0, "TaskType")));
        txtPID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dtTask, 0, "ProjectID")));

        // The same pattern prefix gets a length quantifier: 1 to 50 for the task name and 0 to
        // 10000 for the comments.
        revTaskName.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        revComments.ValidationExpression = DataValidation.ValidationStringTicks() + "{0,10000}";

        rfvTaskName.ErrorMessage = "Must enter the Task Description.";
        revTaskName.ErrorMessage = "Task Description contains invalid data";
        revComments.ErrorMessage = "Task Comments contains invalid data";
    }

    #region event handlers

    /// <summary>
    /// Event for returning to the phases and tasks page
    /// </summary>
    protected void btnReturn_OnClick(object sender, System.EventArgs e)
    {
        // Uses the query-string project ID and passes it through tamperProof.HashQueryString
        // before redirecting to the phases and tasks list.
        Response.Redirect("default.aspx?" + tamperProof.HashQueryString("pID=" + _ProjectID));     

    }

    /// <summary>
    /// Event for updating the task
    /// </summary>
    protected void btnSubmit_OnClick(object sender, System.EventArgs e)
    {
        // Checks the server-side result of the validators, so invalid input never reaches
        // UpdateTask.
        if (!Page.IsValid)
        {
            return;
        }
        string ErrMsg;
        // These defaults of the current time and zero are what UpdateTask receives for type 1,
        // whose fields are never read from the form.
        DateTime dtStart = System.DateTime.Now;
        DateTime dtEnd = System.DateTime.Now;
        int pctComp = 0;
        int priority = 0;
        int assignedToID = 0;
        lblMsg.Visible = true;

        // Compares the hidden type as an integer, while the message code below compares the
        // decrypted string with "1".
        if (ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTType.Value)) != 1)
        {
            try
            {
                // A failed conversion shows a message and returns before UpdateTask is called. The
                // end date is handled the same way.
                dtStart = ConvertNull.ToDateTime(RadDatePickerStartDate.SelectedDate);
            }
            catch (Exception catEx)
            {
                lblMsg.Text = "Start Date Error: " + catEx.Message;
                return;
            }

            try
            {
                dtEnd = ConvertNull.ToDateTime(RadDatePickerEndDate.SelectedDate);
            }
            catch (Exception catEx)
            {
                lblMsg.Text = "End Date Error: " + catEx.Message;
                return;
            }

            // Drop-down values are converted to integers. For type 1 these controls are not bound
            // and are not read.
            pctComp = ConvertNull.ToInt32(cboTaskCompPct.SelectedValue);
            priority = ConvertNull.ToInt32(cboPriority.SelectedValue);
            assignedToID = ConvertNull.ToInt32(cboAssignedTo.SelectedValue);
        }

        // The arguments are project ID, task ID, type, name, comments, start, end, percent,
        // priority, assignee and concurrency ID. The IDs come from the hidden fields.
        bool ret = _ProjBus.UpdateTask(ConvertNull.ToInt32(_cryptoBus.GetHidden(txtPID.Value)),ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTID.Value)),
           ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTType.Value)),txtTaskName.Text,txtComments.Text,dtStart,dtEnd,pctComp,
           priority, assignedToID,ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCcID.Value)),out ErrMsg);
 
        // There are three outcomes. Success gets a type-specific message. A failure with an empty
        // ErrMsg gets a generic type-specific error. Any other failure shows ErrMsg followed by a
        // period.
        if (ret)
        {
            if (_cryptoBus.GetHidden(txtTType.Value) == "1") lblMsg.Text = "Successfully Updated Milestone.<br><br>";
            else lblMsg.Text = "Successfully Updated Task.<br><br>";
        }
        else if (ErrMsg == String.Empty)
        {
            if (_cryptoBus.GetHidden(txtTType.Value) == "1") lblMsg.Text = "Error updating Milestone. Please try again or contact your Team Administrator.<br><br>";
            else lblMsg.Text = "Error updating Task. Please try again or contact your Team Administrator.<br><br>";
        }
        else
            lblMsg.Text = ErrMsg + ".<br><br>";
    }


    protected void btnAttachFiles_OnClick(object sender, System.EventArgs e)
    {
        // Both query-string IDs are hashed together into the link to the attachment page.
        Response.Redirect("FilesAttachModify.aspx?" + tamperProof.HashQueryString("pID=" + _ProjectID + "&tID=" + _TaskID));
    }

    #endregion

    #endregion
}
