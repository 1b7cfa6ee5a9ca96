/*
 * Code-behind for one team record page that works in three modes, add, edit or view, chosen by the
 * Action query-string value, with edit and view also reading the team id from tID. Page_Load
 * re-derives the mode and team id on every request, checks the matching permission through a Teams
 * object, and on the first request fills the form from the database and sets the page title and
 * description from the site map. The button handlers OnSubmit and OnReset act on the mode that
 * Page_Load stored in _Action. InsertData or UpdateData write the form back through the same Teams
 * object. The team's concurrency id and guid go out in hidden fields through CryptoBus and are
 * read back on update.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

public partial class Home_Admin_Team_TeamAdmin : BasePage
{
    /// <summary>
    /// Business object for team reads, writes and permission checks; created in Page_Load and
    /// disposed in Page_Unload, so it exists only for one request.
    /// </summary>
    private Teams _teams;

    /// <summary>
    /// Team id parsed from tID; stays 0 in add mode, and 0 in edit or view counts as a missing id.
    /// </summary>
    int _TeamID;
    /// <summary>
    /// Mode as "Add", "Edit" or "View". Empty when the action is unknown, permission is denied or
    /// the record cannot be read; OnSubmit and OnReset then do nothing.
    /// </summary>
    string _Action = string.Empty;

    /// <summary>
    /// Wraps and unwraps the concurrency id and team guid stored in the two hidden inputs;
    /// LoadFields and UpdateData must use the same instance type so the values round-trip.
    /// </summary>
    protected CryptoBus _cryptoBus;
  
    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();

        // These fields are not kept between requests, so both objects are rebuilt on each request,
        // first load and post back alike.
        _teams = new Teams();
        _cryptoBus = new CryptoBus();

        // InitFlds binds the drop-down lists before any branch below calls LoadFields. Setting
        // SelectedValue needs the items to be present already.
        InitFlds();

        if (!this.Page.IsPostBack)
        {
            if (Page.Request.QueryString["Action"] != null)
            {
                // Lowercasing lets "Edit", "EDIT" and "edit" choose the same case.
                switch (Page.Request.QueryString["Action"].ToString().ToLower())
                {
                    case "add":

                        if (_teams.VerifyAddPermissions())
                        {
                            _Action = "Add";

                            // The title and description are only set when the site map resolves
                            // the current page. The description file is the incPath folder plus
                            // ResourceKey plus the mode suffix; for a ResourceKey of "Team" this
                            // reads "TeamAdd.inc".
                            if (SiteMap.CurrentNode != null)
                            {
                                lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                if (SiteMap.CurrentNode.ResourceKey != null)
                                {
                                    lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + "Add.inc"));
                                }
                            }
                        }
                        else
                        {
                            // Denial only builds an ActionReturn. _Action stays empty, so no later
                            // handler in this request writes anything.
                            new ActionReturn(false, "Error: User passed an Action=Add to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                        }
                        break;

                    case "edit":

                        if (this.Page.Request.QueryString["tID"] != null)
                        {
                            // A tID that ConvertNull.ToInt32 turns into 0 is treated the same as
                            // an absent one by the check below.
                            _TeamID = ConvertNull.ToInt32(this.Page.Request.QueryString["tID"]);
                        }

                        if (_TeamID == 0)
                        {
                            new ActionReturn(false, "Error: User passed an Action=edit to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but TeamID was not passed in. (Possible QueryString Parameter Tampering)", true);
                        }

                        if (_teams.VerifyModifyPermissions(_TeamID))
                        {
                            //  Fill in values from database
                            DataTable dtTeams = new DataTable();
                            // GetByTeamID reports success and hands back the rows through the out
                            // table. If it returns false, _Action stays empty and the form keeps
                            // the defaults from InitFlds.
                            bool l_blnRetVal = _teams.GetByTeamID(_TeamID, out dtTeams);

                            if (l_blnRetVal == true)
                            {
                                _Action = "Edit";

                                // Fills both each drop-down and its read-only text twin, so the
                                // same load serves the edit and view layouts.
                                LoadFields(dtTeams);

                                if (SiteMap.CurrentNode != null)
                                {
                                    lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                    if (SiteMap.CurrentNode.ResourceKey != null)
                                    {
                                        lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + "Modify.inc"));
                                    }
                                }
                            }
                        }
                        else
                        {
                            new ActionReturn(false, "Error: User passed an Action=edit to page [" + Request.ServerVariables["SCRIPT_NAME"] + "], TeamID [ " + _TeamID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                        }

                        break;

                    case "view":

                        if (this.Page.Request.QueryString["tID"] != null)
                        {
                            _TeamID = ConvertNull.ToInt32(this.Page.Request.QueryString["tID"]);
                        }

                        if (_TeamID == 0)
                        {
                            new ActionReturn(false, "Error: User passed an Action=view to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but TeamID was not passed in. (Possible QueryString Parameter Tampering)", true);
                        }

                        if (_teams.VerifyViewPermissions(_TeamID))
                        {

                            //  Fill in values from database
                            DataTable dtTeams = new DataTable();
                            bool l_blnRetVal = _teams.GetByTeamID(_TeamID, out dtTeams);

                            if (l_blnRetVal == true)
                            {
                                _Action = "View";
                                LoadFields(dtTeams);
                                // Must follow LoadFields, because it hides the drop-downs and
                                // shows the text boxes that LoadFields has just filled.
                                MakeReadOnly();

                                if (SiteMap.CurrentNode != null)
                                {
                                    lblPageTitle.Text = SiteMap.CurrentNode.Title;

                                    if (SiteMap.CurrentNode.ResourceKey != null)
                                    {
                                        lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + "View.inc"));
                                    }
                                }
                            }
                        }
                        else
                        {
                            new ActionReturn(false, "Error: User passed an Action=View to page [" + Request.ServerVariables["SCRIPT_NAME"] + "], TeamID [ " + _TeamID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                        }

                        break;

                    default:

                        // Any other Action value, including an empty one, lands here.
                        new ActionReturn(false, "Error: User passed an unknown Action=[" + this.Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" + Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
                        break;
                }
            }
            else
            {
                new ActionReturn(false, "Error: User did not pass an Action to page [" + Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
            }
        }
        else
        {
            // Hides any message left in view state from the previous request; InsertData and
            // UpdateData make it visible again when they report.
            lblMsg.Visible = false;

            // The mode must be worked out again on post back, because _Action and _TeamID are
            // plain fields and are empty at the start of each request. Page_Load runs before
            // button click handlers, so OnSubmit and OnReset see the value set here.
            if (Page.Request.QueryString["Action"] != null)
            {
                switch (Page.Request.QueryString["Action"].ToString().ToLower())
                {
                    case "add":

                        if (_teams.VerifyAddPermissions())
                        {
                            _Action = "Add";
                        }
                        else
                        {
                            new ActionReturn(false, "Error: User passed an Action=Add to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                        }
                        break;

                    case "edit":

                        if (this.Page.Request.QueryString["tID"] != null)
                        {
                            _TeamID = ConvertNull.ToInt32(this.Page.Request.QueryString["tID"]);
                        }

                        if (_TeamID == 0)
                        {
                            new ActionReturn(false, "Error: User passed an Action=edit to page [" + Request.ServerVariables["SCRIPT_NAME"] + "] but TeamID was not passed in. (Possible QueryString Parameter Tampering)", true);
                        }

                        // Permission and existence are checked again, but the fields are not
                        // reloaded here. LoadFields at this point would overwrite the values the
                        // user just posted before OnSubmit reads them.
                        if (_teams.VerifyModifyPermissions(_TeamID))
                        {
                            //  Fill in values from database
                            DataTable dtTeams = new DataTable();
                            bool l_blnRetVal = _teams.GetByTeamID(_TeamID, out dtTeams);

                            if (l_blnRetVal == true)
                            {
                                _Action = "Edit";
                            }
                        }
                        else
                        {
                            new ActionReturn(false, "Error: User passed an Action=edit to page [" + Request.ServerVariables["SCRIPT_NAME"] + "], TeamID [ " + _TeamID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
                        }

                        break;

                    case "view":
                        // do nothing
                        break;

                    default:

                        new ActionReturn(false, "Error: User passed an unknown Action=[" + this.Page.Request.QueryString["Action"].ToString().ToLower() + "] to page [" + Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
                        break;
                }
            }
            else
            {
                new ActionReturn(false, "Error: User did not pass an Action to page [" + Request.ServerVariables["SCRIPT_NAME"] + "]. (Possible QueryString Parameter Tampering)", true);
            }
        }
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        // Releases the Teams object at the end of the request and clears both references.
        if (_teams != null)
        {
            _teams.Dispose();
            _teams = null;
        }

        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }

    private void InitFlds()
    {
        // Button attributes and list items are set only on the first request; on post back the
        // controls restore them from view state.
        if (!this.Page.IsPostBack)
        {
            btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnSubmit.Attributes.Add("Title", "Submit");
            btnReset.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
            btnReset.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
            btnReset.Attributes.Add("Title", "Reset");

            // The six function drop-downs each bind to a separate call of GetStatus and show
            // OptionText while posting OptionValue. ResetFields and LoadFields expect the values
            // to include the strings "False" and the text form of a boolean.
            Combo cboBus = new Combo();

            cboFiles.DataSource = cboBus.GetStatus();
            cboFiles.DataTextField = "OptionText";
            cboFiles.DataValueField = "OptionValue";
            cboFiles.DataBind();

            cboProjects.DataSource = cboBus.GetStatus();
            cboProjects.DataTextField = "OptionText";
            cboProjects.DataValueField = "OptionValue";
            cboProjects.DataBind();

            cboForum.DataSource = cboBus.GetStatus();
            cboForum.DataTextField = "OptionText";
            cboForum.DataValueField = "OptionValue";
            cboForum.DataBind();

            cboEmail.DataSource = cboBus.GetStatus();
            cboEmail.DataTextField = "OptionText";
            cboEmail.DataValueField = "OptionValue";
            cboEmail.DataBind();

            cboEvents.DataSource = cboBus.GetStatus();
            cboEvents.DataTextField = "OptionText";
            cboEvents.DataValueField = "OptionValue";
            cboEvents.DataBind();

            cboNews.DataSource = cboBus.GetStatus();
            cboNews.DataTextField = "OptionText";
            cboNews.DataValueField = "OptionValue";
            cboNews.DataBind();
        }

        // Set on every request. The quantifier applies to the final element of the pattern that
        // ValidationString returns, allowing 1 to 50 repeats for the name and 1 to 2000 for the
        // description.
        revTeamName.ValidationExpression = DataValidation.ValidationString() + "{1,50}";
        revTeamDesc.ValidationExpression = DataValidation.ValidationString() + "{1,2000}";
    }

    protected void OnSubmit(object sender, EventArgs e)
    {
        // The submit does nothing unless every validator on the page passed, the required and
        // regular-expression validators for name and description among them.
        if (this.Page.IsValid)
        {
            switch (_Action.ToLower())
            {
                case "add":
                    InsertData();
                    break;

                case "edit":
                    // After the update the row is read again so the form and both hidden fields
                    // show the record as it is now stored. The next submit then sends the current
                    // concurrency id.
                    UpdateData();
                    
                    //  Fill in values from database
                    DataTable dtTeams = new DataTable();
                    bool l_blnRetVal = _teams.GetByTeamID(_TeamID, out dtTeams);

                    if (l_blnRetVal == true)
                    {
                        LoadFields(dtTeams);
                    }
                    break;

                default:
                    break;
            }
        }
    }

    protected void OnReset(object sender , EventArgs e)
    {
        // Reset in add mode blanks the form. In edit mode it reloads the stored row, dropping
        // unsaved changes. In view mode or with an empty mode it does nothing.
        switch (_Action.ToLower())
        {
            case "add":
                ResetFields();
                break;

            case "edit":
                //  Fill in values from database
                DataTable dtTeams = new DataTable();
                bool l_blnRetVal = _teams.GetByTeamID(_TeamID, out dtTeams);

                if (l_blnRetVal == true)
                {
                    LoadFields(dtTeams);
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sends the name, the description and the six function flags to Teams.Insert. Each drop-down
    /// value is converted with ConvertNull.ToBoolean, so "True" and "False" options become
    /// booleans.
    /// </summary>
    private void InsertData()
    {
        string l_msg          = string.Empty;
                
        bool     retval       = _teams.Insert(txtTeamName.Text
                                         , txtTeamDesc.Text
                                         , ConvertNull.ToBoolean(cboFiles.SelectedValue)
                                         , ConvertNull.ToBoolean(cboProjects.SelectedValue)
                                         , ConvertNull.ToBoolean(cboForum.SelectedValue)
                                         , ConvertNull.ToBoolean(cboEmail.SelectedValue)
                                         , ConvertNull.ToBoolean(cboEvents.SelectedValue)
                                         , ConvertNull.ToBoolean(cboNews.SelectedValue)
                                         , out l_msg
                                      );

        // On success the form is cleared so another team can be entered. On failure the message
        // returned by Insert is shown and the user's entries stay.
        if (retval == true)
        {
            lblMsg.Text = "Successfully Added Team";
            lblMsg.Visible = true;
            ResetFields();
        }
        else
        {
            lblMsg.Text = l_msg;
            lblMsg.Visible = true;
        }
    }

    /// <summary>
    /// Returns the form to the add-mode defaults, with every function switched off. It throws if
    /// any list lacks an item valued "False".
    /// </summary>
    private void ResetFields()
    {
        txtTeamName.Text = "";
        txtTeamDesc.Text = "";
        cboFiles.SelectedValue = "False";
        txtFiles.Text = "";
        cboProjects.SelectedValue = "False";
        txtProjects.Text = "";
        cboForum.SelectedValue = "False";
        txtForum.Text = "";
        cboEmail.SelectedValue = "False";
        txtEmail.Text = "";
        cboEvents.SelectedValue = "False";
        txtEvents.Text = "";
        cboNews.SelectedValue = "False";
        txtNews.Text = "";
    }

    /// <summary>
    /// Swaps each drop-down for its text twin and marks fields read-only. It also hides the submit
    /// panel and the two regular-expression validators, so a view page offers no way to post
    /// changes.
    /// </summary>
    private void MakeReadOnly()
    {
        txtTeamName.ReadOnly = true;
        txtTeamName.CssClass = "FldReadOnly";
        txtTeamDesc.ReadOnly = true;
        txtTeamDesc.CssClass = "FldReadOnly";
        cboFiles.Visible = false;
        txtFiles.Visible = true;
        txtFiles.ReadOnly = true;
        txtFiles.CssClass = "FldReadOnly";
        cboProjects.Visible = false;
        txtProjects.Visible = true;
        txtProjects.ReadOnly = true;
        txtProjects.CssClass = "FldReadOnly";
        cboForum.Visible = false;
        txtForum.Visible = true;
        txtForum.ReadOnly = true;
        txtForum.CssClass = "FldReadOnly";
        cboEmail.Visible = false;
        txtEmail.Visible = true;
        txtEmail.ReadOnly = true;
        txtEmail.CssClass = "FldReadOnly";
        cboEvents.Visible = false;
        txtEvents.Visible = true;
        txtEvents.ReadOnly = true;
        txtEvents.CssClass = "FldReadOnly";
        cboNews.Visible = false;
        txtNews.Visible = true;
        txtNews.ReadOnly = true;
        txtNews.CssClass = "FldReadOnly";
        pnlSubmitButtons.Visible = false;
        revTeamName.Visible = false;
        revTeamDesc.Visible = false;
    }

    /// <summary>
    /// Reads only row 0 of the table that GetByTeamID returned. Each boolean column is turned into
    /// text once for the drop-down selection and once for the read-only text box.
    /// </summary>
    private void LoadFields(DataTable p_dt)
    {
        txtTeamName.Text                = Db.getString(p_dt, 0, "TeamNm");
        txtTeamDesc.Text                = Db.getString(p_dt, 0, "TeamDesc");
        cboFiles.SelectedValue          = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionFiles"));
        txtFiles.Text                   = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionFiles"));
        cboProjects.SelectedValue       = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionProjects"));
        txtProjects.Text                = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionProjects"));
        cboForum.SelectedValue          = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionForum"));
        txtForum.Text                   = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionForum"));
        cboEmail.SelectedValue          = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionEmail"));
        txtEmail.Text                   = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionEmail"));
        cboEvents.SelectedValue         = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionEvents"));
        txtEvents.Text                  = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionEvents"));
        cboNews.SelectedValue           = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionNews"));
        txtNews.Text                    = ConvertNull.ToString(Db.getBoolean(p_dt, 0, "FunctionNews"));
        // The concurrency id and guid are not shown to the user. They are kept in hidden inputs in
        // the form produced by SetHidden and read back with GetHidden in UpdateData.
        txtTeamCID.Value                = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(p_dt, 0, "ConcurrencyID")));
        txtTeamGuid.Value               = _cryptoBus.SetHidden(Db.getString(p_dt, 0, "TeamGuid"));
    }

    private void UpdateData()
    {
        string l_msg  = string.Empty;

        // The guid comes from the hidden field, not from the query string. If it cannot be
        // recovered or converted, the blank result stops the update with a generic error.
        string l_TeamID     = ConvertNull.ToGuidString(_cryptoBus.GetHidden(txtTeamGuid.Value));
        if (l_TeamID.Trim() == string.Empty)
        {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }

        // A concurrency id that reads back as 0 is treated as damaged page data, and the update is
        // not attempted.
        int l_ConcurID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtTeamCID.Value));

        if (l_ConcurID == 0)
        {
            lblMsg.Text = "Error: page data incorrect.";
            lblMsg.Visible = true;
            return;
        }

        // Passes both the query-string team id and the guid from the hidden field, plus the
        // concurrency id loaded with the form. Whatever Update decides, its message is shown when
        // it returns false.
        bool retval = _teams.Update(_TeamID
                                    , l_TeamID
                                    , txtTeamName.Text
                                    , txtTeamDesc.Text
                                    , ConvertNull.ToBoolean(cboFiles.SelectedValue)
                                    , ConvertNull.ToBoolean(cboProjects.SelectedValue)
                                    , ConvertNull.ToBoolean(cboForum.SelectedValue)
                                    , ConvertNull.ToBoolean(cboEmail.SelectedValue)
                                    , ConvertNull.ToBoolean(cboEvents.SelectedValue)
                                    , ConvertNull.ToBoolean(cboNews.SelectedValue)
                                    , l_ConcurID
                                    , out l_msg
                                    );

        if (retval == true)
        {
            lblMsg.Text = "Successfully Updated Team";
            lblMsg.Visible = true;
        }
        else
        {
            lblMsg.Text = l_msg;
            lblMsg.Visible = true;
        }
    }
}
