/*
 * Numbers the email template kinds; each value is cast to int and used as the template ID when a
 * template is fetched, so changing a number changes which stored template is used.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    public enum EmailTemplateTypes
    {
        AppForumSubscriptionNewThread = 1,
        AppForumSubscriptionNewPost = 2,
        AppUserInvitation = 3,
        AppCustom = 4,
        TeamCustom = 5,
        /// <summary>
        /// The file upload state machine fetches 6 after a successful upload and 7 after a failed
        /// one.
        /// </summary>
        AppFileUploadSuccess = 6,
        AppFileUploadFailure = 7,
        AppEventReminder = 8,
        AppPasswordResetRequest = 9,
        AppUserJoinTeam = 10,
        AppUserQuitTeam = 11,
    };
}
