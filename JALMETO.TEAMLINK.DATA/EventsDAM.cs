/*
 * Gives create, read, update and delete access to the Events table and its EventsXUsers link rows
 * in a VistaDB database. The data methods catch exceptions and report every outcome as an
 * ActionReturn. Most methods build their SQL text in the shared _sb buffer after ClearSb. They
 * then run it through the _vdb helper, or on a connection from _vdb.GetConnection where a row
 * count or a transaction is needed. Writes stamp the instance's _UserGuid and the current UTC
 * time, and keep a ConcurrencyID that starts at 1 and rises by one on each update as an optimistic
 * lock. Calls on one instance must not overlap, because they all share _sb.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Events Table - Data Access Methods
    /// </summary>
    public class EventsDAM: baseDAM
    {
        /// <summary>
        /// Flag indicating dispose status
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Constructor
        /// </summary>
        public EventsDAM()
        {
            // disposed starts false so that the first Dispose call takes the release path; initDAM
            // comes from the base class.
            disposed = false;
            initDAM();
        }
        /// <summary>
        /// Destructor
        /// </summary>
        ~EventsDAM()
        {
            // The finalizer passes false, so it only sets the disposed flag and does not touch
            // managed members such as _vdb.
            Dispose(false);
        }
        /// <summary>
        /// Dispose Method
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) releases the managed members; SuppressFinalize then keeps the
            // finalizer from running for this already released object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose Method
        /// </summary>
        /// <param name="disposing">True if disposing</param>
        private void Dispose(bool disposing)
        {
            // The disposed check makes repeated calls harmless. Only the first call with disposing
            // true releases _vdb and clears _UserGuid, _ue and _sb. After that, data methods reach
            // the null _vdb inside their try blocks and return a failed ActionReturn.
            try
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // Setting _vdb to null after disposing it keeps a second release from
                        // happening.
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                // The flag is set on every path, including the finalizer's, so later calls skip
                // the release block.
                this.disposed = true;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn Delete(int p_EventID)
        {
            ActionReturn ar;
            try
            {
                // Removes only the Events row and leaves its EventsXUsers link rows in place;
                // DeleteByID removes both in one transaction.
                ClearSb();
                _sb.Append("DELETE FROM Events WHERE EventID = ");
                _sb.Append(p_EventID);
                int iRecSel;
                // The affected count in iRecSel is not checked. Deleting an ID that has no row
                // still returns success; only a failed helper call or an exception returns false.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRecSel);
                if(!ar.Action)
                {
                    return ar;
                }
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="p_StartUtcDt">StartUtcDt</param>
        /// <param name="p_EndUtcDt">EndUtcDt</param>
        /// <param name="p_EventType">EventType</param>
        /// <param name="p_EventViewType">EventViewType</param>
        /// <param name="p_HomePageFlag">HomePageFlag</param>
        /// <param name="p_EventTitle">EventTitle</param>
        /// <param name="p_EventDesc">EventDesc</param>
        /// <param name="p_Location">Location</param>
        /// <param name="p_Reminder">Reminder</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn Insert(DateTime p_StartUtcDt, DateTime p_EndUtcDt, int p_EventType, int p_EventViewType, bool p_HomePageFlag, string p_EventTitle, string p_EventDesc, string p_Location, int p_Reminder)
        {
            // Adds one Events row outside any transaction and creates no link rows. It does not
            // return the new EventID; the overload with p_NewEventID does both.
            ActionReturn ar = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                string strSql = string.Empty;
                cmd = new VistaDBCommand();
                ClearSb();
                _sb.Append("INSERT INTO Events (");
                _sb.Append("StartUtcDt, ");
                _sb.Append("EndUtcDt, ");
                _sb.Append("EventType, ");
                _sb.Append("EventViewType, ");
                _sb.Append("HomePageFlag, ");
                _sb.Append("EventTitle, ");
                _sb.Append("EventDesc, ");
                _sb.Append("Location, ");
                _sb.Append("Reminder, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(", ");
                _sb.Append(p_EventType);
                _sb.Append(", ");
                _sb.Append(p_EventViewType);
                _sb.Append(", ");
                // StringBuilder.Append(bool) writes True or False, so the flag reaches the SQL
                // text as that word.
                _sb.Append(p_HomePageFlag);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_EventTitle));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_EventDesc));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Location));
                _sb.Append(", ");
                _sb.Append(p_Reminder);
                _sb.Append(", ");
                // CreateWho comes from the _UserGuid held by the instance, not from a parameter,
                // and CreateWhen is the UTC time at which the text is built.
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // A new row starts with ConcurrencyID 1, which is the value a caller passes to
                // Update on the first edit.
                _sb.Append(", 1);");
                strSql = _sb.ToString();
                // The statement runs on a connection opened here, and the row count that
                // ExecuteNonQuery returns decides the result.
                conn = _vdb.GetConnection();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = strSql;
                cmd.Prepare();

                int iRecUpd = 0;
                iRecUpd = cmd.ExecuteNonQuery();

                // Any count other than exactly 1, including 0, gives a failed ActionReturn with no
                // exception attached.
                if (iRecUpd == 1)
                {
                    ar = new ActionReturn(true);
                }
                else
                {
                    ar = new ActionReturn(false);
                }
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // The connection is closed first through cmd and then through conn, and the State
                // checks skip a close that already happened. If an exception came before cmd got
                // the connection, the conn branch still closes and disposes it.
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                        {
                            cmd.Connection.Close();
                        }
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn Update(int p_EventID, DateTime p_StartUtcDt, DateTime p_EndUtcDt, int p_EventType, int p_EventViewType, bool p_HomePageFlag, string p_EventTitle, string p_EventDesc, string p_Location, int p_Reminder, int p_ConcurrencyID)
        {
            // Writes every editable column, including EventType, under optimistic concurrency. The
            // WHERE clause matches the row only while its ConcurrencyID still equals the value the
            // caller read, and the SET raises it by one. Example: with p_ConcurrencyID 3 the row
            // becomes 4, and a second caller still holding 3 then matches no row and gets false.
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("UPDATE Events SET ");
                _sb.Append("StartUtcDt");
                _sb.Append(" = ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(", ");
                _sb.Append("EndUtcDt");
                _sb.Append(" = ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(", ");
                _sb.Append("EventType");
                _sb.Append(" = ");
                _sb.Append(p_EventType);
                _sb.Append(", ");
                _sb.Append("EventViewType");
                _sb.Append(" = ");
                _sb.Append(p_EventViewType);
                _sb.Append(", ");
                _sb.Append("HomePageFlag");
                _sb.Append(" = ");
                _sb.Append(p_HomePageFlag);
                _sb.Append(", ");
                _sb.Append("EventTitle");
                _sb.Append(" = ");
                _sb.Append(SqlPrep.Str(p_EventTitle));
                _sb.Append(", ");
                _sb.Append("EventDesc");
                _sb.Append(" = ");
                _sb.Append(SqlPrep.Str(p_EventDesc));
                _sb.Append(", ");
                _sb.Append("Location");
                _sb.Append(" = ");
                _sb.Append(SqlPrep.Str(p_Location));
                _sb.Append(", ");
                _sb.Append("Reminder");
                _sb.Append(" = ");
                _sb.Append(p_Reminder);
                _sb.Append(" ");
                // LastChangedWho and LastChangedWhen record the instance's _UserGuid and the
                // current UTC time; CreateWho and CreateWhen keep their inserted values.
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(this._UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // Under C#'s default unchecked arithmetic, a ConcurrencyID of int.MaxValue wraps
                // to int.MinValue here.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("EventID");
                _sb.Append(" = ");
                _sb.Append(p_EventID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);
                int iRecSel = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRecSel);
                if(!ar.Action)
                {
                    return ar;
                }
                // Zero affected rows means either that no event has this ID or that the
                // ConcurrencyID is stale. Both give a plain false with no exception, so a caller
                // cannot tell them apart from the result alone.
                if (iRecSel == 0)
                {
                    return new ActionReturn(false);
                }
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        /// <summary>
        /// GetAll
        /// </summary>
        /// <param name="p_dt">Output DataTable</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;
            // Loads every Events row. On a failed helper call or an exception, p_dt is a new empty
            // DataTable rather than null, so callers can always read it.
            DataSet ds = new DataSet();
            try
            {
				string strSql = "SELECT * FROM Events;";
                ar = _vdb.DatasetSelect(strSql, "Events", ref ds);
                if(!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
				// The table is looked up by the same name, Events, that was passed to
				// DatasetSelect.
				p_dt = ds.Tables["Events"];
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        /// <summary>
        /// GetByID
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn GetByID(int p_EventID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
               // A successful result here does not by itself show that the event exists;
               // ValidateByID answers that question.
               string strSql = "SELECT * FROM Events WHERE EventID = " + p_EventID + ";";
                ar = _vdb.DatasetSelect(strSql, "Events", ref ds);
                if(!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Events"];
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        /// <summary>
        /// ValidateByID
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn ValidateByID(string p_EventID, ref bool p_Status)
        {
            int id = 0;
            try
            {
                // Convert.ToInt32 returns 0 for a null string and throws for text that is not a
                // whole number or lies outside the int range. Those throws return the message
                // Non-Numeric EventID and leave p_Status unchanged.
                id = Convert.ToInt32(p_EventID);
            }
            catch (Exception ex)
            {
                return new ActionReturn(false, "Non-Numeric EventID", ex);
            }
            // The parsed ID, including the 0 produced from null, goes through the integer
            // overload.
            return ValidateByID(id, ref p_Status);
        }
        /// <summary>
        /// ValidateByID
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn ValidateByID(int p_EventID, ref bool p_Status)
        {
            ActionReturn ar;
            VistaDBDataReader dr = null;
            try
            {
                // count(*) without GROUP BY yields exactly one row, so the loop reads a single
                // value, and p_Status becomes true only when that count is above zero.
                string strSql = "SELECT count(*) as Num FROM Events WHERE EventID = " + p_EventID + ";";
                ar = _vdb.SelectDataReader(strSql, out dr);
                if (!ar.Action)
                {
                    // A failed query returns before p_Status is assigned, so the caller's value
                    // stays as it was.
                    return ar;
                }
                p_Status = false;
                while (dr.Read())
                {
                    if (Convert.ToInt32(dr["Num"].ToString()) > 0)
                        p_Status = true;
                }
                dr.Close();
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // The reader is closed and disposed here on every path, including exceptions
                // thrown before the dr.Close call above.
                if (dr != null)
                {
                    if (!dr.IsClosed)
                    {
                        dr.Close();
                    }
                    dr.Dispose();
                    dr = null;
                }
            }
            return ar;
        }
		/// <summary>
        /// Insert
		/// </summary>
		/// <param name="p_StartUtcDt">StartUtcDt</param>
		/// <param name="p_EndUtcDt">EndUtcDt</param>
		/// <param name="p_EventType">EventType</param>
		/// <param name="p_EventViewType">EventViewType</param>
		/// <param name="p_HomePageFlag">HomePageFlag</param>
		/// <param name="p_EventTitle">EventTitle</param>
		/// <param name="p_EventDesc">EventDesc</param>
		/// <param name="p_Location">Location</param>
		/// <param name="p_Reminder">Reminder</param>
        /// <returns>ActionReturn</returns>
		public ActionReturn Insert(int p_UserID, int p_TeamID, DateTime p_StartUtcDt, DateTime p_EndUtcDt, int p_EventType, int p_EventViewType, bool p_HomePageFlag, string p_EventTitle, string p_EventDesc, string p_Location, int p_Reminder, out int p_NewEventID)
		{
			// Creates the event and its link rows on one connection inside a transaction.
			// p_NewEventID is preset to 0 so that it is defined on every failure path. It is
			// filled as soon as the identity is read, so it can be non-zero even when a later link
			// insert rolls everything back; check the result first.
			p_NewEventID = 0;
			ActionReturn ar = null;
			VistaDBTransaction transaction = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBCommand cmdevt2 = null;
			VistaDBCommand cmdevt = null;
			VistaDBDataReader dr = null;
			VistaDBDataReader drevt = null;

			try
			{
				ClearSb();
				_sb.Append("INSERT INTO Events (");
				_sb.Append("StartUtcDt, ");
				_sb.Append("EndUtcDt, ");
				_sb.Append("EventType, ");
				_sb.Append("EventViewType, ");
				_sb.Append("HomePageFlag, ");
				_sb.Append("EventTitle, ");
				_sb.Append("EventDesc, ");
				_sb.Append("Location, ");
				_sb.Append("Reminder, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen, ");
				_sb.Append("ConcurrencyID");
				_sb.Append(")VALUES(");
				_sb.Append(SqlPrep.DateTime(p_StartUtcDt));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(p_EndUtcDt));
				_sb.Append(", ");
				_sb.Append(p_EventType);
				_sb.Append(", ");
				_sb.Append(p_EventViewType);
				_sb.Append(", ");
				_sb.Append(p_HomePageFlag);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_EventTitle));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_EventDesc));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_Location));
				_sb.Append(", ");
				_sb.Append(p_Reminder);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
				_sb.Append(", 1);");
				// The Events insert text matches the simpler Insert. The connection and the
				// transaction are opened only after the text is built.
				conn = _vdb.GetConnection();
				conn.Open();
				transaction = conn.BeginTransaction();
				cmd = new VistaDBCommand();
				cmd.Connection = conn;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();

				int iRecUpd = 0;
				iRecUpd = cmd.ExecuteNonQuery();
				// A count below 1 means the event row was not written, so the transaction is
				// rolled back and false is returned.
				if(iRecUpd >= 1)
				{
					// The identity is read on the same open connection right after the insert to
					// get the key it generated; SingleRow asks for only the first row.
					cmd.CommandText = "SELECT @@Identity FROM Events";
					cmd.Prepare();
					dr = cmd.ExecuteReader(CommandBehavior.SingleRow);
					dr.Read();
					int iEventID = 0;
					if (dr.HasRows)
					{
						iEventID = dr.GetInt32(0);
						p_NewEventID = iEventID;
					}

					dr.Close();

					// An ID of 0 means no identity was read, and the event insert is rolled back.
					if (iEventID != 0)
					{
						ClearSb();
						// b records whether every link insert wrote exactly one row; a false value
						// rolls back the event row as well.
						bool b = true;

						// EventType 1 links the event to every row of TeamsXUsers, copying each
						// row's UserID and TeamID, so a user in two teams gets two link rows.
						// p_UserID and p_TeamID are not used here. An empty TeamsXUsers leaves b
						// true, so the event commits with no links.
						if (p_EventType == 1)
						{
							cmd.CommandText = "SELECT UserID, TeamID FROM TeamsXUsers";
							cmd.Prepare();
							cmdevt2 = new VistaDBCommand();
							cmdevt2.Connection = conn;
							// Rows are read through cmd while each link insert runs through a
							// fresh cmdevt on the same connection, so the reader stays open during
							// the inserts.
							drevt = cmd.ExecuteReader(CommandBehavior.Default);
							while(drevt.Read())
							{
								if (drevt.HasRows)
								{
									ClearSb();
									_sb.Append("INSERT INTO EventsXUsers (");
									_sb.Append("EventID, ");
									_sb.Append("UserID, ");
									_sb.Append("TeamID, ");
									_sb.Append("CreateWho, ");
									_sb.Append("CreateWhen ");
									_sb.Append(")VALUES(");
									_sb.Append(iEventID);
									_sb.Append(", ");
									_sb.Append(drevt.GetInt32(0));
									_sb.Append(", ");
									_sb.Append(drevt.GetInt32(1));
									_sb.Append(", ");
									_sb.Append(SqlPrep.Str(_UserGuid));
									_sb.Append(", ");
									_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
									_sb.Append(");");
									cmdevt = new VistaDBCommand();
									cmdevt.Connection = conn;
									cmdevt.CommandText = _sb.ToString();
									cmdevt.Prepare();
									iRecUpd = 0;
									iRecUpd = cmdevt.ExecuteNonQuery();
									// The first link insert that does not write exactly one row
									// clears b and ends the loop. The reader is then closed and
									// the transaction is rolled back below.
									if(iRecUpd != 1)
									{
										b = false;
										break;
									}
								}
							}
							drevt.Close();
						}
						else if (p_EventType == 2)
						{
							// EventType 2 links the event to every member of team p_TeamID, each
							// with TeamID p_TeamID, and p_UserID is not used. A team with no
							// members adds no links and still commits the event.
							cmd.CommandText = "SELECT UserID FROM TeamsXUsers WHERE TeamID=" + p_TeamID;
							cmd.Prepare();
							cmdevt2 = new VistaDBCommand();
							cmdevt2.Connection = conn;
							drevt = cmd.ExecuteReader(CommandBehavior.Default);
							while(drevt.Read())
							{
								if (drevt.HasRows)
								{
									ClearSb();
									_sb.Append("INSERT INTO EventsXUsers (");
									_sb.Append("EventID, ");
									_sb.Append("UserID, ");
									_sb.Append("TeamID, ");
									_sb.Append("CreateWho, ");
									_sb.Append("CreateWhen ");
									_sb.Append(")VALUES(");
									_sb.Append(iEventID);
									_sb.Append(", ");
									_sb.Append(drevt.GetInt32(0));
									_sb.Append(", ");
									_sb.Append(p_TeamID);
									_sb.Append(", ");
									_sb.Append(SqlPrep.Str(_UserGuid));
									_sb.Append(", ");
									_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
									_sb.Append(");");
									cmdevt = new VistaDBCommand();
									cmdevt.Connection = conn;
									cmdevt.CommandText = _sb.ToString();
									cmdevt.Prepare();
									iRecUpd = 0;
									iRecUpd = cmdevt.ExecuteNonQuery();
									// As in the EventType 1 branch, one bad count stops the loop
									// and causes a rollback of the event and of any links already
									// written.
									if(iRecUpd != 1)
									{
										b = false;
										break;
									}
								}
							}
							drevt.Close();
						}
						else
						{
							// Any other EventType links the event only to p_UserID in p_TeamID and
							// reuses cmd for that single insert.
							ClearSb();
							_sb.Append("INSERT INTO EventsXUsers (");
							_sb.Append("EventID, ");
							_sb.Append("UserID, ");
							_sb.Append("TeamID, ");
							_sb.Append("CreateWho, ");
							_sb.Append("CreateWhen ");
							_sb.Append(")VALUES(");
							_sb.Append(iEventID);
							_sb.Append(", ");
							_sb.Append(p_UserID);
							_sb.Append(", ");
							_sb.Append(p_TeamID);
							_sb.Append(", ");
							_sb.Append(SqlPrep.Str(_UserGuid));
							_sb.Append(", ");
							_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
							_sb.Append(");");
							cmd.CommandText = _sb.ToString();
							cmd.Prepare();
							iRecUpd = 0;
							iRecUpd = cmd.ExecuteNonQuery();
							if(iRecUpd != 1)
							{
								b = false;
							}
						}

						// Commit happens only here, after the event row and all its link rows have
						// been written.
						if (b == true)
						{
							transaction.Commit();
							ar = new ActionReturn(true);
						}
						else
						{
							transaction.Rollback();
							ar = new ActionReturn(false);
						}
					}
					else
					{
						transaction.Rollback();
						ar = new ActionReturn(false);
					}
				}
				else
				{
					transaction.Rollback();
					ar = new ActionReturn(false);
				}
			}
			catch (Exception ex)
			{
				// An exception at any step rolls back whatever was written, provided the
				// transaction had been started.
				if (transaction != null) transaction.Rollback();
				ar = new ActionReturn(false, ex);
			}
			finally
			{
				// The readers are released before the commands and the connection. Closing the
				// connection through cmd first makes the later State checks skip repeated closes.
				if (dr != null)
				{
					if (!dr.IsClosed)
					{
						dr.Close();
					}
					dr.Dispose();
					dr = null;
				}
				if (drevt != null)
				{
					if (!drevt.IsClosed)
					{
						drevt.Close();
					}
					drevt.Dispose();
					drevt = null;
				}
				if (cmd != null)
				{
					if (cmd.Connection != null)
					{
						if (cmd.Connection.State == ConnectionState.Open)
						{
							cmd.Connection.Close();
						}
					}
					cmd.Dispose();
					cmd = null;
				}
				if (cmdevt != null)
				{
					if (cmdevt.Connection.State == ConnectionState.Open)
					{
						cmdevt.Connection.Close();
					}
					cmdevt.Dispose();
					cmdevt = null;
				}
				if (cmdevt2 != null)
				{
					if (cmdevt2.Connection.State == ConnectionState.Open)
					{
						cmdevt2.Connection.Close();
					}
					cmdevt2.Dispose();
					cmdevt2 = null;
				}
				if (conn != null)
				{
					if (conn.State != ConnectionState.Closed)
					{
						conn.Close();
					}
					conn.Dispose();
					conn = null;
				}
			}
			return ar;
		}

        /// <summary>
        /// GetUserEvents
        /// </summary>
        /// <param name="p_UserID">UserID</param>
        /// <param name="p_StartUtcDt">StartUtcDt</param>
        /// <param name="p_EndUtcDt">EndUtcDt</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn GetUserEvents(int p_UserID, int p_TeamID, DateTime p_StartUtcDt, DateTime p_EndUtcDt, out DataTable p_dt)
        {
            // Returns the events linked to p_UserID that overlap the window from p_StartUtcDt to
            // p_EndUtcDt, optionally limited to one team, ordered by start time.
            ActionReturn ar;
            try
            {
                ClearSb();
                // The IN subquery with DISTINCT makes each event appear once, even when the user
                // has several link rows for it, for example through two teams.
                _sb.Append("SELECT Events.* FROM Events WHERE Events.EventID IN (");
                _sb.Append("SELECT DISTINCT Events.EventID FROM EventsXUsers ");
                _sb.Append("INNER JOIN Events ON EventsXUsers.EventID = Events.EventID ");
                _sb.Append(" WHERE ");
                _sb.Append("EventsXUsers.UserID = ");
                _sb.Append(p_UserID);
                // A p_TeamID of 0 drops the team filter and returns the user's events across all
                // teams.
                if (p_TeamID != 0)
                {
                    _sb.Append(" AND ");
                    _sb.Append("EventsXUsers.TeamID = ");
                    _sb.Append(p_TeamID);
                }
                // The three OR clauses match an event that covers the whole window, starts inside
                // it or ends inside it, bounds included. For a window from 10:00 to 12:00, an
                // event from 08:00 to 14:00 matches the first clause, one from 11:00 to 13:00 the
                // second, one from 09:00 to 11:00 the third, and one from 07:00 to 09:00 none.
                _sb.Append(" AND (");
                _sb.Append("(Events.StartUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.EndUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");
                _sb.Append("Events.StartUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.StartUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");
                _sb.Append("Events.EndUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.EndUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(")");
                _sb.Append("))");
                _sb.Append(" ORDER BY Events.StartUtcDt;");
                DataSet ds = new DataSet();
                ar = _vdb.DatasetSelect(_sb.ToString(), "Events", ref ds);
                if(!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Events"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // p_dt is an empty table after a failed helper call but null after an exception,
                // so callers must check the result before using p_dt.
                p_dt = null;
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

		/// <summary>
        /// GetTeamEvents
		/// </summary>
		/// <param name="p_TeamID">TeamID</param>
		/// <param name="p_StartUtcDt">StartUtcDt</param>
		/// <param name="p_EndUtcDt">EndUtcDt</param>
        /// <returns>ActionReturn</returns>
		public ActionReturn GetTeamEvents(int p_TeamID, DateTime p_StartUtcDt, DateTime p_EndUtcDt, out DataTable p_dt)
		{
			// Returns the joined Events and EventsXUsers columns for link rows of team p_TeamID
			// whose event overlaps the window, using the same three overlap clauses as
			// GetUserEvents. There is no DISTINCT, so an event linked to several team members
			// appears once per link row, and there is no ORDER BY.
			ActionReturn ar;
			try
			{
				ClearSb();
				_sb.Append("SELECT Events.*, EventsXUsers.* FROM EventsXUsers ");
                _sb.Append("INNER JOIN Events ON EventsXUsers.EventID = Events.EventID ");
                _sb.Append(" WHERE ");
                _sb.Append("EventsXUsers.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND (");
                _sb.Append("(Events.StartUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.EndUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");
                _sb.Append("Events.StartUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.StartUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(") OR (");
                _sb.Append("Events.EndUtcDt >= ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(" AND Events.EndUtcDt <= ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(")");
                _sb.Append(");");
				DataSet ds = new DataSet();
				ar = _vdb.DatasetSelect(_sb.ToString(), "Events", ref ds);
				if(!ar.Action)
				{
					p_dt = new DataTable();
					return ar;
				}
				p_dt = ds.Tables["Events"];
				ar = new ActionReturn(true);
			}
			catch (Exception ex)
			{
				// As in GetUserEvents, p_dt is null after an exception and an empty table after a
				// failed helper call.
				p_dt = null;
				ar = new ActionReturn(false, ex);
			}
			return ar;
		}

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="p_EventID">EventID</param>
        /// <param name="p_StartUtcDt">StartUtcDt</param>
        /// <param name="p_EndUtcDt">EndUtcDt</param>
        /// <param name="p_EventViewType">EventViewType</param>
        /// <param name="p_HomePageFlag">HomePageFlag</param>
        /// <param name="p_EventTitle">EventTitle</param>
        /// <param name="p_EventDesc">EventDesc</param>
        /// <param name="p_Location">Location</param>
        /// <param name="p_Reminder">Reminder</param>
        /// <param name="p_ConcurrencyID">ConcurrencyID</param>
        /// <returns>ActionReturn</returns>
        public ActionReturn Update(int p_EventID, DateTime p_StartUtcDt, DateTime p_EndUtcDt, int p_EventViewType, bool p_HomePageFlag, string p_EventTitle, string p_EventDesc, string p_Location, int p_Reminder, int p_ConcurrencyID)
        {
            // This is the same optimistic-concurrency update as the other Update overload, except
            // that EventType is left out of the SET list. The stored type is kept, and the link
            // rows made from it at insert are not touched.
            ActionReturn ar;
            try
            {
                ClearSb();
                _sb.Append("UPDATE Events SET ");
                _sb.Append("StartUtcDt = ");
                _sb.Append(SqlPrep.DateTime(p_StartUtcDt));
                _sb.Append(", ");
                _sb.Append("EndUtcDt = ");
                _sb.Append(SqlPrep.DateTime(p_EndUtcDt));
                _sb.Append(", ");
                _sb.Append("EventViewType = ");
                _sb.Append(p_EventViewType);
                _sb.Append(", ");
                _sb.Append("HomePageFlag = ");
                _sb.Append(p_HomePageFlag);
                _sb.Append(", ");
                _sb.Append("EventTitle = ");
                _sb.Append(SqlPrep.Str(p_EventTitle));
                _sb.Append(", ");
                _sb.Append("EventDesc = ");
                _sb.Append(SqlPrep.Str(p_EventDesc));
                _sb.Append(", ");
                _sb.Append("Location = ");
                _sb.Append(SqlPrep.Str(p_Location));
                _sb.Append(", ");
                _sb.Append("Reminder = ");
                _sb.Append(p_Reminder);
                _sb.Append(" ");
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(this._UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(System.DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("EventID");
                _sb.Append(" = ");
                _sb.Append(p_EventID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);
                int iRecSel = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out iRecSel);
                if (!ar.Action)
                {
                    return ar;
                }
                // A zero count covers both a missing EventID and a stale ConcurrencyID, and
                // neither carries an exception.
                if (iRecSel == 0)
                {
                    return new ActionReturn(false);
                }
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

		/// <summary>
        /// DeleteByID
		/// </summary>
		/// <param name="p_EventID">EventID</param>
        /// <returns>ActionReturn</returns>
		public ActionReturn DeleteByID(int p_EventID)
		{
			// Deletes the event row and then its EventsXUsers link rows on one connection inside a
			// transaction, so either both are removed or neither is.
			ActionReturn ar = null;
			VistaDBTransaction transaction = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader dr = null;

			try
			{
				ClearSb();
				_sb.Append("DELETE FROM Events WHERE ");
				_sb.Append("EventID = ");
				_sb.Append(p_EventID);

				conn = _vdb.GetConnection();
				conn.Open();
				transaction = conn.BeginTransaction();
				cmd = new VistaDBCommand();
				cmd.Connection = conn;
				cmd.CommandText = _sb.ToString();
				cmd.Prepare();

				int iRecUpd = 0;
				iRecUpd = cmd.ExecuteNonQuery();
				// The event delete must affect at least one row. If the event row is missing, the
				// transaction is rolled back and false is returned. An event with no link rows is
				// still deleted.
				if(iRecUpd > 0)
				{
					// The link delete reuses cmd with new text on the same connection and
					// transaction; its count is only checked for being non-negative.
					cmd.CommandText = "DELETE FROM EventsXUsers WHERE EventID = " + p_EventID;
					cmd.Prepare();
					iRecUpd = 0;
					iRecUpd = cmd.ExecuteNonQuery();
					if (iRecUpd >= 0)
					{
						transaction.Commit();
						ar = new ActionReturn(true);
					}
					else
					{
						transaction.Rollback();
						ar = new ActionReturn(false);
					}
				}
				else
				{
					transaction.Rollback();
					ar = new ActionReturn(false);
				}
			}
			catch (Exception ex)
			{
				// An exception rolls back the event delete as well, provided the transaction had
				// been started.
				if (transaction != null) transaction.Rollback();
				ar = new ActionReturn(false, ex);
			}
			finally
			{
				if (dr != null)
				{
					if (!dr.IsClosed)
					{
						dr.Close();
					}
					dr.Dispose();
					dr = null;
				}
				// The connection is closed through cmd and then through conn, as in Insert, so it
				// is still closed and disposed when an exception came before cmd got it.
				if (cmd != null)
				{
					if (cmd.Connection != null)
					{
						if (cmd.Connection.State == ConnectionState.Open)
						{
							cmd.Connection.Close();
						}
					}
					cmd.Dispose();
					cmd = null;
				}
				if (conn != null)
				{
					if (conn.State != ConnectionState.Closed)
					{
						conn.Close();
					}
					conn.Dispose();
					conn = null;
				}
			}
			return ar;
		}
    }
}
