/*
 * Checks that an HTML email template body still contains the bracketed placeholder tokens that its
 * kind of email needs, with one public method per template kind. Each method tests the body with
 * IndexOf for every required token. If all of them are present, it returns true and leaves the
 * message empty. If any is absent, it returns false with an HTML message, its lines separated by
 * <br>, that lists every required token and, for most kinds, some optional ones. The methods share
 * no state, so one instance can be reused and calls can come in any order; ForumSecondState
 * replaces the forum subscription tokens checked here.
 */
using System;
using System.Text;

using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// The class holds no fields, and every method reads only its argument, so a result depends on
	/// nothing but the template text passed in.
	/// </summary>
	public class EmailTemplateValidation
	{
        #region Validation

        /// <summary>
        /// Validates Invitation Template
        /// </summary>
        public bool ValidateEmailTemplate(string p_TemplateBodyHtml, out string p_Msg)
        {
            // An out parameter must be set on every path, and this empty value is what a passing
            // template gets back. A null body is not handled: the first IndexOf call throws a
            // NullReferenceException instead of returning false.
            p_Msg = string.Empty;

            //[Invitor], [Invitie], [TeamNm], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[Invitor]") != -1 && p_TemplateBodyHtml.IndexOf("[Invitie]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // Passes only when all four tokens occur somewhere in the body; order, repeats and
                // surrounding markup do not matter. IndexOf(string) is case-sensitive, so
                // "[teamnm]" does not count for [TeamNm], and an empty body fails every check.
                return true; //OK
            }
            else //No-Go
            {
                // The message names every required token, not only the missing ones, so a body
                // lacking just [LinkUrl] gets the same text as an empty body.
                StringBuilder l_sb = new StringBuilder();
                // The text uses <br> tags rather than newlines for its breaks, so it is meant to
                // be shown as HTML.
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                // Each token is printed in double quotes with exactly the spelling the check above
                // searches for, including [Invitie] as written.
                l_sb.Append("The person extending the invitation: \"[Invitor]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The person being invited to join: \"[Invitie]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name where the person will be invited to: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The URL Link to accept the invitation: \"[LinkUrl]\"<br>");
                // The builder is local to this call, so each failing call produces its own
                // message.
                p_Msg = l_sb.ToString();
                // False means at least one of the four tokens is missing, and p_Msg is non-empty.
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[Invitor]") != -1 && p_TemplateBodyHtml.IndexOf("[Invitie]") != -1 &&..

        }//public bool ValidateEmailTemplate(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates Team Forum Subscription - New Thread Email Template
        /// </summary>
        public bool ValidateAppForumSubscriptionNewThreadTemplate(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Same contract as ValidateEmailTemplate: an empty message on success, and a null body
            // throws.
            p_Msg = string.Empty;

            //[ForumNm], [ThreadDesc], [ThreadText], [ThreadCreator], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[ForumNm]") != -1 && p_TemplateBodyHtml.IndexOf("[ThreadDesc]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[ThreadText]") != -1 && p_TemplateBodyHtml.IndexOf("[ThreadCreator]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // All five tokens must appear. ForumSecondState fills [ForumNm], [ThreadDesc],
                // [ThreadText] and [ThreadCreator] once per email batch and [LinkUrl] once per
                // subscriber, so every token required here is replaced there.
                return true; //OK
            }
            else //No-Go
            {
                // Two optional subscriber-name tokens are listed after the required ones, but the
                // check above never tests for them, so a template without them still passes.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Forum Name: \"[ForumNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Thread Description: \"[ThreadDesc]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Thread Text: \"[ThreadText]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Thread Creator: \"[ThreadCreator]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The URL Link to the Forum Thread: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                // ForumSecondState replaces these two tokens with each subscriber's HTML-encoded
                // first and last name, one copy per recipient.
                l_sb.Append("OPTIONAL - The Subscriber's First Name: \"[SubscriberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Subscriber's Last Name: \"[SubscriberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[ForumNm]") != -1 && p_TemplateBodyHtml.IndexOf("[ThreadDesc]") != -1 &&
        }//public bool ValidateAppForumSubscriptionNewThreadTemplate(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates Team Forum Subscription - New Post Email Template
        /// </summary>
        public bool ValidateAppForumSubscriptionNewPostTemplate(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Shares [ForumNm], [ThreadDesc] and [LinkUrl] with the new-thread check, but needs
            // [PostText] and [PostCreator] instead of the thread text and creator tokens.
            p_Msg = string.Empty;

            //[ForumNm], [ThreadDesc], [PostText], [PostCreator], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[ForumNm]") != -1 && p_TemplateBodyHtml.IndexOf("[ThreadDesc]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[PostText]") != -1 && p_TemplateBodyHtml.IndexOf("[PostCreator]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // Passes only with all five tokens present. A new-thread template pasted here
                // fails, because it holds [ThreadText] and [ThreadCreator] instead of [PostText]
                // and [PostCreator].
                return true; //OK
            }
            else //No-Go
            {
                // As in the new-thread check, the message lists all five required tokens, followed
                // by the two unchecked subscriber-name tokens.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Forum Name: \"[ForumNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Thread Description: \"[ThreadDesc]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Post Text: \"[PostText]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Post Creator: \"[PostCreator]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The URL Link to the Forum Thread: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Subscriber's First Name: \"[SubscriberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Subscriber's Last Name: \"[SubscriberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[ForumNm]") != -1 && p_TemplateBodyHtml.IndexOf("[ThreadDesc]") != -1 &&
        }//public bool ValidateAppForumSubscriptionNewPostTemplate(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates File Upload Success Email Template
        /// </summary>
        public bool ValidateAppFileUploadSuccess(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Requires six tokens, covering team, folder, file name, description, size and link.
            p_Msg = string.Empty;

            //[TeamNm], [FolderNm], [FileNm], [FileDesc], [FileSize], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FolderNm]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[FileNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FileDesc]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[FileSize]") != -1 && p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // Passes only when all six tokens are present; for example, a body holding every
                // token except [FileSize] returns false with the full message.
                return true; //OK
            }
            else //No-Go
            {
                // The message also lists two member-name tokens as optional; they are not tested
                // above.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Folder Name: \"[FolderNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Name: \"[FileNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Description: \"[FileDesc]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Size: \"[FileSize]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The URL Link to the Uploaded File: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name who uploaded the file: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name who uploaded the file: \"[MemberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FolderNm]") != -1 &&
        }//public bool ValidateAppFileUploadSuccess(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates File Upload Failure Template
        /// </summary>
        public bool ValidateAppFileUploadFailure(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Requires the same six tokens as ValidateAppFileUploadSuccess, so any body passing
            // one of the two checks also passes the other.
            p_Msg = string.Empty;

            //[TeamNm], [FolderNm], [FileNm], [FileDesc], [FileSize], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FolderNm]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[FileNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FileDesc]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[FileSize]") != -1 && p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // Passing depends only on those six tokens; whether [ErrorMsg] is present has no
                // effect on the result.
                return true; //OK
            }
            else //No-Go
            {
                // The message is the upload-success message with one extra optional line for
                // [ErrorMsg].
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Folder Name: \"[FolderNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Name: \"[FileNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Description: \"[FileDesc]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The uploaded File Size: \"[FileSize]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The URL Link to the Uploaded File: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name who uploaded the file: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name who uploaded the file: \"[MemberLastNm]\"<br>");
                // [ErrorMsg] is listed as optional only; the check above does not test for it, so
                // a failure template without it is still accepted.
                l_sb.Append("OPTIONAL - The Error Message: \"[ErrorMsg]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[FolderNm]") != -1 &&
        }//public bool ValidateAppFileUploadFailure(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates Event Reminder Template
        /// </summary>
        public bool ValidateAppEventReminder(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Seven required tokens, the largest set any method in this class checks.
            p_Msg = string.Empty;

            //[TeamNm], [EventTitle], [Location], [EventDesc], [TimeZone], [StartDt], [EndDt] word checks
            if (p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[EventTitle]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[Location]") != -1 && p_TemplateBodyHtml.IndexOf("[EventDesc]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[TimeZone]") != -1 && p_TemplateBodyHtml.IndexOf("[StartDt]") != -1 &&
                p_TemplateBodyHtml.IndexOf("[EndDt]") != -1)
            {
                // All seven must appear. The message below describes [StartDt] and [EndDt] as
                // local date and time, and [TimeZone] is required alongside them.
                return true; //OK
            }
            else //No-Go
            {
                // The message again lists every required token, followed by two optional
                // member-name tokens that the check does not test.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Event Title: \"[EventTitle]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Event Location: \"[Location]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Event Description: \"[EventDesc]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Time Zone: \"[TimeZone]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Event Local Start Date and Time: \"[StartDt]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Event Local End Date and Time: \"[EndDt]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name who the event is for: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name who the event is for: \"[MemberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[EventTitle]") != -1 &&
        }//public bool ValidateAppEventReminder(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates Password Reset Request Template
        /// </summary>
        public bool ValidateAppPwdResetRequest(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Only [LinkUrl] is required, so any body containing it passes, even one with no other
            // text.
            p_Msg = string.Empty;

            //[LinkUrl] word check
            if (p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                return true; //OK
            }
            else //No-Go
            {
                // The message lists the single required token and two optional member-name tokens.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Link Url: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name: \"[MemberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1 )
        }//public bool ValidateAppPwdResetRequest(string p_TemplateBodyHtml, out string p_Msg)

        /// <summary>
        /// Validates User Joins Team Template
        /// </summary>
        public bool ValidateAppUserJoinsTeam(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Requires both [TeamNm] and [LinkUrl]; having either one alone fails.
            p_Msg = string.Empty;

            //[TeamNm], [LinkUrl] word checks
            if (p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1)
            {
                // For example, a body of "Welcome to [TeamNm]" without [LinkUrl] returns false.
                return true; //OK
            }
            else //No-Go
            {
                // The message lists the two required tokens and the two optional member-name
                // tokens.
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Link Url: \"[LinkUrl]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name: \"[MemberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 && p_TemplateBodyHtml.IndexOf("[LinkUrl]") != -1
        }//public bool ValidateAppUserJoinsTeam(string p_TemplateBodyHtml, out string p_Msg)


        /// <summary>
        /// Validates User Quits Team Template
        /// </summary>
        public bool ValidateAppUserQuitsTeam(string p_TemplateBodyHtml, out string p_Msg)
        {
            // Requires only [TeamNm]; unlike the join check, no link token is needed.
            p_Msg = string.Empty;

            //[TeamNm] word check
            if (p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1)
            {
                // Any body containing [TeamNm] at least once passes.
                return true; //OK
            }
            else //No-Go
            {
                StringBuilder l_sb = new StringBuilder();
                l_sb.Append("This Email Template has required FIELDS that must not be removed. The FIELDS are ");
                l_sb.Append("<br>");
                l_sb.Append("<br>");
                l_sb.Append("The Team Name: \"[TeamNm]\"<br>");
                l_sb.Append("<br>");
                l_sb.Append("OPTIONAL - The Member's First Name: \"[MemberFirstNm]\"<br>");
                l_sb.Append("OPTIONAL - The Member's Last Name: \"[MemberLastNm]\"<br>");
                p_Msg = l_sb.ToString();
                // False here can only mean that [TeamNm] is absent.
                return false;//Error
            }//else//if( p_TemplateBodyHtml.IndexOf("[TeamNm]") != -1 )
        }//public bool ValidateAppUserQuitsTeam(string p_TemplateBodyHtml, out string p_Msg)

        #endregion Validation

	}//public class EmailTemplateValidation
}//namespace
