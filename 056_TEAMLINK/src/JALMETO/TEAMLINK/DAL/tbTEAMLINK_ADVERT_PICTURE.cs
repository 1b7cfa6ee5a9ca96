/*
 * Wraps the advert-picture stored procedures. Each method names one procedure, fills a
 * SqlParameter array whose order and types match it, and hands both to Silverlight.DataHelper.
 * Reads return a DataTable from GetDataTable. Writes go through ExecCommand with
 * SilverlightConstant.CONNECTION_STRING and return nothing. The batch update calls the single-row
 * update once per DataTable row, so both follow the same sentinel-to-NULL rules.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DAL
{
    /// <summary>
    /// Contains methods that mapped to database's stored procedures
    /// </summary>
    public class tbTEAMLINK_ADVERT_PICTURE
    {

		public static DataTable GetTEAMLINK_ADVERT_PICTURE()
		{
			string strSql = "spTEAMLINK_ADVERT_PICTURESel";
			// The procedure takes no parameters, so an empty array is passed in place of a list.
			SqlParameter[] spaParam = new SqlParameter[0];
			return Silverlight.DataHelper.GetDataTable( strSql, CommandType.StoredProcedure, spaParam);
		}
		public static DataTable GetTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREID(int iTEAMLINK_ADVERT_PICTUREID)
		{
			string strSql = "spTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREIDSel";
			SqlParameter[] spaParam = new SqlParameter[1];
				spaParam[0] = new SqlParameter("@TEAMLINK_ADVERT_PICTUREID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_ADVERT_PICTUREID;

			return Silverlight.DataHelper.GetDataTable(strSql, CommandType.StoredProcedure, spaParam);
		}

		/// <summary>
		/// The caller supplies the picture id along with the other values, so no key is taken from
		/// the database here. All eight values are sent as given, with none of the sentinel-to-NULL
		/// mapping that the update method does.
		/// </summary>
		public static void InsertTEAMLINK_ADVERT_PICTURE(int iTEAMLINK_ADVERT_PICTUREID, int iTEAMLINK_ADVERTID, string strFILE_URL, string strSTAMP_USER_NETID, string strSTAMP_HOST, string strSTAMP_USER_ROLE, string strSTAMP_ACTION, DateTime ldSTAMP_WHEN)
		{
			string strSql = "spTEAMLINK_ADVERT_PICTUREIns";
			SqlParameter[] spaParam = new SqlParameter[8];
				spaParam[0] = new SqlParameter("@TEAMLINK_ADVERT_PICTUREID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_ADVERT_PICTUREID;

				spaParam[1] = new SqlParameter("@TEAMLINK_ADVERTID", SqlDbType.Int);
				spaParam[1].Value = iTEAMLINK_ADVERTID;

				spaParam[2] = new SqlParameter("@FILE_URL", SqlDbType.NVarChar, 1000);
				spaParam[2].Value = strFILE_URL;

				spaParam[3] = new SqlParameter("@STAMP_USER_NETID", SqlDbType.NVarChar, 100);
				spaParam[3].Value = strSTAMP_USER_NETID;

				spaParam[4] = new SqlParameter("@STAMP_HOST", SqlDbType.NVarChar, 100);
				spaParam[4].Value = strSTAMP_HOST;

				spaParam[5] = new SqlParameter("@STAMP_USER_ROLE", SqlDbType.VarChar, 20);
				spaParam[5].Value = strSTAMP_USER_ROLE;

				// STAMP_ACTION is bound as a single fixed character.
				spaParam[6] = new SqlParameter("@STAMP_ACTION", SqlDbType.Char, 1);
				spaParam[6].Value = strSTAMP_ACTION;

				// SmallDateTime keeps only whole minutes and a narrower range than DateTime, so
				// SQL Server rounds away the seconds in ldSTAMP_WHEN.
				spaParam[7] = new SqlParameter("@STAMP_WHEN", SqlDbType.SmallDateTime);
				spaParam[7].Value = ldSTAMP_WHEN;

			Silverlight.DataHelper.ExecCommand(strSql, CommandType.StoredProcedure, SilverlightConstant.CONNECTION_STRING, spaParam);
		}
		/// <summary>
		/// Only the advert id and the URL can change; the picture id is the key. For example, an
		/// aiTEAMLINK_ADVERTIDNew of 42 is sent as 42, while null, Constants.INT_NEGATIVE_ONE or
		/// Constants.INT_NEGATIVE_TWO is sent as DBNull.
		/// </summary>
		public static void UpdateTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREID(int iTEAMLINK_ADVERT_PICTUREID, int? aiTEAMLINK_ADVERTIDNew, string astrFILE_URLNew)
		{
			string strSql = "spTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREIDUpd";
			SqlParameter[] spaParam = new SqlParameter[3];
				spaParam[0] = new SqlParameter("@TEAMLINK_ADVERT_PICTUREID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_ADVERT_PICTUREID;

				spaParam[1] = new SqlParameter("@TEAMLINK_ADVERTIDNew", SqlDbType.Int);
				// The nullable int compares false against the sentinels when it has no value, so a
				// C# null is checked on its own and is also sent as SQL NULL.
				if (!aiTEAMLINK_ADVERTIDNew.HasValue || aiTEAMLINK_ADVERTIDNew == Constants.INT_NEGATIVE_ONE || aiTEAMLINK_ADVERTIDNew == Constants.INT_NEGATIVE_TWO)
				{
					spaParam[1].Value = Convert.DBNull;
				}
				else
				{
					spaParam[1].Value = aiTEAMLINK_ADVERTIDNew;
				}

				spaParam[2] = new SqlParameter("@FILE_URLNew", SqlDbType.NVarChar, 1000);
				// Strings use their own sentinel constants. A null string matches neither, so it
				// reaches the else branch and is assigned unchanged.
				if (astrFILE_URLNew == Constants.STR_MINUS_ONE || astrFILE_URLNew == Constants.STR_MINUS_TWO)
				{
					spaParam[2].Value = Convert.DBNull;
				}
				else
				{
					spaParam[2].Value = astrFILE_URLNew;
				}

			Silverlight.DataHelper.ExecCommand(strSql, CommandType.StoredProcedure, SilverlightConstant.CONNECTION_STRING, spaParam);
		}
		/// <summary>
		/// Columns are read by position, so the table must hold the picture id, advert id and URL
		/// as its first three columns, in that order. Column 0 must be a non-null int or the cast
		/// throws. An empty table makes no call.
		/// </summary>
		public static void UpdateTEAMLINK_ADVERT_PICTUREUsingDT(System.Data.DataTable dtTEAMLINK_ADVERT_PICTURE)
		{
			if (dtTEAMLINK_ADVERT_PICTURE.Rows.Count != Constants.INT_ZERO) 
			{
				// Each row is a separate procedure call, so an exception on one row leaves the
				// rows before it already updated.
				foreach (DataRow drRow in dtTEAMLINK_ADVERT_PICTURE.Rows) 
				{
					// A DBNull advert id is turned into -1 so the update sends NULL; a DBNull URL
					// is likewise turned into Constants.STR_MINUS_ONE.
					tbTEAMLINK_ADVERT_PICTURE.UpdateTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREID((int) drRow.ItemArray.GetValue(0), !Convert.IsDBNull(drRow.ItemArray.GetValue(1)) ? (int) drRow.ItemArray.GetValue(1) : Constants.INT_NEGATIVE_ONE, !Convert.IsDBNull(drRow.ItemArray.GetValue(2)) ? (string) drRow.ItemArray.GetValue(2) : Constants.STR_MINUS_ONE);
				}
			}
		}
		public static void DeleteTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREID(int iTEAMLINK_ADVERT_PICTUREID)
		{
			string strSql = "spTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERT_PICTUREIDDel";
			SqlParameter[] spaParam = new SqlParameter[1];
				spaParam[0] = new SqlParameter("@TEAMLINK_ADVERT_PICTUREID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_ADVERT_PICTUREID;

			Silverlight.DataHelper.ExecCommand(strSql, CommandType.StoredProcedure, SilverlightConstant.CONNECTION_STRING, spaParam);
		}
		/// <summary>
		/// Passes the advert id instead of the picture id, so the procedure selects rows by their
		/// advert.
		/// </summary>
		public static void DeleteTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERTID(int iTEAMLINK_ADVERTID)
		{
			string strSql = "spTEAMLINK_ADVERT_PICTUREByTEAMLINK_ADVERTIDDel";
			SqlParameter[] spaParam = new SqlParameter[1];
				spaParam[0] = new SqlParameter("@TEAMLINK_ADVERTID", SqlDbType.Int);
				spaParam[0].Value = iTEAMLINK_ADVERTID;

			Silverlight.DataHelper.ExecCommand(strSql, CommandType.StoredProcedure, SilverlightConstant.CONNECTION_STRING, spaParam);
		}
		public static void DeleteTEAMLINK_ADVERT_PICTURE()
		{
			// Takes no key at all, unlike the two deletes above.
			string strSql = "spTEAMLINK_ADVERT_PICTURECompleteDel";
			SqlParameter[] spaParam = new SqlParameter[0];
			Silverlight.DataHelper.ExecCommand(strSql, CommandType.StoredProcedure, SilverlightConstant.CONNECTION_STRING, spaParam);
		}
	}
}
