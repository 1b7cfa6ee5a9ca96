/*
 * Reads and changes the SuperUsersXRoles table, which links user IDs to role IDs. It also holds
 * two transactional routines that promote a user to a super role on every team, or move them back
 * to a data entry role. Each method resets the builder it inherits from baseDAM and appends a SQL
 * statement with the numeric IDs written straight into the text. The simple methods run that
 * statement through the inherited _vdb helper; the two transactional ones open their own VistaDB
 * connection and transaction. Results come back as an ActionReturn, with rows or affected-row
 * counts passed out through ref or out parameters, and exceptions are caught and wrapped rather
 * than thrown. All methods build their SQL in the same inherited builder, so calls on one instance
 * must not run at the same time.
 */
using System;
using System.Data;
using System.Web;

using VistaDB.Provider;

using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// SuperUsersXRolesDAM - Super User X Role Data Access Manager.
    /// </summary>
    public class SuperUsersXRolesDAM : baseDAM
    {
        /// <summary>
        /// Guards Dispose(bool) so the managed fields are released at most once, whether Dispose is
        /// called directly, called again, or reached from the finalizer.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// SuperUsersXRolesDAM - Constructor - Super User X Role Data Access Manager.
        /// </summary>
        public SuperUsersXRolesDAM()
        {
            this.disposed = false; //initialize properties and/or fields
            // The base class sets up the shared members used below (_vdb, _sb, _UserGuid), so this
            // call must run before any query method.
            initDAM();
        }//Ends custom constructor

        /// <summary>
        /// SuperUsersXRolesDAM - Finalize.
        /// </summary>
        ~SuperUsersXRolesDAM()
        {
            // Passes false so the finalizer skips the managed cleanup block; it only marks the
            // instance as disposed.
            this.Dispose(false);
        }//Ends finalize

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            // Passes true to release _vdb and clear the shared fields while they are still valid.
            this.Dispose(true);
            // The managed work is already done, so the finalizer would add nothing; suppressing it
            // avoids a second pass.
            GC.SuppressFinalize(this);
        }//Ends Dispose

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Boolean.</param>
        private void Dispose(bool disposing)
        {
            try
            {
                // A second call skips all cleanup, so _vdb.Dispose is never called twice.
                if (this.disposed == false)
                {
                    //Dispose of all managed resources and fields
                    if (disposing == true)
                    {
                        // Checked for null because a failed setup or an earlier cleanup may have
                        // left it unset; it is set to null afterwards so later checks see it as
                        // gone.
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }

                        // Clears the user identity written into CreateWho columns, so nothing
                        // inserted after this point carries the earlier user's ID.
                        _UserGuid = String.Empty;

                        _ue = null;
                        _sb = null;
                    }
                }
                // Set on both the finalizer and explicit paths, so after finalization an explicit
                // Dispose would also skip the managed block.
                this.disposed = true;                  
            }
            finally
            {
            }
        }//Ends Dispose

        /// <summary>
        /// GetRolesByUserID.
        /// </summary>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_dt">DataTable.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn GetRolesByUserID(Int32 p_UserID,
                                             ref DataTable p_dt)
        {
            ActionReturn objAR;

            try
            {
                // Every method starts by resetting the shared builder, because the builder is
                // reused and would otherwise still hold the last statement.
                ClearSb();
                _sb.Append("SELECT Roles.* FROM SuperUsersXRoles INNER JOIN ");
                _sb.Append("Roles ON SuperUsersXRoles.RoleID = Roles.RoleID ");
                _sb.Append("WHERE SuperUsersXRoles.UserID = ");
                // The ID is appended as a number, so for p_UserID = 7 the text becomes "SELECT
                // Roles.* FROM SuperUsersXRoles INNER JOIN Roles ON SuperUsersXRoles.RoleID =
                // Roles.RoleID WHERE SuperUsersXRoles.UserID = 7;".
                _sb.Append(p_UserID);
                _sb.Append(";");

                DataSet ds = new DataSet();
                // The helper fills ds under the table name "Roles", which is the name used to pull
                // the table out again below.
                objAR = _vdb.DatasetSelect(_sb.ToString(), 
                                           "Roles",
                                           ref ds);
                // On failure the caller still gets a non-null, empty table, so code that binds or
                // loops over p_dt does not need a null check; the helper's ActionReturn is passed
                // through unchanged.
                if (objAR.Action == false)
                {
                    p_dt = new DataTable();
                    return objAR;
                }

                // A user with no linked roles gives an empty table and still counts as success.
                p_dt = ds.Tables["Roles"];

                objAR = new ActionReturn(true);
            }
            catch (Exception x)
            {
                // Any exception, including one from building the SQL, is returned as a failed
                // ActionReturn carrying the exception; p_dt then keeps whatever the caller passed
                // in.
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends GetRolesByUserID

        /// <summary>
        /// GetUsersByRoleID.
        /// </summary>
        /// <param name="p_RoleID">Int32.</param>
        /// <param name="p_dt">DataTable.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn GetUsersByRoleID(Int32 p_RoleID, 
                                             ref DataTable p_dt)
        {
            ActionReturn objAR;

            try
            {
                ClearSb();
                // Mirrors GetRolesByUserID with the join turned around: it starts from a role ID
                // and returns the full Users rows linked to it.
                _sb.Append("SELECT Users.* FROM SuperUsersXRoles INNER JOIN ");
                _sb.Append("Users ON SuperUsersXRoles.UserID = Users.UserID ");
                _sb.Append("WHERE SuperUsersXRoles.RoleID = ");
                _sb.Append(p_RoleID);
                _sb.Append(";");

                DataSet ds = new DataSet();
                objAR = _vdb.DatasetSelect(_sb.ToString(), "Users",
                                           ref ds);
                // As with roles, a failed select hands back an empty table instead of leaving p_dt
                // unset.
                if (objAR.Action == false)
                {
                    p_dt = new DataTable();
                    return objAR;
                }

                // Filled under the name "Users" by the call above; a role with no users gives an
                // empty table and success.
                p_dt = ds.Tables["Users"];

                objAR = new ActionReturn(true);
            }
            catch (Exception x)
            {
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends GetUsersByRoleID

        /// <summary>
        /// Insert.
        /// </summary>
        /// <param name="p_RoleID">Int32.</param>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_NumRecAffected">Int32 as reference.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn Insert(Int32 p_RoleID,
                                   Int32 p_UserID,
                                   ref Int32 p_NumRecAffected)
        {
            ActionReturn objAR;

            try
            {
                ClearSb();
                // Adds one link row together with audit columns; CreateWho comes from the
                // inherited user GUID and CreateWhen from the current UTC time.
                _sb.Append("INSERT INTO SuperUsersXRoles (");
                _sb.Append("RoleID, ");
                _sb.Append("UserID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                _sb.Append(p_RoleID);
                _sb.Append(", ");
                _sb.Append(p_UserID);
                _sb.Append(", ");
                // SqlPrep formats the GUID string and the timestamp as SQL literals, while the two
                // IDs above go in as bare numbers.
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");

                // p_NumRecAffected is an out argument here, so it is overwritten even when the
                // call then reports failure.
                objAR = _vdb.ExecuteNonQuery(_sb.ToString(), out p_NumRecAffected);
                if(objAR.Action == false)
                {
                    return objAR;
                }

                // Success needs exactly one inserted row; a count of 0 or 2 gives a failed
                // ActionReturn with no exception attached.
                if (p_NumRecAffected == 1)
                {
                    objAR = new ActionReturn(true);
                }
                else
                {
                    objAR = new ActionReturn(false);
                }
            }
            catch (Exception x)
            {
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends Insert

        /// <summary>
        /// Delete.
        /// </summary>
        /// <param name="p_RoleID">Int32.</param>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_NumRecAffected">Int32 as reference.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn Delete(Int32 p_RoleID, 
                                   Int32 p_UserID,
                                   ref Int32 p_NumRecAffected)
        {
            ActionReturn objAR;

            try
            {
                ClearSb();
                // Removes only the link with both IDs matching; if no row matches, the method
                // still returns success with a count of zero.
                _sb.Append("DELETE FROM SuperUsersXRoles WHERE ");
                _sb.Append("RoleID = ");
                _sb.Append(p_RoleID);
                _sb.Append(" AND UserID = ");
                _sb.Append(p_UserID);

                // Uses a local count so that p_NumRecAffected keeps the caller's value when the
                // delete fails.
                Int32 pNumRec;
                objAR = _vdb.ExecuteNonQuery(_sb.ToString(), out pNumRec);
                if (objAR.Action == false)
                {
                    return objAR;
                }
                
                // Any count, including zero, is reported as success; callers that need a removal
                // to have happened must check the count themselves.
                p_NumRecAffected = pNumRec;
                objAR = new ActionReturn(true);
            }
            catch (Exception x)
            {
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends Delete

        /// <summary>
        /// DeleteAllByUserID.
        /// </summary>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_NumRecAffected">Int32 as reference.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn DeleteAllByUserID(Int32 p_UserID,
                                              ref Int32 p_NumRecAffected)
        {
            ActionReturn objAR;

            try
            {
                ClearSb();
                // Removes every role link for one user, with no role filter; zero rows deleted
                // still counts as success.
                _sb.Append("DELETE FROM SuperUsersXRoles WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);

                Int32 pNumRec;
                objAR = _vdb.ExecuteNonQuery(_sb.ToString(), out pNumRec);
                if (objAR.Action == false)
                {
                    return objAR;
                }
                
                // Set only after the helper reports success, the same way as in Delete.
                p_NumRecAffected = pNumRec;
                objAR = new ActionReturn(true);
            }
            catch (Exception x)
            {
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends DeleteAllByUserID

        /// <summary>
        /// DeleteAllByRoleID.
        /// </summary>
        /// <param name="p_RoleID">Int32.</param>
        /// <param name="p_NumRecAffected">Int32 as reference.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn DeleteAllByRoleID(Int32 p_RoleID,
                                              ref Int32 p_NumRecAffected)
        {
            ActionReturn objAR;

            try
            {
                ClearSb();
                // Removes every user link for one role; the count and success rules match
                // DeleteAllByUserID.
                _sb.Append("DELETE FROM SuperUsersXRoles WHERE ");
                _sb.Append("RoleID = ");
                _sb.Append(p_RoleID);

                Int32 pNumRec;
                objAR = _vdb.ExecuteNonQuery(_sb.ToString(), out pNumRec);
                if (objAR.Action == false)
                {
                    return objAR;
                }

                // When the helper fails, p_NumRecAffected keeps the caller's value and the
                // helper's ActionReturn goes back unchanged.
                p_NumRecAffected = pNumRec;
                objAR = new ActionReturn(true);
            }
            catch (Exception x)
            {
                objAR = new ActionReturn(false, x);
            }

            return objAR;
        }//Ends DeleteAllByRoleID

        /// <summary>
        /// Create Super Team Admin.
        /// </summary>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_Msg">String.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn CreateSuperTeamAdmin(Int32 p_UserID,
                                                 out String p_Msg)
        {
            // Declared outside the try so that the finally block can close and dispose whichever
            // objects were actually created before a failure.
            ActionReturn objAR = null;
            VistaDBTransaction objVdbTransaction = null;
            VistaDBConnection objVdbConnection = null;
            VistaDBCommand objVdbCommand = null;
            // Three commands are used because a reader stays open on the first one while the
            // second runs the per-team event query and TeamsXUsers insert, and the third inserts
            // events while the second's reader is still open.
            VistaDBCommand objVdbCommand1 = null;
            VistaDBCommand objVdbCommand2 = null;
            VistaDBDataReader objDR = null;
            VistaDBDataReader objDR2 = null;

            // Set to empty so the out parameter is always assigned; the result of the work is
            // carried by the returned ActionReturn.
            p_Msg = String.Empty;

            try
            {
                Int32 numRecAffected;
                Boolean continueOn = true;

                objVdbCommand = new VistaDBCommand();
                objVdbCommand1 = new VistaDBCommand();
                objVdbCommand2 = new VistaDBCommand();

                ClearSb();
                // First step inside the transaction: all of the user's existing team memberships
                // are dropped, so each team can be re-added below with the super role and no
                // duplicate rows.
                _sb.Append("DELETE FROM TeamsXUsers WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);

                objVdbConnection = _vdb.GetConnection();
                objVdbConnection.Open();
                // Every statement from here on runs on this one connection, and the whole
                // promotion is committed or rolled back as one unit.
                objVdbTransaction = objVdbConnection.BeginTransaction();

                objVdbCommand.Connection = objVdbConnection;
                objVdbCommand.CommandText = _sb.ToString();
                objVdbCommand.Prepare();

                numRecAffected = 0;
                // The count from this delete is not checked; a user with no team memberships
                // deletes zero rows and continues.
                numRecAffected = objVdbCommand.ExecuteNonQuery();

                ClearSb();
                _sb.Append("INSERT INTO SuperUsersXRoles (");
                _sb.Append("RoleID, ");
                _sb.Append("UserID, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen ");
                _sb.Append(")Values(");
                // The role ID comes from the eUserTypes.Super value cast to Int32, so the link row
                // and the team rows inserted below use the same role value.
                _sb.Append((Int32)eUserTypes.Super); //RoleID
                _sb.Append(", ");
                _sb.Append(p_UserID);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(");");

                objVdbCommand.CommandText = _sb.ToString();
                objVdbCommand.Prepare();

                numRecAffected = 0;
                numRecAffected = objVdbCommand.ExecuteNonQuery();

                // If the role link insert adds no row, the transaction is rolled back and no team
                // or event rows are written.
                if (numRecAffected >= 1)
                {
                    // The first command is reused to walk every team in the Teams table, so
                    // promotion covers all teams and not only ones the user belonged to.
                    objVdbCommand.CommandText = "SELECT TeamID FROM Teams;";
                    objVdbCommand.Prepare();
                    objDR = objVdbCommand.ExecuteReader(CommandBehavior.Default);
                    while (objDR.Read())
                    {
                        //Get all events for team that are event type 1 and 2
                        ClearSb();
                        // For the current team, finds events of type 1 or 2 that already have an
                        // EventsXUsers row on that team; the subquery's DISTINCT keeps an event
                        // from being listed once per linked user.
                        _sb.Append("SELECT Events.EventID FROM Events WHERE ");
                        _sb.Append("(Events.EventType = 1 OR Events.EventType = 2) AND ");
                        _sb.Append("Events.EventID IN (");
                        _sb.Append("SELECT DISTINCT EventsXUsers.EventID FROM EventsXUsers ");
                        _sb.Append("WHERE TeamID = ");
                        // The outer reader still sits on the current team row, so each GetInt32(0)
                        // call here and below gives the same TeamID until the next Read.
                        _sb.Append(objDR.GetInt32(0));
                        _sb.Append(")");

                        objVdbCommand1.Connection = objVdbConnection;
                        objVdbCommand1.CommandText = _sb.ToString();
                        objVdbCommand1.Prepare();

                        objDR2 = objVdbCommand1.ExecuteReader(CommandBehavior.Default);
                        // HasRows avoids assigning the third command's connection when the team
                        // has no matching events.
                        if (objDR2.HasRows == true)
                        {
                            //Add all events to new user
                            objVdbCommand2.Connection = objVdbConnection;

                            while (objDR2.Read())
                            {
                                ClearSb();
                                // Links the user to each matching event on this team; for team 3
                                // with events 10 and 11, two rows (UserID, 3, 10) and (UserID, 3,
                                // 11) are inserted.
                                _sb.Append("INSERT INTO EventsXUsers (");
                                _sb.Append("UserID, ");
                                _sb.Append("TeamID, ");
                                _sb.Append("EventID, ");
                                _sb.Append("CreateWho, ");
                                _sb.Append("CreateWhen ");
                                _sb.Append(") VALUES (");
                                _sb.Append(p_UserID); //UserID
                                _sb.Append(", ");
                                _sb.Append(objDR.GetInt32(0)); //TeamID
                                _sb.Append(", ");
                                _sb.Append(objDR2.GetInt32(0)); //EventID
                                _sb.Append(", ");
                                _sb.Append(SqlPrep.Str(_UserGuid));
                                _sb.Append(", ");
                                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                                _sb.Append(");");

                                objVdbCommand2.CommandText = _sb.ToString();
                                objVdbCommand2.Prepare();

                                numRecAffected = 0;
                                // Event insert counts are not checked, so a failed event link does
                                // not stop the promotion unless it throws.
                                numRecAffected = objVdbCommand2.ExecuteNonQuery();
                            }//Ends while
                        }//Ends if
                        
                        // The event reader must be closed here because the second command is
                        // reused just below for the TeamsXUsers insert.
                        if (objDR2.IsClosed == false)
                        {
                            objDR2.Close();
                        }

                        ClearSb();
                        // Adds the user to the current team with the super role; the earlier
                        // delete ensures this is the user's only row for the team.
                        _sb.Append("INSERT INTO TeamsXUsers (");
                        _sb.Append("TeamID, ");
                        _sb.Append("UserID, ");
                        _sb.Append("RoleID, ");
                        _sb.Append("CreateWho, ");
                        _sb.Append("CreateWhen ");
                        _sb.Append(")Values(");
                        _sb.Append(objDR.GetInt32(0)); //TeamID
                        _sb.Append(", ");
                        _sb.Append(p_UserID);
                        _sb.Append(", ");
                        _sb.Append((Int32)eUserTypes.Super); //RoleID
                        _sb.Append(", ");
                        _sb.Append(SqlPrep.Str(_UserGuid));
                        _sb.Append(", ");
                        _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                        _sb.Append(");");

                        objVdbCommand1.CommandText = _sb.ToString();
                        objVdbCommand1.Prepare();

                        numRecAffected = 0;
                        numRecAffected = objVdbCommand1.ExecuteNonQuery();

                        // A team insert that does not add exactly one row stops the loop, and the
                        // whole promotion is then rolled back below.
                        if (numRecAffected != 1)
                        {
                            continueOn = false;
                            break;
                        }
                    }//Ends while
                    // The team reader is closed before commit or rollback; the finally block
                    // closes it again only if it is still open.
                    if (objDR.IsClosed == false)
                    {
                        objDR.Close();
                    }

                    // With no teams in the table, the loop never runs, continueOn stays true, and
                    // the commit keeps just the membership delete and the role link.
                    if (continueOn == true)
                    {
                        objVdbTransaction.Commit();
                        objAR = new ActionReturn(true);
                    }
                    else
                    {
                        objVdbTransaction.Rollback();
                        objAR = new ActionReturn(false, "An error occurred in SuperUsersXRolesDAM.CreateSuperTeamAdmin.");
                    }
                }
                else
                {
                    objVdbTransaction.Rollback();
                    objAR = new ActionReturn(false, "An error occurred in SuperUsersXRolesDAM.CreateSuperTeamAdmin.");
                }
            }
            catch (Exception x)
            {
                // Only rolled back if BeginTransaction was reached; an exception before the
                // connection opened leaves nothing to undo.
                if (objVdbTransaction != null)
                    objVdbTransaction.Rollback();
                objAR = new ActionReturn(false, x);
            }
            finally
            {
                //dispose objects if they exist
                if (objDR != null)
                {
                    // Readers are closed before the commands and connection they depend on are
                    // released.
                    if (objDR.IsClosed == false)
                    {
                        objDR.Close();
                    }

                    objDR.Dispose();
                    objDR = null;
                }

                if (objDR2 != null)
                {
                    if (objDR2.IsClosed == false)
                    {
                        objDR2.Close();
                    }

                    objDR2.Dispose();
                    objDR2 = null;
                }

                if (objVdbCommand != null)
                {
                    // All three commands share one connection, so the first open one closes it and
                    // the later state checks find it already closed.
                    if (objVdbCommand.Connection != null)
                    {
                        if (objVdbCommand.Connection.State == System.Data.ConnectionState.Open)
                        {
                            objVdbCommand.Connection.Close();
                        }
                    }

                    objVdbCommand.Dispose();
                    objVdbCommand = null;
                }

                if (objVdbCommand1 != null)
                {
                    if (objVdbCommand1.Connection != null)
                    {
                        if (objVdbCommand1.Connection.State == System.Data.ConnectionState.Open)
                        {
                            objVdbCommand1.Connection.Close();
                        }
                    }

                    objVdbCommand1.Dispose();
                    objVdbCommand1 = null;
                }

                if (objVdbCommand2 != null)
                {
                    if (objVdbCommand2.Connection != null)
                    {
                        if (objVdbCommand2.Connection.State == System.Data.ConnectionState.Open)
                        {
                            objVdbCommand2.Connection.Close();
                        }
                    }

                    objVdbCommand2.Dispose();
                    objVdbCommand2 = null;
                }

                // The transaction is disposed after commit or rollback has already run above, or
                // after the catch's rollback.
                if (objVdbTransaction != null)
                {
                    objVdbTransaction.Dispose();
                    objVdbTransaction = null;
                }

                // A final check closes the connection even if no command ever had it assigned, for
                // example when a failure came right after Open.
                if (objVdbConnection != null)
                {
                    if (objVdbConnection.State != System.Data.ConnectionState.Closed)
                    {
                        objVdbConnection.Close();
                    }

                    objVdbConnection.Dispose();
                    objVdbConnection = null;
                }
            }

            // Null is never returned here, because every path through the try, the rollback
            // branches, and the catch assigns objAR.
            return objAR;
        }//Ends CreateSuperTeamAdmin

        /// <summary>
        /// Remove Super Team Admin.
        /// </summary>
        /// <param name="p_UserID">Int32.</param>
        /// <param name="p_Msg">String.</param>
        /// <returns>ActionReturn Struct.</returns>
        public ActionReturn RemoveSuperTeamAdmin(Int32 p_UserID,
                                                 out String p_Msg)
        {
            ActionReturn objAR = null;
            VistaDBTransaction objVdbTransaction = null;
            VistaDBConnection objVdbConnection = null;
            VistaDBCommand objVdbCommand = null;
            VistaDBCommand objVdbCommand1 = null;
            VistaDBDataReader objDR = null;
            

            // Always assigned empty; the outcome of the demotion is carried by the returned
            // ActionReturn.
            p_Msg = String.Empty;

            try
            {
                Int32 numRecAffected;
                Boolean continueOn = true;

                objVdbCommand = new VistaDBCommand();

                ClearSb();
                // Demotion undoes promotion in one transaction: drop all team memberships, drop
                // the super role links, then re-add the user to every team as data entry.
                _sb.Append("DELETE FROM TeamsXUsers WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);

                objVdbConnection = _vdb.GetConnection();
                objVdbConnection.Open();
                // Both deletes and the per-team inserts share this transaction, so a failed team
                // insert restores the user's earlier memberships and role links.
                objVdbTransaction = objVdbConnection.BeginTransaction();

                objVdbCommand = new VistaDBCommand();
                objVdbCommand.Connection = objVdbConnection;
                objVdbCommand.CommandText = _sb.ToString();
                objVdbCommand.Prepare();

                numRecAffected = 0;
                numRecAffected = objVdbCommand.ExecuteNonQuery();

                ClearSb();
                // Removes every SuperUsersXRoles row for the user, not only the super role link;
                // neither delete count is checked, so a user with no rows still continues.
                _sb.Append("Delete From SuperUsersXRoles WHERE ");
                _sb.Append("UserID = ");
                _sb.Append(p_UserID);

                objVdbCommand.CommandText = _sb.ToString();
                objVdbCommand.Prepare();
                numRecAffected = 0;
                numRecAffected = objVdbCommand.ExecuteNonQuery();

                // The first command now walks all teams, so the user ends up a member of every
                // team, including any they were not in before promotion.
                objVdbCommand.CommandText = "SELECT TeamID FROM Teams;";
                objVdbCommand.Prepare();
                objDR = objVdbCommand.ExecuteReader(CommandBehavior.Default);
                // A second command is needed because the first keeps the team reader open for the
                // whole loop.
                objVdbCommand1 = new VistaDBCommand();
                objVdbCommand1.Connection = objVdbConnection;
                while (objDR.Read())
                {
                    ClearSb();
                    _sb.Append("INSERT INTO TeamsXUsers (");
                    _sb.Append("TeamID, ");
                    _sb.Append("UserID, ");
                    _sb.Append("RoleID, ");
                    _sb.Append("CreateWho, ");
                    _sb.Append("CreateWhen ");
                    _sb.Append(")Values(");
                    _sb.Append(objDR.GetInt32(0)); //TeamID
                    _sb.Append(", ");
                    _sb.Append(p_UserID);
                    _sb.Append(", ");
                    // The role is eUserTypes.DataEntry cast to Int32, in place of the super role
                    // that CreateSuperTeamAdmin writes.
                    _sb.Append((Int32)eUserTypes.DataEntry); //RoleID
                    _sb.Append(", ");
                    _sb.Append(SqlPrep.Str(_UserGuid));
                    _sb.Append(", ");
                    _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                    _sb.Append(");");

                    objVdbCommand1.CommandText = _sb.ToString();
                    objVdbCommand1.Prepare();

                    numRecAffected = 0;
                    numRecAffected = objVdbCommand1.ExecuteNonQuery();
                    // A team insert that does not add exactly one row stops the loop, and the
                    // whole demotion is then rolled back.
                    if (numRecAffected != 1)
                    {
                        continueOn = false;
                        break;
                    }
                }//Ends while

                // With no teams, the commit keeps only the two deletes, leaving the user with no
                // memberships and no role links.
                if (continueOn == true)
                {
                    objVdbTransaction.Commit();
                    objAR = new ActionReturn(true);
                }
                else
                {
                    objVdbTransaction.Rollback();
                    objAR = new ActionReturn(false, "An error occurred in SuperUsersXRolesDAM.RemoveSuperTeamAdmin.");
                }
            }
            catch (Exception x)
            {
                // Rolls back only if the transaction was begun before the exception.
                if (objVdbTransaction != null)
                    objVdbTransaction.Rollback();
                objAR = new ActionReturn(false, x);
            }
            finally
            {
                //dispose objects if they exist
                if (objDR != null)
                {
                    if (objDR.IsClosed == false)
                    {
                        objDR.Close();
                    }

                    objDR.Dispose();
                    objDR = null;
                }

                // The second command is disposed without a connection check; the shared connection
                // is closed through the first command or the connection block below.
                if (objVdbCommand1 != null)
                {
                    objVdbCommand1.Dispose();
                    objVdbCommand1 = null;
                }

                if (objVdbCommand != null)
                {
                    if (objVdbCommand.Connection != null)
                    {
                        if (objVdbCommand.Connection.State == System.Data.ConnectionState.Open)
                        {
                            objVdbCommand.Connection.Close();
                        }
                    }

                    objVdbCommand.Dispose();
                    objVdbCommand = null;
                }

                if (objVdbTransaction != null)
                {
                    objVdbTransaction.Dispose();
                    objVdbTransaction = null;
                }

                // Closes the connection if it is still open, for example when a failure came
                // before the first command had its connection assigned, and then disposes it.
                if (objVdbConnection != null)
                {
                    if (objVdbConnection.State != System.Data.ConnectionState.Closed)
                    {
                        objVdbConnection.Close();
                    }

                    objVdbConnection.Dispose();
                    objVdbConnection = null;
                }
            }

            return objAR;
        }//Ends RemoveSuperTeamAdmin
    }//Ends Class SuperUsersXRolesDAM
}
