/*
 * Runs a login page. On first load it runs application startup if needed, stores a new captcha
 * word in session, fills in a login ID saved in a cookie, and loads the header, middle and footer
 * include content. On submit, OnLogIn checks the captcha without regard to case, then checks the
 * credentials. On success it saves the ID cookie, issues forms authentication and redirects; each
 * failure path replaces the captcha word and shows a message. The session value "CaptchaImageText"
 * is the state shared by page load, the refresh button and the login handler.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// 5.0 - March 2018.
///       The code-behind/inbetween file compiled to help the asp.
/// </summary>
public partial class Login : BaseExtPage
{
    /// <summary>
    /// Created in Page_Load and released in Page_Unload, so it lasts one request; the postback
    /// handlers run after Page_Load and rely on it being set.
    /// </summary>
    protected JALMETO.TEAMLINK.BUS.CaptchaBus _captchaBus;
    protected JALMETO.TEAMLINK.COMMON.CookieUtil _cookieUtil;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.PageInit();
        _captchaBus = new JALMETO.TEAMLINK.BUS.CaptchaBus();
        _cookieUtil = new JALMETO.TEAMLINK.COMMON.CookieUtil();
        // Hidden at the start of every request; only code that sets a message makes it visible
        // again.
        pnlMsg.Visible = false;

        if (!Page.IsPostBack)
        {
            // Startup runs only while the application value "vdbPath" is unset.
            if (HttpContext.Current.Application["vdbPath"] == null)
            {
                JALMETO.TEAMLINK.BUS.AppBus.Startup();
            }

            // A fresh word is stored only on the first GET; postbacks compare against whatever
            // word is then in session.
            HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();

            HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;
            if (browser.Cookies)
            {
                string savedLoginId = _cookieUtil.GetCookie("TLLoginID");
                // A non-empty saved ID skips the ID step: the password panel is shown and the ID
                // panel is hidden.
                if (savedLoginId != string.Empty)
                {
                    txtLoginID.Text = savedLoginId;
                    pnlPassword.Visible = true;
                    pnlLoginID.Visible = false;
                }
            }

            InitFlds();
        }

        // Runs on postbacks as well, so the status message stays while sID remains in the query
        // string.
        CheckStatusCode();
    }

    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_captchaBus != null)
        {
            _captchaBus.Dispose();
            _captchaBus = null;
        }

        if (_cookieUtil != null)
        {
            _cookieUtil = null;
        }
    }

    protected void InitFlds()
    {
        // These attributes call the client functions goLite and goDim, which the page's script
        // must define.
        BtnLogin.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnLogin.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnLogin.Attributes.Add("Title", "Submit");

        // Each include path is built from the "incPath" setting and passed through FormatParams
        // before it goes into its literal.
        string incPath = JALMETO.TEAMLINK.COMMON.ConvertPaths.GetPath("incPath");
        litHdr.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(incPath + "Login_Header.inc"));
        litMiddle.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(incPath + "Login_Middle.inc"));
        litFooter.Text = JALMETO.TEAMLINK.COMMON.IncUtils.FormatParams(JALMETO.TEAMLINK.BUS.FileUtilBus.GetFileContents(incPath + "Login_Footer.inc"));
    }

    protected void OnLogIn(object sender, EventArgs e)
    {
        // Failed validators return before the captcha check, so the session word stays the same.
        if (!Page.IsValid)
        {
            return;
        }

        // A missing session value becomes an empty string, so ToLower cannot be called on null.
        string captchaText = string.Empty;
        if (HttpContext.Current.Session["CaptchaImageText"] != null)
        {
            captchaText = Convert.ToString(HttpContext.Current.Session["CaptchaImageText"]);
        }

        // Both sides are lowercased first: "Apple" in session and "aPPle" typed both become
        // "apple", so Compare returns 0.
        if (string.Compare(captchaText.ToLower(), Convert.ToString(txtCaptcha.Text).ToLower()) == 0)
        {
            string redirectUrl = string.Empty;
            JALMETO.TEAMLINK.BUS.Login login = null;
            JALMETO.TEAMLINK.BUS.LoginReturnTypes result = JALMETO.TEAMLINK.BUS.LoginReturnTypes.LoginFailed;

            try
            {
                login = new JALMETO.TEAMLINK.BUS.Login();
                // ValidateUser returns the outcome and also sets redirectUrl through its out
                // parameter.
                result = login.ValidateUser(txtLoginID.Text, txtPWD.Text, out redirectUrl);
            }
            catch (Exception ex)
            {
                // On an exception the user gets a new word and the exception text; the finally
                // block still disposes login before the return.
                HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
                lblMsg.Visible = true;
                lblMsg.Text = ex.Message;
                pnlMsg.Visible = true;
                return;
            }
            finally
            {
                if (login != null)
                {
                    login.Dispose();
                    login = null;
                }
            }

            switch (result)
            {
                case JALMETO.TEAMLINK.BUS.LoginReturnTypes.LoginSuccessful:
                    HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;
                    if (browser.Cookies)
                    {
                        _cookieUtil.SetCookie("TLLoginID", txtLoginID.Text);
                    }
                    browser = null;

                    // Clears the word so it cannot match a second time in this session.
                    HttpContext.Current.Session["CaptchaImageText"] = null;
                    // Issues a non-persistent forms ticket for the ID. The redirects below then
                    // choose the destination in order: a local ReturnUrl, the URL from
                    // ValidateUser, then Home/Default.aspx.
                    FormsAuthentication.RedirectFromLoginPage(txtLoginID.Text, false);

                    string returnUrl = Request.QueryString["ReturnUrl"];
                    // ReturnUrl is followed only when IsLocalUrl accepts it.
                    if (returnUrl != null && IsLocalUrl(returnUrl))
                    {
                        Response.Redirect(returnUrl, true);
                        return;
                    }
                    if (redirectUrl != string.Empty)
                    {
                        Response.Redirect(redirectUrl, true);
                        return;
                    }
                    Response.Redirect("Home/Default.aspx", true);
                    return;

                case JALMETO.TEAMLINK.BUS.LoginReturnTypes.LoginFailed:
                    HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
                    lblMsg.Visible = true;
                    lblMsg.Text = "Login ID and/or Password is incorrect.";
                    pnlMsg.Visible = true;
                    return;

                case JALMETO.TEAMLINK.BUS.LoginReturnTypes.AccountLocked:
                    HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
                    lblMsg.Visible = true;
                    lblMsg.Text = "Account is locked. Reset password using 'Forgot Password' form or Contact your administrator.";
                    pnlMsg.Visible = true;
                    return;

                case JALMETO.TEAMLINK.BUS.LoginReturnTypes.LicenseException:
                    HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
                    lblMsg.Visible = true;
                    lblMsg.Text = "License Exception. Possibly License Expired.<br>Contact your administrator to check the logs.";
                    pnlMsg.Visible = true;
                    return;

                // Any other result returns with no message and leaves the captcha word unchanged.
                default:
                    return;
            }
        }

        // Reached only on a captcha mismatch: clears the typed text and issues a new word.
        lblMsg.Text = "Security Validation Text incorrect.";
        lblMsg.Visible = true;
        pnlMsg.Visible = true;
        txtCaptcha.Text = string.Empty;
        HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
    }

    protected void CheckStatusCode()
    {
        // A missing or non-numeric sID shows nothing. "sID=abc" fails TryParse, and "sID=5"
        // matches no case.
        if (Request.QueryString["sID"] == null)
        {
            return;
        }

        int statusId;
        if (!int.TryParse(Request.QueryString["sID"], out statusId))
        {
            return;
        }

        switch (statusId)
        {
            case 1:
                lblStatusMsg.Text = "Session timed out.";
                lblStatusMsg.Visible = true;
                pnlMsg.Visible = true;
                break;
            case 2:
                lblStatusMsg.Text = "User Session timed out.";
                lblStatusMsg.Visible = true;
                pnlMsg.Visible = true;
                break;
            case 3:
                lblStatusMsg.Text = "You are required to login again because of security reasons.";
                lblStatusMsg.Visible = true;
                pnlMsg.Visible = true;
                break;
            case 4:
                // The text contains HTML line breaks, which the label writes out as markup.
                lblStatusMsg.Text = "*** License Expired or Invalid ***<br/><br/>Contact your administrator to check the logs.<br/><br/>To purchase this application, go to http://www.purchase.example";
                lblStatusMsg.Visible = true;
                pnlMsg.Visible = true;
                break;
        }
    }

    protected void BtnRefresh_OnClick(object sender, EventArgs e)
    {
        // Replaces only the session word, so the next OnLogIn compares against this new value.
        HttpContext.Current.Session["CaptchaImageText"] = _captchaBus.SelectWord();
    }

    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        foreach (char c in url)
        {
            if (char.IsControl(c))
            {
                return false;
            }
        }
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }
}
