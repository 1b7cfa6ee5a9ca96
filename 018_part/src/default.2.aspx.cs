/*
 * Lets a signed-in user compose and send an HTML email through an SMTP server, optionally starting
 * from a template picked in a list. On the first load the template list is filled from the
 * company's admin contacts and an activity contact list. Choosing a template loads an HTML file
 * into the editor, fills in the user's name and keeps a footer in view state. Sending reads the
 * recipient boxes, replaces the {BASE-URL} placeholder, appends that stored footer and logs each
 * step, so a failure log shows how far the send got.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IPWorksMailHelper;
using nsoftware.IPWorks;
using JALMETO.TEAMLINK.BUS;

public partial class Home_Email_Default : PageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The list is filled only on the first request, so postbacks do not add the same items
        // again.
        if (!IsPostBack)
        {
            this.SetInitialFocus(txtTo);
            this.PopulateContacts();
        }
    }

    private void PopulateContacts()
    {
        DataTable contactsDt = Contact.GetListByCriteria(new Contact(this.CurrentUserCompany.Id));
        // Items are added once per admin row, so with two admin rows both fixed entries and the
        // whole after-hours list appear twice.
        DataRow[] array = contactsDt.Select("UserType=" + ((int) UserType.Admin).ToString());
        foreach (DataRow dr in array)
        {
            ContactsActivity bus = new ContactsActivity();
            // The values "ContactsActivity" and "ContactsSupportRequest" are the keys
            // BtnEmailTemplate_OnClick tests for, while after-hours items carry the contact Id,
            // which that handler converts to an integer.
            this.lstEmailTemplates.Items.Add(new ListItem("Activity Reminder - " + dr["FirstName"].ToString(), "ContactsActivity"));
            this.lstEmailTemplates.Items.Add(new ListItem("Administrative Support - " + dr["FirstName"].ToString(), "ContactsSupportRequest"));
            foreach (Contact item in bus.ContactsList)
            {
                this.lstEmailTemplates.Items.Add(new ListItem("Afterhours Reminder - " + item.FirstName, item.Id.ToString()));
            }

        }
    }

    protected void BtnSubmit_OnClick(object sender, EventArgs e)
    {
        // Collects one <br>-ended line per step and is logged on success or passed to Logger.Error
        // on failure, so the error log ends at the last step reached.
        StringBuilder logs = new StringBuilder();
        try
        {
            // When page validation fails, nothing is sent and no message is shown.
            if (this.IsValid)
            {
                SmtpMail mail = new SmtpMail();         // create the smtp object

                // Setup SMTP server
                string server = CommonConfiguration.MailServer;                     // get the server from the config file!
                mail.MailServer = server;
                mail.MailPort = SmtpMail.pmpSmtpDefault;
                logs.Append("Server - " + server + "<br>");

                // Set from, to and subject
                string strFrom = "";
                // The sender becomes "First Last <address>" when the user has an address, or the
                // configured sender otherwise, and the same value is used as ReplyTo.
                if (this.CurrentUser.EmailAddress.Length > 0)
                {
                    strFrom = this.CurrentUser.FirstName + " " + this.CurrentUser.LastName + " <" + this.CurrentUser.EmailAddress + ">";
                }
                else
                {
                    strFrom = CommonConfiguration.MailSender;
                }
                mail.From = strFrom;
                logs.Append("Sender - " + strFrom + "<br>");
                string to = this.txtTo.Text;
                // Recipients typed with semicolons become newline-separated entries, so two
                // semicolon-joined addresses become two lines.
                mail.SendTo = this.txtTo.Text.Replace(";", "\n");
                logs.Append("To - " + to + "<br>");
                // Cc and Bcc are set only when their boxes are not empty.
                if (this.txtCc.Text.Length > 0)
                {
                    mail.CcList = this.txtCc.Text.Replace(";", "\n");
                    logs.Append("Cc - " + this.txtCc.Text + "<br>");
                }

                if (this.txtBcc.Text.Length > 0)
                {
                    mail.BccList = this.txtBcc.Text.Replace(";", "\n");
                    logs.Append("Bcc - " + this.txtBcc.Text + "<br>");
                }
                mail.ReplyTo = strFrom;
                logs.Append("ReplyTo - " + strFrom + "<br>");
                mail.MessageSubject = this.txtSub.Text;
                logs.Append("Subject - " + this.txtSub.Text + "<br>");

                // Set the email Message
                this.RadEditorMsg.Content = this.RadEditorMsg.Content.Replace("{BASE-URL}", Nsoftware.GetHostUrl());
                // The editor content itself had {BASE-URL} replaced just above. The view-state
                // value is the footer stored when a template was loaded; when none was loaded it
                // is null and adds nothing to the text.
                mail.MessageText = this.RadEditorMsg.Content + ViewState["BaseEmailContent"];
                logs.Append("Message - " + this.RadEditorMsg.Content + "<br>");

                // Send the mail
                mail.Send();
                logs.Append("mail.Send " + "<br>");

                // The recipient text is HTML-encoded because it is user input shown back in a
                // label.
                this.lblMsg.Text = "Email sent to " + Server.HtmlEncode(this.txtTo.Text) + ".";
                this.lblMsg.Visible = true;
                // The log text was already built, so clearing the page before the Logger.Create
                // call does not remove those details from the log.
                this.ClearPage();  // reset state for another send
                Logger.Create(this.CurrentUser, logs.ToString(), "Email Send - " + server, LogPriority.Low);
            }
        }
        catch (Exception err)
        {
            // An exception from any step, including Send, lands here, and the user sees only a
            // generic message.
            Logger.Error(this.CurrentUser, err, logs.ToString());
            this.ShowMessage("<b>Email not sent..!</b>", true);
            return;
        }

    }

    protected void BtnEmailTemplate_OnClick(object sender, EventArgs e)
    {
        string filepath = "";
        string filename = "";
        string templateName = "";
        string templateInfo = "";

        // With nothing selected the editor is left unchanged.
        if (this.lstEmailTemplates.SelectedItem == null)
        {
            return;
        }

        if (this.lstEmailTemplates.SelectedItem.Value == "ContactsSupportRequest" || this.lstEmailTemplates.SelectedItem.Value == "ContactsActivity")
        {
            DataTable table = Contact.GetListForAdmin(this.CurrentUserCompany.Id);
            DataRow[] rowsArray = table.Select("UserType=" + ((int)UserType.Admin).ToString());
            // Without admin rows no path is set and no template is loaded.
            if (rowsArray != null && rowsArray.Length > 0)
            {
                templateInfo = "ContactSupport";

                //---------------------------------
                // Update contents of the email template values for apropriate template
                if (this.lstEmailTemplates.SelectedItem.Value == "ContactsSupportRequest")
                {
                    filepath = this.Request.ServerVariables["APPL_PHYSICAL_PATH"].ToString();
                    filename = "app_email\\template45.html";
                    templateName = "45 Support Request";
                }
                else
                {
                    filepath = this.Request.ServerVariables["APPL_PHYSICAL_PATH"].ToString();
                    filename = "app_email\\template44.html";
                    templateName = "44 General Activity Notification";
                }
            }
        }
        else
        {
            // Reached only for values other than the two fixed keys, and Convert.ToInt32 throws if
            // the value is not numeric.
            Activity activity = new Activity(Convert.ToInt32(this.lstEmailTemplates.SelectedItem.Value));
            DataTable resultsTable = Contact.GetListByCriteria(new Contact(this.CurrentUserCompany.Id));
            DataRow[] rowsArray = resultsTable.Select("UserType=" + ((int)UserType.Admin).ToString());
            if (rowsArray != null && rowsArray.Length > 0)
            {
                if (this.lstEmailTemplates.SelectedItem.Value == activity.Id.ToString())
                {
                    templateInfo = "AdminSupport";
                }
                else
                {
                    templateInfo = "AfterHours";
                }
            }
        }

        if (this.lstEmailTemplates.SelectedItem.Value != "")
        {
            // Only the two fixed entries set a path. For any other item filepath+filename is
            // empty, File.Exists returns false and the editor keeps its content.
            if (System.IO.File.Exists(filepath + filename))
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(filepath + filename))
                {
                    StringBuilder bodyText = new StringBuilder();
                    bodyText.Append(reader.ReadToEnd());

                    // Whenever a file is found, templateInfo is "ContactSupport", so the
                    // first/last name placeholders are the ones filled. Values are HTML-encoded
                    // because they go into an HTML body.
                    if (templateInfo == "AdminSupport")
                    {
                        bodyText.Replace("__LOGONUSERNAME__", Server.HtmlEncode(this.CurrentUser.FirstName) + " " + Server.HtmlEncode(this.CurrentUser.LastName));
                        bodyText.Replace("__PHONE__", Server.HtmlEncode(this.CurrentUser.Phone));
                    }
                    else
                    {
                        bodyText.Replace("__LOGONFIRSTNAME__", Server.HtmlEncode(this.CurrentUser.FirstName));
                        bodyText.Replace("__LOGONLASTNAME__", Server.HtmlEncode(this.CurrentUser.LastName));
                    }

                    this.RadEditorMsg.Content = bodyText.ToString();
                    // The footer is kept out of the editor and appended by BtnSubmit_OnClick at
                    // send time.
                    ViewState["BaseEmailContent"] = this.AddEmailFooter(templateName, "");
                }
            }
        }
    }

    protected override void UpdateList(ListItem item, bool categpryList)
    {
        // Only items not yet selected are added, and each takes the flag as its selected state.
        if (!item.Selected)
        {
            item.Selected = categpryList;
            lstEmailTemplates.Items.Add(item);
        }
    }
}
