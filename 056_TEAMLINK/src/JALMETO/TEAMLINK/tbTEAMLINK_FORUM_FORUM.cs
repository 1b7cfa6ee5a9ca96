/*
 * Reads forum rows through two stored procedures, one keyed by category id and one by forum id.
 * Both also send the user id, which is written as SQL NULL when it equals either negative
 * sentinel. Both send the caller's time-zone value as a Float and return the helper's DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Jalmeto.TeamLink.Common;

namespace Jalmeto.TeamLink
{
    /// <summary>
    /// Contains methods that mapped to database's stored procedures
    /// </summary>
    public class tbTEAMLINK_FORUM_FORUM
    {
        
		/// <summary>
		/// The parameter name is plural, but it is bound as a single Int, so one category id is
		/// sent per call.
		/// </summary>
		public static DataTable GetTEAMLINK_FORUM_FORUMByTEAMLINK_FORUM_CATEGORYIDs(int iTEAMLINK_FORUM_CATEGORYIDs, int iBNET_USERID, double dTimeZoneValue)
		{
			string strSql = "spTEAMLINK_FORUM_FORUMByTEAMLINK_FORUM_CATEGORYIDsSel";
			SqlParameter[] spaParam = new SqlParameter[3];
				spaParam[0] = new SqlParameter("@TEAMLINK_FORUM_CATEGORYIDs", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_FORUM_CATEGORYIDs;

				spaParam[1] = new SqlParameter("@BNET_USERID", SqlDbType.Int);
				// A user id equal to Constants.INT_NEGATIVE_ONE or Constants.INT_NEGATIVE_TWO is
				// sent as DBNull. Any other value, including zero, is sent as is.
				if (iBNET_USERID == Constants.INT_NEGATIVE_ONE || iBNET_USERID == Constants.INT_NEGATIVE_TWO)
				{
					spaParam[1].Value = Convert.DBNull;
				}
				else
				{
					spaParam[1].Value = iBNET_USERID;
				}

				// this node is reserved specifically for dTimeZoneValue
				spaParam[2] = new SqlParameter("@TimeZoneValue", SqlDbType.Float);
				spaParam[2].Value = dTimeZoneValue;

			return Silverlight.DataHelper.GetDataTable(strSql, CommandType.StoredProcedure, spaParam);
		}
		/// <summary>
		/// Same parameter rules as the category query; only the key and the procedure name differ.
		/// </summary>
		public static DataTable GetTEAMLINK_FORUM_FORUMByTEAMLINK_FORUM_FORUMID(int iTEAMLINK_FORUM_FORUMID, int iBNET_USERID, double dTimeZoneValue)
		{
			string strSql = "spTEAMLINK_FORUM_FORUMByTEAMLINK_FORUM_FORUMIDSel";
			SqlParameter[] spaParam = new SqlParameter[3];
				spaParam[0] = new SqlParameter("@TEAMLINK_FORUM_FORUMID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_FORUM_FORUMID;

				spaParam[1] = new SqlParameter("@BNET_USERID", SqlDbType.Int);
				if (iBNET_USERID == Constants.INT_NEGATIVE_ONE || iBNET_USERID == Constants.INT_NEGATIVE_TWO)
				{
					spaParam[1].Value = Convert.DBNull;
				}
				else
				{
					spaParam[1].Value = iBNET_USERID;
				}

				// this node is reserved specifically for dTimeZoneValue
				spaParam[2] = new SqlParameter("@TimeZoneValue", SqlDbType.Float);
				spaParam[2].Value = dTimeZoneValue;

			return Silverlight.DataHelper.GetDataTable(strSql, CommandType.StoredProcedure, spaParam);
		}
	}
}
