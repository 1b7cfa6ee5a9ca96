/*
 * Reads typed values out of a DataTable cell chosen by row index and column name, and turns a
 * missing row or column, a null or a DBNull into a fixed default. Each public getter first asks
 * CheckData whether the cell holds a value, then converts it with the matching Convert method.
 * Both steps sit inside a try/catch, so any exception also yields the default. The defaults are an
 * empty string, zero, false, or the current UTC time for dates. A caller cannot tell a stored zero
 * or empty value from a missing one. All members are static and no state is shared.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Static helpers only; every getter takes the same three arguments and never throws for bad
	/// cell data.
	/// </summary>
	public class Db
	{
        /// <summary>
        /// return false if Null value in Database or the row or field is not found
        /// </summary>
        private static bool CheckData(DataTable p_dt, int p_row, string p_fldNm)
        {
            ActionReturn aR;

            // A row index equal to Rows.Count passes this test; the later Rows[p_row] indexing
            // then throws, and the getter's catch returns the default.
            if (p_dt.Rows.Count < p_row)
            {
                aR = new ActionReturn(false, string.Format("Error: Db.CheckData. Row parameter above Table Row count. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm));
                return false;
            }


            if (p_dt.Columns[p_fldNm]==null)
            {
                 aR = new ActionReturn(false, string.Format("Error: Db.CheckData. No such Column Name in this Table. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm));
                return false;
            }

            if (p_dt.Columns[p_fldNm].Ordinal > p_dt.Columns.Count)
            {
                 aR = new ActionReturn(false, string.Format("Error: Db.CheckData. Column Ordinal above Table Column Count. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm));
                return false;
            }

            if (p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]==null)
            {
                 aR = new ActionReturn(false, string.Format("Error: Db.CheckData. Column Ordinal is NULL. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm));
                return false;
            }

            // DBNull is the usual way a DataTable stores a database NULL, so this is the common
            // "no value" path and it builds no ActionReturn.
            if (Convert.IsDBNull(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal])) return false;

            return true;
        }

        public static string getString(DataTable p_dt, int p_row, string p_fldNm)
        {
            string rv;
 
            try
            {
                // CheckData runs inside the try, so a null table or a negative row that makes it
                // throw is handled by the same catch.
                if (!CheckData(p_dt, p_row, p_fldNm)) return string.Empty;

                // Convert.ToString formats non-string cells using the current culture, so a
                // DateTime or decimal cell gives culture-dependent text.
                rv = Convert.ToString(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                // An ActionReturn is built with the message and the exception, but the caller only
                // ever receives string.Empty.
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getString. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return string.Empty;
            }
        }

        public static string getStringFromByteArray(DataTable p_dt, int p_row, string p_fldNm)
        {
            string rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return string.Empty;

                // UnicodeEncoding with no arguments decodes UTF-16 little-endian, two bytes per
                // character; for example, the bytes 0x41,0x00 give "A".
                UnicodeEncoding encode = new UnicodeEncoding();

                // If the cell is not a byte[], the cast throws InvalidCastException and the catch
                // returns string.Empty.
                rv = encode.GetString((byte[])p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getStringFromByteArray. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return string.Empty;
            }            
        }

        public static Int16 getInt16(DataTable p_dt, int p_row, string p_fldNm)
        {
            Int16 rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (Int16)0;

                // An out-of-range value such as 40000 makes Convert.ToInt16 throw
                // OverflowException, so the method returns 0 rather than a truncated number.
                rv = Convert.ToInt16(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getInt16. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return (Int16)0;
            }
        }

        public static int getInt32(DataTable p_dt, int p_row, string p_fldNm)
        {
            int rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (int)0; // in c# int is int32

                // A floating-point cell is rounded to the nearest even integer: 2.5 gives 2 and
                // 3.5 gives 4. A numeric string such as "12" is parsed.
                rv = Convert.ToInt32(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getInt32. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return 0;
            }
        }

        public static Int64 getInt64(DataTable p_dt, int p_row, string p_fldNm)
        {
            Int64 rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (Int64)0;

                // Values outside the Int64 range throw OverflowException and fall through to the
                // catch, which returns 0.
                rv = Convert.ToInt64(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getInt64. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return (Int64)0;
            }
        }

        public static Double getDouble(DataTable p_dt, int p_row, string p_fldNm)
        {
            Double rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (Double)0;

                // A string cell is parsed with the current culture, so "1,5" and "1.5" can read
                // differently depending on the machine settings.
                rv = Convert.ToDouble(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getDouble. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return (Double)0;
            }
        }

        public static float getSingle(DataTable p_dt, int p_row, string p_fldNm)
        {
            float rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (float)0; // in c# float is Single

                // Converting a double cell to float can lose precision silently; only values
                // beyond the float range end in the catch.
                rv = Convert.ToSingle(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getSingle. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return (Single)0;
            }
        }

        public static DateTime getDateTime(DataTable p_dt, int p_row, string p_fldNm)
        {
            DateTime rv;

            try
            {
                // A missing or NULL date returns the current UTC time rather than a fixed
                // sentinel, so two calls on the same empty cell return different values.
                if (!CheckData(p_dt, p_row, p_fldNm)) return DateTime.UtcNow;

                // The result keeps whatever DateTimeKind the stored value has, while the fallback
                // is UTC; mixed results should not be compared without checking Kind.
                rv = Convert.ToDateTime(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }
            
            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getDateTime. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return DateTime.UtcNow;
            }
        }

        public static bool getBoolean(DataTable p_dt, int p_row, string p_fldNm)
        {
            bool rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (bool)false;

                // A numeric cell is true when nonzero, and the strings "True" and "False" are
                // parsed in any case. A string such as "1" throws FormatException, so the method
                // returns false.
                rv = Convert.ToBoolean(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getBoolean. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return false;
            }
        }

        public static decimal getDecimal(DataTable p_dt, int p_row, string p_fldNm)
        {
            decimal rv;

            try
            {
                if (!CheckData(p_dt, p_row, p_fldNm)) return (decimal)0.0;

                // A double cell converts to decimal through Convert.ToDecimal, and NaN or infinity
                // throws OverflowException, so the method returns 0.
                rv = Convert.ToDecimal(p_dt.Rows[p_row].ItemArray[p_dt.Columns[p_fldNm].Ordinal]);

                return rv;
            }

            catch (Exception ee)
            {
                ActionReturn aR = new ActionReturn(false, string.Format("Error: Db.getDecimal. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dt.TableName, p_row, p_fldNm), ee);
                return (decimal)0.0;
            }
        }
    }
} // namespace JALMETO.TEAMLINK.DATA
