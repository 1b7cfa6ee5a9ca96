/*
 * Runs a timed workflow that moves one uploaded file into the library as an AES-256
 * password-protected zip, records it in the database as a new file or a new version, deletes the
 * upload and emails the uploader the outcome. The caller fills the machine's public fields, which
 * every state reads through Machine; messages from the alarm source then advance the states in
 * order. FileUploadFirstState moves on at the first message, FileUploadSecondState does all the
 * work when it is entered, and FileUploadLastState releases the mailer and the links data object.
 * The fields must therefore be set before the second state is entered.
 */
using System;
using System.Data;
using System.Text;
using System.Configuration;
using System.IO;
using nsoftware.IPWorksZip;
using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;
using Desaware.StateCoder;

namespace JALMETO.TEAMLINK.BUS
{
    #region States

    /// <summary>
    /// The state classes are registered by full name in these strings and reached by short name in
    /// the NextState calls, so renaming a state class means updating both places.
    /// </summary>
    [ContainsState("JALMETO.TEAMLINK.BUS.FileUploadFirstState")]
    [ContainsState("JALMETO.TEAMLINK.BUS.FileUploadSecondState")]
    [ContainsState("JALMETO.TEAMLINK.BUS.FileUploadLastState")]

    public class FileUploadStateMachine : StateMachine
    {
        #region Properties

        /// <summary>
        /// Zero means a brand-new file stored as version 1; any other value names an existing
        /// master record that gets a new version.
        /// </summary>
        public int MasterFileInfoID = 0;
        /// <summary>
        /// Paths are built as UploadPath + FileName + FileExt with nothing added between them, e.g.
        /// "up/" + "plan" + ".pdf", so UploadPath needs its trailing separator and FileExt its dot.
        /// </summary>
        public string FileName = string.Empty;
        /// <summary>
        /// Expected size; the size read back from the zip must equal it, or the upload is reported
        /// as failed.
        /// </summary>
        public long FileSize = 0L;
        public string FileExt = string.Empty;
        public string FileMimeType = string.Empty;
        public string FileHash = string.Empty;
        public string FileDesc = string.Empty;
        public int TeamID = 0;
        public int FolderID = 0;
        /// <summary>
        /// When this is null, the second state returns without doing anything and neither email
        /// method sends.
        /// </summary>
        public FileUploadStateMachineDAM damFileUploadStateMachine = null;
        /// <summary>
        /// Identifies the uploader, whose details give the email recipient and the name
        /// placeholders; UserGuid is what gets stored with the upload record.
        /// </summary>
        public int UserID = 0;
        public string UserGuid = string.Empty;
        /// <summary>
        /// Both paths are set in the constructor from ConvertPaths; the library path receives the
        /// generated zip files.
        /// </summary>
        public string UploadPath = string.Empty;
        public string LibPath = string.Empty;
        /// <summary>
        /// Created in the constructor and disposed and cleared by FileUploadLastState, as is
        /// damLinks.
        /// </summary>
        public EmailIPWorks EmailIPWorks = null;
        public LinksDAM damLinks = null;
        /// <summary>
        /// Base of the login link placed in emails; a slash is appended when it does not end with
        /// one.
        /// </summary>
        public string VirDir = string.Empty;

        #endregion



        #region Initial Settings

        /// <summary>
        /// Picks the step delay and creates the mailer, data objects and paths that the states will
        /// use.
        /// </summary>
        public FileUploadStateMachine()
            : base(StateMachineFlags.NoMessageQueue | StateMachineFlags.NoExceptionOnUnexpectedEvent)
        {

            SetTraceLevel(SCTraceSwitch.TraceOptions.Info |
                SCTraceSwitch.TraceOptions.States |
                SCTraceSwitch.TraceOptions.Events |
                SCTraceSwitch.TraceOptions.QueueAdd |
                SCTraceSwitch.TraceOptions.QueueFlush |
                SCTraceSwitch.TraceOptions.StateTrace |
                SCTraceSwitch.TraceOptions.Stats |
                SCTraceSwitch.TraceOptions.StateTransitions);

            // Delay in seconds between alarm messages: 45 unless appSettings "uploadDelay" gives
            // another value. A missing key, a read or conversion that throws, or a value of 0 all
            // fall back to 45, while "120" gives 120 seconds.
            int uploadDelay = 45;

            try
            {
                if (System.Configuration.ConfigurationManager.AppSettings["uploadDelay"] != null)
                {
                    uploadDelay = ConvertNull.ToInt32(System.Configuration.ConfigurationManager.AppSettings["uploadDelay"]);
                }
                else
                {
                    uploadDelay = 45;
                }
            }
            catch (Exception Ex)
            {
                string strError = Ex.Message;
                uploadDelay = 45;
            }

            if (uploadDelay == 0) uploadDelay = 45;

            // Both time spans get the same delay; each alarm message moves the machine one state
            // forward.
            ActiveMessageSource = new AlarmMessageSource(TimeSpan.FromSeconds(uploadDelay), TimeSpan.FromSeconds(uploadDelay));

            this.EmailIPWorks = new EmailIPWorks();
            damFileUploadStateMachine = new FileUploadStateMachineDAM();
            UploadPath = ConvertPaths.GetPath("uploadPath");
            LibPath = ConvertPaths.GetPath("libraryPath");
            damLinks = new LinksDAM();
            VirDir = ConvertPaths.VirDir();
        }

        #endregion
    }

    /// <summary>
    /// Starting state; it does nothing on entry and passes to FileUploadSecondState at the first
    /// message, so the upload work begins only after one alarm message.
    /// </summary>
    [InitialState]
    class FileUploadFirstState : State<FileUploadStateMachine>
    {
        public override void MessageReceived(object message, IMessageSource source)
        {
            NextState("FileUploadSecondState");
        }

        public override void EnterState()
        {

        }

        public override void ExceptionReceived(Exception ex)
        {

        }
    }

    /// <summary>
    /// Does the whole upload job on entry, then moves to FileUploadLastState at the next message so
    /// resources are released.
    /// </summary>
    class FileUploadSecondState : State<FileUploadStateMachine>
    {
        public override void MessageReceived(object message, IMessageSource source)
        {
            NextState("FileUploadLastState");
        }

        #region Main Action

        /// <summary>
        /// Steps run in a fixed order: look up the team, check that the upload exists, zip it,
        /// verify the size, write the database row, delete the upload, then email success. A
        /// missing data object, or a team lookup that does not return exactly one row, stops
        /// silently; each later failure sends the failure email and returns, leaving the upload
        /// file where it was.
        /// </summary>
        public override void EnterState()
        {

            FileUploadStateMachineDAM dam = Machine.damFileUploadStateMachine;

            if (dam == null)
            {
                return;
            }

            #region Passed in Properties

            int p_MasterFileInfoID = Machine.MasterFileInfoID;
            string p_FileName = Machine.FileName;
            long p_FileSize = Machine.FileSize;
            string p_FileExt = Machine.FileExt;
            string p_FileMimeType = Machine.FileMimeType;
            string p_FileHash = Machine.FileHash;
            string p_FileDesc = Machine.FileDesc;
            int p_TeamID= Machine.TeamID;
            int p_FolderID= Machine.FolderID;
            string p_UploadPath = Machine.UploadPath;
            string p_LibPath = Machine.LibPath;
            string p_UserGuid = Machine.UserGuid;

            #endregion

            #region Vars

            // The team row supplies the team name for the emails and the GUID that becomes the zip
            // password.
            DataTable dtTeam = dam.GetTeam(p_TeamID);

            if (dtTeam == null)
            {
                return;
            }

            if (dtTeam.Rows.Count != 1)
            {
                return;
            }

            string strTeamGuid = Db.getString(dtTeam, 0, "TeamGuid");
            string strTeamNm = Db.getString(dtTeam, 0, "TeamNm");

            bool blnActionRet = false;

            // A fresh GUID names the library zip and is stored with the record, so the stored file
            // is found by this name rather than by the uploaded file name.
            string strLibNm = Guid.NewGuid().ToString();

            #endregion

            // A missing upload is reported as possibly removed by antivirus, and no zip or
            // database work follows.
            if (!System.IO.File.Exists(p_UploadPath + p_FileName + p_FileExt))
            {
                EmailFailure(strTeamNm, "Error, File missing. Server AntiVirus application may have removed infected file.");
                return;
            }

            #region Zip into Library


            try
            {

                // Braces and dashes are stripped, so the 36-character dashed GUID leaves 32
                // characters, and doubling that gives the 64-character password for the archive.
                strTeamGuid = strTeamGuid.Replace("{", string.Empty);
                strTeamGuid = strTeamGuid.Replace("}", string.Empty);
                strTeamGuid = strTeamGuid.Replace("-", string.Empty); //remove dashes so can add to len 64
                string strPwdFileDb = strTeamGuid + strTeamGuid; //len 64

                ZipIPWorks zip = new ZipIPWorks();
                // The archive is written to LibPath + the generated name + ".zip" with AES-256 and
                // holds the upload file.
                zip.Compress(p_LibPath + strLibNm + ".zip", false, p_UploadPath + p_FileName + p_FileExt, strPwdFileDb, ZipEncryptionAlgorithms.eaAES256);
                // Reads back the stored size of the entry named FileName + FileExt with the same
                // password; an expected size of 2048 passes only when the entry reports 2048,
                // while 0 or 2047 fails the check below.
                long lngFileSize = zip.GetFileSize(p_LibPath + strLibNm + ".zip", strPwdFileDb, p_FileName + p_FileExt);

                // The zip component is disposed before the size check, so the delete below runs
                // after it has been released.
                zip.Dispose();
                zip = null;

                //check that new zip file exists and file size is the same
                if (lngFileSize == 0L || lngFileSize != p_FileSize)
                {
                    // The new zip is removed so the library keeps no archive without a database
                    // record.
                    if (System.IO.File.Exists(p_LibPath + strLibNm + ".zip"))
                    {
                        System.IO.File.Delete(p_LibPath + strLibNm + ".zip");
                    }

                    EmailFailure(strTeamNm, "Error zipping File into library. File size different.");

                    return;
                }


            }
            catch (Exception Ex)
            {
                // Any exception while zipping, including one from the size read, has its message
                // placed in the failure email.
                string strError = Ex.Message;

                EmailFailure(strTeamNm, "Error zipping File into library. Error[" + strError + "].");

                return;
            }

            #endregion

            #region Insert into DB


            // Zero inserts master ID 0 as version 1; otherwise the existing record's master ID is
            // reused and its VersionNum raised by one, e.g. stored version 3 gives 4.
            if (p_MasterFileInfoID == 0)
            {
                blnActionRet = dam.InsertUpload(p_MasterFileInfoID, 1, true, p_TeamID, p_FolderID, p_FileName, (double)p_FileSize, p_FileExt, p_FileMimeType, p_FileHash, strLibNm, p_FileDesc, p_UserGuid);
            }
            else
            {

                DataTable dtGetUploadHistory = new DataTable();

                // If this lookup returns null, blnActionRet stays false and the failure email is
                // sent.
                dtGetUploadHistory = dam.GetByID(p_MasterFileInfoID);

                if (dtGetUploadHistory != null)
                {
                    blnActionRet = dam.InsertUpload(Db.getInt32(dtGetUploadHistory, 0, "MasterFileInfoID"), Db.getInt32(dtGetUploadHistory, 0, "VersionNum") + 1, true, p_TeamID, p_FolderID, p_FileName, (double)p_FileSize, p_FileExt, p_FileMimeType, p_FileHash, strLibNm, p_FileDesc, p_UserGuid);
                }
            }


            //error
            if (!blnActionRet)
            {
                EmailFailure(strTeamNm, "Error inserting File Information into database.");
                return;
            }

            //success

            if (System.IO.File.Exists(p_UploadPath + p_FileName + p_FileExt))
            {
                // The upload copy is removed only now, once both the zip and the record exist.
                System.IO.File.Delete(p_UploadPath + p_FileName + p_FileExt);
            }

            #endregion

            #region Email

            // The success email is the last step; its own failures are written to the event log,
            // not reported back.
            EmailSuccess(strTeamNm);

            #endregion

        }

        #endregion

        #region Email Methods

        /// <summary>
        /// Builds and sends the success email from the AppFileUploadSuccess template. It returns
        /// without sending if the mailer or data object is missing, or if the user or folder lookup
        /// does not give exactly one row; any exception is written to the event log. EmailFailure
        /// repeats these steps, so placeholder or link changes must be made in both.
        /// </summary>
        void EmailSuccess(string p_TeamNm)
        {
            try
            {
                StringBuilder sbUrl = new StringBuilder();
                ConvHex convHex = new ConvHex();
                EmailIPWorks emailIPWorks = Machine.EmailIPWorks;

                if (emailIPWorks == null) return;

                FileUploadStateMachineDAM dam = Machine.damFileUploadStateMachine;
                if (dam == null)
                {
                    return;
                }

                LinksDAM damLinks = Machine.damLinks;
                string strLinkID = string.Empty;

                #region Passed in Properties

                string p_FileNm = Machine.FileName;
                string p_FileExt = Machine.FileExt;
                long p_FileSize = Machine.FileSize;
                string p_FileDesc = Machine.FileDesc;

                int p_TeamID = Machine.TeamID;
                int p_FolderID = Machine.FolderID;

                int p_UserID = Machine.UserID;

                #endregion

                #region Vars

                // The machine's UserID selects the recipient and the names shown in the email.
                DataTable dtUser = dam.GetUserDetails(p_UserID);

                if (dtUser == null)
                {
                    return;
                }

                if (dtUser.Rows.Count != 1)
                {
                    return;
                }

                DataTable dtFolder = dam.GetFolderStructure(p_FolderID);

                if (dtFolder == null)
                {
                    return;
                }

                if (dtFolder.Rows.Count != 1)
                {
                    return;
                }

                string strFolderNm = Db.getString(dtFolder, 0, "FolderNm");

                string strUserFirstNm = Db.getString(dtUser, 0, "FirstNm");
                string strUserLastNm = Db.getString(dtUser, 0, "LastNm");
                string strUserEmail = Db.getString(dtUser, 0, "EmailAddress");

                DataTable dtTemplate = dam.GetEmailTemplate((int)EmailTemplateTypes.AppFileUploadSuccess);
                // The template body is stored as bytes; it is turned into a string and
                // HTML-decoded before the placeholders are replaced.
                string strHtml = System.Web.HttpUtility.HtmlDecode(Db.getStringFromByteArray(dtTemplate, 0, "TemplateBodyhtml"));

                strHtml = strHtml.Replace("[FileNm]", p_FileNm + p_FileExt);
                // The size is written as a plain number, so 2048 appears as "2048".
                strHtml = strHtml.Replace("[FileSize]", p_FileSize.ToString());
                strHtml = strHtml.Replace("[TeamNm]", p_TeamNm);
                strHtml = strHtml.Replace("[FolderNm]", strFolderNm);
                strHtml = strHtml.Replace("[MemberFirstNm]", strUserFirstNm);
                strHtml = strHtml.Replace("[MemberLastNm]", strUserLastNm);


                // Long descriptions are cut to 150 characters plus "...", so a 200-character
                // description becomes 153 characters.
                if (p_FileDesc.Length > 150)
                {
                    p_FileDesc = p_FileDesc.Substring(0, 150) + "...";
                }

                strHtml = strHtml.Replace("[FileDesc]", p_FileDesc);



                // This GUID is saved as a link record for the uploader on the team, pointing at
                // the files page with nID set to the folder (folder 42 gives "nID=42") and
                // expiring 14 days from now; the email link carries the same GUID.
                string strGuid = Guid.NewGuid().ToString();
                
                damLinks.SetLink(
                    ConvertNull.ToGuidString(strGuid)
                    , strUserFirstNm + " " + strUserLastNm
                    , ConvertNull.ToGuidString(Db.getString(dtUser, 0, "UserGuid"))
                    , p_TeamID
                    , "home/files/default.aspx"
                    , "nID=" + p_FolderID.ToString()
                    , DateTime.Now.AddDays(14)
                );

                // The anchor is VirDir, a slash if it is missing, then "login.aspx?LinkID=" and
                // the GUID, so VirDir "/app" gives "/app/login.aspx?LinkID=..." with the text
                // "CLICK HERE".
                sbUrl.Append("<a href=\"");

                sbUrl.Append(Machine.VirDir);

                if (!Machine.VirDir.EndsWith("/"))
                    sbUrl.Append("/");

                sbUrl.Append("login.aspx?");

                sbUrl.Append("LinkID=");
                strLinkID = strGuid.ToString().Replace("{", "");
                strLinkID = strLinkID.Replace("}", "");
                sbUrl.Append(strLinkID);
                sbUrl.Append("\">CLICK HERE</a>");

                strHtml = strHtml.Replace("[LinkUrl]", sbUrl.ToString());

                #endregion

                // From and Reply-To both use the template's ReplyEmailAddress, with no Cc or Bcc
                // and normal priority.
                emailIPWorks.Send(
                      strUserEmail                              //p_MailTo
                    , Db.getString(dtTemplate, 0, "ReplyEmailAddress")   //p_MailReply
                    , Db.getString(dtTemplate, 0, "ReplyEmailAddress")   //p_MailFrom
                    , string.Empty                              //p_MailCc
                    , string.Empty                              //p_MailBcc
                    , Db.getString(dtTemplate, 0, "TemplateSubject")     //p_MailSubj
                    , strHtml                                   //p_MailBody
                    , nsoftware.IPWorks.HtmlmailerPriorities.epNormal   //p_Priority
                );

            }
            catch (Exception Ex)
            {
                EventLogging.Write("Error in FileUploadStateMachine.EmailSuccess. Error Msg[" + Ex.Message + "].", EventLoggingType.Error);
            }
        }

        /// <summary>
        /// Sends the failure email the same way as EmailSuccess, but with the AppFileUploadFailure
        /// template, the extra [ErrorMsg] placeholder and urgent priority.
        /// </summary>
        void EmailFailure(string p_TeamNm, string p_ErrorMsg)
        {
            try
            {
                StringBuilder sbUrl = new StringBuilder();
                ConvHex convHex = new ConvHex();
                EmailIPWorks emailIPWorks = Machine.EmailIPWorks;

                if (emailIPWorks == null) return;

                FileUploadStateMachineDAM dam = Machine.damFileUploadStateMachine;
                if (dam == null)
                {
                    return;
                }

                LinksDAM damLinks = Machine.damLinks;
                string strLinkID = string.Empty;

                #region Passed in Properties

                string p_FileNm = Machine.FileName;
                string p_FileExt = Machine.FileExt;
                long p_FileSize = Machine.FileSize;
                string p_FileDesc = Machine.FileDesc;

                int p_TeamID = Machine.TeamID;
                int p_FolderID = Machine.FolderID;

                int p_UserID = Machine.UserID;

                #endregion

                #region Vars

                DataTable dtUser = dam.GetUserDetails(p_UserID);

                if (dtUser == null)
                {
                    return;
                }

                if (dtUser.Rows.Count != 1)
                {
                    return;
                }

                DataTable dtFolder = dam.GetFolderStructure(p_FolderID);

                if (dtFolder == null)
                {
                    return;
                }

                if (dtFolder.Rows.Count != 1)
                {
                    return;
                }

                string strFolderNm = Db.getString(dtFolder, 0, "FolderNm");

                string strUserFirstNm = Db.getString(dtUser, 0, "FirstNm");
                string strUserLastNm = Db.getString(dtUser, 0, "LastNm");
                string strUserEmail = Db.getString(dtUser, 0, "EmailAddress");

                DataTable dtTemplate = dam.GetEmailTemplate((int)EmailTemplateTypes.AppFileUploadFailure);
                string strHtml = System.Web.HttpUtility.HtmlDecode(Db.getStringFromByteArray(dtTemplate, 0, "TemplateBodyhtml"));

                strHtml = strHtml.Replace("[FileNm]", p_FileNm + p_FileExt);
                strHtml = strHtml.Replace("[FileSize]", p_FileSize.ToString());
                strHtml = strHtml.Replace("[TeamNm]", p_TeamNm);
                strHtml = strHtml.Replace("[FolderNm]", strFolderNm);
                strHtml = strHtml.Replace("[MemberFirstNm]", strUserFirstNm);
                strHtml = strHtml.Replace("[MemberLastNm]", strUserLastNm);
                // The reason comes from EnterState and may contain a raw exception message.
                strHtml = strHtml.Replace("[ErrorMsg]", p_ErrorMsg);


                if (p_FileDesc.Length > 150)
                {
                    p_FileDesc = p_FileDesc.Substring(0, 150) + "...";
                }

                strHtml = strHtml.Replace("[FileDesc]", p_FileDesc);



                string strGuid = Guid.NewGuid().ToString();
                
                damLinks.SetLink(
                    ConvertNull.ToGuidString(strGuid)
                    , strUserFirstNm + " " + strUserLastNm
                    , ConvertNull.ToGuidString(Db.getString(dtUser, 0, "UserGuid"))
                    , p_TeamID
                    , "home/files/default.aspx"
                    , "nID=" + p_FolderID.ToString()
                    , DateTime.Now.AddDays(14)
                );

                sbUrl.Append("<a href=\"");

                sbUrl.Append(Machine.VirDir);

                if (!Machine.VirDir.EndsWith("/"))
                    sbUrl.Append("/");

                sbUrl.Append("login.aspx?");

                sbUrl.Append("LinkID=");
                strLinkID = strGuid.ToString().Replace("{", "");
                strLinkID = strLinkID.Replace("}", "");
                sbUrl.Append(strLinkID);
                sbUrl.Append("\">CLICK HERE</a>");

                strHtml = strHtml.Replace("[LinkUrl]", sbUrl.ToString());

                #endregion

                emailIPWorks.Send(
                      Db.getString(dtUser, 0, "EmailAddress")                  //p_MailTo
                    , Db.getString(dtTemplate, 0, "ReplyEmailAddress")   //p_MailReply
                    , Db.getString(dtTemplate, 0, "ReplyEmailAddress")   //p_MailFrom
                    , string.Empty                              //p_MailCc
                    , string.Empty                              //p_MailBcc
                    , Db.getString(dtTemplate, 0, "TemplateSubject")     //p_MailSubj
                    , strHtml                                   //p_MailBody
                    , nsoftware.IPWorks.HtmlmailerPriorities.epUrgent  //p_Priority
                );
            }
            catch (Exception Ex)
            {
                EventLogging.Write("Error in FileUploadStateMachine.EmailFailure. Error Msg[" + Ex.Message + "].", EventLoggingType.Error);
            }
        }

        #endregion



        /// <summary>
        /// Left empty, so exceptions handed to this state are not acted on here.
        /// </summary>
        public override void ExceptionReceived(Exception ex)
        {
        }
    }

    /// <summary>
    /// Final state: releases the mailer and the links data object; the null checks skip anything
    /// already released, and each field is cleared so it is not used after disposal.
    /// </summary>
    [FinalState]
    class FileUploadLastState : State<FileUploadStateMachine>
    {
        public override void EnterState()
        {
            if (Machine.EmailIPWorks != null)
            {
                Machine.EmailIPWorks.Dispose();
                Machine.EmailIPWorks = null;
            }

            if (Machine.damLinks != null)
            {
                Machine.damLinks.Dispose();
                Machine.damLinks = null;
            }
        }
    }

    #endregion

}
