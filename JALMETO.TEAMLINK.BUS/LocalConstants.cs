/*
 * Holds shared business-layer constants; one team ID is kept here under ONHOLD_TEAMID.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Web;

using JALMETO.TEAMLINK.DATA;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.BUS
{
    public static class LocalConstants
    {
        #region Teams

        public const int ONHOLD_TEAMID = 1;

        #endregion

    }
}
