/*
 * Reads one field from an array of DataRows, picked by row index and column name, and converts it
 * to the requested .NET type. Each public getter first calls CheckData, which confirms that the
 * row index lies within the array, that the column exists in that row's table, and that the cell
 * holds a value. If the check fails, the getter returns a fixed fallback instead of converting.
 * Conversion exceptions are also caught: an ActionReturn carrying the error text and exception is
 * created and the same fallback is returned. So for missing or unconvertible data, callers receive
 * a value rather than an exception.
 */
using System;
using System.Data;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// DBRのユーティリティクラス
    /// </summary>
    public class Dbr
    {
        /// <summary>
        /// テーブルデータが存在するかチェック
        /// </summary>
        private static bool CheckData(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            // The row index must be below the array length; for a three-element array, index 3
            // fails here. The table name is taken from the first row only when the array is
            // non-empty, so an empty array still produces a message.
            if (p_dr.Length <= p_idx)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.CheckData. Row parameter above Table Row count. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr.Length > 0 ? p_dr[0].Table.TableName : string.Empty, p_idx, p_fldNm));
                return false;
            }
            // DataColumnCollection's string indexer returns null for an unknown column name rather
            // than throwing, and this test relies on that.
            if (p_dr[p_idx].Table.Columns[p_fldNm] == null)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.CheckData. No such Column Name in this Table. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm));
                return false;
            }
            if (p_dr[p_idx].Table.Columns[p_fldNm].Ordinal > p_dr[p_idx].Table.Columns.Count)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.CheckData. Column Ordinal above Table Column Count. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm));
                return false;
            }
            // The column's ordinal is used to index ItemArray, so the value tested here and read
            // in each getter is the cell the name identifies.
            if (p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal] == null)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.CheckData. Column Ordinal is NULL. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm));
                return false;
            }
            // A DBNull cell fails the check without creating an ActionReturn. A database NULL
            // therefore yields the getter's fallback, the same value an error would give.
            if (Convert.IsDBNull(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal])) return false;
            return true;
        }
        /// <summary>
        /// 文字列として取得
        /// </summary>
        public static string getString(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                // Any failed check gives an empty string, which callers cannot tell apart from a
                // stored empty string.
                if (!CheckData(p_dr, p_idx, p_fldNm)) return string.Empty;
                // Convert.ToString formats non-string values such as numbers and dates using the
                // current culture.
                return Convert.ToString(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                // The ActionReturn is built from the error text and the caught exception and is
                // not kept; only the return value reaches the caller.
                new ActionReturn(false
                                , string.Format("Error: Dbr.getString. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return string.Empty;
            }
        }
        /// <summary>
        /// Int16の数値として取得
        /// </summary>
        public static Int16 getInt16(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0;
                // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767, for
                // example 40000, and the catch then yields 0.
                return Convert.ToInt16(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getInt16. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0;
            }
        }
        /// <summary>
        /// Int32の数値として取得
        /// </summary>
        public static Int32 getInt32(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0;
                // Floating values halfway between integers round to the even one: 2.5 becomes 2
                // and 3.5 becomes 4. A string such as "42" is parsed to 42, while non-numeric text
                // throws FormatException and gives 0.
                return Convert.ToInt32(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getInt32. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0;
            }
        }
        /// <summary>
        /// Int64の数値として取得
        /// </summary>
        public static Int64 getInt64(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0;
                // A stored 0 and a missing or unconvertible value both come back as 0, so the
                // result alone cannot tell them apart.
                return Convert.ToInt64(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getInt64. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0;
            }
        }
        /// <summary>
        /// Doubleの数値として取得
        /// </summary>
        public static double getDouble(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0;
                // Strings are parsed with the current culture, so "1,5" and "1.5" can be read
                // differently depending on culture settings.
                return Convert.ToDouble(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getDouble. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0;
            }
        }
        /// <summary>
        /// Singleの数値として取得
        /// </summary>
        public static Single getSingle(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0;
                // Values are narrowed to single precision, so digits beyond about seven
                // significant places are lost.
                return Convert.ToSingle(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getSingle. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0;
            }
        }
        /// <summary>
        /// DateTime型のデータとして取得
        /// </summary>
        public static DateTime getDateTime(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                // The fallback is the current UTC time rather than a fixed value. A missing date
                // therefore reads as the moment of the call and differs between calls.
                if (!CheckData(p_dr, p_idx, p_fldNm)) return DateTime.UtcNow;
                return Convert.ToDateTime(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getDateTime. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return DateTime.UtcNow;
            }
        }
        /// <summary>
        /// Boolean型のデータとして取得
        /// </summary>
        public static bool getBoolean(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return false;
                // Numbers convert as nonzero to true and zero to false. Strings must read "True"
                // or "False", ignoring case; other text throws FormatException and gives false.
                return Convert.ToBoolean(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getBoolean. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return false;
            }
        }
        /// <summary>
        /// Decimal型のデータとして取得
        /// </summary>
        public static decimal getDecimal(DataRow[] p_dr, Int32 p_idx, string p_fldNm)
        {
            try
            {
                if (!CheckData(p_dr, p_idx, p_fldNm)) return 0.0M;
                // Decimal columns convert without loss of digits. The fallback 0.0M equals zero
                // but keeps one decimal place of scale, so it formats as "0.0".
                return Convert.ToDecimal(p_dr[p_idx].ItemArray[p_dr[p_idx].Table.Columns[p_fldNm].Ordinal]);
            }
            catch (Exception ex)
            {
                new ActionReturn(false
                                , string.Format("Error: Dbr.getDecimal. DataTable Name:[{0}], Row:[{1}], Field Name:[{2}]", p_dr[p_idx].Table.TableName, p_idx, p_fldNm)
                                , ex);
                return 0.0M;
            }
        }
    }
}
