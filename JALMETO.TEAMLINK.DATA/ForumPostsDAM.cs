using System;
using System.Web;
using System.Data;
using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    ///   The ForumPostsDAM object is designed to handle database transactions for the ForumPosts table.
    /// </summary>
    public class ForumPostsDAM : baseDAM
    {
        private bool disposed = false;

        /// <returns> New ForumPostsDAM Instance. </returns>
        /// <summary>
        ///   The ForumPostsDAM constructor is responsible for calling the parent AbstractDAM's constructor which will setup the Instance of the VistaDB Object.
        /// </summary>
        public ForumPostsDAM() : base()
        {
            disposed = false;
            this.initDAM();
        }

        /// <param name="disposing">
        ///   Boolean value determining if object is being disposed in or not in finalizer.
        /// </param>
        /// <exception cref="">
        ///   Any exceptions occurring during execution of this method will not be caught.
        /// </exception>
        /// <summary>
        ///   The Dispose method must be called when you are finished using the object.  This will help to release unmanaged memory resources which will not be automatically removed during garbage collection.  Failure to call Dispose will result in memory leaks or deadlocks.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Dispose object
            try
            {
                // The disposed flag makes repeated calls to Dispose do nothing after the first.
                if(!this.disposed)
                {
                    // Member objects are released only when called from Dispose. On the finalizer
                    // path (disposing false) they may already have been finalized and are left
                    // alone.
                    if(disposing)
                    {
                        if(_vdb != null)
                        {
                            _vdb.Dispose();
                            _vdb = null;
                        }
						_UserGuid = String.Empty;
						_ue = null;
						_sb = null;
                    } //end if(disposing)
                }
                // The object is marked disposed on both paths, so a later Dispose after
                // finalization does nothing.
                this.disposed = true;
            }
            finally
            {
            }
        }

        /// <returns>
        ///   Returns void.
        /// </returns>
        /// <exception cref="">
        ///   Any exceptions occurring during execution of this method will not be caught.
        /// </exception>
        /// <summary>
        ///   The Dispose method frees the unmanaged objects created by the object.
        /// </summary>
        public void Dispose()
        {
            // Dispose of managed and unmanaged objects
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer passes false, so it never touches the member objects.
        /// </summary>
        ~ForumPostsDAM()
        {
            // Dispose of unmanaged objects
            Dispose(false);
        }

        /// <param name="p_PostID">Primary Key.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The Delete method handles the deletion of a database row from the ForumPosts table.
        /// </summary>
        public ActionReturn Delete(int p_PostID)
        {
            // Setup Default Return Value
            ActionReturn ar;
            try
            {
                // Build SQL
                base.ClearSb();
                // This removes the row outright and changes no forum or thread totals.
                // MarkPostDelete and DeleteAll are the paths that go with soft deletion.
                _sb.Append("DELETE FROM ForumPosts WHERE ");
                _sb.Append("PostID = ");
                _sb.Append(p_PostID);
                // Delete Data
                int rowsAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowsAffected);
                // Check Return Code
                if (ar.Action == false)
                    return ar;

                // Set Default Return
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            // Return Value
            return ar;
        }

        /// <param name="p_TeamID">Required - Foreign Key to Teams table.  The id of the team this forum is assigned to.</param>
        /// <param name="p_ForumID">Required - Foreign Key to Forums table.  The id of the forum this post is assigned to.</param>
        /// <param name="p_ThreadID">Required - Foreign Key to ForumThreads table.  The id of the thread topic that this post belongs to.</param>
        /// <param name="p_SortIdx">Required - Sort order 1 = the first post that started topic.  2+ are sort order replies.</param>
        /// <param name="p_MsgHTML">Required - The forum post.</param>
        /// <param name="p_MsgText">Required - The forum post with the HTML removed.</param>
        /// <param name="p_DeleteFlag">Required - Delete Flag does not actually delete the record from the database, but will remove it from view.  First, the Delete Flag is set to true by someone with moderator privileges on the team, then a Team Admin has the ability to actually delete the record without the ability to recover lost data.</param>
        /// <param name="p_MarkedForDeleteWho">Optional - The user guid who set the Delete Flag True.  String Max Length: 50.</param>
        /// <param name="p_MarkedForDeleteWhen">Optional - The datetime of when the Delete Flag was set.</param>
        /// <param name="p_CreateNm">Required - Forum Post Creator Name.  This is to prevent extra database lookups when displaying forum posts and makes the posts indelible to removed users.  String Max Length: 50.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The Insert method handles the insertion of a row into the ForumPosts table.  The creator and creation time are taken from the current user and the current UTC time, and the ConcurrencyID starts at 1.
        /// </summary>
        public ActionReturn Insert(int p_TeamID, int p_ForumID, int p_ThreadID, int p_SortIdx, string p_MsgHTML, string p_MsgText, bool p_DeleteFlag, string p_MarkedForDeleteWho, DateTime p_MarkedForDeleteWhen, string p_CreateNm)
        {
            // Setup Default Return Values
            ActionReturn ar = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                // Create Insert SQL
                string sql = String.Empty;
                // Create Database Objects
                cmd = new VistaDBCommand();

                // INSERT
                base.ClearSb();
                _sb.Append("INSERT INTO ForumPosts (");
				_sb.Append("TeamID, ");
				_sb.Append("ForumID, ");
				_sb.Append("ThreadID, ");
				_sb.Append("SortIdx, ");
				_sb.Append("MsgHTML, ");
				_sb.Append("MsgText, ");
				_sb.Append("DeleteFlag, ");
				_sb.Append("MarkedForDeleteWho, ");
				_sb.Append("MarkedForDeleteWhen, ");
				_sb.Append("CreateNm, ");
				_sb.Append("CreateWho, ");
				_sb.Append("CreateWhen, ");
				_sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
				_sb.Append(p_TeamID);
				_sb.Append(", ");
				_sb.Append(p_ForumID);
				_sb.Append(", ");
				_sb.Append(p_ThreadID);
				_sb.Append(", ");
				_sb.Append(p_SortIdx);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_MsgHTML));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_MsgText));
				_sb.Append(", ");
				// The bool is appended as True or False, matching the literals used in the
				// DeleteFlag filters.
				_sb.Append(p_DeleteFlag);
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
				_sb.Append(", ");
				_sb.Append(SqlPrep.Str(p_CreateNm));
				_sb.Append(", ");
				// CreateWho and CreateWhen come from the current user and UTC time, not from the
				// caller.
				_sb.Append(SqlPrep.Str(_UserGuid));
				_sb.Append(", ");
				_sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
				// Every new row starts with ConcurrencyID 1. The first Update or UpdatePost must
				// pass 1 and leaves 2.
				_sb.Append(", 1);");
                sql = _sb.ToString();

                conn = _vdb.GetConnection();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.Prepare();

                // Insert Record
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();

                // Set New Value
                if (rowsAffected == 1)
					ar = new ActionReturn(true);
                else
                    ar = new ActionReturn(false);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // The command is disposed before the connection, and the connection is closed only
                // if it is not already closed.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                }
            }
            // Return default value
            return ar;
        }

        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <param name="p_TeamID">Required - Foreign Key to Teams table.  The id of the team this forum is assigned to.</param>
        /// <param name="p_ForumID">Required - Foreign Key to Forums table.  The id of the forum this post is assigned to.</param>
        /// <param name="p_ThreadID">Required - Foreign Key to ForumThreads table.  The id of the thread topic that this post belongs to.</param>
        /// <param name="p_SortIdx">Required - Sort order 1 = the first post that started topic.  2+ are sort order replies.</param>
        /// <param name="p_MsgHTML">Required - The forum post.</param>
        /// <param name="p_MsgText">Required - The forum post with the HTML removed.</param>
        /// <param name="p_DeleteFlag">Required - Delete Flag does not actually delete the record from the database, but will remove it from view.  First, the Delete Flag is set to true by someone with moderator privileges on the team, then a Team Admin has the ability to actually delete the record without the ability to recover lost data.</param>
        /// <param name="p_MarkedForDeleteWho">Optional - The user guid who set the Delete Flag True.  String Max Length: 50.</param>
        /// <param name="p_MarkedForDeleteWhen">Optional - The datetime of when the Delete Flag was set.</param>
        /// <param name="p_CreateNm">Required - Forum Post Creator Name.  This is to prevent extra database lookups when displaying forum posts and makes the posts indelible to removed users.  String Max Length: 50.</param>
        /// <param name="p_ConcurrencyID">Required - Update Counter used for Optimistic Concurrency.  When retreiving records, save the ConcurrencyID in cache or in a hidden form variable.  When updating the record, fail if the ConcurrencyID in the database does not equal the version previously selected (before update).  Update by incrementing the old value by 1.  For example, Update Error if 'Select ConcurrencyID = Update!ConcurrencyID' else 'Update....Set ConcurrencyID = Update!ConcurrencyID+1'.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The Update method handles the update of all fields in the ForumPosts table based on the Primary Key.
        /// </summary>
        public ActionReturn Update(int p_PostID, int p_TeamID, int p_ForumID, int p_ThreadID, int p_SortIdx, string p_MsgHTML, string p_MsgText, bool p_DeleteFlag, string p_MarkedForDeleteWho, DateTime p_MarkedForDeleteWhen, string p_CreateNm, int p_ConcurrencyID)
        {
            // Setup Default Return
            ActionReturn ar;
            try
            {
                // Build SQL
                base.ClearSb();
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(", ");
                _sb.Append("ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(", ");
                _sb.Append("ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(", ");
                _sb.Append("SortIdx = ");
                _sb.Append(p_SortIdx);
                _sb.Append(", ");
                _sb.Append("MsgHTML = ");
                _sb.Append(SqlPrep.Str(p_MsgHTML));
                _sb.Append(", ");
                _sb.Append("MsgText = ");
                _sb.Append(SqlPrep.Str(p_MsgText));
                _sb.Append(", ");
                _sb.Append("DeleteFlag = ");
                // Appending a bool writes True or False, the same literals the other statements
                // use for DeleteFlag.
                _sb.Append(p_DeleteFlag);
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(p_MarkedForDeleteWho));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(p_MarkedForDeleteWhen));
                _sb.Append(", ");
                _sb.Append("CreateNm = ");
                _sb.Append(SqlPrep.Str(p_CreateNm));
                // LastChangedWho and LastChangedWhen are always taken from the current user and
                // UTC time, not from parameters.
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // The row is changed only if its stored ConcurrencyID still equals
                // p_ConcurrencyID, and the stored value then becomes p_ConcurrencyID + 1. With 3
                // passed in, a row holding 3 is updated to 4.
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);
                // Update Data
                int rowsAffected = 0;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowsAffected);
                // Check Return Code
                if (ar.Action == false)
                    return ar;
                if (rowsAffected != 1)
                    return new ActionReturn(false, "Error: No Records Updated. [ForumPostsDAM.Update].");

                // Set Default Return
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            // Return Value
            return ar;
        }

        /// <param name="p_dt">Returns a DataTable with all records from ForumPosts table.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The GetAll method is designed to return all fields in the database row.
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            // Default Return Objects
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                string sql = "SELECT * FROM ForumPosts;";
                ar = _vdb.DatasetSelect(sql, "ForumPosts", ref ds);
                if (ar.Action == false)
                {
                    // On any failure p_dt is an empty DataTable rather than null, so callers can
                    // read Rows without a null check.
                    p_dt = new DataTable();
                    return ar;
                }
                // Set Return Value
                p_dt = ds.Tables["ForumPosts"];
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <param name="p_dt">Returns a DataTable with all records from ForumPosts table based by Primary Key.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The GetByID method is designed to return all fields in the database row based on the Primary Key.
        /// </summary>
        public ActionReturn GetByID(int p_PostID, out DataTable p_dt)
        {
            // Default Return Objects
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                string sql = "SELECT * FROM ForumPosts WHERE PostID = " + p_PostID + ";";
                ar = _vdb.DatasetSelect(sql, "ForumPosts", ref ds);
                if (ar.Action == false)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                // Set Return Value
                p_dt = ds.Tables["ForumPosts"];
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <param name="p_Status">Boolean value determined based on result, true if the PostID exists in the database or false if not.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The ValidateByID method is used to poll the database for the existence of a Primary Key within the table in question.
        /// </summary>
        public ActionReturn ValidateByID(string p_PostID, ref bool p_Status)
        {
            int intPostID;
            try 
			{
                // Convert.ToInt32 returns 0 for a null string, so a null p_PostID checks for
                // PostID 0 instead of failing here.
                intPostID = Convert.ToInt32(p_PostID);
			}
			catch(Exception ex) 
			{
                // A non-numeric value fails with this message, and p_Status keeps whatever the
                // caller passed in.
                return new ActionReturn(false, "Non-Numeric PostID", ex);
			}

            return ValidateByID(intPostID, ref p_Status);
        }
        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <param name="p_Status">Boolean value determined based on result, true if the PostID exists in the database or false if not.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The ValidateByID method is used to poll the database for the existence of a Primary Key within the table in question.
        /// </summary>
        public ActionReturn ValidateByID(int p_PostID, ref bool p_Status)
        {
            // Default Return Objects
            ActionReturn ar;
            VistaDBDataReader vdr = null;

            try
            {
                // count(*) always yields one row, so the loop below runs once and p_Status
                // reflects whether any row had this key.
                string sql = "SELECT count(*) as Num FROM ForumPosts WHERE PostID = " + p_PostID + ";";
                ar = _vdb.SelectDataReader(sql, out vdr);
                // On a failed query p_Status is not reset and keeps the caller's value. It is set
                // to false only after the query succeeds.
                if (ar.Action == false)
                {
                    return ar;
                }
                // Set Default
                p_Status = false;
                // Check Result
                while (vdr.Read())
                {
                    // Num is 0 or 1 for a primary key. Any positive count is treated as found.
                    if (Convert.ToInt32(vdr["Num"].ToString()) > 0)
                        p_Status = true;
                }
                vdr.Close();
			
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
                }
            }
            return ar;
        }

        /// <param name="p_ThreadID">Required - Foreign Key to ForumThreads table.  The id of the thread topic that this post belongs to.</param>
        /// <param name="p_dt">Returns a DataTable with all records from ForumPosts.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The GetByThreadID method is used to return all records from the ForumPosts table for the thread topic that this post belongs to.
        /// </summary>
        public ActionReturn GetByThreadID(int p_ThreadID, int p_TeamID, bool p_DeleteFlag, out DataTable p_dt)
        {
            // Default Return Objects
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                // Build SQL
                base.ClearSb();
                // Only live posts are returned, ordered by SortIdx so the post that started the
                // thread comes first.
                _sb.Append("SELECT * FROM ForumPosts WHERE ");
                _sb.Append("ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = ");
                _sb.Append("False");
                _sb.Append(" Order By SortIdx");
                _sb.Append(";");
                // Select From Database
                ar = _vdb.DatasetSelect(_sb.ToString(), "ForumPosts", ref ds);
                // Check Return Code
                if (ar.Action == false)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                // Set Return Value
                p_dt = ds.Tables["ForumPosts"];
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <param name="p_PostID">Returns the id of the newly inserted post.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The ForumPostInsert method adds a post to the end of a thread and, in one transaction, updates the post total and last post details of the forum and the reply total and last post details of the thread.
        /// </summary>
        public ActionReturn ForumPostInsert(int p_TeamID, int p_ForumID, int p_ThreadID, string p_MsgHTML, string p_MsgText, out int p_PostID)
        {
            // Default Return Objects
            DataTable dt = new DataTable();
            UserDetailsDAM udb = new UserDetailsDAM();
            string strUserName = String.Empty;
            p_PostID = 0;

            // Default Return Objects
            ActionReturn ar = null;
            VistaDBTransaction tran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader vdr = null;

            try
            {
                // Create Database Objects
                cmd = new VistaDBCommand();

                // Get creator user name
                ar = udb.GetByID(_UserID, out dt);
                // This failure happens before any connection or transaction exists, so there is
                // nothing to roll back.
                if (ar.Action == false)
                {
                    // Failsafe return
                    return ar;
                }
                if (dt.Rows.Count > 0)
                {
                    // The creator name is copied into the post and into the forum and thread
                    // last-post fields. If the user row is not found it stays empty.
                    strUserName = Clean.SQL(Db.getString(dt, 0, "FirstNm") + " " + Db.getString(dt, 0, "LastNm"));
                }

                // Get Next Sort Order
                base.ClearSb();
                // Only posts with the same team, forum and thread count toward the next sort
                // index, and deleted ones are skipped by the DeleteFlag filter.
                _sb.Append("SELECT MAX(SortIdx) as MaxSortIdx FROM ForumPosts WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(" AND DeleteFlag = ");
                _sb.Append("False");
                _sb.Append(";");

                int maxSortIdx;
                string sqlSortOrder = _sb.ToString();
                conn = _vdb.GetConnection();
                conn.Open();
                // The transaction starts before the sort index is read, so that read, the insert,
                // the identity read and both counter updates commit or roll back as one unit.
                tran = conn.BeginTransaction();
                cmd.Connection = conn;
                cmd.CommandText = sqlSortOrder;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                vdr.Read();
                // The new post goes after the highest sort index among live posts. With live posts
                // at 1, 2 and 3 it gets 4. Flagged posts are left out, so if post 3 is flagged the
                // new post also gets 3.
                maxSortIdx = vdr.GetInt32(0) + 1;
                // Each reader is closed before cmd is reused, so the next statement can run on the
                // same connection.
                if(!vdr.IsClosed)
                {
                    vdr.Close();
                }

                // Assign parameters
                base.ClearSb();
                cmd.Parameters.Add("@TeamID", VistaDBType.Int);
                cmd.Parameters.Add("@ForumID", VistaDBType.Int);
                cmd.Parameters.Add("@ThreadID", VistaDBType.Int);
                cmd.Parameters.Add("@SortIdx", VistaDBType.Int);
                cmd.Parameters.Add("@DeleteFlag", VistaDBType.Bit);
                // MsgHTML is sent through an Image-typed parameter, unlike MsgText, which is
                // NVarChar. Reads of MsgHTML therefore get back the stored bytes.
                cmd.Parameters.Add("@MsgHTML", VistaDBType.Image);
                cmd.Parameters.Add("@MsgText", VistaDBType.NVarChar);
                cmd.Parameters.Add("@CreateNm", VistaDBType.NChar);
                cmd.Parameters.Add("@CreateWho", VistaDBType.NVarChar);
                cmd.Parameters["@TeamID"].Value = p_TeamID;
                cmd.Parameters["@ForumID"].Value = p_ForumID;
                cmd.Parameters["@ThreadID"].Value = p_ThreadID;
                cmd.Parameters["@SortIdx"].Value = maxSortIdx;
                cmd.Parameters["@DeleteFlag"].Value = false;
                cmd.Parameters["@MsgHTML"].Value = _ue.GetBytes(p_MsgHTML);
                cmd.Parameters["@MsgText"].Value = p_MsgText;
                cmd.Parameters["@CreateNm"].Value = strUserName;
                cmd.Parameters["@CreateWho"].Value = _UserGuid;

                // Insert new record
                _sb.Append("INSERT INTO ForumPosts (");
                _sb.Append("TeamID, ");
                _sb.Append("ForumID, ");
                _sb.Append("ThreadID, ");
                _sb.Append("SortIdx, ");
                _sb.Append("DeleteFlag, ");
                _sb.Append("MsgHTML, ");
                _sb.Append("MsgText, ");
                _sb.Append("CreateNm, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(@TeamID, ");
                _sb.Append("@ForumID, ");
                _sb.Append("@ThreadID, ");
                _sb.Append("@SortIdx, ");
                _sb.Append("@DeleteFlag, ");
                _sb.Append("@MsgHTML, ");
                _sb.Append("@MsgText, ");
                _sb.Append("@CreateNm, ");
                _sb.Append("@CreateWho, ");
                _sb.Append("'");
                // CreateWhen is written as a quoted literal from the current UTC time, and
                // ConcurrencyID starts at 1 for every new post.
                _sb.Append(DateTime.UtcNow.ToString());
                _sb.Append("', 1);");

                cmd.CommandText = _sb.ToString();
                cmd.Prepare();

                // Insert Record
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // The insert's parameters are cleared here because cmd is reused for the remaining
                // statements, which are built as plain text and must not carry @TeamID and the
                // others with them.
                cmd.Parameters.Clear();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in ForumPostInsert");
                }

                // Get newly inserted PostID
                int intPostID; 

                // Get New PostID
                cmd.CommandText = "SELECT @@Identity FROM ForumPosts";
                cmd.Prepare();
                // The identity is read on the same connection and inside the same transaction,
                // straight after the insert, so it names the row just added.
                vdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                vdr.Read();
                intPostID = vdr.GetInt32(0);
                // p_PostID is set here, before the counter updates. If a later step rolls back,
                // the insert is undone but p_PostID keeps this value, so callers should check
                // ar.Action before using it.
                p_PostID = intPostID;
                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }		

                // Count Post Total In Forum
                cmd.CommandText = "SELECT PostTot, ConcurrencyID FROM Forums WHERE ForumID = " + p_ForumID;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                // The forum total is read inside the transaction and written back plus one. A
                // PostTot of 10 becomes 11.
                int intPostCount = vdr.GetInt32(0) + 1;
                int ConcurrencyID = vdr.GetInt32(1);
                if(!vdr.IsClosed)
                {
                    vdr.Close();
                }

                // Get Post Thread Description
                cmd.CommandText = "SELECT ThreadDesc FROM ForumThreads WHERE ThreadID = " + p_ThreadID;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                vdr.Read();
                string strThreadDesc = Clean.SQL(vdr.GetString(0));
                if(!vdr.IsClosed)
                {
                    vdr.Close();
                }

                // Update Forum
                base.ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("PostTot = ");
                _sb.Append(intPostCount);
                _sb.Append(", ");
                _sb.Append("LastPostWhoNm = ");
                _sb.Append(SqlPrep.Str(strUserName));
                _sb.Append(", ");
                _sb.Append("LastPostWhoGuid = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("LastPostWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ");
                _sb.Append("LastPostThreadDesc = ");
                _sb.Append(SqlPrep.Str(strThreadDesc));
                _sb.Append(", ");
                _sb.Append("LastPostID = ");
                _sb.Append(intPostID);
                _sb.Append(", ");
                _sb.Append("LastThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(", ");
                _sb.Append("LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("LastChangedwhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ");
                _sb.Append("ConcurrencyID = ");
                // Bumping ConcurrencyID makes any caller still holding the old value fail its next
                // conditional update of this forum. A value of 4 becomes 5.
                _sb.Append(ConcurrencyID + 1);
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND TeamID = ");
                _sb.Append(p_TeamID);
                // The forum must belong to p_TeamID and not be flagged deleted. Otherwise no row
                // changes and the rollback below also undoes the post insert.
                _sb.Append(" AND DeleteFlag = False");
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();

                // Update Count Of Posts In Forum
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in ForumPostInsert");
                }

                // Count Replies In Thread
                cmd.CommandText = "SELECT ReplyTot, ConcurrencyID FROM ForumThreads WHERE ThreadID = " + p_ThreadID;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                // The thread's reply total goes up by one. A ReplyTot of 7 becomes 8.
                int intReplyTotal = vdr.GetInt32(0) + 1;
                ConcurrencyID = vdr.GetInt32(1);
                if(!vdr.IsClosed)
                {
                    vdr.Close();
                }

                // Update ForumThreads Set ReplyTot, LastPostWhoGuid, LastPostWhoNm, LastPostID, LastPostWhen Where ThreadID
                base.ClearSb();
                _sb.Append("UPDATE ForumThreads SET ");
                _sb.Append("ReplyTot = ");
                _sb.Append(intReplyTotal);
                _sb.Append(", ");
                _sb.Append("LastPostWhoNm = ");
                _sb.Append(SqlPrep.Str(strUserName));
                _sb.Append(", ");
                _sb.Append("LastPostWhoGuid = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("LastPostWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ");
                _sb.Append("LastPostID = ");
                _sb.Append(intPostID);
                _sb.Append(", ");
                _sb.Append("LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("LastChangedwhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ");
                _sb.Append("ConcurrencyID = ");
                // As with the forum, the thread's ConcurrencyID is bumped so stale copies held
                // elsewhere fail their conditional updates.
                _sb.Append(ConcurrencyID+1);
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ThreadID = ");
                _sb.Append(p_ThreadID);
                // The thread must match forum, team and thread and not be flagged deleted. A miss
                // rolls back the post insert and the forum update too.
                _sb.Append(" AND DeleteFlag = False");
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();

                // Update Count Of Replies In Thread
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in ForumPostInsert");
                }

                // Commit database
                tran.Commit();

                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // rollback all database changes on error
                if (tran != null)
                    tran.Rollback();
                // Catch error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                // Cleanup order is reader, command, transaction, then connection. Every object is
                // checked for null because an early failure can leave any of them unset.
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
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
                // The transaction is disposed whether it was committed, rolled back in a failure
                // branch, or rolled back in the catch.
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                    conn = null;                    
                }
            }

            // Return Success
            return ar;
        }

        /// <param name="p_dt">Returns a DataTable with the matching record from ForumPosts.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The GetByID method returns the post with the given id that belongs to the team and has the given Delete Flag.
        /// </summary>
        public ActionReturn GetByID(int p_TeamID, int p_PostID, bool p_DeleteFlag, out DataTable p_dt)
        {
            // Default Return Objects
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                // Build SQL
                base.ClearSb();
                // A post of another team, or one whose flag differs from p_DeleteFlag, yields an
                // empty table with a success result.
                _sb.Append("SELECT * FROM ForumPosts WHERE ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND DeleteFlag = ");
                _sb.Append(p_DeleteFlag);
                _sb.Append(" AND PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(";");
                // Select From Database
                ar = _vdb.DatasetSelect(_sb.ToString(), "ForumPosts", ref ds);
                // Check Return Code
                if (ar.Action == false)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                // Set Return Value
                p_dt = ds.Tables["ForumPosts"];
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The UpdatePost method updates the text of a post, failing if the ConcurrencyID in the database no longer matches.
        /// </summary>
        public ActionReturn UpdatePost(int p_PostID, string p_MsgHTML, string p_MsgText, int p_ConcurrencyID)
        {
            // Default Return Objects
            ActionReturn ar;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                // Create Database Objects
                cmd = new VistaDBCommand();

                // Build SQL
                base.ClearSb();

                // Assign parameters
                cmd.Parameters.Add("@PostID", VistaDBType.Int);
                cmd.Parameters.Add("@MsgHTML", VistaDBType.Image);
                cmd.Parameters.Add("@MsgText", VistaDBType.NVarChar);
                cmd.Parameters.Add("@ConcurrencyID", VistaDBType.Int);
                // The new ConcurrencyID is passed as its own parameter. With p_ConcurrencyID 6,
                // the row must hold 6 and ends up holding 7.
                cmd.Parameters.Add("@ConcurrencyIDPlusOne", VistaDBType.Int);
                cmd.Parameters.Add("@LastChangedWho", VistaDBType.NVarChar);
                cmd.Parameters["@PostID"].Value = p_PostID;
                cmd.Parameters["@MsgHTML"].Value = _ue.GetBytes(p_MsgHTML);
                cmd.Parameters["@MsgText"].Value = p_MsgText;
                cmd.Parameters["@ConcurrencyID"].Value = p_ConcurrencyID;
                cmd.Parameters["@ConcurrencyIDPlusOne"].Value = p_ConcurrencyID + 1;
                cmd.Parameters["@LastChangedWho"].Value = _UserGuid;

                // Only the message bodies and change tracking are updated. Team, forum, thread,
                // sort index and delete state keep their stored values.
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("MsgHTML = @MsgHTML, ");
                _sb.Append("MsgText = @MsgText, ");
                _sb.Append("LastChangedWho = @LastChangedWho");
                _sb.Append(", LastChangedWhen = '");
                _sb.Append(DateTime.UtcNow.ToString() + "'");
                _sb.Append(", ConcurrencyID = @ConcurrencyIDPlusOne ");
                _sb.Append(" WHERE ");
                _sb.Append("PostID = @PostID ");
                _sb.Append("AND ConcurrencyID = @ConcurrencyID ");

                conn = _vdb.GetConnection();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();

                // Update Record
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // Exactly one row must change. A PostID that does not exist and a ConcurrencyID
                // changed by someone else both end here as failures.
                if (rowsAffected != 1)
                {
                    return ar = new ActionReturn(false, "Error: No Records Updated. [ForumPostsDAM.UpdatePost].");
                }

                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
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
                        conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }

        /// <param name="p_ForumID">Required - Foreign Key to Forums table.  The id of the forum this post is assigned to.</param>
        /// <param name="p_ThreadID">Required - Foreign Key to ForumThreads table.  The id of the thread topic that this post belongs to.</param>
        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The MarkPostDelete method is used to set a posting in a forum as deleted. It also takes care of keeping the Forums table and ForumThreads table up to date with the proper amount of posts and replies.
        /// </summary>
        public ActionReturn MarkPostDelete(int p_ForumID, int p_ThreadID, int p_PostID)
        {
            // Default Return Objects
            ActionReturn ar = null;
            VistaDBTransaction tran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader vdr = null;

            try
            {
                // Create Database Objects
                cmd = new VistaDBCommand();
                        
                // Get Post Total in Forum
                base.ClearSb();
                // LastPostID and LastThreadID are read so the method can tell whether the post
                // being flagged is the one the forum shows as its last post.
                _sb.Append("SELECT PostTot, ConcurrencyID, LastPostID, LastThreadID FROM Forums ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(";");
                string sqlForums = _sb.ToString();

                // Get Reply Total in Thread
                base.ClearSb();
                _sb.Append("SELECT ReplyTot, ConcurrencyID, LastPostID FROM ForumThreads ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(";");
                string sqlForumThreads = _sb.ToString();

                // Mark ForumPosts Record As Deleted.
                base.ClearSb();
                // This is a soft delete. The row stays, and the flag, who and when are recorded so
                // RecoverMarkedPostFromDelete can undo it and DeleteAll can purge it.
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("DeleteFlag = True, ");
                _sb.Append("MarkedForDeleteWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append("MarkedForDeleteWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(" AND ");
                _sb.Append("PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(" AND DeleteFlag = False");
                _sb.Append(";");
                string sqlForumPostDelete = _sb.ToString();

                // Get Connection String
                conn = _vdb.GetConnection();
                // All SQL text above is built before the connection opens, so the transaction is
                // held only while the reads and writes run.
                conn.Open();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;

                // Get Forum's PostTot
                cmd.CommandText = sqlForums;
                // Both totals and ConcurrencyIDs are read before anything is written, so the
                // conditional updates below compare against the values seen at the start of this
                // transaction.
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                int intForumPostTot = ConvertNull.ToInt32(vdr.GetValue(0));
                int intForumConcurrencyID = ConvertNull.ToInt32(vdr.GetValue(1));
				int intLastPostID = ConvertNull.ToInt32(vdr.GetValue(2));
                int intLastThreadID = ConvertNull.ToInt32(vdr.GetValue(3));
                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }
                // Get ForumThreads' ReplyTot
                cmd.CommandText = sqlForumThreads;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                int intForumThreadReplyTot = ConvertNull.ToInt32(vdr.GetValue(0));
                int intForumThreadConcurrencyID = ConvertNull.ToInt32(vdr.GetValue(1));
				int intLastThreadPostID = ConvertNull.ToInt32(vdr.GetValue(2));
                vdr.Close();

                // Mark ForumPosts Record As Deleted.
                cmd.CommandText = sqlForumPostDelete;
                cmd.Prepare();
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // No row changes when the post is not in the given forum and thread. The method
                // then rolls back and leaves both totals untouched.
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in MarkPostDelete");
                }

                // Decrement Forums' PostTot By One 
                base.ClearSb();
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("PostTot = ");
                // The forum total is clamped so it never goes below zero. A PostTot of 0 would
                // give -1 and is stored as 0, and a PostTot of 5 becomes 4.
                int intForumUpdatePostTot = intForumPostTot - 1;
                if (intForumUpdatePostTot < 0)
                    intForumUpdatePostTot = 0;
                _sb.Append(intForumUpdatePostTot);
                //if the post being deleted is the forum's last post,
                //  clear the last post info in the Forums table
                if (p_PostID == intLastPostID && p_ThreadID == intLastThreadID)
                {
                    _sb.Append(", ");
                    _sb.Append("LastPostWhoNm = ");
                    _sb.Append("''");
                    _sb.Append(", ");
                    _sb.Append("LastPostWhoGuid = ");
                    _sb.Append("NULL");
                    _sb.Append(", ");
                    _sb.Append("LastPostWhen = ");
                    _sb.Append("NULL");
                    _sb.Append(", ");
                    _sb.Append("LastPostThreadDesc = ");
                    _sb.Append("''");
                    _sb.Append(", ");
                    _sb.Append("LastThreadID = ");
                    _sb.Append("0");
                    _sb.Append(", ");
                    _sb.Append("LastPostID = ");
                    _sb.Append("0");
                }
                // The forum row is updated only if its ConcurrencyID still equals the value read
                // above, and it then becomes that value plus one, for example 12 to 13.
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(intForumConcurrencyID + 1);
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(p_ForumID);
                _sb.Append(" AND ");
                _sb.Append("ConcurrencyID = ");
                _sb.Append(intForumConcurrencyID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();		
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // A ConcurrencyID mismatch changes no row, and the rollback also clears the
                // DeleteFlag set just before.
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in MarkPostDelete");
                }

                // Decrement ForumThreads' ReplyTot By One 
                base.ClearSb();
                _sb.Append("UPDATE ForumThreads SET  ");
                _sb.Append("ReplyTot = ");
                // The thread's reply total is clamped at zero the same way. A ReplyTot of 3
                // becomes 2, and 0 stays 0.
                int intThreadReplyUpdate = intForumThreadReplyTot - 1;
                if (intThreadReplyUpdate < 0)
                    intThreadReplyUpdate = 0;
                _sb.Append(intThreadReplyUpdate);
                // The thread's last-post fields are cleared when the flagged post was its last
                // post. FixLastPost can refill them from the newest remaining live post.
                if (p_PostID == intLastThreadPostID)
                {
                    _sb.Append(", ");
                    _sb.Append("LastPostWhoNm = ");
                    _sb.Append("''");
                    _sb.Append(", ");
                    _sb.Append("LastPostWhoGuid = ");
                    _sb.Append("NULL");
                    _sb.Append(", ");
                    _sb.Append("LastPostWhen = ");
                    _sb.Append("NULL");
                    _sb.Append(", ");
                    _sb.Append("LastPostID = ");
                    _sb.Append("0");
                }
                // The same optimistic check applies to the thread row. A mismatch rolls back the
                // post flag and the forum decrement.
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(intForumThreadConcurrencyID + 1);
                _sb.Append(" WHERE ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(" AND ");
                _sb.Append("ConcurrencyID = ");
                _sb.Append(intForumThreadConcurrencyID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();				
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in MarkPostDelete");
                }
                tran.Commit();

                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // rollback all database changes on error
                if (tran != null)
                    tran.Rollback();
                // Catch error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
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
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            if (ar == null)
                ar = new ActionReturn(true);
            return ar; 
        }

        /// <param name="p_TeamID">Required - Foreign Key to Teams table.  The id of the team this forum is assigned to.</param>
        /// <param name="p_dt">Returns a dataset of all posts that have been marked for deletion.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The GetMarkedDelete method returns all posts associated with a team that have been marked for deletion.
        /// </summary>
        public ActionReturn GetMarkedDelete(int p_TeamID, out DataTable p_dt)
        {
            // Default Return Objects
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                // Build SQL
                base.ClearSb();
                _sb.Append("SELECT ForumPosts.*, ForumThreads.ThreadDesc, Forums.ForumNm ");
                _sb.Append("FROM ForumPosts ");
                // The inner joins drop any flagged post whose thread or forum row is missing.
                _sb.Append("INNER JOIN ForumThreads ON ForumPosts.ThreadID = ForumThreads.ThreadID ");
                _sb.Append("INNER JOIN Forums ON ForumPosts.ForumID = Forums.ForumID ");
                _sb.Append("WHERE ");
                _sb.Append("ForumPosts.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("ForumPosts.DeleteFlag = True");
                _sb.Append(" AND ");
                // Posts whose forum or thread is itself flagged deleted are left out, so only
                // posts under live forums and threads are listed for purging.
                _sb.Append("Forums.DeleteFlag = False");
                _sb.Append(" AND ");
                _sb.Append("ForumThreads.DeleteFlag = False");
                // Posts from several threads are ordered by SortIdx alone, so entries from
                // different threads interleave.
                _sb.Append(" Order By ForumPosts.SortIdx;");
                // Select From Database
                ar = _vdb.DatasetSelect(_sb.ToString(), "ForumPosts", ref ds);
                // Check Return Code
                if (ar.Action == false)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                // Set Return Value
                p_dt = ds.Tables["ForumPosts"];
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch Error
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The DeleteAll method permanently deletes a post of the team that has been marked for deletion.
        /// </summary>
        public ActionReturn DeleteAll(int p_TeamID, int p_PostID)
        {
            // Default Return Objects
            ActionReturn ar = null;
            VistaDBTransaction tran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader vdr = null;

            try
            {
                // Create Database Objects
                cmd = new VistaDBCommand();
    
                base.ClearSb();
                // Only a post of this team that is already flagged deleted can be purged. A live
                // post or another team's post is never removed here.
                _sb.Append("DELETE FROM ForumPosts WHERE PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True");
                string sql = _sb.ToString();

                conn = _vdb.GetConnection();
                conn.Open();
                // Totals are not adjusted here. When the flag was set through MarkPostDelete, the
                // forum and thread totals were already decremented there.
                tran = conn.BeginTransaction();
                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.Prepare();
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // No row matched, either because the post is unflagged, belongs to another team or
                // is already gone. This is reported as a failure.
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in DeleteAll");
                }
                tran.Commit();
                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // rollback all database changes on error
                if (tran != null)
                    tran.Rollback();
                // Catch error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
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
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }

            // Return Default
            return ar;
        }

        /// <param name="p_TeamID">Required - Foreign Key to Teams table.  The id of the team this forum is assigned to.</param>
        /// <param name="p_PostID">Required - Primary Key.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The RecoverMarkedPostFromDelete method is used to recover a post that is marked for deletion. This removes the Delete Flag, but does NOT verify the validity of the Forum or Thread being recovered.
        /// </summary>
        public ActionReturn RecoverMarkedPostFromDelete(int p_TeamID, int p_PostID)
        {
            // Default Return Objects
            ActionReturn ar = null;
            VistaDBTransaction tran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader vdr = null;

            try
            {
                cmd = new VistaDBCommand();
                conn = _vdb.GetConnection();
                conn.Open();
                tran = conn.BeginTransaction();
                cmd.Connection = conn;

				// Get Forum and Thread ID From Post Table
                base.ClearSb();
                // The forum and thread are taken from the post row itself, so callers pass only
                // the team and the post.
                _sb.Append("SELECT ForumID, ThreadID ");
                _sb.Append("FROM ForumPosts ");
                _sb.Append("WHERE PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                int intForumID = vdr.GetInt32(0);
                int intThreadID = vdr.GetInt32(1);
                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }

                // Build SQL
                base.ClearSb();
                // Get Post Total in Forum
                base.ClearSb();
                _sb.Append("SELECT PostTot, ConcurrencyID FROM Forums ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(intForumID);
                _sb.Append(";");
                string sqlForums = _sb.ToString();

                // Get Reply Total in Thread
                base.ClearSb();
                _sb.Append("SELECT ReplyTot, ConcurrencyID FROM ForumThreads ");
                _sb.Append("WHERE ForumID = ");
                _sb.Append(intForumID);
                _sb.Append(" AND ");
                _sb.Append("ThreadID = ");
                _sb.Append(intThreadID);
                _sb.Append(";");
                string sqlForumThreads = _sb.ToString();

                // Restore Post By PostID
                base.ClearSb();
                // The restore matches only a post of this team that is currently flagged. A live
                // post or another team's post changes nothing.
                _sb.Append("UPDATE ForumPosts SET ");
                _sb.Append("DeleteFlag = False, ");
                _sb.Append("MarkedForDeleteWho = Null, ");
                _sb.Append("MarkedForDeleteWhen = Null ");
                _sb.Append("WHERE PostID = ");
                _sb.Append(p_PostID);
                _sb.Append(" AND ");
                _sb.Append("TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" AND ");
                _sb.Append("DeleteFlag = True");
                _sb.Append(";");
                string sqlForumPost = _sb.ToString();

                // Get Forum's PostTot
                cmd.CommandText = sqlForums;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                int intForumPostTot = ConvertNull.ToInt32(vdr.GetValue(0));
                int intForumConcurrencyID = ConvertNull.ToInt32(vdr.GetValue(1));
                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }
                // Get ForumThreads' ReplyTot
                cmd.CommandText = sqlForumThreads;
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                int intForumThreadReplyTot = ConvertNull.ToInt32(vdr.GetValue(0));
                int intForumThreadConcurrencyID = ConvertNull.ToInt32(vdr.GetValue(1));
                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }
                // Restore Forum Post
                cmd.CommandText = sqlForumPost;
                cmd.Prepare();
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                // When the restore matched no row, the method rolls back before touching the
                // totals. Recovering the same post twice cannot count it twice.
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in RecoverMarkedPostFromDelete");
                }

                // Increment Forums' PostTot By One
                base.ClearSb();
                // Only the total and ConcurrencyID change here. The forum's last-post details are
                // not restored, even when this post held them before it was flagged.
                _sb.Append("UPDATE Forums SET ");
                _sb.Append("PostTot = ");
                // The forum total goes up by one. A PostTot of 9 becomes 10, guarded by the
                // ConcurrencyID read above.
                _sb.Append(intForumPostTot + 1);
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(intForumConcurrencyID + 1);
                _sb.Append(" WHERE ForumID = ");
                _sb.Append(intForumID);
                _sb.Append(" AND ");
                _sb.Append("ConcurrencyID = ");
                _sb.Append(intForumConcurrencyID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();		
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in RecoverMarkedPostFromDelete");
                }

                // Increment ForumThreads' ReplyTot By One 
                base.ClearSb();
                _sb.Append("UPDATE ForumThreads SET  ");
                _sb.Append("ReplyTot = ");
                // The thread's reply total goes up by one under the same ConcurrencyID check. A
                // mismatch undoes the restore and the forum increment.
                _sb.Append(intForumThreadReplyTot + 1);
                _sb.Append(", ConcurrencyID = ");
                _sb.Append(intForumThreadConcurrencyID + 1);
                _sb.Append(" WHERE ThreadID = ");
                _sb.Append(intThreadID);
                _sb.Append(" AND ");
                _sb.Append("ConcurrencyID = ");
                _sb.Append(intForumThreadConcurrencyID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();				
                rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                if (rowsAffected < 1)
                {
                    // Failsafe rollback database
                    tran.Rollback();
                    return ar = new ActionReturn(false, "Error in RecoverMarkedPostFromDelete");
                }
                tran.Commit();

                // Return Success
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // rollback all database changes on error
                if (tran != null)
                    tran.Rollback();
                // Catch error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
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
                if (tran != null)
                {
                    tran.Dispose();
                    tran = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar; 
        }

        /// <param name="p_TeamID">Required - Foreign Key to Teams table.  The id of the team this forum is assigned to.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The DeleteByTeamID method is used to delete all records from the ForumPosts table that represent the same TeamID.
        /// </summary>
        public ActionReturn DeleteByTeamID(int p_TeamID)
        {
            // Setup Default Return Value
            ActionReturn ar;
            try
            {
                // Build SQL
                base.ClearSb();
                // All of the team's posts are removed in one statement, flagged or not, and the
                // totals on Forums and ForumThreads are not changed. The provider's result is
                // passed back unchanged.
                _sb.Append("DELETE FROM ForumPosts WHERE TeamID = ");
                _sb.Append(p_TeamID);
                // Delete Data
                int rowsAffected;
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out rowsAffected);
            }
            catch (Exception ex)
            {
                // Catch Error
                ar = new ActionReturn(false, ex);
            }
            // Return Value
            return ar;
        }

        /// <param name="p_ThreadID">Required - Foreign Key to ForumThreads table.  The id of the thread topic that this post belongs to.</param>
        /// <returns>
        ///   Returns a generic ActionReturn object.
        /// </returns>
        /// <exception cref="">
        ///   All exceptions are caught and returned in the ActionReturn object.
        /// </exception>
        /// <summary>
        ///   The FixLastPost method is used to update all the thread post info when the last post is deleted.
        /// </summary>
        public ActionReturn FixLastPost(int p_ThreadID)
        {
            // Default Return Objects
            ActionReturn ar = null;
            VistaDBDataReader vdr = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                // Build SQL
                base.ClearSb();
                // The newest live post by CreateWhen becomes the thread's last post. SortIdx is
                // not used for this choice.
                _sb.Append("SELECT TOP 1 CreateNm, CreateWho, CreateWhen, PostID FROM ForumPosts WHERE ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(" AND DeleteFlag = False ORDER BY CreateWhen DESC;");

                conn = _vdb.GetConnection();
                cmd = new VistaDBCommand();
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();
                vdr = cmd.ExecuteReader(CommandBehavior.SingleRow);
                vdr.Read();
                string varLastPostWhoNm = ConvertNull.ToString(vdr.GetString(0));
                string varLastPostWhoGuid = ConvertNull.ToString(vdr.GetString(1));
                DateTime varLastPostWhen = ConvertNull.ToDateTime(vdr.GetDateTime(2));
                int varLastPostID = ConvertNull.ToInt32(vdr.GetValue(3));

                if (!vdr.IsClosed)
                {
                    vdr.Close();
                }

                base.ClearSb();
                // Only the last-post fields change. ReplyTot and ConcurrencyID are left as they
                // are, and no transaction wraps the read and the update.
                _sb.Append("UPDATE ForumThreads SET ");
                _sb.Append("LastPostWhoNm = ");
                _sb.Append(SqlPrep.Str(varLastPostWhoNm));
                _sb.Append(", LastPostWhoGuid = ");
                _sb.Append(SqlPrep.Str(varLastPostWhoGuid));
                _sb.Append(", LastPostWhen = ");
                _sb.Append(SqlPrep.DateTime(varLastPostWhen));
                _sb.Append(", LastPostID = ");
                _sb.Append(varLastPostID);
                _sb.Append(" WHERE ThreadID = ");
                _sb.Append(p_ThreadID);
                _sb.Append(";");
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();
                int rowsAffected = 0;
                rowsAffected = cmd.ExecuteNonQuery();
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                // Catch error
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vdr != null)
                {
                    if (!vdr.IsClosed)
                    {
                        vdr.Close();
                    }
                    vdr.Dispose();
                    vdr = null;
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
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn.Dispose();
                    conn = null;
                }
            }
            return ar;
        }
    }
}
