/*
 * Lets a permitted user edit an existing forum's name and description. On every request Page_Load
 * creates the forum, preference and crypto helpers, reads the forum id from the query string and
 * sends the user to default.aspx if the modify-permission check fails. On first load InitFlds
 * fills the time-zone list, loads the forum row and stores its concurrency id, passed through the
 * crypto helper's SetHidden, in a hidden field. BtnSubmit_OnClick reads that value back with
 * GetHidden and passes it to UpdateForum with the edited text. Page_Unload releases the helpers
 * created in Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;
using Telerik.WebControls;
using TimeZoneSourceCode;
using JALMETO.TEAMLINK.DATA;

public class Home_Forum_ForumModify : BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region "Control Properties and Vars"

    protected global::App_UserControls_ucHeaderInclude UcHeaderInclude1;
    protected global::App_Controls_ucHeader UcHeader1;
    protected global::App_UserControls_ucLeftNavForum UcLeftNavForum1;
    protected global::App_UserControls_ucBreadCrumb UcBreadCrumb1;
    protected System.Web.UI.WebControls.Literal lblPageTitle;
    protected System.Web.UI.WebControls.Panel PnlTitle;
    protected System.Web.UI.WebControls.Literal lblPageTitleDesc;
    protected System.Web.UI.WebControls.Panel PnlDesc;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    protected System.Web.UI.WebControls.TextBox txtName;
    protected System.Web.UI.WebControls.Label lblForumNameHint;
    protected Telerik.WebControls.RadSpell RadSpell1;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvName;
    protected System.Web.UI.WebControls.RegularExpressionValidator revName;
    protected System.Web.UI.WebControls.TextBox txtDesc;
    protected System.Web.UI.WebControls.Label lblForumDesc;
    protected Telerik.WebControls.RadSpell RadSpell2;
    protected System.Web.UI.WebControls.RequiredFieldValidator rfvDesc;
    protected System.Web.UI.WebControls.RegularExpressionValidator revDesc;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected global::App_UserControls_ucFooter UcFooter1;
    protected System.Web.UI.WebControls.DropDownList cboTimeZone;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtCID;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    new protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    new protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected ForumBus _forumBus;
    /// <summary>
    /// Read again from the "fID" query-string value on every request, postbacks included, so the
    /// submit handler updates the same forum whose fields were loaded.
    /// </summary>
    protected int _ForumID;
    protected UserPreferences _userPreferences;
    protected CryptoBus _cryptoBus;
    #endregion "Control Properties and vars"

    #region "Events"

    protected void Page_Load(object sender, System.EventArgs e)
    {
        base.PageInit();

        _forumBus = new ForumBus();
        _userPreferences = new UserPreferences();
        _cryptoBus = new CryptoBus();

        _ForumID = Qs.getInt32("fID");

        // Checked before fields are loaded or postback events run, so a refused user reaches
        // neither InitFlds nor BtnSubmit_OnClick.
        if (! _forumBus.VerifyForumModifyPermissions)
        {
            bool bRetVal = false;
            ActionReturn actRet = new ActionReturn(bRetVal, "Error: User attempted to access page [" + Request.ServerVariables["SCRIPT_NAME"] + "] with fID=[" + _ForumID + "] but this user does not have these permissions. (Possible QueryString Parameter Tampering)", true);
            Response.Redirect("default.aspx");
            Response.Flush();
            Response.End();
            return;
        }

        // Fields are filled only on the first request; on postback the text boxes keep the posted
        // values, so the user's edits are not overwritten before the submit handler reads them.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
    }
    #endregion "Events"

    #region "Defined Methods"
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_forumBus != null)
        {
            _forumBus.Dispose();
            _forumBus = null;
        }

        if (_userPreferences != null)
        {
            _userPreferences.Dispose();
            _userPreferences = null;
        }
        // The crypto helper is only dropped, not disposed, unlike the other two helpers.
        if (_cryptoBus != null)
        {
            _cryptoBus = null;
        }
    }
    private void InitFlds()
    {
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            // The description text comes from an .inc file under the "incPath" folder, named after
            // the site-map node's resource key, then run through IncUtils.FormatParams.
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }

        }
        // The time-zone source is shared across users through application state under the key
        // "tzs".
        TimeZoneSource tzs = (TimeZoneSource)Context.Application["tzs"];
        string strUserTimeZone;
        try
        {
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            strUserTimeZone = _userPreferences.Get("TimeZonePref");
            // A saved "TimeZonePref" wins; only an empty preference falls back to the time zone
            // the forum bus reports for this user.
            if (strUserTimeZone == String.Empty)
            {
                cboTimeZone.SelectedValue = ConvertNull.ToString(_forumBus.GetThisUserTimeZoneNum);
            }
            else
            {
                cboTimeZone.SelectedValue = strUserTimeZone;
            }
            cboTimeZone.DataBind();
        }
        catch (Exception exc)
        {
            string ProblemsJustNow = exc.Message;
            cboTimeZone.DataSource = tzs.GetTimeZoneList();
            cboTimeZone.DataTextField = "TimeZone_Name";
            cboTimeZone.DataValueField = "TimeZone_Code";
            cboTimeZone.SelectedValue = "0";
            cboTimeZone.DataBind();
        }

        DataTable dt = new DataTable();
        // The selected time zone, converted to an int, is passed with the forum id to
        // GetForumInfo.
        dt = _forumBus.GetForumInfo(_ForumID,ConvertNull.ToInt32(cboTimeZone.SelectedValue));
        // A null table or a table with no rows sends the user back to default.aspx before row 0 is
        // read.
        if (dt == null)
        {
            Response.Redirect("default.aspx");
            Response.Flush();
            Response.End();
        }
        if (dt.Rows.Count < 1)
        {
            Response.Redirect("default.aspx");
            Response.Flush();
            Response.End();
        }
        txtName.Text = Db.getString(dt, 0, "ForumNm");
        txtDesc.Text = Db.getString(dt, 0, "ForumDesc");
        // The concurrency id from the loaded row goes into the hidden field only in encoded form;
        // the submit handler must decode it with GetHidden before use.
        txtCID.Value = _cryptoBus.SetHidden(ConvertNull.ToString(Db.getInt32(dt, 0, "ConcurrencyID")));

        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Save Modified Forum");

        RadSpell1.Skin = Page.Theme;
        RadSpell1.ButtonType = Telerik.WebControls.ButtonType.SkinnedButton;
        RadSpell2.Skin = Page.Theme;
        RadSpell2.ButtonType = Telerik.WebControls.ButtonType.SkinnedButton;

        // Appends a length quantifier to the pattern from ValidationStringTicks: 1 to 50
        // repetitions for the name and 1 to 2000 for the description.
        revName.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,50}";
        revDesc.ValidationExpression = DataValidation.ValidationStringTicks() + "{1,2000}";

        revName.ErrorMessage = "Forum Name contains invalid data.";
        revDesc.ErrorMessage = "Forum Description contains invalid data.";
        rfvName.ErrorMessage = "Must enter an forum name.";
        rfvDesc.ErrorMessage = "Must enter an forum description.";

    }


    protected void BtnSubmit_OnClick(Object sender, EventArgs e)
    {
        if (Page.IsValid)
        {
            string errMsg = string.Empty;
            int cID = ConvertNull.ToInt32(_cryptoBus.GetHidden(txtCID.Value));
            // A hidden value that converts to 0 stops the update with a generic message and no
            // call to the forum bus.
            if (cID == 0)
            {
                lblMsg.Text = "Error: page data incorrect.";
                lblMsg.Visible = true;
                return;
            }

            // The concurrency id captured when the form was first shown goes with the update; when
            // UpdateForum returns false, the errMsg it supplies is shown in place of the success
            // text.
            bool success = _forumBus.UpdateForum(_ForumID, txtName.Text, txtDesc.Text,cID,out errMsg);
            lblMsg.Visible = true;
            if (success)
            {
                lblMsg.Text = "Successfully updated Forum";
            }
            else
            {
                lblMsg.Text = errMsg;         
            }
        }
    }
    #endregion "Defined Methods"

}
