using System;
using System.Data;
using System.Data.Common;

using VistaDB;
using VistaDB.Provider;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
	/// <summary>
	/// Data access for the DataEntry lookup options. No method here throws to its caller: failures
	/// come back as an ActionReturn, an empty string or false.
	/// </summary>
	public class DataEntryDAM : baseDAM
	{

		/// <summary>
		/// False = Not disposed; True = Disposed
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Escapes a value for use inside a quoted SQL literal
		/// </summary>
		/// <param name="p_Value">Value to escape</param>
		/// <returns>Escaped value</returns>
		private static string EscapeSql(string p_Value)
		{
			// Doubling each single quote keeps the value inside its quoted literal, so O'Brien
			// becomes O''Brien. A null value becomes an empty literal.
			return (p_Value ?? string.Empty).Replace("'", "''");
		}//EscapeSql

		/// <summary>
		/// Returns all data entry records of a particular type
		/// </summary>
		/// <param name="p_OptionType">Data type value</param>
		/// <param name="p_dt">Output datatable containing all values</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn GetByType(string p_OptionType, out DataTable p_dt)
		{
			ActionReturn _ret;
			DataSet _ds = new DataSet();
			try
			{
				// Sorting by SeqNum returns the options of one type in display order.
				string _sql = "SELECT * FROM DataEntry WHERE OptionType = '" + EscapeSql(p_OptionType) + "' ORDER BY SeqNum;";
				_ret = _vdb.DatasetSelect(_sql, "DataEntry", ref _ds);
				if (!(_ret.Action))
				{
					// On failure p_dt is an empty table rather than null, so callers can read Rows
					// without a null check.
					p_dt = new DataTable();
					return _ret;
				}
				// The name must match the table name passed to DatasetSelect, or this lookup finds
				// no table.
				p_dt = _ds.Tables["DataEntry"];
				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				p_dt = new DataTable();
				_ret = new ActionReturn(false, _x);
			}
			return _ret;
		}//GetByType

		/// <summary>
		/// Retrieves a text value of a particular option value/type combination
		/// </summary>
		/// <param name="p_OptionType">Data type value</param>
		/// <param name="p_OptionValue">Data value value</param>
		/// <returns>Text value associated with data type/data value combination</returns>
		public string GetText(string p_OptionType, string p_OptionValue)
		{
			ActionReturn _ret;
			DataSet _ds = new DataSet();
			try
			{
				string _sql = "SELECT OptionText FROM DataEntry WHERE OptionType = '" +
							   EscapeSql(p_OptionType) + "' AND OptionValue = '" + 
							   EscapeSql(p_OptionValue) + "';";
				_ret = _vdb.DatasetSelect(_sql, "DataEntry", ref _ds);
				if (!(_ret.Action))
				{
					// An empty string stands for a failed query, no match, or a stored empty text
					// alike. Callers cannot tell these apart.
					return string.Empty;
				}
				DataTable _dt = _ds.Tables["DataEntry"];

				if (_dt.Rows.Count < 1)
				{
					return string.Empty;
				}

				// If the type/value pair matches more than one row, only the first row's text is
				// returned.
				return Db.getString(_dt, 0, "OptionText");
			}
			catch (Exception _x)
			{
				// The wrapped exception is not passed back, so the caller only sees an empty
				// string.
				_ret = new ActionReturn(false, _x);
				return string.Empty;
			}
		}//GetText

		/// <summary>
		/// Determines if the specified OptionType/OptionValue combo are valid
		/// </summary>
		/// <param name="p_OptionType">Datatype to check</param>
		/// <param name="p_OptionValue">Data value to check</param>
		/// <returns>Data valid (true/false)</returns>
		public bool IsValid(string p_OptionType, string p_OptionValue)
		{
			ActionReturn _ret;
			DataSet _ds = new DataSet();
			try
			{
				string _sql = "SELECT * FROM DataEntry WHERE OptionType = '" +
							   EscapeSql(p_OptionType) + "' AND OptionValue = '" +
							   EscapeSql(p_OptionValue) + "';";
				_ret = _vdb.DatasetSelect(_sql, "DataEntry", ref _ds);
				if (!(_ret.Action))
				{
					return false;
				}
				DataTable _dt = _ds.Tables["DataEntry"];

				// One matching row is enough, and duplicates make no difference. Query failure and
				// exceptions also give false.
				if (_dt.Rows.Count < 1)
				{
					return false;
				}

				return true;

			}
			catch (Exception _x)
			{
				_ret = new ActionReturn(false, _x);
				return false;
			}
		}//IsValid

		#region Constructors/Destructors
		/// <summary>
		/// Constructor
		/// </summary>
		public DataEntryDAM()
			: base()
		{
			this.disposed = false;
			this.initDAM();
		}//constructor

		/// <summary>
		/// Destructor call
		/// </summary>
		~DataEntryDAM()
		{
			Dispose(false);
		}//destructor
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Standard Dispose method
		/// </summary>
		public new void Dispose()
		{
			Dispose(true);
			// Suppressing finalization after Dispose(true) stops the finalizer from running
			// Dispose(false) later.
			GC.SuppressFinalize(this);
		}//Dispose()

		/// <summary>
		/// Dispose class
		/// </summary>
		/// <param name="disposing">True = dispose all managed resources</param>
		private new void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (!this.disposed)
			{
				// The finalizer passes false, so _vdb and the other inherited members are released
				// only by an explicit Dispose.
				if (disposing)
				{
					if (this._vdb != null)
					{
						this._vdb.Dispose();
						this._vdb = null;
					}
					this._UserGuid = string.Empty;
					this._ue = null;
					this._sb = null;
				}
			}
			this.disposed = true;
		}//Dispose(bool)
		#endregion

		/// <summary>
		/// Delete a single row
		/// </summary>
		/// <param name="p_DataEntryID">DataEntryID (int), NOT NULL to delete, Must exist in database</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn Delete(int p_DataEntryID)
		{
			ActionReturn _ret;
			try
			{
				// _sb is a field shared by Delete, Insert and Update on this instance, so it is
				// reset before each statement is built.
				ClearSb();
				_sb.Append("DELETE FROM DataEntry WHERE DataEntryID = ");
				_sb.Append(p_DataEntryID);
				int _rows;
				// Success only means the statement ran. An ID that matches no row affects zero
				// rows and still returns true.
				_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out _rows);
				if (!(_ret.Action))
				{
					return _ret;
				}
				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				_ret = new ActionReturn(false, _x);
			}
			return _ret;
		}//Delete

		/// <summary>
		/// Insert a row into the database
		/// </summary>
		/// <param name="p_OptionText">OptionText, NOT NULL</param>
		/// <param name="p_OptionValue">OptionValue, NOT NULL</param>
		/// <param name="p_OptionType">OptionType, NOT NULL</param>
		/// <param name="p_SeqNum">SeqNum, NOT NULL (0 if none)</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn Insert(
			string p_OptionText,
			string p_OptionValue,
			string p_OptionType,
			int p_SeqNum)
		{
			ActionReturn _ret = null;
			VistaDBConnection _conn = null;
			VistaDBCommand _vc = null;
			try
			{
				string _sqlStm = string.Empty;

				_vc = new VistaDBCommand();

				ClearSb();
				_sb.Append("INSERT INTO DataEntry (");
				_sb.Append("OptionText, ");
				_sb.Append("OptionValue, ");
				_sb.Append("OptionType, ");
				_sb.Append("SeqNum");
				_sb.Append(")VALUES(");
				_sb.Append(SqlPrep.Str(p_OptionText));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_OptionValue));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_OptionType));
				_sb.Append(", ");
				_sb.Append(p_SeqNum);
				_sb.Append(");");
				_sqlStm = _sb.ToString();
				// Insert runs its own command on a connection from _vdb so it can read the
				// affected row count itself.
				_conn = _vdb.GetConnection();
				_conn.Open();
				_vc.Connection = _conn;
				_vc.CommandText = _sqlStm;
				_vc.Prepare();
				int _rows = 0;
				_rows = _vc.ExecuteNonQuery();
				// Any count other than exactly one is reported as failure, with no exception
				// attached.
				if (_rows == 1)
				{
					_ret = new ActionReturn(true);
				}
				else
				{
					_ret = new ActionReturn(false);
				}
			}
			catch (Exception _x)
			{
				_ret = new ActionReturn(false, _x);
			}
			finally
			{
				// Cleanup works whatever step failed. If the error came before the connection was
				// assigned, _vc.Connection is null, and _conn is still closed and disposed below.
				if (_vc != null)
				{
					if (_vc.Connection != null)
					{
						if (_vc.Connection.State == ConnectionState.Open)
						{
							_vc.Connection.Close();
						}
					}
					_vc.Dispose();
					_vc = null;
				}
				if (_conn != null)
				{
					if (!(_conn.State == ConnectionState.Closed))
					{
						_conn.Close();
					}
					_conn.Dispose();
					_conn = null;
				}
			}
			return _ret;
		}//Insert

		/// <summary>
		/// Update a single row in the database
		/// </summary>
		/// <param name="p_DataEntryID">DataEntryID (int), NOT NULL to update, must exist in database</param>
		/// <param name="p_OptionText">OptionText, NOT NULL</param>
		/// <param name="p_OptionValue">OptionValue, NOT NULL</param>
		/// <param name="p_OptionType">OptionType, NOT NULL</param>
		/// <param name="p_SeqNum">SeqNum, NOT NULL (0 if none)</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn Update(
			int p_DataEntryID, 
			string p_OptionText,
			string p_OptionValue,
			string p_OptionType,
			int p_SeqNum)
		{
			ActionReturn _ret;
			try
			{
				ClearSb();
				_sb.Append("UPDATE DataEntry SET ");
				_sb.Append("OptionText = ");
				_sb.Append(SqlPrep.Str(p_OptionText));
				_sb.Append(", ");
				_sb.Append("OptionValue = ");
				_sb.Append(SqlPrep.Str(p_OptionValue));
				_sb.Append(", ");
				_sb.Append("OptionType = ");
				_sb.Append(SqlPrep.Str(p_OptionType));
				_sb.Append(", ");
				_sb.Append("SeqNum = ");
				_sb.Append(p_SeqNum);
				_sb.Append(" ");
				_sb.Append(" WHERE ");
				_sb.Append("DataEntryID = ");
				_sb.Append(p_DataEntryID);
				int _rows = 0;
				// As with Delete, a DataEntryID that does not exist updates zero rows and still
				// returns true.
				_ret = _vdb.ExecuteNonQuery(_sb.ToString(), out _rows);
				if (!(_ret.Action))
				{
					return _ret;
				}
				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				_ret = new ActionReturn(false, _x);
			}
			return _ret;
		}//Update

		/// <summary>
		/// Retrieve all from database
		/// </summary>
		/// <param name="p_dt">Output result DataTable</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn GetAll(out DataTable p_dt)
		{
			ActionReturn _ret;
			DataSet _ds = new DataSet();
			try
			{
				string _sql = "SELECT * FROM DataEntry;";
				_ret = _vdb.DatasetSelect(_sql, "DataEntry", ref _ds);
				if (!(_ret.Action))
				{
					p_dt = new DataTable();
					return _ret;
				}
				p_dt = _ds.Tables["DataEntry"];
				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				p_dt = new DataTable();
				_ret = new ActionReturn(false, _x);
			}
			return _ret;
		}//GetAll

		/// <summary>
		/// Retrieve a single row from the database
		/// </summary>
		/// <param name="p_DataEntryID">DataEntryID to retrieve</param>
		/// <param name="p_dt">Output result DataTable</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn GetByID(int p_DataEntryID, out DataTable p_dt)
		{
			ActionReturn _ret;
			DataSet _ds = new DataSet();
			try
			{
				// The int is concatenated as a number, so it needs no quoting or escaping.
				string _sql = "SELECT * FROM DataEntry WHERE DataEntryID = " + p_DataEntryID + ";";
				_ret = _vdb.DatasetSelect(_sql, "DataEntry", ref _ds);
				if (!(_ret.Action))
				{
					p_dt = new DataTable();
					return _ret;
				}
				p_dt = _ds.Tables["DataEntry"];
				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				p_dt = new DataTable();
				_ret = new ActionReturn(false, _x);
			}
			return _ret;
		}//GetByID


		/// <summary>
		/// Validate a passed int pk against the database
		/// </summary>
		/// <param name="p_DataEntryID">DataEntryID (int), NOT NULL to check</param>
		/// <param name="p_Status">(&OUT) True = if exists; False = Not</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn ValidateByID(string p_DataEntryID, ref bool p_Status)
		{
			int _tmp;
			try
			{
				// A null string converts to 0. Non-numeric or out-of-range text throws and is
				// reported as "Non-Numeric DataEntryID".
				_tmp = Convert.ToInt32(p_DataEntryID);
			}
			catch (Exception _x)
			{
				return new ActionReturn(false, "Non-Numeric DataEntryID", _x);
			}

			return ValidateByID(_tmp, ref p_Status);
		}//ValidateByID()

		/// <summary>
		/// Validate a passed numeric against the database
		/// </summary>
		/// <param name="p_DataEntryID">DataEntryID (int), NOT NULL to check</param>
		/// <param name="p_Status">(&OUT) True = if exists; False = Not</param>
		/// <returns>ActionReturn result set</returns>
		public ActionReturn ValidateByID(int p_DataEntryID, ref bool p_Status)
		{
			ActionReturn _ret;
			VistaDBDataReader _rdr = null;
			try
			{
				string _sql = "SELECT count(*) as Num FROM DataEntry WHERE DataEntryID = " + p_DataEntryID + ";";
				_ret = _vdb.SelectDataReader(_sql, out _rdr);
				if (!(_ret.Action))
				{
					return _ret;
				}

				// p_Status is reset only after the query succeeds. If the query fails, the
				// caller's value is left as it was.
				p_Status = false;
				while (_rdr.Read())
				{
					// count(*) yields a single row, so status is true when at least one row has
					// this ID.
					if (Convert.ToInt32(_rdr["Num"].ToString()) > 0) p_Status = true;
				}
				_rdr.Close();

				_ret = new ActionReturn(true);
			}
			catch (Exception _x)
			{
				_ret = new ActionReturn(false, _x);
			}
			finally
			{
				if (_rdr != null)
				{
					// The reader was already closed on success, so it is closed here only when an
					// exception interrupted reading.
					if (!(_rdr.IsClosed))
					{
						_rdr.Close();
					}
					_rdr.Dispose();
					_rdr = null;
				}
			}
			return _ret;
		}//ValidateByID
	}
}
