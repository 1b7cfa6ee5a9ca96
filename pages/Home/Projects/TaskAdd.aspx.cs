namespace JALMETO.TEAMLINK.Pages
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using JALMETO.TEAMLINK.BUS;
	using JALMETO.TEAMLINK.COMMON;
	


	using JALMETO.TEAMLINK.DATA;
	

	public partial class Home_Projects_TaskAdd	: BasePage
	{

		protected System.Web.Profile.DefaultProfile Profile
		{
			get
			{
				return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
			}
		}

		protected ASP.global_asax ApplicationInstance
		{
			get
			{
				return ((ASP.global_asax)(this.Context.ApplicationInstance));
			}
		}

		#region controls
		protected App_UserControls_ucHeaderInclude UcHeaderInclude1;
		protected App_Controls_ucHeader UcHeader1;
		protected App_UserControls_ucBreadCrumb UcBreadCrumb1;
		protected System.Web.UI.WebControls.Literal lblPageTitle;
		protected System.Web.UI.WebControls.Panel PnlTitle;
		protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
		protected System.Web.UI.WebControls.Panel PnlDesc;
		protected System.Web.UI.WebControls.Literal lblMsgTitle;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Literal lblMsgDesc;
		protected System.Web.UI.WebControls.Panel Panel4;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.DropDownList cboTaskType;
		protected System.Web.UI.WebControls.DropDownList cboMilestone;
		protected System.Web.UI.WebControls.TextBox txtTaskName;
		protected System.Web.UI.WebControls.Label lblTaskHint;
		protected Telerik.WebControls.RadSpell RadSpell1;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTaskName;
		protected System.Web.UI.WebControls.RegularExpressionValidator revTaskName;
		protected System.Web.UI.WebControls.Image imgReqPctComplete;
		protected System.Web.UI.WebControls.Label lblPctComplete;
		protected System.Web.UI.WebControls.DropDownList cboPriority;
		protected System.Web.UI.WebControls.DropDownList cboTaskCompPct;
		protected Telerik.WebControls.RadDatePicker RadDatePickerStartDate;
		protected Telerik.WebControls.RadDatePicker RadDatePickerEndDate;
		protected System.Web.UI.WebControls.DropDownList cboAssignedTo;
		protected System.Web.UI.WebControls.Panel pnlTask;
		protected System.Web.UI.WebControls.TextBox txtComments;
		protected System.Web.UI.WebControls.Label lblCommentsHint;
		protected Telerik.WebControls.RadSpell RadSpell2;
		protected System.Web.UI.WebControls.RegularExpressionValidator revComments;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.Button btnReturn;
		protected App_UserControls_ucFooter UcFooter1;
		protected System.Web.UI.WebControls.PlaceHolder sharedCalendarPlaceHolder;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		#endregion

		#region member

		// globals
		protected JALMETO.TEAMLINK.BUS.ProjectBus _ProjBus;	// ProjectBus Object
		protected int _ProjectID;
		#endregion

		#region events
		protected void Page_Load(Object sender, EventArgs e)
		{
			
			base.PageInit();


			// pID comes from the query string on every request, including postbacks, so the page
			// always works against the project named in the URL.
			_ProjectID = JALMETO.TEAMLINK.BUS.Qs.getInt32("pID");	// Grab pID


			_ProjBus = new JALMETO.TEAMLINK.BUS.ProjectBus();

			if (!this.Page.IsPostBack)
			{
				InitFlds();
			}

			else
			{
				// A postback rebuilds no dynamic controls by itself, so the calendar added in
				// TaskType_OnSelectedIndexChanged must be recreated here on every task postback;
				// without it the pickers lose their shared calendar and its view state.
				if (cboTaskType.SelectedValue != "1")
				{
					
					// build a new shared calendar programatically so that the calendar isn't shared
					// if we don't do this, both the date picker start and end date are effected by change
					Telerik.WebControls.RadCalendar thissharedcal = new Telerik.WebControls.RadCalendar();
					thissharedcal.ID = "sharedDynamicCalendar";
					thissharedcal.EnableMultiSelect=false;
					thissharedcal.Skin=this.Page.Theme + "Popup";
					// Dates outside 1980-01-01 to 2030-12-31 cannot be picked in the popup.
					thissharedcal.RangeMaxDate=new DateTime(2030,12,31);
					thissharedcal.RangeMinDate=new DateTime(1980,01,01);
					// Clearing first keeps a single control with ID "sharedDynamicCalendar";
					// adding a second with the same ID would raise a duplicate ID error.
					sharedCalendarPlaceHolder.Controls.Clear();			// make certain we don't duplicate this...
					sharedCalendarPlaceHolder.Controls.Add(thissharedcal);
					
					RadDatePickerStartDate.SharedCalendar = thissharedcal;	// Assign to our start and end date
					RadDatePickerEndDate.SharedCalendar = thissharedcal;

				}


			}


		}

		/// <summary>
		/// Page_Load always creates _ProjBus, so it is disposed here once per request; the null
		/// check keeps a second call harmless.
		/// </summary>
		protected void Page_Unload(Object sender, EventArgs e)
		{

			if (_ProjBus != null)
			{
				_ProjBus.Dispose();	// free resources of project bus object
				_ProjBus = null;
			}

		}
		#endregion

		#region methods
		protected void InitFlds()
		{

			// Set the page title
			if (System.Web.SiteMap.CurrentNode != null)
			{
				lblPageTitle.Text = System.Web.SiteMap.CurrentNode.Title;
				lblPageTitleDesc.Text = System.Web.SiteMap.CurrentNode.Description ;
			}


			// Set the Heading Labels
			JALMETO.TEAMLINK.BUS.ProjectBus pBus = new JALMETO.TEAMLINK.BUS.ProjectBus();
			lblMsgTitle.Text = "Additional Information";
			// The project name is HTML-encoded because it is written inside markup.
			lblMsgDesc.Text = "The Project name is: " + "<b>" + Server.HtmlEncode(Convert.ToString(pBus.GetProjectNm(_ProjectID))) + "</b>";
			imgReqPctComplete.ImageUrl = imagePath + "required.gif";


			// Render client-side buttonis based on server-side button
			// (Client-side button allows for a Javascript mouseover effect.)
			btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
			btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
			btnSubmit.Attributes.Add("Title", "Create a new task");

			btnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
			btnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
			btnReturn.Attributes.Add("Title", "Return");
			// Return appears only after a submit attempt, set at the end of btnSubmit_OnClick.
			btnReturn.Visible = false;	// initialize it to invisible


			// Setup the RadWindow & SpellChecker
			RadSpell1.Skin = Page.Theme;
			RadSpell1.ButtonType = Telerik.WebControls.ButtonType.ToolbarButton;
			RadSpell2.Skin = Page.Theme;
			RadSpell2.ButtonType = Telerik.WebControls.ButtonType.ToolbarButton;


			// Setup the date pickers
			RadDatePickerStartDate.Calendar.Skin = Page.Theme + "Popup";
			RadDatePickerStartDate.DateInput.Skin = Page.Theme + "Popup";
			RadDatePickerEndDate.Calendar.Skin = Page.Theme + "Popup";
			RadDatePickerEndDate.DateInput.Skin = Page.Theme + "Popup";


			// Load the Dropdown Combo boxes
			JALMETO.TEAMLINK.BUS.Combo combo = new JALMETO.TEAMLINK.BUS.Combo();
			cboTaskType.DataSource = combo.GetProjTaskType();
			cboTaskType.DataTextField="OptionText";
			cboTaskType.DataValueField="OptionValue";
			cboTaskType.DataBind();

			cboTaskCompPct.DataSource = combo.GetProjTaskPctComp();
			cboTaskCompPct.DataTextField="OptionText";
			cboTaskCompPct.DataValueField="OptionValue";
			cboTaskCompPct.DataBind();

			cboPriority.DataSource = combo.GetProjTaskPriority();
			cboPriority.DataTextField="OptionText";
			cboPriority.DataValueField="OptionValue";
			cboPriority.DataBind();
			// "2" is the value this page treats as the "Normal" priority.
			cboPriority.SelectedValue = "2";			// Make "Normal" the default

			// Runs after _ProjBus is created in Page_Load, so InitFlds must not be called before
			// it.
			cboAssignedTo.DataSource = _ProjBus.GetTeamMemberCombo();	// Only team members can be assigned to tasks
			cboAssignedTo.DataTextField="OptionText";
			cboAssignedTo.DataValueField="OptionValue";
			cboAssignedTo.DataBind();

			LoadMilestoneCombo();						// Load the milestone combo box (custom method)


			// Initialize the form controls
			RadDatePickerStartDate.SelectedDate = ConvertNull.ToDateTime(DateTime.Now.Date.ToString("MM/dd/yyyy"));
			RadDatePickerEndDate.SelectedDate = ConvertNull.ToDateTime(DateTime.Now.Date.AddDays(10).ToString("MM/dd/yyyy")); // move end date by 10 days 


			// Set all the dynamic validation controls
			revTaskName.ValidationExpression    = DataValidation.ValidationStringTicks() + @"{1,50}"; 		// Control does not allow empty strings
			revComments.ValidationExpression    = DataValidation.ValidationStringTicks() + @"{0,10000}"; 	// comments can be empty

			// this method defines custom validation controls for this form.
			rfvTaskName.ErrorMessage = "Must enter the Task Description.";
			revTaskName.ErrorMessage = "Task Description contains invalid data";
			revComments.ErrorMessage = "Task Comments contains invalid data";

		}


		protected void LoadMilestoneCombo()
		{
			// Milestone combo has been broken out into a separate method because it needs to be reloaded
			// (after adding a new milestone)
			  
			DataTable combo = _ProjBus.GetMilestoneCombo(_ProjectID);
			cboMilestone.DataSource = combo;
			cboMilestone.DataTextField="TaskDesc";
			cboMilestone.DataValueField="TaskID";
			cboMilestone.DataBind();
			// Stops at the first row whose TaskDesc is "Project Root", so a fresh add defaults
			// under the root; if no such row exists the bound default selection stays.
			for (int i=0; i < combo.Rows.Count; i++ )
			{
				if (Db.getString(combo, i, "TaskDesc") == "Project Root")
				{
					// reset milestone selected value to TaskID (so when reloaded it is the selected id)
					cboMilestone.SelectedValue = ConvertNull.ToString(Db.getInt32(combo, i, "TaskID"));
					// Setting i to Rows.Count ends the loop after the first match.
					i = combo.Rows.Count;
				}
			}

		}


		protected void btnReturn_OnClick(Object sender, EventArgs e)
		{
									
			// Redirect back to the tasks page.
			Response.Redirect("default.aspx?" + tamperProof.HashQueryString("pID=" + _ProjectID));
	
		}


		protected void btnSubmit_OnClick(Object sender, EventArgs e)
		{
			if (!Page.IsValid)
			{
				return;
			}

			// Declare local variables			
			string errStatus;
			DateTime taskStartDt=System.DateTime.Now;
			DateTime taskEndDt=System.DateTime.Now;


			int taskProgress=0;
			int taskPriorityCd=0;
			int taskPrimaryResID=0;


			// initialize the label
			lblMsg.Visible = true;
			

			// (Milestones don't require the date fields.)
			if (cboTaskType.SelectedValue != "1")
			{
				// Convert start and end dates and make sure dates are valid 
				try
				{
					// A conversion failure shows the message and stops before anything is saved.
					taskStartDt = ConvertNull.ToDateTime(RadDatePickerStartDate.SelectedDate);
				}
				catch (Exception msg)
				{
					lblMsg.Text = "Start Date Error: " + msg.Message;
					return;
				}
				
				try
				{
					taskEndDt = ConvertNull.ToDateTime(RadDatePickerEndDate.SelectedDate);
				}
				catch (Exception msg)
				{
					lblMsg.Text = "End Date Error: " + msg.Message;
					return;
				}


				// Convert comboboxes
				taskProgress = ConvertNull.ToInt32(cboTaskCompPct.SelectedValue);
				taskPriorityCd = ConvertNull.ToInt32(cboPriority.SelectedValue);
				taskPrimaryResID = ConvertNull.ToInt32(cboAssignedTo.SelectedValue);
							
			}

			// call bus layer
			bool retval = _ProjBus.InsertTask(_ProjectID, 
				ConvertNull.ToInt32(cboMilestone.SelectedValue),
				ConvertNull.ToInt32(cboTaskType.SelectedValue),
				txtTaskName.Text,
				txtComments.Text,
				taskStartDt,
				taskEndDt,
				taskProgress,
				taskPriorityCd,
				taskPrimaryResID,
				out errStatus);

		
			lblMsg.Visible = true;
			
			if (retval == true)
			{
				if (cboTaskType.SelectedValue == "1")	// Milestone
				{
					lblMsg.Text = "Successfully Added Milestone." + "<br><br>";
					// The new milestone must appear in the parent list, so the combo is rebound,
					// which also resets the selection to "Project Root".
					LoadMilestoneCombo();
				}
				else				// Task
				{
					lblMsg.Text = "Successfully Added Task." + "<br><br>";
				}
	
			}
			else // failure - likely duplicate
			{
				// An empty errStatus means the bus layer gave no reason, so a generic message
				// naming the item type is shown.
				if (errStatus == String.Empty) // no reason is given
				{
					if (cboTaskType.SelectedValue == "1")	// Milestone
					{
						lblMsg.Text = "Error adding Milestone. Please try again or contact your Team Administrator." + "<br><br>";						
					}
					else				// Task
					{
						lblMsg.Text = "Error adding Task. Please try again or contact your Team Administrator." + "<br><br>";				
					}
				}
				else				// Error returned from bus layer
				{
					// The bus layer text is written as is, followed by a period and line breaks.
					lblMsg.Text = errStatus + ".<br><br>";			// Message already includes error code
				}
			}
						
		
			// show return button
			btnReturn.Visible = true;

		}



		#endregion


		#region handlers

		/// <summary>
		/// Hides progress and the task panel for milestones; for tasks it shows them and builds the
		/// shared calendar the first time, which Page_Load then rebuilds on later postbacks.
		/// </summary>
		protected void TaskType_OnSelectedIndexChanged(Object sender, EventArgs e)
		{
			
			if (cboTaskType.SelectedValue == "1")
			{
				// milestone - hide certain fields
				lblPctComplete.Visible = false;
				pnlTask.Visible       = false;
				cboTaskCompPct.Visible = false;
				imgReqPctComplete.Visible = false;
			}
			else
			{
				// Task - show all fields
				lblPctComplete.Visible = true;
				pnlTask.Visible       = true;
				cboTaskCompPct.Visible = true;
				imgReqPctComplete.Visible = true;


				// build a new shared calendar programatically so that the calendar isn't shared
				// if we don't do this, both the date picker start and end date are effected by change
				Telerik.WebControls.RadCalendar thissharedcal = new Telerik.WebControls.RadCalendar();
				thissharedcal.ID = "sharedDynamicCalendar";
				thissharedcal.EnableMultiSelect=false;
				thissharedcal.Skin=this.Page.Theme + "Popup";
				thissharedcal.RangeMaxDate=new DateTime(2030,12,31);
				thissharedcal.RangeMinDate=new DateTime(1980,01,01);
				sharedCalendarPlaceHolder.Controls.Clear();			// make certain we don't duplicate this...
				sharedCalendarPlaceHolder.Controls.Add(thissharedcal);
				
				RadDatePickerStartDate.SharedCalendar = thissharedcal;	// Assign to our start and end date
				RadDatePickerEndDate.SharedCalendar = thissharedcal;


			}
			
		}
		#endregion
}

}
