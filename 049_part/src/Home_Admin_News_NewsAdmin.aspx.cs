/*
 * Serves the admin news page for the "ADM" department, where stories are added, edited and listed.
 * Each request runs Filter first, which sends the user to the timeout page when no user name is in
 * session, and then writes fixed department and role values into SessionManager. OnSubmit sends
 * the form to AddNews when the hidden txtNewsID field is empty and to EditNews otherwise; both
 * build a NewsDTO from the controls and hand it to NewsBLL. OnEditButton fills the hidden ID and
 * GUID fields and the form, which carries the story being edited across postbacks until a
 * successful update or a switch to the list view clears them.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Resources;
using Telerik.WebControls;
using Telerik;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Admin_News_NewsAdmin : System.Web.UI.Page
{

    /// <summary>
    /// Set by Filter from the ImagePath app setting and copied into SessionManager.SessionURLPath
    /// on every load.
    /// </summary>
    public string imagePath;
    public DateTime mindate;
    public DateTime maxdate;

    protected void Page_Load(object sender, EventArgs e)
    {
        //Pass to Filter to Set Global Variables

        Filter();

        //Set Global Variables

        SessionManager.SessionUserDeptID = "ADM";
        SessionManager.SessionUserRoleID = "11";
        // Relies on Filter having filled imagePath. The redirect in Filter ends the request by
        // default, so this line is only reached when a user name is in session.
        SessionManager.SessionURLPath = imagePath.ToString();

        // The dropdowns are filled only on the first load, so that postbacks keep the user's
        // selection.
        if (!IsPostBack)
        {
            lblMsg.Visible = false;
            PopulateDropDownLists();
        }


    }


    protected void Filter()
    {
        //Here we Verify Who is Logged In to Determine Authentication for Menu Options

        if (!String.IsNullOrEmpty(Convert.ToString(Session["UserName"])))
        {
            imagePath = ConfigurationManager.AppSettings["ImagePath"];
        }
        else
        {
            Response.Redirect(Global.HOME_URL + "/Error/DeniedSessionTimeOut.aspx");
        }

    }

    protected void PopulateDropDownLists()
    {

        //Fill Drop Down Boxes

        PopulateWithBool(cboHomePage);
        PopulateWithBool(cboActive);

    }

    protected void OnSubmit(object sender, EventArgs e)
    {


        //If Page is Valid then Add/Edit Page, Otherwise Do Nothing

        if (ValidationSummary1.ShowMessageBox == true)
        {
            if (Page.IsValid)
            {
                // An empty hidden ID means no story was loaded through OnEditButton, so the form
                // creates a new story.
                if (txtNewsID.Value == "")
                {
                    AddNews();

                }
                else
                {
                    EditNews();
                }

            }
        }
        else
        {
            if (Page.IsValid)
            {
                if (txtNewsID.Value == "")
                {
                    lblMsg.Visible = true;
                    lblMsg.Text = "Please Enter a valid Title";

                }
                else
                {
                    lblMsg.Visible = true;
                    lblMsg.Text = "Please Enter a valid Title";
                }
            }
        }


    }

    protected void OnReset(object sender, EventArgs e)
    {
        //Set Controls to Blank

        txtTitle.Text = "";
        RadEditorDesc.Content = "";
        RadEditorLocation.Content = "";
        RadEditorContact.Content = "";

        // Resets to a window starting now and ending 30 days later, the same defaults used after
        // an update and on switching to the view.
        RadDatePickerStartDate.SelectedDate = DateTime.Now;
        RadDatePickerEndDate.SelectedDate = DateTime.Now.AddDays(30);

        // "1" selects the "Yes" item that PopulateWithBool adds.
        cboHomePage.SelectedValue = "1";
        cboActive.SelectedValue = "1";


    }

    protected void PopulateWithBool(DropDownList cbo)
    {
        // Fill Combo box with Yes or No
        cbo.Items.Clear();
        // The values "0" and "1" are the strings that Convert.ToByte turns into the story's
        // indicator bytes.
        cbo.Items.Add(new ListItem("No", "0"));
        cbo.Items.Add(new ListItem("Yes", "1"));

    }

    protected void PopulateWithBool(DropDownList cbo, int selected)
    {
        //Fill Space Drop Down with either Yes or No

        switch (selected)
        {
            case 0:
                cbo.Items.Clear();
                cbo.Items.Add(new ListItem("No", "0"));
                break;
            case 1:
                cbo.Items.Clear();
                cbo.Items.Add(new ListItem("Yes", "1"));
                break;
        }
    }
    protected void AddNews()
    {
        //Create New Announcement

        NewsDTO oNews = new NewsDTO();
        NewsBLL oNewsBLL = new NewsBLL();

        //Setup DTO Object

      

        oNews.NewsID = "";
        // New and edited stories are always saved under category "2" and department "ADM".
        oNews.CategoryID = "2";
        oNews.Title = txtTitle.Text;
        // SelectedDate is nullable, so Value throws if a picker has no date.
        oNews.StartDt = RadDatePickerStartDate.SelectedDate.Value;
        oNews.EndDt = RadDatePickerEndDate.SelectedDate.Value;
        oNews.DescHtml = RadEditorDesc.Content.ToString();
        oNews.LocationHtml = RadEditorLocation.Content.ToString();
        oNews.ContactHtml = RadEditorContact.Content.ToString();
        oNews.ActiveInd = Convert.ToByte(cboActive.SelectedValue);
        oNews.HomePageInd = Convert.ToByte(cboHomePage.SelectedValue);
        


        //Add Story
        oNews.NewsGuid1 = General.GetSingleValue("Select newid()");
        oNews.DeptId = "ADM";
        oNews.EnteredBy = SessionManager.SessionUserID;
        oNews.UpdatedBy = SessionManager.SessionUserID;
        oNews.CreatedDate = DateTime.Now;
        oNews.ModifiedDate = DateTime.Now;

        int iRet = 0;
        iRet = oNewsBLL.InsertNews(oNews);
        // NewsBLL reports success with 0. Any other value is shown as a database error and leaves
        // the form as entered.
        if (iRet == 0)
        {
            lblMsg.Text = "Story Added.";
            lblMsg.Visible = true;
        }
        else
        {

            lblMsg.Text = "A database error occured.  Please check your input.";
            lblMsg.Visible = true;
        }


    }

    protected void EditNews()
    {
        //Edit Existing Announcement

        NewsDTO oNews = new NewsDTO();
        NewsBLL oNewsBLL = new NewsBLL();

        //Setup DTO Object

        int numCount = oNewsBLL.GetNewsCount(txtNewsID.Value);

        if (numCount != 0)
        {
           oNews.NewsID = txtNewsID.Value;
        }
        else
        {
            oNews.NewsID = "0";
        }
        

        oNews.CategoryID = "2";
        oNews.Title = txtTitle.Text;
        oNews.StartDt = RadDatePickerStartDate.SelectedDate.Value;
        oNews.EndDt = RadDatePickerEndDate.SelectedDate.Value;
        oNews.DescHtml = RadEditorDesc.Content.ToString();
        oNews.LocationHtml = RadEditorLocation.Content.ToString();
        oNews.ContactHtml = RadEditorContact.Content.ToString();
        oNews.ActiveInd = Convert.ToByte(cboActive.SelectedValue);
        oNews.HomePageInd = Convert.ToByte(cboHomePage.SelectedValue);
        oNews.DeptId = "ADM";
        // The GUID comes from the hidden field set by OnEditButton rather than from a new query,
        // so the story keeps its identifier.
        oNews.NewsGuid1 = txtNewsGuid.Value;
        oNews.UpdatedBy = SessionManager.SessionUserID;
        oNews.ModifiedDate = DateTime.Now;

        int iRet = 0;
        iRet = oNewsBLL.UpdateNews(oNews);
        if (iRet == 0)
        {
            lblMsg.Text = "Story Updated.";
            lblMsg.Visible = true;

            //View Screen

            PopulateListView();
            PnlView.Visible = true;
            PnlViewFromEdit.Visible = false;
            PnlEdit.Visible = false;
            PnlEditFromView.Visible = true;

            //Hid Editing Fields

            txtNewsID.Value = "";

            //Reset Controls

            txtTitle.Text = "";
            RadEditorDesc.Content = "";
            RadEditorLocation.Content = "";
            RadEditorContact.Content = "";

            RadDatePickerStartDate.SelectedDate = DateTime.Now;
            RadDatePickerEndDate.SelectedDate = DateTime.Now.AddDays(30);

            cboHomePage.SelectedValue = "1";
            cboActive.SelectedValue = "1";
        }
        else
        {

            lblMsg.Text = "A database error occured.  Please check your input.";
            lblMsg.Visible = true;
        }


    }

    protected void PopulateListView()
    {
        //Populate GridView with DataSet

        DataSet dsView = new DataSet();
        NewsBLL oNewsBLL = new NewsBLL();


        // Lists only the stories of department "ADM", the same department the add and edit paths
        // write.
        dsView = oNewsBLL.SelectNews("ADM");


        GridView1.DataSource = dsView;
        GridView1.AlternatingRowStyle.CssClass = "AltNewsGridViewStoryRow";
        // The grid has no data source kept across postbacks, so every caller that changes the view
        // or the page index rebinds through this method.
        GridView1.DataBind();



    }

    protected void OnSwitchToView(object sender, EventArgs e)
    {
        //Switch to View Details Panel

        PopulateListView();

        // Each Pnl* pair is toggled together, with the view panels shown and the edit panels
        // hidden here, and the reverse in OnSwitchToEdit.
        PnlView.Visible = true;
        PnlViewFromEdit.Visible = false;
        PnlEdit.Visible = false;
        PnlEditFromView.Visible = true;


        //Set Controls to Blank

            txtTitle.Text = "";
            RadEditorDesc.Content = "";
            RadEditorLocation.Content = "";
            RadEditorContact.Content = "";

            RadDatePickerStartDate.SelectedDate = DateTime.Now;
            RadDatePickerEndDate.SelectedDate = DateTime.Now.AddDays(30);

            cboHomePage.SelectedValue = "1";
            cboActive.SelectedValue = "1";


        //Clear Out Hidden Fields

            txtNewsID.Value = "";



    }

    protected void OnSwitchToEdit(object sender, EventArgs e)
    {
        //Switch to Edit Details Panel

        PnlView.Visible = false;
        PnlEditFromView.Visible = false;
        PnlEdit.Visible = true;
        PnlViewFromEdit.Visible = true;

    }

    protected void GridView1_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        //Change the grid view per the page

        GridView1.PageIndex = e.NewPageIndex;
        // Setting PageIndex alone does not redraw the rows, so the data is fetched and bound
        // again.
        PopulateListView();
    }

    protected void OnEditButton(object sender, EventArgs e)
    {
        //Select Button and Get Associated ID for Editing

        OleDateTimeBLL oDateBLL = new OleDateTimeBLL();
        NewsBLL oNewsBLL = new NewsBLL();
        NewsDTO oNews = new NewsDTO();

        // The sender is the grid's LinkButton, whose CommandArgument holds the story ID, and the
        // cast throws for any other sender.
        int numCount = oNewsBLL.GetNewsCount(((LinkButton)sender).CommandArgument);

        if (numCount != 0)
        {

            oNews = oNewsBLL.GetNewsByID(((LinkButton)sender).CommandArgument);
            txtNewsID.Value = Convert.ToString(oNews.NewsID);

            //Add Controls

            txtNewsGuid.Value = Convert.ToString(oNews.NewsGuid1);

            txtTitle.Text = Convert.ToString(oNews.Title);
            RadEditorDesc.Content = Convert.ToString(oNews.DescHtml);
            RadEditorLocation.Content = Convert.ToString(oNews.LocationHtml);
            RadEditorContact.Content = Convert.ToString(oNews.ContactHtml);
           

            RadDatePickerStartDate.SelectedDate = Convert.ToDateTime(oNews.StartDt);
            RadDatePickerEndDate.SelectedDate = Convert.ToDateTime(oNews.EndDt);

            // The indicator bytes become "0" or "1", matching the dropdown item values. A value
            // with no matching item makes the DropDownList throw.
            cboHomePage.SelectedValue  = Convert.ToString(oNews.HomePageInd);
            cboActive.SelectedValue = Convert.ToString(oNews.ActiveInd);
          

            //Switch to Edit Screen

            OnSwitchToEdit(sender, e);

        }
        else
        {
            // When the story no longer exists, the page reloads without a postback, which resets
            // the panels and the form.
            Response.Redirect("NewsAdmin.aspx");
        }


    }


}
