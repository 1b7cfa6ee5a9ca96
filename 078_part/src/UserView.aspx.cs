/*
 * Shows a read-only profile of the user whose numeric id arrives in the "id" query string. On the
 * first request it sends visitors who are not logged in to a login page. On every request,
 * postbacks included, it refills the header team dropdown and reloads all fields. PopulateData
 * reads the user row, then looks up the time zone, four IM records, the home row and the company
 * row, filling a text box only when its lookup returns a row. Home address and phones appear only
 * when the home row's VIEW_RESIDENCE is "Y", and the checkbox handler shows or hides the home
 * panel to match.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Home_Team_UserView : CommonWebUI
{
    /// <summary>
    /// Only PopulateData sets and reads these rows, and it overwrites them on each request. drIM is
    /// reused for every IM type, so it ends up holding the last IM row found.
    /// </summary>
    private DataRow drUser;
    private DataRow drTZ;
    private DataRow drIM;
    private DataRow drHome;

    public new void Page_Init(object sender, EventArgs e)
    {
    }

    #region Implementation

    public new void Page_Load(object sender, EventArgs e)
    {

        // The login check runs only on the first request, and postbacks skip it.
        if (!IsPostBack)
        {
            // Passing true as the second argument ends the request here, so nothing below runs for
            // a visitor who is not logged in.
            if (!IsUserLogin)
                Response.Redirect("~/Home/Construction.aspx?mode=MemberLogin", true);
            this.PopulateEnums();

        }
        // This runs outside the IsPostBack check, so the dropdown and every field are rebound on
        // postbacks too.
        SharedFunctions.populateCommonControl(UcHeader1.ddlTeam,"TEAM_TYPE");
        PopulateData();
    }


    #endregion

    #region Utils

    public void PopulateData()
    {
        // A missing or non-numeric id makes long.Parse throw before any lookup is made.
        Int64 userID = long.Parse(Request.QueryString["id"]);
        DataSet dsUser = UM_USER.Get(userID);
        // If no user row is found, every control keeps its markup default and the home panel's
        // visibility is left as it is.
        if (dsUser.Tables[0].Rows.Count > 0)
        {             
            drUser = dsUser.Tables[0].Rows[0];

            #region Basic Info

            txtSalutation.Text = drUser["SALUTATION"].ToString();
            txtFirstName.Text = drUser["FIRST_NAME"].ToString();
            txtMI.Text = drUser["MI"].ToString();
            txtLastName.Text = drUser["LAST_NAME"].ToString();
            // TIMEZONE_ID must hold a number, because an empty value makes long.Parse throw.
            DataSet dsTZ = TimeZone.Get(long.Parse(drUser["TIMEZONE_ID"].ToString()));
            if (dsTZ.Tables[0].Rows.Count > 0)
            {
                drTZ = dsTZ.Tables[0].Rows[0];
                txtTimeZone.Text = drTZ["TIMEZONE_DESC"].ToString();
            }
            txtMaidenName.Text = drUser["MAIDEN_NAME"].ToString();
            txtNickname.Text = drUser["NICK_NAME"].ToString();
            txtEmail.Text = drUser["EMAIL"].ToString();

            #endregion

            #region IM Info

            // Each IM type is a separate lookup by user id, and only the first row of each is
            // shown.
            DataSet dsIM = UM_IMMSN.Get(userID);
            if (dsIM.Tables[0].Rows.Count > 0)
            {
                drIM = dsIM.Tables[0].Rows[0];
                txtIMMSN.Text = drIM["URL"].ToString();
            }

            dsIM = UM_IMYAHOO.Get(userID);
            if (dsIM.Tables[0].Rows.Count > 0)
            {
                drIM = dsIM.Tables[0].Rows[0];
                txtIMYahoo.Text = drIM["URL"].ToString();
            }

            dsIM = UM_IMAOL.Get(userID);
            if (dsIM.Tables[0].Rows.Count > 0)
            {
                drIM = dsIM.Tables[0].Rows[0];
                txtIMAOL.Text = drIM["URL"].ToString();
            }

            dsIM = UM_IMOTHER.Get(userID);
            if (dsIM.Tables[0].Rows.Count > 0)
            {
                drIM = dsIM.Tables[0].Rows[0];
                txtIMOther.Text = drIM["URL"].ToString();
                //For Displaying the Name of the IM, not the text OTHER
                DataSet dsIMOtherLabel = UM_IMLABEL.Get(long.Parse(drIM["LABEL"].ToString()));
                if (dsIMOtherLabel.Tables[0].Rows.Count > 0)
                {
                    txtIMOther.Text = drIM["URL"].ToString() + " (" + dsIMOtherLabel.Tables[0].Rows[0]["DESCRIPTION"].ToString() + ")";
                }
            }

            #endregion

            #region Home Info

            DataSet dsHm = UM_HOME.GetByUserID(userID);
            // The flag starts as false, so a user without a home row gets an unchecked box and a
            // hidden panel.
            bool blnChkViewResidence = false;
            if (dsHm.Tables[0].Rows.Count > 0)
            {
                drHome = dsHm.Tables[0].Rows[0];

                // Only an exact "Y" counts, so "y" or an empty value hides the address and phone
                // data.
                blnChkViewResidence = drHome["VIEW_RESIDENCE"].ToString() == "Y" ? true : false;
                if (blnChkViewResidence)
                {
                    txtAddress1.Text = drHome["ADDRESS1"].ToString();
                    txtAddress2.Text = drHome["ADDRESS2"].ToString();
                    txtCity.Text = drHome["CITY"].ToString();
                    txtState.Text = drHome["STATE"].ToString();
                    txtZip.Text = drHome["ZIP"].ToString();
                    txtCountry.Text = drHome["COUNTRY"].ToString();

                    txtPhone1.Text = drHome["PHONE1"].ToString();
                    txtPhoneExt1.Text = drHome["PHONEEXT1"].ToString();
                    txtPhone2.Text = drHome["PHONE2"].ToString();
                    txtPhoneExt2.Text = drHome["PHONEEXT2"].ToString();
                    txtPhone3.Text = drHome["PHONE3"].ToString();
                    txtPhoneExt3.Text = drHome["PHONEEXT3"].ToString();
                    txtFax.Text = drHome["FAX"].ToString();
                    txtCellPhone.Text = drHome["CELLPHONE"].ToString();
                }
            }
            // Setting Checked in code raises no event, so the handler is called directly to make
            // pnlHome's visibility match the box.
            chkViewResidence.Checked = blnChkViewResidence;
            chkViewResidence_CheckedChanged(chkViewResidence, new EventArgs());
            
            #endregion

            #region Company Info

            DataSet dsCompany = UM_COMPANY.GetByUserID(userID);
            if (dsCompany.Tables[0].Rows.Count > 0)
            {
                // Company fields have no visibility flag, so they are shown whenever a row exists.
                DataRow drCompany = dsCompany.Tables[0].Rows[0];

                txtCompanyName.Text = drCompany["NAME"].ToString();
                txtTitle.Text = drCompany["TITLE"].ToString();
                txtCompanyAddress1.Text = drCompany["ADDRESS1"].ToString();
                txtCompanyAddress2.Text = drCompany["ADDRESS2"].ToString();
                txtCompanyCity.Text = drCompany["CITY"].ToString();
                txtCompanyState.Text = drCompany["STATE"].ToString();
                txtCompanyZip.Text = drCompany["ZIP"].ToString();
                txtCompanyCountry.Text = drCompany["COUNTRY"].ToString();

                txtCompanyPhone1.Text = drCompany["PHONE1"].ToString();
                txtCompanyPhoneExt1.Text = drCompany["PHONEEXT1"].ToString();
                txtCompanyPhone2.Text = drCompany["PHONE2"].ToString();
                txtCompanyPhoneExt2.Text = drCompany["PHONEEXT2"].ToString();
                txtCompanyPhone3.Text = drCompany["PHONE3"].ToString();
                txtCompanyPhoneExt3.Text = drCompany["PHONEEXT3"].ToString();
                txtCompanyFax.Text = drCompany["FAX"].ToString();
                txtCompanyCellPhone.Text = drCompany["CELLPHONE"].ToString();
                txtCompanyPager.Text = drCompany["PAGER"].ToString();
                txtCompanyPagerPin.Text = drCompany["PAGERPIN"].ToString();
            }

            #endregion
        }
    }

    private void PopulateEnums()
    {
    }

    protected void chkViewResidence_CheckedChanged(object sender, EventArgs e)
    {
        // The sender is cast to CheckBox, so any caller must pass the checkbox itself.
        pnlHome.Visible = ((CheckBox) sender).Checked;
    }

    #endregion
}
