/*
 * Enumerations for application role levels and login outcomes, each member with a fixed integer
 * value.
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


using System.Security.Cryptography;

namespace JALMETO.TEAMLINK.BUS
{
    public enum AppRolesTypes
    {
        SuperAdmin = 1,
        SuperTeamAdmin = 2,
        TeamAdmin = 3,
        TeamOfficer = 4,
        TeamAssistant = 5,
        Member = 6,
        Guest = 7,
    };

    public enum LoginReturnTypes
    {
        /// <summary>
        /// LoginSuccessful is 0, so an unset LoginReturnTypes value reads as a successful login.
        /// </summary>
        LoginSuccessful = 0,
        LoginFailed = 1,
        AccountLocked = 2,
        LicenseException = 3,
    };
}
