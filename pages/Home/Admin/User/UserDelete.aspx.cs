/*
 * Shows the name and email of the user whose ID comes in the uID query value, and deletes that
 * user on request. Every request, postbacks included, Page_Load builds a UserAdmin and rereads the
 * ID, so the delete handler acts on the user the fields were filled from. Page_Unload disposes
 * that UserAdmin, and the delete result decides which panels show.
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

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.BUS;
using JALMETO.TEAMLINK.COMMON;

public partial class Home_Admin_User_UserDelete : BasePage
{
    private UserAdmin _userAdmin;
    private int _UserID;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        PageInit();
        _userAdmin = new UserAdmin();
        // Reread on postback because the field is not kept between requests; BtnDelete_OnClick
        // needs it.
        _UserID = Qs.getInt32("uID");

        if (!Page.IsPostBack)
        {
            // Skipped on postback so a button click does not reload the user row.
            InitFlds();
        }
    }


    protected void Page_Unload(object sender, EventArgs e)
    {
        if (_userAdmin != null)
        {
            _userAdmin.Dispose();
            _userAdmin = null;
        }
    }
    
    /// <summary>
    /// Initialize Fields
    /// </summary>
    private void InitFlds()
    {
        // title and description
        if (SiteMap.CurrentNode != null)
        {
            lblPageTitle.Text = SiteMap.CurrentNode.Title;
            if (SiteMap.CurrentNode.ResourceKey != null)
            {
                // The description comes from an .inc file named after the current site map node's
                // resource key, under the incPath folder.
                lblPageTitleDesc.Text = IncUtils.FormatParams(FileUtilBus.GetFileContents(ConvertPaths.GetPath("incPath") + SiteMap.CurrentNode.ResourceKey + ".inc"));
            }
        }

        BtnDelete.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnDelete.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnDelete.Attributes.Add("Title", "Delete this User");

        BtnReturn.Attributes.Add("onMouseOver", "goLite(this.form.name,this.name)");
        BtnReturn.Attributes.Add("onMouseOut", "goDim(this.form.name,this.name)");
        BtnReturn.Attributes.Add("Title", "Cancel");

         // get fields
        DataTable dt = new DataTable();
        // Only row 0 of the result is read below.
        _userAdmin.GetByUserID(_UserID, out dt);

        txtSalutation.Text    = _userAdmin.GetSalutationText(Db.getString(dt, 0, "Salutation" ));
        txtFirstName.Text     = Db.getString             ( dt, 0, "FirstNm"     );
        txtMI.Text            = Db.getString             ( dt, 0, "MiddleNm"    );
        txtLastName.Text      = Db.getString             ( dt, 0, "LastNm"      );
        txtEmail.Text         = Db.getString             ( dt, 0, "Email"       );
    }

    /// <summary>
    /// Delete User
    /// </summary>
    protected void BtnDelete_OnClick(object sender, EventArgs e)
    {
        string _msg = string.Empty;
        bool   _bool = _userAdmin.DeleteUser(_UserID, out _msg);

        lblMsg.Visible = true;

        if (_bool == true)
        {
            // Hiding the button after success stops a second delete of the same ID.
            BtnDelete.Visible      = false;
            pnlPreDelete.Visible   = false;
            pnlSuccess.Visible     = true;
            lblMsg.Text            = "Successfully deleted this User.";
        }
        else
        {
            // An empty message means no reason was given, so a generic text is shown instead.
            if (_msg == string.Empty)
            {
                lblMsg.Text = "An error occurred while trying to delete this User. Please try again or contact an Administrator.<br><br>";
            }
            else
            {
                lblMsg.Text = _msg;
            }
        }
    }

    /// <summary>
    /// Return to previous page
    /// </summary>
    protected void BtnReturn_OnClick(object sender, EventArgs e)
    {
        // Passing true ends the current response after the redirect.
        Response.Redirect("Default.aspx", true);
    }
}
