/*
 * Shows a page, open only to super admins, that reports whether the application passes eight
 * write/delete checks and a state machine check. Page_Load runs the role check first and throws a
 * 403 for anyone else. Only after that check is an AppCheckBus created; LoadFlds uses it and
 * Page_Unload disposes it. InitFlds sets the title and button attributes on the first request
 * only. LoadFlds reruns every check on each request, including postbacks, so a postback from the
 * submit button repeats the tests.
 */
using System;
using System.Web;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_App_SetupCheck : BasePage
{
    /// <summary>
    /// Stays null until the role check passes, so the null check in Page_Unload also covers
    /// requests that ended with the 403.
    /// </summary>
    protected AppCheckBus _appCheckBus;

    #region Events

    #region Page Level Events
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        AppRoles appRoles = new AppRoles();

        // appRoles is disposed inside this branch because the throw skips the normal disposal
        // below.
        if (!appRoles.IsSuperAdmin())
        {
            JALMETO.TEAMLINK.DATA.ActionReturn ActionReturn =
            new JALMETO.TEAMLINK.DATA.ActionReturn(false,
                "User attempted to access page ["
                + Request.ServerVariables["SCRIPT_NAME"]
                + "] but this user is NOT the Super Admin. "
                + "(Possible QueryString Parameter Tampering)",
                true);

            appRoles.Dispose();
            appRoles = null;
            throw new HttpException(403, "Forbidden");
        }

        if (appRoles != null)
        {
            appRoles.Dispose();
            appRoles = null;
        }

        _appCheckBus = new AppCheckBus();

        // LoadFlds runs outside this guard so each postback runs the checks again and rewrites the
        // results.
        if (!Page.IsPostBack)
        {
            InitFlds();
        }
        LoadFlds();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_appCheckBus != null)
        {
            _appCheckBus.Dispose();
            _appCheckBus = null;
        }
    }
    #endregion

    protected void InitFlds()
    {
        // SiteMap.CurrentNode is null when the page has no site map entry, which leaves both
        // labels unset.
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            // The description comes from the incPath directory and is passed through
            // IncUtils.FormatParams; a ResourceKey of "SetupCheck" reads incPath +
            // "SetupCheck.inc".
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                lblPageTitleDesc.Text = IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }
        // The script handlers receive the form and button names; the Title attribute becomes the
        // button's tooltip.
        btnSubmit.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnSubmit.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnSubmit.Attributes.Add("Title", "Re-Try Tests");
    }

    protected void LoadFlds()
    {
        bool _LibWrite;
        bool _LibDelete;
        bool _UnzipWrite;
        bool _UnzipDelete;
        bool _UploadWrite;
        bool _UploadDelete;
        bool _MemberImagesWrite;
        bool _MemberImagesDelete;

        // CheckPerm returns a write result and a delete result for each of four areas; each flag
        // drives one literal below, shown as a green Success or a red Failure.
        _appCheckBus.CheckPerm(out _LibWrite,out _LibDelete,out _UnzipWrite,out _UnzipDelete,out _UploadWrite,out _UploadDelete,out _MemberImagesWrite,out _MemberImagesDelete);
        if (_LibWrite == true)
        {
            litLibWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litLibWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_LibDelete == true)
        {
            litLibDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litLibDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_UnzipWrite == true)
        {
            litUnzipWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litUnzipWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_UnzipDelete == true)
        {
            litUnzipDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litUnzipDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_UploadWrite == true)
        {
            litUploadWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litUploadWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_UploadDelete == true)
        {
            litUploadDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litUploadDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_MemberImagesWrite == true)
        {
            litMemberImagesWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litMemberImagesWrite.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        if (_MemberImagesDelete == true)
        {
            litMemberImagesDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litMemberImagesDelete.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }

        // The result is read from _StateMachineCheck only after the thread has slept 8000 ms, so
        // every request to this page takes at least eight seconds.
        _appCheckBus.CheckStateMachine();
        System.Threading.Thread.Sleep(8000);
        if (_appCheckBus._StateMachineCheck == true)
        {
            litStateMachine.Text = "<Font style=\"font-weight:bold\" Color=\"Green\">Success</Font>";
        }
        else
        {
            litStateMachine.Text = "<Font style=\"font-weight:bold\" Color=\"Red\">Failure</Font>";
        }
    }
    #endregion

    #region Click Events

    /// <summary>
    /// On this postback, Page_Load runs before the click event is raised and has already rerun the
    /// checks through LoadFlds.
    /// </summary>
    protected void btnSubmit_OnClick(object sender, EventArgs e)
    {
         
    }

    #endregion

    
}
