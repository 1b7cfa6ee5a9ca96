#region

using System;
using System.Web.UI.WebControls;
using JALMETO.TEAMLINK.BUS;

#endregion
public partial class Home_USA : BasePage
{
    public string _VirDir = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();

        // 1. Set VirDir Path
        _VirDir = JALMETO.TEAMLINK.COMMON.ConvertPaths.VirDir();

        if (!Page.IsPostBack)
        {
            InitFlds();

        } // End if

        else
        {
            // On a postback the continue button's enabled state follows the posted tick, so
            // unticking the box disables it again on the next round trip.
            if (chkAgree.Checked)
            {
                btnAgree.Enabled = true;

            } // End if
            else
            {
                btnAgree.Enabled = false;

            } // End if
        } // End if


    } // End sub





    #region Page Routines


    /// <summary>
    /// Init the page values
    /// </summary>
    private void InitFlds()
    {
        // These attributes are added on the first load only and are carried across postbacks in
        // view state.
        btnAgree.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        btnAgree.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        btnAgree.Attributes.Add("Title", "Continue");

    }  // End Init Page Routine



    /// <summary>
    /// Accept the agreement
    /// </summary>
    public void btnAgree_OnClick(object sender, EventArgs e)
    {
        // The tick is checked again on the server, because a post of the button alone must not
        // record acceptance.
        if (!chkAgree.Checked)
        {
            return;
        } // End if

        UsaBus objUSA = new UsaBus();

        // The result is read before disposal, so the redirect below never depends on the disposed
        // object.
        bool hasAccepted = objUSA.Accepted();

        if(objUSA != null)
        {
            objUSA.Dispose();
            objUSA = null;
        }
       
        
        if(hasAccepted)
        {
            // Passing true ends the response, so nothing after the redirect runs.
            Response.Redirect("Default.aspx",true);        
        }
        else
        {
            Response.Redirect("../ErrDefault.aspx", true);
        }
        
    } // End Page Routine

    #endregion Page Routines    

} // End Class
