/*
 * Reads and writes forum thread rows and keeps the related totals and last-post fields in the
 * Forums table in step. Each method catches its exceptions and reports the outcome as an
 * ActionReturn. Simple reads and writes hand their SQL text to the inherited _vdb helper. The
 * multi-step operations (view counting, marking a thread and its posts deleted, recovering them,
 * and removing them for good) open their own VistaDB connection, run every statement inside one
 * transaction, and either commit all of them or roll back. Most statements are assembled in the
 * shared _sb builder, which ClearSb resets before each new statement, so calls on one instance
 * must not overlap. Dispose sets _vdb and _sb to null, and every data method relies on both.
 */
using System;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{	
	///-------------------------------------------------------------///
	/// Class: ForumThreads Data Access Methods
	///-------------------------------------------------------------///
	/// This class provides ForumThreads Back-end database methods
	/// using the programming interface.
	///-------------------------------------------------------------///
	public class ForumThreadsDAM : baseDAM
	{
		/// <summary>
		/// Starts false and is set by the first Dispose(bool) call, so the cleanup of _vdb and the
		/// user fields runs at most once.
		/// </summary>
		private bool disposed;
	
		///		
		/// Class constructor
		///
		public ForumThreadsDAM()
		{	
			// Begins undisposed so the first Dispose call, explicit or from the finalizer,
			// performs the cleanup.
			disposed = false;
			initDAM();					
		}


		///    
		/// Class destructor
		///
		~ForumThreadsDAM()
		{
			// Passes false so the finalizer only sets the flag and leaves _vdb alone, because that
			// object may already have been finalized by the time this runs.
			Dispose(false);
		}


		///
		/// Dispose
		///
		public void Dispose()
		{
			// Passes true so the managed members are released while they are still valid.
			Dispose(true);
			// Cleanup has already happened, so the finalizer is skipped for this instance.
			GC.SuppressFinalize(this);
		}



		///
		/// private Dispose method.
		///
		/// <param name="disposing"></param>		
		private void Dispose(bool disposing)
		{
			//
			// Guard against a double disposal!
			//
			try
			{			
				// A second call finds the flag already set and skips all cleanup, though the flag
				// is still written again below.
				if(!disposed)
				{
					// Only the public Dispose passes true; the finalizer path releases nothing
					// here.
					if(disposing)
					{
						//
						// Toss anything that needs to be cleaned up
						//
						if(_vdb != null)
						{
							_vdb.Dispose(); 
							// Setting the field to null means any data method called after
							// disposal fails at its first use of _vdb, and that failure is caught
							// and turned into a failed ActionReturn.
							_vdb = null;
						}

						// _UserGuid is the value written as CreateWho, LastChangedWho and
						// MarkedForDeleteWho by the write methods, so it is cleared along with the
						// connection helper.
						_UserGuid = String.Empty; 
						_ue = null; 
						_sb = null; 
					}				
				}
				//
				// Setup flag so if called again Class 
				// will not throw an unhandled ocsException
				//
				disposed = true;
			}
			finally
			{				
			}
		}


        /// <summary>
		/// Delete - for a ForumThreads record from the database 
		/// </summary> 
        public ActionReturn Delete( int p_ThreadID )
        {
             //
		    //exception handler should always be declared at the top    	
		    //
		    ActionReturn ar = null;
		    // The do/while(false) block runs once, and break jumps straight to the return with ar
		    // already set; every method in this class uses the same shape.
		    do 
		    {
                try {
			            ClearSb();
			            _sb.Append( "DELETE FROM ForumThreads WHERE ThreadID = " );
			            // The ID is appended as an integer, so 42 produces "DELETE FROM
			            // ForumThreads WHERE ThreadID = 42".
			            _sb.Append( p_ThreadID );
			            int r;
			            // The row count r is not examined, so deleting an ID that matches no row
			            // still reports success as long as the provider call itself succeeds.
			            ar = _vdb.ExecuteNonQuery( _sb.ToString(), out r );

			            // On provider failure the ActionReturn from _vdb is returned unchanged,
			            // keeping whatever detail it carries.
			            if( !ar.Action )
			            {
				            break;
			            }
			            // Replaces the provider's result with a plain success.
			            ar = new ActionReturn( true );
		            } // Outer Try
		            catch( Exception ex ) 
		            {
			            ar = new ActionReturn( false, ex );
		            }

		    } while(false);
		    return ar;
		}


		/// <summary>
		/// InsertCommand - for a ForumThreads record into the database 
		///
		/// </summary> 
        public ActionReturn Insert(
		int p_TeamID,
		int p_ForumID, 
		int p_SortIdx, 
		string p_ThreadDesc, 
		string p_CreateNm, 
		int p_ReplyTot, 
		int p_ViewTot, 
		string p_LastPostWhoNm, 
		string p_LastPostWhoGuid, 
		DateTime p_LastPostWhen, 
		int p_LastPostID, 
		bool p_DeleteFlag, 
		string p_MarkedForDeleteWho, 
		DateTime p_MarkedForDeleteWhen
		)
        {   
		    //
		    //exception handler should always be declared at the top    	
		    //
		    ActionReturn ar = null;
		    // Declared outside the try so the cleanup after the loop can reach them whether or not
		    // the insert failed.
		    VistaDBConnection conn = null;
		    VistaDBCommand cmd = null;
		    do 
		    {
                    try {
				    string insertCommand = string.Empty;
			        // Inserts run on a command and connection of their own rather than through
			        // _vdb.ExecuteNonQuery, so the exact affected-row count can be checked below.
			        cmd = new VistaDBCommand();
				    ClearSb();
			        _sb.Append("INSERT INTO ForumThreads (");
			        _sb.Append("TeamID, ");
			        _sb.Append("ForumID, ");
			        _sb.Append("SortIdx, ");
			        _sb.Append("ThreadDesc, ");
			        _sb.Append("CreateNm, ");
			        _sb.Append("ReplyTot, ");
			        _sb.Append("ViewTot, ");
			        _sb.Append("LastPostWhoNm, ");
			        _sb.Append("LastPostWhoGuid, ");
			        _sb.Append("LastPostWhen, ");
			        _sb.Append("LastPostID, ");
			        _sb.Append("DeleteFlag, ");
			        _sb.Append("MarkedForDeleteWho, ");
			        _sb.Append("MarkedForDeleteWhen, ");
			        // The last three columns are not supplied by the caller: CreateWho takes
			        // _UserGuid, CreateWhen takes the current UTC time, and ConcurrencyID starts
			        // at 1.
			        _sb.Append("CreateWho, ");
			        _sb.Append("CreateWhen, ");
			        _sb.Append("ConcurrencyID");
			        _sb.Append( ")VALUES(" );
			        _sb.Append( p_TeamID );
			        _sb.Append( ", " );
			        _sb.Append( p_ForumID );
			        _sb.Append( ", " );
			        _sb.Append( p_SortIdx );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.Str( p_ThreadDesc ) );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.Str( p_CreateNm ) );
			        _sb.Append( ", " );
			        _sb.Append( p_ReplyTot );
			        _sb.Append( ", " );
			        _sb.Append( p_ViewTot );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.Str( p_LastPostWhoNm ) );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.Str( p_LastPostWhoGuid ) );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.DateTime( p_LastPostWhen ) );
			        _sb.Append( ", " );
			        _sb.Append( p_LastPostID );
			        _sb.Append( ", " );
			        // StringBuilder.Append(bool) writes "True" or "False", which are the same
			        // literals used for DeleteFlag elsewhere in this class.
			        _sb.Append( p_DeleteFlag );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.Str( p_MarkedForDeleteWho ) );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.DateTime( p_MarkedForDeleteWhen ) );
			        _sb.Append( ", " );
			        // Records the current instance's _UserGuid as the creator.
			        _sb.Append( SqlPrep.Str( _UserGuid ) );
			        _sb.Append( ", " );
			        _sb.Append( SqlPrep.DateTime( DateTime.UtcNow ) );
			        // A new row starts at ConcurrencyID 1; Update compares the value the caller
			        // read and writes it back plus one.
			        _sb.Append( ", 1);" );

				    // The full statement is built before the connection is opened.
				    insertCommand = _sb.ToString(); 

				    //
				    //	Open a connection to the database
				    //
				    conn = _vdb.GetConnection();
				    // The connection comes from _vdb.GetConnection and is owned by this method,
				    // which closes and disposes it after the loop.
				    conn.Open();

				    //
				    //			Insert the forum threads
				    //
				    cmd.Connection = conn;
				    cmd.CommandText = insertCommand;
				    cmd.Prepare();
				    int rowsAffected = 0;
				    rowsAffected = cmd.ExecuteNonQuery();
				    // Exactly one affected row counts as success; any other count gives a failure
				    // without an exception.
				    if( rowsAffected == 1 ) //success
				    {
						    ar = new ActionReturn( true );
				    } 
				    else
				    {
						    ar = new ActionReturn( false );
				    }
                            } // Outer Try
		            catch( Exception ex ) 
		            {
			            ar = new ActionReturn( false, ex );
		            }

		    } while(false);

		// This cleanup sits after the loop rather than in a finally block. It runs after both
		// success and a caught exception, because the catch swallows the error.
		if (cmd != null) cmd.Dispose();
		if (conn != null)
		{						
			// Closes only when the connection is still open, for example after a failed insert.
			if (conn.State != System.Data.ConnectionState.Closed) conn.Close();
			conn.Dispose();
		}

	    return ar;
        }

		/// <summary>
		/// UpdateCommand - for a ForumThreads record in the database 
		/// </summary> 
        public ActionReturn Update(
		int p_ThreadID, 
		int p_TeamID, 
		int p_ForumID, 
		int p_SortIdx, 
		string p_ThreadDesc, 
		string p_CreateNm, 
		int p_ReplyTot, 
		int p_ViewTot, 
		string p_LastPostWhoNm, 
		string p_LastPostWhoGuid, 
		DateTime p_LastPostWhen, 
		int p_LastPostID, 
		bool p_DeleteFlag, 
		string p_MarkedForDeleteWho, 
		DateTime p_MarkedForDeleteWhen, 
		int p_ConcurrencyID
		)
        {   
		    //
		    //exception handler should always be declared at the top    	
		    //
		    ActionReturn ar = null;
		    do 
		    {
		            try 
		            {
						// Receives the affected-row count from _vdb.ExecuteNonQuery through its
						// out parameter.
						int rowAffected = 0; 
						
						ClearSb();
			            _sb.Append( "UPDATE ForumThreads SET " );
			            _sb.Append( "TeamID = " );
			            _sb.Append( p_TeamID );
			            _sb.Append( ", " );
			            _sb.Append( "ForumID = " );
			            _sb.Append( p_ForumID );
			            _sb.Append( ", " );
			            _sb.Append( "SortIdx = " );
			            _sb.Append( p_SortIdx );
			            _sb.Append( ", " );
			            _sb.Append( "ThreadDesc = " );
			            _sb.Append( SqlPrep.Str( p_ThreadDesc ) );
			            _sb.Append( ", " );
			            _sb.Append( "CreateNm = " );
			            _sb.Append( SqlPrep.Str( p_CreateNm ) );
			            _sb.Append( ", " );
			            _sb.Append( "ReplyTot = " );
			            _sb.Append( p_ReplyTot );
			            _sb.Append( ", " );
			            _sb.Append( "ViewTot = " );
			            _sb.Append( p_ViewTot );
			            _sb.Append( ", " );
			            _sb.Append( "LastPostWhoNm = " );
			            _sb.Append( SqlPrep.Str( p_LastPostWhoNm ) );
			            _sb.Append( ", " );
			            _sb.Append( "LastPostWhoGuid = " );
			            _sb.Append( SqlPrep.Str( p_LastPostWhoGuid ) );
			            _sb.Append( ", " );
			            _sb.Append( "LastPostWhen = " );
			            _sb.Append( SqlPrep.DateTime( p_LastPostWhen ) );
			            _sb.Append( ", " );
			            _sb.Append( "LastPostID = " );
			            _sb.Append( p_LastPostID );
			            _sb.Append( ", " );
			            _sb.Append( "DeleteFlag = " );
			            _sb.Append( p_DeleteFlag );
			            _sb.Append( ", " );
			            _sb.Append( "MarkedForDeleteWho = " );
			            _sb.Append( SqlPrep.Str( p_MarkedForDeleteWho ) );
			            _sb.Append( ", " );
			            _sb.Append( "MarkedForDeleteWhen = " );
			            _sb.Append( SqlPrep.DateTime( p_MarkedForDeleteWhen ) );
			            // Change tracking fields are always set from the current instance and
			            // clock, never from the caller.
			            _sb.Append( ", LastChangedWho = " );
			            _sb.Append( SqlPrep.Str( _UserGuid ) );
			            _sb.Append( ", LastChangedWhen = " );
			            _sb.Append( SqlPrep.DateTime( DateTime.UtcNow ) );
			            _sb.Append( ", ConcurrencyID = " );
			            // This implements optimistic concurrency. A caller that read ConcurrencyID
			            // 3 writes 4, but only while the row still holds 3. A second caller
			            // holding the same 3 then matches no row.
			            _sb.Append( p_ConcurrencyID + 1 );
			            _sb.Append( " WHERE " );
			            _sb.Append( "ThreadID" );
			            _sb.Append( " = " );
			            _sb.Append( p_ThreadID );
			            _sb.Append( " AND ConcurrencyID = " );
			            _sb.Append( p_ConcurrencyID );

			            // When the provider call succeeds but no row matches, for example after a
			            // change by another user, the result is failure.
			            ar = _vdb.ExecuteNonQuery( _sb.ToString(), out rowAffected );
			            // A provider failure keeps the provider's ActionReturn and skips the
			            // row-count check.
			            if( !ar.Action )
			            {
				            break;
			            }
			            if( rowAffected < 1 )
			            {
				            ar = new ActionReturn( false, "Error in Update" );
				            break;
			            }
			            // Success only after the provider call worked and at least one row matched
			            // both ThreadID and ConcurrencyID.
			            ar = new ActionReturn( true );
		            }
		            catch( Exception ex ) 
		            {
			            ar = new ActionReturn( false, ex );
		            }

		    } while(false);
			return ar;
        }

		/// <summary>
		/// SelectAll - for a ForumThreads record from the database 
		///
		/// </summary> 
		public ActionReturn GetAll( out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			// DatasetSelect fills this DataSet by reference and names the table "ForumThreads",
			// which is the name used to pull it out below.
			DataSet ds = new DataSet();
			do 
			{
                try {
				    string sqlSELECT = "SELECT * FROM ForumThreads;";
				    ar = _vdb.DatasetSelect( sqlSELECT, "ForumThreads", ref ds );

				    if( !ar.Action )
				    {
					    // The out parameter must be assigned on every path, so a failed select
					    // hands back an empty DataTable rather than leaving it unassigned.
					    p_dt = new DataTable();
					    break;
				    }
				    // The table is looked up by the same name that was passed to DatasetSelect.
				    p_dt = ds.Tables["ForumThreads"];

				    // The provider's result is replaced with a fresh success once the table is
				    // taken.
				    ar = new ActionReturn( true );	
				    } // Outer Try
		            catch( Exception ex ) 
		            {
						// An exception also leaves the caller with an empty table.
						p_dt = new DataTable();
			            ar = new ActionReturn( false, ex );
		            }

				} while( false );
			    return ar;
		}


		/// <summary>
		/// GetByID - for a ForumThreads record from the database 
		/// </summary> 
		public ActionReturn GetByID( int p_ThreadID, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
				    // The integer ID is concatenated directly, so thread 7 gives "SELECT * FROM
				    // ForumThreads WHERE ThreadID = 7;".
				    string sqlSELECT = "SELECT * FROM ForumThreads WHERE ThreadID = " + p_ThreadID + ";";
				    ar = _vdb.DatasetSelect( sqlSELECT, "ForumThreads", ref ds );

				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				    } // Outer Try
		            catch( Exception ex ) 
		            {
						p_dt = new DataTable();
			            ar = new ActionReturn( false, ex );
		            }
				} while( false );
			    return ar;
		}


		/// <summary>
		/// ValidateByID - for a ForumThreads record from the database 
		/// </summary> 
		public ActionReturn ValidateByID( string p_ThreadID, ref bool p_Status )
		{
			int p;
			try 
			{
				// Convert.ToInt32 on a string turns null into 0. Text such as "abc" throws a
				// FormatException, and a value past the int range throws an OverflowException.
				p = Convert.ToInt32( p_ThreadID );
			}
			catch( Exception ex ) 
			{
				// On a conversion failure p_Status is left as the caller passed it, and the result
				// carries both a message and the exception.
				return new ActionReturn( 
					false, 
					"Non-Numeric ThreadID", 
					ex );
			}
            // A numeric string is checked by the integer overload, so both entry points share one
            // query.
            return ValidateByID( p, ref p_Status );
		}
        
		public ActionReturn ValidateByID( int p_ThreadID, ref bool p_Status )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			// The outer try/finally guarantees the reader is closed and disposed however the inner
			// block ends.
			VistaDBDataReader vdr = null;

			try
			{
		    do 
		    {
			        try 
			        {
					        // The count is aliased Num, which is the column name read back below.
					        string sqlSelect = "SELECT count(*) as Num FROM ForumThreads WHERE ThreadID = " + p_ThreadID + ";";

					        ar = _vdb.SelectDataReader( sqlSelect, out vdr );
					        // When the provider call fails, break leaves p_Status unchanged,
					        // because the reset to false happens only after a successful select.
					        if( !ar.Action )
					        {
						        break;
					        }
					        // Reset before reading, so an empty result reports false rather than a
					        // value left over from the caller.
					        p_Status = false; 
					        while( vdr.Read() )
					        {
						        // The count is read as text and converted. A Num of 1 sets true,
						        // and a Num of 0 leaves it false.
						        if( Convert.ToInt32( vdr["Num"].ToString() ) > 0 ) p_Status = true; 
					        }
					        // Closed here on the normal path; the finally block closes it only if
					        // it is still open.
					        vdr.Close();
					        ar = new ActionReturn( true );
				        } 
				        catch( Exception ex ) 
				        {
					        ar = new ActionReturn( false, ex );
				        }
				} while( false );
			}
				finally
				{
					if( vdr != null )
					{
						if( vdr.IsClosed == false )
						{
							vdr.Close();
						}
						vdr.Dispose();
						vdr = null;
					}
				}
			    return ar;
		}


		/// <summary>
		/// GetByForumID 
		/// </summary> 
		public ActionReturn GetByForumID( int p_ForumID, int p_TeamID, bool p_DeleteFlag, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
					ClearSb();
					_sb.Append( "SELECT * FROM ForumThreads WHERE " );
					_sb.Append( "ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					_sb.Append( "DeleteFlag = " );
					// The DeleteFlag argument chooses between live and marked-deleted threads,
					// appended as True or False.
					_sb.Append( p_DeleteFlag );
					// Rows come back ordered by SortIdx.
					_sb.Append( " Order By SortIdx;" );
					ar = _vdb.DatasetSelect( _sb.ToString(), "ForumThreads", ref ds );
				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				} // Outer Try
				catch( Exception ex ) 
				{
					p_dt = new DataTable();
					ar = new ActionReturn( false, ex );
				}
			} while( false );
			return ar;
		}

		/// <summary>
		/// GetByDesc 
		/// </summary> 
		public ActionReturn GetByDesc( int p_TeamID, int p_ForumID, string p_ThreadDesc, bool p_DeleteFlag, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
					ClearSb();
					_sb.Append( "SELECT * FROM ForumThreads WHERE ThreadDesc = '" );
					// A null description is treated as empty, and each single quote is doubled so
					// the text stays inside the literal. For example O'Neil becomes 'O''Neil'.
					_sb.Append( ( p_ThreadDesc ?? string.Empty ).Replace( "'", "''" ) );
					_sb.Append( "' AND TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND DeleteFlag = " );
					// Matching is exact on description, team, forum and delete state.
					_sb.Append( p_DeleteFlag );
					_sb.Append( ";" );

					ar = _vdb.DatasetSelect( _sb.ToString(), "ForumThreads", ref ds );
				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				} // Outer Try
				catch( Exception ex ) 
				{
					p_dt = new DataTable();
					ar = new ActionReturn( false, ex );
				}
			} while( false );
			return ar;
		}


		/// <summary>
		/// IncrementViews - add one to the view count of a thread.
		/// </summary> 
		public ActionReturn IncrementViews( int p_TeamID, int p_ForumID, int p_ThreadID, bool p_DeleteFlag )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			// All four objects are declared outside the try so the finally block can release
			// whichever of them were created.
			VistaDBTransaction vt = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader reader = null;
			// The outer try/finally runs the cleanup on every exit: success, break, or an
			// exception caught by the inner catch.
			try
			{
			do 
			{
				try 
				{
					ClearSb();
					// The select uses the same four filters as the update below, so the count that
					// is read is the one that gets written back.
					_sb.Append( "SELECT ViewTot FROM ForumThreads WHERE ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND DeleteFlag = " );
					_sb.Append( p_DeleteFlag );
					_sb.Append( ";" );
					//
					//	Open a connection to the database
					//
					conn = _vdb.GetConnection();
					conn.Open();
					// The transaction starts before the read, so the read of ViewTot and the write
					// of the new value commit or roll back together.
					vt = conn.BeginTransaction();
					
					cmd = new VistaDBCommand();
					cmd.Connection = conn;
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleResult );
					// The result of Read is not tested before the value is taken.
					reader.Read();

					// The new count is computed in code rather than in SQL. A stored ViewTot of 41
					// becomes 42.
					int _viewTot = reader.GetInt32( 0 ) + 1; 
					
					// The reader must be closed before the same command can execute the update.
					if( reader.IsClosed == false )
					{
						reader.Close();
					}

					//
					//			Update ForumThreads
					//
					ClearSb();
					_sb.Append( "UPDATE ForumThreads SET ViewTot = " );
					_sb.Append( _viewTot );
					_sb.Append( " WHERE " );
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND DeleteFlag = " );
					_sb.Append( p_DeleteFlag );
					_sb.Append( ";" );
					
					// The same command object is reused with new text, so it stays bound to the
					// open connection and its transaction.
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					int rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// If no row matches the filters, the transaction is rolled back and failure is
					// returned without an exception.
					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false );
						break;
					} 
					else
					{
						vt.Commit();
						ar = new ActionReturn( true );
					}
				}
				catch( Exception ex )
				{
					// The rollback happens only if the transaction was begun; an exception while
					// opening the connection leaves vt null.
					if( vt != null ) vt.Rollback();
					ar = new ActionReturn( false, ex );
				}
			} while( false );	
			}
			finally
			{
			// Cleanup runs in order: the reader, then the command's connection, the transaction,
			// and finally the connection itself.
			if( reader != null )
			{
				if( reader.IsClosed == false )
				{
					reader.Close();
				}
				reader.Dispose();
				reader = null;
			}
			if( cmd != null )
			{
				// cmd.Connection is the same object as conn, so closing it here means the later
				// state check on conn finds it already closed.
				if( cmd.Connection != null )
				{
					if( cmd.Connection.State == System.Data.ConnectionState.Open )
					{
						cmd.Connection.Close();
					}
				}
				cmd.Dispose();
				cmd = null;
			}

			if( vt != null )
			{
				vt.Dispose();
				vt = null;
			}
			
			if( conn != null )
			{						
				if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
				conn.Dispose();
				conn = null;
			}
			}
			return ar;
		}


		/// <summary>
		/// GetByThreadID 
		/// </summary> 
		public ActionReturn GetByThreadID( int p_ForumID, int p_ThreadID, int p_TeamID, bool p_DeleteFlag, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
					ClearSb();
					_sb.Append( "SELECT * FROM ForumThreads WHERE " );
					_sb.Append( "ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND " );
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					_sb.Append( "DeleteFlag = " );
					_sb.Append( p_DeleteFlag );
					// Ordering by SortIdx has little effect here, since the filters include a
					// single ThreadID.
					_sb.Append( " Order By SortIdx;" );

					ar = _vdb.DatasetSelect( _sb.ToString(), "ForumThreads", ref ds );
				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				    } // Outer Try
		            catch( Exception ex ) 
		            {
			            p_dt = new DataTable();
			            ar = new ActionReturn( false, ex );
		            }
				} while( false );
			    return ar;
		}


		/// <summary>
		/// GetByThreadID 
		/// </summary> 
		public ActionReturn GetByThreadID( int p_ThreadID, int p_TeamID, bool p_DeleteFlag, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
					ClearSb();
					_sb.Append( "SELECT * FROM ForumThreads WHERE " );
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					_sb.Append( "DeleteFlag = " );
					_sb.Append( p_DeleteFlag );
					// This overload has no forum filter, so it finds the thread in whichever forum
					// it belongs to, within the given team.
					_sb.Append( " Order By SortIdx;" );

					ar = _vdb.DatasetSelect( _sb.ToString(), "ForumThreads", ref ds );
				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				    } // Outer Try
		            catch( Exception ex ) 
		            {
			            p_dt = new DataTable();
			            ar = new ActionReturn( false, ex );
		            }
				} while( false );
			    return ar;
		}


		/// <summary>
		/// MarkWholeThreadDelete - mark this thread and all its posts as deleted.
		/// </summary> 
		public ActionReturn MarkWholeThreadDelete( int p_ForumID, int p_ThreadID )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			VistaDBTransaction vt = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader reader = null;
			try
			{
			do 
			{
				try 
				{
					// The command is created first so the finally block can close its connection
					// on any exit.
					cmd = new VistaDBCommand();
					//
					//Get Post count from ForumPosts table
					//
					ClearSb();
					ClearSb();
					// Counts the thread's posts that are still live before they are marked, and
					// this count is later used to reduce the forum's PostTot.
					_sb.Append( "SELECT Count(*) as Cnt FROM ForumPosts " ); 
					_sb.Append( "WHERE ForumID = " ); 
					_sb.Append( p_ForumID );
					_sb.Append( " AND " ); 
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " ); 
					_sb.Append( "DeleteFlag = False" ); 
					_sb.Append( ";" );
					// All three statements are built as strings before the connection opens, which
					// frees _sb for the totals queries that come later.
					string postCnt = _sb.ToString();



					//
					//Mark ForumThreads as deleted
					//
					ClearSb();
					_sb.Append( "UPDATE ForumThreads SET " ); 
					_sb.Append( "DeleteFlag = True, " );
					_sb.Append( "MarkedForDeleteWho = " ); 
					_sb.Append( SqlPrep.Str( _UserGuid ) );
					_sb.Append( ", " );
					_sb.Append( "MarkedForDeleteWhen = " );
					_sb.Append( SqlPrep.DateTime( DateTime.UtcNow  ) );
					_sb.Append( " " );
					_sb.Append( "WHERE ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND " );
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID ); 
					// Only a live thread matches, so marking an already deleted thread affects no
					// row and fails below.
					_sb.Append( " AND DeleteFlag = False" );
					_sb.Append( ";" );
					string updThreadCnt = _sb.ToString();



					//
					//Mark ForumPosts as deleted
					//
					ClearSb();
					_sb.Append( "UPDATE ForumPosts SET " ); 
					_sb.Append( "DeleteFlag = True, " );
					_sb.Append( "MarkedForDeleteWho = " ); 
					_sb.Append( SqlPrep.Str( _UserGuid ) );
					_sb.Append( ", " );
					_sb.Append( "MarkedForDeleteWhen = " );
					_sb.Append( SqlPrep.DateTime( DateTime.UtcNow  ) );
					_sb.Append( " " );
					_sb.Append( "WHERE ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND " );
					_sb.Append( "ThreadID = " );
					_sb.Append( p_ThreadID ); 
					// The posts update has no DeleteFlag filter, so posts that were already marked
					// get a new who and when.
					_sb.Append( ";" );
					string postCntDel = _sb.ToString();

					//
					//Open a connection to the database
					//
					conn = _vdb.GetConnection();
					conn.Open();
					// Every statement from here on shares this transaction, so the thread flag,
					// the post flags and the forum totals commit together.
					vt = conn.BeginTransaction();


					//
					//Get postCnt from ForumPosts
					//
					cmd.Connection = conn;
					cmd.CommandText = postCnt;
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleResult );
					reader.Read();
					// The count is read through ConvertNull rather than with GetInt32.
					int rowsCnt = ConvertNull.ToInt32( reader.GetValue( 0 ) );
					if( reader.IsClosed == false )
					{
						reader.Close();
					}


			
					//
					//	Update ForumThreads
					//
					cmd.CommandText = updThreadCnt;
					cmd.Prepare();
					int rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// A missing or already deleted thread rolls back before any post or forum
					// change is made.
					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false, "Error in MarkWholeForumDelete" );
						break;
					} 

				
					//
					//	Update ForumPosts to delete posts
					//
					cmd.CommandText = postCntDel;
					cmd.Prepare();
					rowsAffected = 0;
					// The number of posts marked is not checked, so a thread with no posts still
					// goes on to the forum update.
					rowsAffected = cmd.ExecuteNonQuery();

					//
					//	Update Forums totals
					//
					ClearSb();
					// ConcurrencyID is read here so that the forum update below only applies to
					// the row as it was read.
					_sb.Append( "SELECT ThreadTot, PostTot, ConcurrencyID, LastThreadID " );
					_sb.Append( "FROM Forums " );
					_sb.Append( "WHERE ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( ";" );
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleRow );
					reader.Read();
					int threadTot = reader.GetInt32( 0 );
					int postTot = reader.GetInt32( 1 );
					int forumConcurrenyID = reader.GetInt32( 2 );
					// LastThreadID is read through ConvertNull instead of GetInt32, unlike the
					// three columns before it.
					int forumLastThreadID = ConvertNull.ToInt32( reader.GetValue( 3 ) );
					if( reader.IsClosed == false )
					{
						reader.Close();
					}
					ClearSb();
					_sb.Append( "UPDATE FORUMS SET  " );
					_sb.Append( "ThreadTot = " );
					// ThreadTot drops by one but never goes below zero. A stored 0 stays 0.
					int newThreadTot = threadTot - 1;
					if( newThreadTot < 0 ) 
					{
						newThreadTot = 0;
					}
					_sb.Append( newThreadTot );
					_sb.Append( ", PostTot = " );
					// With PostTot 20 and rowsCnt 5 the result is 20 - (5 - 1) = 16, and any
					// negative result is clamped to 0.
					int newPostTot = postTot - (rowsCnt-1);
					if( newPostTot < 0 ) 
					{
						newPostTot = 0;
					}
					_sb.Append( newPostTot );

					// If the deleted thread is the forum's recorded last thread, its last-post
					// fields are reset to empty strings, NULLs and zero IDs.
					if( p_ThreadID == forumLastThreadID )
					{
						_sb.Append( ", " );
						_sb.Append( "LastPostWhoNm = " );
						_sb.Append( "''" );
						_sb.Append( ", " );
						_sb.Append( "LastPostWhoGuid = " );
						_sb.Append( "NULL" );
						_sb.Append( ", " );
						_sb.Append( "LastPostWhen = " );
						_sb.Append( "NULL" );
						_sb.Append( ", " );
						_sb.Append( "LastPostThreadDesc = " );
						_sb.Append( "''" );
						_sb.Append( ", " );
						_sb.Append( "LastThreadID = " );
						_sb.Append( "0" );
						_sb.Append( ", " );
						_sb.Append( "LastPostID = " );
						_sb.Append( "0" );
					}

					_sb.Append( " WHERE ForumID = " );
					_sb.Append( p_ForumID );
					// The update must match the ConcurrencyID read above; if no row matches,
					// everything, including the thread and post flags, is rolled back.
					_sb.Append( " AND ConcurrencyID = " );
					_sb.Append( forumConcurrenyID );
					_sb.Append( ";" );
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();

					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false, "Error in MarkWholeForumDelete" );
						break;
					} 
					vt.Commit();
					ar = new ActionReturn( true );
				}
				catch( Exception ex )
				{
					if( vt != null ) vt.Rollback();
					ar = new ActionReturn( false, ex );
				}
			} while( false );	
			}
			finally
			{
			if( reader != null )
			{
				if( reader.IsClosed == false )
				{
					reader.Close();
				}
				reader.Dispose();
				reader = null;
			}
			if( cmd != null )
			{
				if( cmd.Connection != null )
				{
					if( cmd.Connection.State == System.Data.ConnectionState.Open )
					{
						cmd.Connection.Close();
					}
				}
				cmd.Dispose();
				cmd = null;
			}

			if( vt != null )
			{
				vt.Dispose();
				vt = null;
			}
			
			if( conn != null )
			{						
				if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
				conn.Dispose();
				conn = null;
			}
			}
			// A result is only created here if no path above assigned one.
			if( ar == null ) ar = new ActionReturn( true );
			return ar;
		}


		/// <summary>
		/// GetMarkedDelete - get all threads marked for delete for team.
		/// </summary> 
		public ActionReturn GetMarkedDelete( int p_TeamID, out DataTable p_dt )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			DataSet ds = new DataSet();
			do 
			{
                try {
					ClearSb();
					// The join adds the forum name to each thread row.
					_sb.Append( "SELECT ForumThreads.*, Forums.ForumNm " );
					_sb.Append( "FROM ForumThreads "  );
					_sb.Append( "INNER JOIN Forums ON ForumThreads.ForumID = Forums.ForumID ");
					_sb.Append( "WHERE " );
					_sb.Append( "ForumThreads.TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					// Only threads already marked deleted in forums that are not themselves
					// deleted are returned, ordered by SortIdx.
					_sb.Append( "ForumThreads.DeleteFlag = True" );
					_sb.Append( " AND " );
					_sb.Append( "Forums.DeleteFlag = False" );
					_sb.Append( " Order By ForumThreads.SortIdx;" );

					ar = _vdb.DatasetSelect( _sb.ToString(), "ForumThreads", ref ds );
				    if( !ar.Action )
				    {
					    p_dt = new DataTable();
					    break;
				    }
				    p_dt = ds.Tables["ForumThreads"];
				    ar = new ActionReturn( true );						
				    } // Outer Try
		            catch( Exception ex ) 
		            {
			            p_dt = new DataTable();
			            ar = new ActionReturn( false, ex );
		            }
				} while( false );
			    return ar;
		}


		/// <summary>
		/// DeleteAll - Actually delete the threads and all there posts.
		/// </summary> 
		public ActionReturn DeleteAll( int p_TeamID, int p_ThreadID )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			VistaDBTransaction vt = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader reader = null;
			try
			{
			do 
			{
				try 
				{
					cmd = new VistaDBCommand();
					//
					//Delete from ForumThreads
					//
					ClearSb();
					_sb.Append( "DELETE FROM ForumThreads WHERE ThreadID = " ); 
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " ); 
					_sb.Append( p_TeamID );
					_sb.Append( " AND " ); 
					// Only a thread that is already marked deleted and belongs to the given team
					// can be removed here.
					_sb.Append( "DeleteFlag = True" ); 
					string postCntDelThrd = _sb.ToString();



					//
					//Delete from ForumPosts
					//
					ClearSb();
					_sb.Append( "DELETE FROM ForumPosts WHERE ThreadID = " );
					_sb.Append( p_ThreadID ); 
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID ); 
					_sb.Append( " AND " );
					// Only the marked posts of that thread and team are removed.
					_sb.Append( "DeleteFlag = True" ); 
					string postCntDelPost = _sb.ToString();


					//
					//Open a connection to the database
					//
					conn = _vdb.GetConnection();
					conn.Open();
					vt = conn.BeginTransaction();
					cmd.Connection = conn;


					//
					//	Delete the thread
					//
					cmd.CommandText = postCntDelThrd;
					cmd.Prepare();
					int rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// If the thread row is not removed, the rollback leaves the posts untouched
					// too.
					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false, "Error in DeleteAll" );
						break;
					} 

				
					//
					//	Delete the posts
					//
					cmd.CommandText = postCntDelPost;
					cmd.Prepare();
					rowsAffected = 0;
					// The post count is not checked; a thread with no posts still commits.
					rowsAffected = cmd.ExecuteNonQuery();
					// Forum totals are not changed here, since MarkWholeThreadDelete already
					// reduced them when the thread was marked.
					vt.Commit();
					ar = new ActionReturn( true );
				}
				catch( Exception ex )
				{
					if( vt != null ) vt.Rollback();
					ar = new ActionReturn( false, ex );
				}
			} while( false );	
			}
			finally
			{
			if( reader != null )
			{
				if( reader.IsClosed == false )
				{
					reader.Close();
				}
				reader.Dispose();
				reader = null;
			}
			if( cmd != null )
			{
				if( cmd.Connection != null )
				{
					if( cmd.Connection.State == System.Data.ConnectionState.Open )
					{
						cmd.Connection.Close();
					}
				}
				cmd.Dispose();
				cmd = null;
			}

			if( vt != null )
			{
				vt.Dispose();
				vt = null;
			}
			
			if( conn != null )
			{						
				if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
				conn.Dispose();
				conn = null;
			}
			}
			return ar;
		}


		/// <summary>
		/// RecoverMarked - This method will recover a marked thread from delete state. 
		/// </summary> 
		public ActionReturn RecoverMarkedThreadFromDelete( int p_TeamID, int p_ThreadID )
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			VistaDBTransaction vt = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			VistaDBDataReader reader = null;
			try
			{
			do 
			{
				try 
				{
					cmd = new VistaDBCommand();
					//
					//Mark ForumThreads as not deleted
					//
					ClearSb();
					// Clears the delete flag and the who and when marks, but only on a thread that
					// is currently marked and belongs to the given team.
					_sb.Append( "UPDATE ForumThreads SET " ); 
					_sb.Append( "DeleteFlag = False, " );
					_sb.Append( "MarkedForDeleteWho = Null, " );
					_sb.Append( "MarkedForDeleteWhen = Null " );
					_sb.Append( "WHERE ThreadID = " );
					_sb.Append( p_ThreadID ); 
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					_sb.Append( "DeleteFlag = True" );
					_sb.Append( ";" );
					string updThrdCmndDel = _sb.ToString();



					//
					//Mark ForumPosts as not deleted
					//
					ClearSb();
					_sb.Append( "UPDATE ForumPosts SET " ); 
					_sb.Append( "DeleteFlag = False, " );
					_sb.Append( "MarkedForDeleteWho = Null, " );
					_sb.Append( "MarkedForDeleteWhen = Null " );
					_sb.Append( "WHERE ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " );
					_sb.Append( "TeamID = " );
					_sb.Append( p_TeamID );
					_sb.Append( " AND " );
					_sb.Append( "DeleteFlag = True" );
					_sb.Append( ";" );
					// Both recovery statements are built before the connection opens, so _sb is
					// free for the queries that follow.
					string updPstCmndDel = _sb.ToString();


					//
					//Open a connection to the database
					//
					conn = _vdb.GetConnection();
					conn.Open();
					vt = conn.BeginTransaction();
					cmd.Connection = conn;


					//
					//Get Post count from ForumPosts table
					//
					ClearSb();
					ClearSb();
					// Counts the thread's posts that are still marked deleted. This filter uses
					// ThreadID only, unlike the recovery update, which also checks TeamID.
					_sb.Append( "SELECT Count(*) as Cnt FROM ForumPosts " ); 
					_sb.Append( "WHERE ThreadID = " ); 
					_sb.Append( p_ThreadID );
					_sb.Append( " AND " ); 
					_sb.Append( "DeleteFlag = True" ); 
					_sb.Append( ";" );
					string postCnt = _sb.ToString();

					cmd.CommandText = postCnt;
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleResult );
					reader.Read();
					int rowsCnt = ConvertNull.ToInt32( reader.GetValue( 0 ) );
					if( reader.IsClosed == false )
					{
						reader.Close();
					}

					//
					//	Update Forums
					//
					ClearSb();
					// The forum is found from the thread row itself, since the caller supplies
					// only team and thread.
					_sb.Append( "SELECT ForumID " );
					_sb.Append( "FROM ForumThreads " );
					_sb.Append( "WHERE ThreadID = " );
					_sb.Append( p_ThreadID );
					_sb.Append( ";" );
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleResult );
					reader.Read();
					int forumID = reader.GetInt32( 0 );
					// Closed before the same command runs the Forums select.
					reader.Close();

					ClearSb();
					_sb.Append( "SELECT ThreadTot, PostTot, ConcurrencyID " );
					_sb.Append( "FROM Forums " );
					_sb.Append( "WHERE ForumID = " );
					_sb.Append( forumID );
					_sb.Append( ";" );
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleRow );
					reader.Read();
					int threadTot = reader.GetInt32( 0 );
					int postTot = reader.GetInt32( 1 );
					int forumConcurrenyID = reader.GetInt32( 2 );
					if( reader.IsClosed == false )
					{
						reader.Close();
					}
					ClearSb();
					_sb.Append( "UPDATE FORUMS SET  " );
					_sb.Append( "ThreadTot = " );
					// Recovery adds back one thread to the forum's total.
					_sb.Append( threadTot + 1 );
					_sb.Append( ", PostTot = " );
					// This mirrors the subtraction in MarkWholeThreadDelete. With PostTot 16 and
					// rowsCnt 5 the result is 16 + (5 - 1) = 20, clamped at 0.
					int newPostTot = postTot + (rowsCnt-1);
					if( newPostTot < 0 ) 
					{
						newPostTot = 0;
					}
					_sb.Append( newPostTot );
					_sb.Append( " WHERE ForumID = " );
					_sb.Append( forumID );
					// The forum row must still hold the ConcurrencyID read above, or the whole
					// recovery is rolled back.
					_sb.Append( " AND ConcurrencyID = " );
					_sb.Append( forumConcurrenyID );
					_sb.Append( ";" );

					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					int rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// The forum totals are updated before the thread flag, so a failure at either
					// step undoes both within the transaction.
					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false, "Error in RecoverMarkedThreadFromDelete" );
						break;
					} 


					//
					//	Update ForumThreads
					//
					cmd.CommandText = updThrdCmndDel;
					cmd.Prepare();
					rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// A thread that is not marked, or belongs to another team, rolls back the
					// totals already changed.
					if( rowsAffected < 1 )
					{
						vt.Rollback();
						ar = new ActionReturn( false, "Error in RecoverMarkedThreadFromDelete" );
						break;
					} 

				
					//
					//	Update ForumPosts to recover posts
					//
					cmd.CommandText = updPstCmndDel;
					cmd.Prepare();
					rowsAffected = 0;
					// The number of recovered posts is not checked before committing.
					rowsAffected = cmd.ExecuteNonQuery();
					vt.Commit();
					ar = new ActionReturn( true );
				}
				catch( Exception ex )
				{
					if( vt != null ) vt.Rollback();
					ar = new ActionReturn( false, ex );
				}
			} while( false );	
			}
			finally
			{
			if( reader != null )
			{
				if( reader.IsClosed == false )
				{
					reader.Close();
				}
				reader.Dispose();
				reader = null;
			}
			if( cmd != null )
			{
				if( cmd.Connection != null )
				{
					if( cmd.Connection.State == System.Data.ConnectionState.Open )
					{
						cmd.Connection.Close();
					}
				}
				cmd.Dispose();
				cmd = null;
			}

			if( vt != null )
			{
				vt.Dispose();
				vt = null;
			}
			
			if( conn != null )
			{						
				if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
				conn.Dispose();
				conn = null;
			}
			}
			return ar;
		}

        /// <summary>
		/// DeleteByTeamID - for ForumThreads records of a team from the database 
		/// </summary> 
        public ActionReturn DeleteByTeamID( int p_TeamID )
        {
             //
		    //exception handler should always be declared at the top    	
		    //
		    ActionReturn ar = null;
		    do 
		    {
                try {
			            ClearSb();
			            _sb.Append( "DELETE FROM ForumThreads WHERE TeamID = " );
			            _sb.Append( p_TeamID );
			            int r;
			            // The provider's ActionReturn is returned as is, and the removed-row count
			            // r is not used, so zero matches still succeed.
			            ar = _vdb.ExecuteNonQuery( _sb.ToString(), out r );
		            } // Outer Try
		            catch( Exception ex ) 
		            {
			            ar = new ActionReturn( false, ex );
		            }

		    } while(false);
		    return ar;
    	}
	
		/// <summary>
		/// FixLastPost - fix LastPost info for forum.
		/// </summary> 
		public ActionReturn FixLastPost( int p_ForumID ) 
		{
			//
			//exception handler should always be declared at the top    	
			//
			ActionReturn ar = null;
			VistaDBDataReader reader = null;
			VistaDBConnection conn = null;
			VistaDBCommand cmd = null;
			try
			{
			do 
			{
				try 
				{
					ClearSb();
					// TOP 1 with ORDER BY CreateWhen DESC picks the newest live thread in the
					// forum. The forum's last-post fields are then copied from that thread's own
					// last-post columns.
					_sb.Append( "SELECT TOP 1 " );
					_sb.Append( "LastPostWhoNm, " );
					_sb.Append( "LastPostWhoGuid, " );
					_sb.Append( "LastPostWhen, " );
					_sb.Append( "ThreadDesc, " );
					_sb.Append( "LastPostID, " );
					_sb.Append( "ThreadID " );
					_sb.Append( "FROM ForumThreads " );
					_sb.Append( "WHERE ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( " AND DeleteFlag = False " );
					_sb.Append( "ORDER BY CreateWhen DESC;" );
					
					//
					//Open a connection to the database
					//
					conn = _vdb.GetConnection();
					// No transaction is used here: the select and the update run as separate
					// statements on one connection.
					cmd = new VistaDBCommand();
					conn.Open();
					cmd.Connection = conn;

					//
					//			Update Forums
					//
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					reader = cmd.ExecuteReader( CommandBehavior.SingleRow );
					reader.Read();
					
					// HasRows tells whether a live thread was found. If none was, every value
					// below comes from DBNull.Value through ConvertNull, and the results are
					// written to the forum.
					bool hasRow = reader.HasRows;
					string lastPostWhoNm = ConvertNull.ToString( hasRow ? reader.GetValue( 0 ) : DBNull.Value );
					string lastPostWhoGuid = ConvertNull.ToString( hasRow ? reader.GetValue( 1 ) : DBNull.Value );
					DateTime lastPostWhen = ConvertNull.ToDateTime( hasRow ? reader.GetValue( 2 ) : DBNull.Value );
					string lastPostThreadDesc = ConvertNull.ToString( hasRow ? reader.GetValue( 3 ) : DBNull.Value );
					int lastPostID = ConvertNull.ToInt32( hasRow ? reader.GetValue( 4 ) : DBNull.Value );
					int lastThreadID = ConvertNull.ToInt32( hasRow ? reader.GetValue( 5 ) : DBNull.Value );

					if( reader.IsClosed == false )
					{
						reader.Close();
					}

					// The builder is cleared only after all six values have been copied out of the
					// reader.
					ClearSb();
					
					_sb.Append( "UPDATE Forums SET " );
					_sb.Append( "LastPostWhoNm = " );
					_sb.Append( SqlPrep.Str( lastPostWhoNm ) );
					_sb.Append( ", LastPostWhoGuid = " );
					_sb.Append( SqlPrep.Str( lastPostWhoGuid ) );
					_sb.Append( ", LastPostWhen = " );
					_sb.Append( SqlPrep.DateTime( lastPostWhen ) );
					_sb.Append( ", LastPostThreadDesc = " );
					_sb.Append( SqlPrep.Str( lastPostThreadDesc ) );
					_sb.Append( ", LastPostID = " ); 
					_sb.Append( lastPostID );
					_sb.Append( ", LastThreadID = " ); 
					_sb.Append( lastThreadID );
					// The forum update has no ConcurrencyID condition, and its affected-row count
					// is not checked.
					_sb.Append( " WHERE ForumID = " );
					_sb.Append( p_ForumID );
					_sb.Append( ";" );
					
					cmd.CommandText = _sb.ToString();
					cmd.Prepare();
					int rowsAffected = 0;
					rowsAffected = cmd.ExecuteNonQuery();
					// Success is reported whenever no exception occurred, even if no forum row
					// matched.
					ar = new ActionReturn( true );
					} 
					catch( Exception ex )
					{
						ar = new ActionReturn( false, ex );
					}
				} while( false );	
			}
			finally
			{
				// Cleanup covers the reader, the command's connection, and the connection itself;
				// this method has no transaction to dispose.
				if( reader != null )
				{
					if( reader.IsClosed == false )
					{
						reader.Close();
					}
					reader.Dispose();
					reader = null;
				}
				if( cmd != null )
				{
					if( cmd.Connection != null )
					{
						if( cmd.Connection.State == System.Data.ConnectionState.Open )
						{
							cmd.Connection.Close();
						}
					}
					cmd.Dispose();
					cmd = null;
				}
			
				if( conn != null )
				{						
					if ( conn.State != System.Data.ConnectionState.Closed ) conn.Close();
					conn.Dispose();
					conn = null;
				}
			}
				return ar;
		}

		

	}
}
