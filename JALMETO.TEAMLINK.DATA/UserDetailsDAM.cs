/*
 * Reads and writes rows of the UserDetails table in a VistaDB database, and lists team members by
 * joining TeamsXUsers, Users, UserDetails and Roles. Each public method builds a SQL string,
 * mostly in the inherited StringBuilder _sb, runs it through the inherited _vdb helper and reports
 * the outcome as an ActionReturn; query results come back in an out DataTable. Insert alone opens
 * its own connection and command. Because _sb is instance state shared by every method, each one
 * calls ClearSb before building its statement. Insert and Update stamp audit columns with the
 * instance's _UserGuid and the current UTC time, and between them keep a ConcurrencyID counter
 * that Update uses as an optimistic lock.
 */
namespace JALMETO.TEAMLINK.DATA
{
    using System;
    using System.Data;
    using VistaDB;
    using VistaDB.Provider;

    using System.Web;
    using System.Web.Security;

    /// <summary>
    /// Derives from baseDAM, or its ancestors, for _vdb, _sb, _ue, _UserGuid, ClearSb and initDAM;
    /// none of these is declared in this class.
    /// </summary>
    public class UserDetailsDAM : baseDAM
    {
        #region Class Members

        /// <summary>
        /// Guards Dispose(bool) so that the cleanup of managed members happens at most once per
        /// instance.
        /// </summary>
        private bool disposed;
        #endregion

        #region Public Methods

        public UserDetailsDAM()
        {
            disposed = false;

            // initDAM is inherited and runs once here, at construction, before any query method on
            // this instance can be called.
            this.initDAM();

        }


        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set; managed members such as
        /// _vdb are left to the garbage collector, which may already have finalized them by this
        /// point.
        /// </summary>
        ~UserDetailsDAM()
        {

            Dispose(false);

        }


        /// <summary>
        /// Declared with new, so it hides rather than overrides the base Dispose: only a call on a
        /// reference typed as UserDetailsDAM runs this cleanup, while a call through a baseDAM
        /// reference runs the base method.
        /// </summary>
        public new void Dispose()
        {

            // Dispose of the managed resources.
            // (true = managed and unmanaged, false = unmanaged only)
            Dispose(true);

            // Request that the system not call your object's finalizer method.  (Managed version of destructor.)
            GC.SuppressFinalize(this);

        }

        #endregion
        #region Private Methods

        /// <summary>
        /// With disposing true, releases _vdb and clears _UserGuid, _ue and _sb. After that, every
        /// query method on this instance reaches a null _vdb inside its try block, so it comes back
        /// as a failed ActionReturn, or as 0 from GetCountByTeamID, rather than throwing to the
        /// caller.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (disposed == false)
                {
                    if (disposing)
                    {
                        //delete any managed objects
                        if (_vdb != null)
                        {
                            _vdb.Dispose();
                            // Nulling the field after Dispose also keeps a repeated call from
                            // disposing the same object twice, even apart from the flag.
                            _vdb = null;
                        }

                        _UserGuid = string.Empty;

                        _ue = null;
                        _sb = null;
                    }

                }
                // Set outside the if, so the flag is true after any call, including the
                // unmanaged-only call that the finalizer makes.
                disposed = true;
            }
            finally
            {
            }
        }
        #endregion



    #region DAM Methods


        /// <summary>
        /// The ID is appended as integer text, so for 42 the statement reads DELETE FROM
        /// UserDetails WHERE UserDetailID = 42. The outcome depends only on ar.Action: an ID that
        /// matches no row still ends in ActionReturn(true), because numRows is filled but not
        /// consulted.
        /// </summary>
        public ActionReturn Delete(int p_UserDetailID)
        {
            ActionReturn ar;

            try
            {
                this.ClearSb();
                
                _sb.Append("DELETE FROM UserDetails WHERE UserDetailID = ");
                _sb.Append(p_UserDetailID);

                int numRows = new int();
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRows);
                // When the helper reports failure, its ActionReturn goes back to the caller as it
                // is, with whatever detail it carries.
                if (!ar.Action) return ar;

                //else

                ar = new ActionReturn(true);

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;


        }


        /// <summary>
        /// Inserts one row whose 41 field values come from the arguments, plus CreateWho,
        /// CreateWhen and a starting ConcurrencyID. The outcome is success only when the command
        /// reports exactly one affected row. Any exception is caught and returned inside the
        /// ActionReturn, never thrown.
        /// </summary>
        public ActionReturn Insert(string p_UserGUID, string p_Salutation, string p_FirstNm, string p_MiddleNm, string p_LastNm, string p_EmailAddress, bool p_ViewResidence, string p_Address1, string p_Address2, string p_City, string p_State, string p_Zip, string p_Phone1, string p_Phone2, string p_Phone3, string p_PhoneExt1, string p_PhoneExt2, string p_PhoneExt3, string p_Fax, string p_CellPhone, string p_IM_MSN, string p_IM_AOL, string p_IM_Yahoo, string p_IM_Other, string p_Title, string p_CompanyNm, string p_CompanyAddress1, string p_CompanyAddress2, string p_CompanyCity, string p_CompanyState, string p_CompanyZip, string p_CompanyPhone1, string p_CompanyPhone2, string p_CompanyPhone3, string p_CompanyPhoneExt1, string p_CompanyPhoneExt2, string p_CompanyPhoneExt3, string p_CompanyFax, string p_CompanyCellPhone, string p_CompanyPagerNum, string p_CompanyPagerPin)
        {


            ActionReturn ar = null;



            // Declared before the try so that the cleanup after the catch can still reach them
            // when an exception is thrown partway through.
            VistaDBConnection cn = null;
            VistaDBCommand cmd = null;

            try
            {
                string sql = string.Empty;

                cmd = new VistaDBCommand();

                this.ClearSb();
                // Columns and values are paired by position only: the list names 44 columns and
                // the VALUES part supplies 44 values, ending with the two audit values and the
                // literal 1. Adding a column means adding its value at the same position, or every
                // later value shifts into the wrong column.
                _sb.Append("INSERT INTO UserDetails (");
                _sb.Append("UserGUID, ");
                _sb.Append("Salutation, ");
                _sb.Append("FirstNm, ");
                _sb.Append("MiddleNm, ");
                _sb.Append("LastNm, ");
                _sb.Append("EmailAddress, ");
                _sb.Append("ViewResidence, ");
                _sb.Append("Address1, ");
                _sb.Append("Address2, ");
                _sb.Append("City, ");
                _sb.Append("State, ");
                _sb.Append("Zip, ");
                _sb.Append("Phone1, ");
                _sb.Append("Phone2, ");
                _sb.Append("Phone3, ");
                _sb.Append("PhoneExt1, ");
                _sb.Append("PhoneExt2, ");
                _sb.Append("PhoneExt3, ");
                _sb.Append("Fax, ");
                _sb.Append("CellPhone, ");
                _sb.Append("IM_MSN, ");
                _sb.Append("IM_AOL, ");
                _sb.Append("IM_Yahoo, ");
                _sb.Append("IM_Other, ");
                _sb.Append("Title, ");
                _sb.Append("CompanyNm, ");
                _sb.Append("CompanyAddress1, ");
                _sb.Append("CompanyAddress2, ");
                _sb.Append("CompanyCity, ");
                _sb.Append("CompanyState, ");
                _sb.Append("CompanyZip, ");
                _sb.Append("CompanyPhone1, ");
                _sb.Append("CompanyPhone2, ");
                _sb.Append("CompanyPhone3, ");
                _sb.Append("CompanyPhoneExt1, ");
                _sb.Append("CompanyPhoneExt2, ");
                _sb.Append("CompanyPhoneExt3, ");
                _sb.Append("CompanyFax, ");
                _sb.Append("CompanyCellPhone, ");
                _sb.Append("CompanyPagerNum, ");
                _sb.Append("CompanyPagerPin, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                // Every string value passes through SqlPrep.Str and is written into the SQL text
                // itself; the command carries no parameters.
                _sb.Append(SqlPrep.Str(p_UserGUID)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Salutation)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_FirstNm)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_MiddleNm)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LastNm)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_EmailAddress)); _sb.Append(", ");
                // StringBuilder.Append(bool) writes True or False, the same literal form the team
                // queries below compare Users.ActiveFlag against.
                _sb.Append(p_ViewResidence); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Address1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Address2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_City)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_State)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Zip)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Phone1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Phone2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Phone3)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_PhoneExt1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_PhoneExt2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_PhoneExt3)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Fax)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CellPhone)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_IM_MSN)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_IM_AOL)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_IM_Yahoo)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_IM_Other)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Title)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyNm)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyAddress1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyAddress2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyCity)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyState)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyZip)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone3)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt1)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt2)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt3)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyFax)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyCellPhone)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPagerNum)); _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_CompanyPagerPin)); _sb.Append(", ");
                // CreateWho takes the instance's _UserGuid, not p_UserGUID, so the two differ
                // whenever the row being created belongs to a different user than the one this
                // instance was set up with.
                _sb.Append(SqlPrep.Str(_UserGuid)); _sb.Append(", ");
                // The creation time is taken in UTC and formatted by SqlPrep.DateTime.
                // ConcurrencyID starts at 1, which is the value Update must be given to match this
                // row and then raises to 2.
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow)); _sb.Append(", 1);");
                
                sql = _sb.ToString();



                // Unlike the other methods, this one takes a connection from _vdb and opens it
                // itself, so it also has to close and dispose it below.
                cn = _vdb.GetConnection();
                cn.Open();

                cmd.Connection = cn;

                cmd.CommandText = sql;
                cmd.Prepare();
                int nRows = 0;                

                nRows = cmd.ExecuteNonQuery();


                // A count of 0, or of more than one, is reported as failure without an exception.
                if (nRows == 1)
                {
                    ar = new ActionReturn(true);
                }
                else
                {
                    ar = new ActionReturn(false);
                }
            }
            catch (Exception ex) {

                ar = new ActionReturn(false, ex);
            }
            // This cleanup sits after the catch rather than in a finally. Because the catch takes
            // every Exception, it still runs on both the success path and the failure path.
            if (cmd != null) { cmd.Dispose(); }
            // The connection is closed only if it is still open, and is then disposed in every
            // case where one was obtained.
            if (cn != null) { if (cn.State != ConnectionState.Closed) { cn.Close(); } cn.Dispose(); }

            return ar;

        }



        /// <summary>
        /// Optimistic locking: a caller that read ConcurrencyID 3 sends 3, and the statement sets
        /// the column to 4 only WHERE the ID matches AND ConcurrencyID = 3. A second caller still
        /// holding 3 then matches no row. Any caller must reload the row to get the current value
        /// before it can update again.
        /// </summary>
        public ActionReturn Update(int p_UserDetailID, string p_UserGUID, string p_Salutation, string p_FirstNm, string p_MiddleNm, string p_LastNm, string p_EmailAddress, bool p_ViewResidence, string p_Address1, string p_Address2, string p_City, string p_State, string p_Zip, string p_Phone1, string p_Phone2, string p_Phone3, string p_PhoneExt1, string p_PhoneExt2, string p_PhoneExt3, string p_Fax, string p_CellPhone, string p_IM_MSN, string p_IM_AOL, string p_IM_Yahoo, string p_IM_Other, string p_Title, string p_CompanyNm, string p_CompanyAddress1, string p_CompanyAddress2, string p_CompanyCity, string p_CompanyState, string p_CompanyZip, string p_CompanyPhone1, string p_CompanyPhone2, string p_CompanyPhone3, string p_CompanyPhoneExt1, string p_CompanyPhoneExt2, string p_CompanyPhoneExt3, string p_CompanyFax, string p_CompanyCellPhone, string p_CompanyPagerNum, string p_CompanyPagerPin, int p_ConcurrencyID)
        {

        
            ActionReturn ar;

            try
            {
                this.ClearSb();
                
                // Every column is rewritten, so a caller must pass the current value of each field
                // it does not mean to change. Whatever is passed, empty strings included, replaces
                // what is stored.
                _sb.Append("UPDATE UserDetails SET ");_sb.Append("UserGUID = ");
                _sb.Append(SqlPrep.Str(p_UserGUID));_sb.Append(", Salutation = ");
                _sb.Append(SqlPrep.Str(p_Salutation));_sb.Append(", FirstNm = ");
                _sb.Append(SqlPrep.Str(p_FirstNm));_sb.Append(", MiddleNm = ");
                _sb.Append(SqlPrep.Str(p_MiddleNm));_sb.Append(", LastNm = ");
                _sb.Append(SqlPrep.Str(p_LastNm));_sb.Append(", EmailAddress = ");
                _sb.Append(SqlPrep.Str(p_EmailAddress));_sb.Append(", ViewResidence = ");
                _sb.Append(p_ViewResidence);_sb.Append(", Address1 = ");
                _sb.Append(SqlPrep.Str(p_Address1));_sb.Append(", Address2 = ");
                _sb.Append(SqlPrep.Str(p_Address2));_sb.Append(", City = ");
                _sb.Append(SqlPrep.Str(p_City));_sb.Append(", State = ");
                _sb.Append(SqlPrep.Str(p_State));_sb.Append(", Zip = ");
                _sb.Append(SqlPrep.Str(p_Zip));_sb.Append(", Phone1 = ");
                _sb.Append(SqlPrep.Str(p_Phone1));_sb.Append(", Phone2 = ");
                _sb.Append(SqlPrep.Str(p_Phone2));_sb.Append(", Phone3 = ");
                _sb.Append(SqlPrep.Str(p_Phone3));_sb.Append(", PhoneExt1 = ");
                _sb.Append(SqlPrep.Str(p_PhoneExt1));_sb.Append(", PhoneExt2 = ");
                _sb.Append(SqlPrep.Str(p_PhoneExt2));_sb.Append(", PhoneExt3 = ");
                _sb.Append(SqlPrep.Str(p_PhoneExt3));_sb.Append(", Fax = ");
                _sb.Append(SqlPrep.Str(p_Fax));_sb.Append(", CellPhone = ");
                _sb.Append(SqlPrep.Str(p_CellPhone));_sb.Append(", IM_MSN = ");
                _sb.Append(SqlPrep.Str(p_IM_MSN));_sb.Append(", IM_AOL = ");
                _sb.Append(SqlPrep.Str(p_IM_AOL));_sb.Append(", IM_Yahoo = ");
                _sb.Append(SqlPrep.Str(p_IM_Yahoo));_sb.Append(", IM_Other = ");
                _sb.Append(SqlPrep.Str(p_IM_Other));_sb.Append(", Title = ");
                _sb.Append(SqlPrep.Str(p_Title));_sb.Append(", CompanyNm = ");
                _sb.Append(SqlPrep.Str(p_CompanyNm));_sb.Append(", CompanyAddress1 = ");
                _sb.Append(SqlPrep.Str(p_CompanyAddress1));_sb.Append(", CompanyAddress2 = ");
                _sb.Append(SqlPrep.Str(p_CompanyAddress2));_sb.Append(", CompanyCity = ");
                _sb.Append(SqlPrep.Str(p_CompanyCity));_sb.Append(", CompanyState = ");
                _sb.Append(SqlPrep.Str(p_CompanyState));_sb.Append(", CompanyZip = ");
                _sb.Append(SqlPrep.Str(p_CompanyZip));_sb.Append(", CompanyPhone1 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone1));_sb.Append(", CompanyPhone2 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone2));_sb.Append(", CompanyPhone3 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhone3));_sb.Append(", CompanyPhoneExt1 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt1));_sb.Append(", CompanyPhoneExt2 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt2));_sb.Append(", CompanyPhoneExt3 = ");
                _sb.Append(SqlPrep.Str(p_CompanyPhoneExt3));_sb.Append(", CompanyFax = ");
                _sb.Append(SqlPrep.Str(p_CompanyFax));_sb.Append(", CompanyCellPhone = ");
                _sb.Append(SqlPrep.Str(p_CompanyCellPhone));_sb.Append(", CompanyPagerNum = ");
                _sb.Append(SqlPrep.Str(p_CompanyPagerNum));_sb.Append(", CompanyPagerPin = ");
                // LastChangedWho and LastChangedWhen record the instance's _UserGuid and the UTC
                // time. CreateWho and CreateWhen, set by Insert, are not part of this statement
                // and stay as they were.
                _sb.Append(SqlPrep.Str(p_CompanyPagerPin));_sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));_sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));_sb.Append(", ConcurrencyID = ");
                // The new counter value is computed in C# from the caller's value, not from the
                // stored one. It can only be written if the two are equal, and the WHERE clause
                // enforces that.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("UserDetailID");_sb.Append(" = ");_sb.Append(p_UserDetailID);
                _sb.Append(" AND ConcurrencyID = ");_sb.Append(p_ConcurrencyID);

                int numRows = new int();
                // The result below depends on ar.Action and on numRows; no affected row means the
                // ConcurrencyID no longer matched, reported as failure without an exception.
                ar = _vdb.ExecuteNonQuery(_sb.ToString(), out numRows);
                if (!ar.Action) return ar;
                if (numRows == 0) return new ActionReturn(false);

                //else

                ar = new ActionReturn(true);

            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }

            return ar;


        }//Update   



        /// <summary>
        /// Returns every UserDetails row, with no ActiveFlag filter, in a table named UserDetails.
        /// A failed read returns the helper's ActionReturn together with an empty table.
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                string sql = "SELECT * FROM UserDetails;";

                // DatasetSelect fills ds under the table name passed here, and that same name is
                // what the next lines read back.
                ar = _vdb.DatasetSelect(sql, "UserDetails", ref ds);
                if (!ar.Action)
                {
                    // An out parameter must be assigned on every return path, so each failure path
                    // hands back a fresh empty DataTable rather than leaving it unset.
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;
        }//GetAll 



        /// <summary>
        /// Reads one user's details by numeric key. A missing ID still returns ActionReturn(true)
        /// with zero rows, so the caller has to check the row count as well as ar.Action.
        /// </summary>
        public ActionReturn GetByID(int p_UserDetailID, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                string sql = "SELECT * FROM UserDetails WHERE UserDetailID = " + p_UserDetailID + ";";

                ar = _vdb.DatasetSelect(sql, "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;
        }//GetByID        



        /// <summary>
        /// Accepts the ID as text. "12" is converted and checked. "12a", or a value past the int
        /// range such as "9999999999", throws inside Convert.ToInt32 and comes back as "Non-Numeric
        /// UserDetailID". A null string converts to 0 and is checked as ID 0.
        /// </summary>
        public ActionReturn ValidateByID(string p_UserDetailID, ref bool p_Status)
        {

            int tempID;

            try
            {
                tempID = Convert.ToInt32(p_UserDetailID);

            }
            catch (Exception ex)
            {
                return new ActionReturn(false, "Non-Numeric UserDetailID", ex);
            }

            // Hands the converted number to the int overload, which does the actual lookup and
            // sets p_Status.
            return this.ValidateByID(tempID, ref p_Status);


        }//ValidateByID 




        /// <summary>
        /// Sets p_Status to true when at least one UserDetails row has the given ID, and to false
        /// otherwise. The returned ActionReturn says only whether the check could be run, not
        /// whether the row exists.
        /// </summary>
        public ActionReturn ValidateByID(int p_UserDetailID, ref bool p_Status)
        {
            ActionReturn ar;

            VistaDBDataReader vr = null;

            try
            {

                string sql = "SELECT count(*) as Num FROM UserDetails WHERE UserDetailID = " + p_UserDetailID + ";";

                ar = _vdb.SelectDataReader(sql, out vr);
                if (!ar.Action) return ar;

                // Reset only after the query succeeds. If SelectDataReader fails, p_Status keeps
                // whatever value the caller passed in.
                p_Status = false;

                // count(*) yields one row, so this loop runs once; a Num of 1 or more makes
                // p_Status true.
                while (vr.Read())
                {
                    if (Convert.ToInt32(vr["Num"].ToString()) > 0) p_Status = true;
                }

                // The reader is closed here on the normal path. The finally block then sees it as
                // closed and only disposes it; after an exception, the same block closes it first.
                vr.Close();

                //If we have not found an error we need to exit with this return
                ar = new ActionReturn(true);


            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vr != null)
                {
                    if (vr.IsClosed == false)
                    {
                        vr.Close();
                    }
                    vr.Dispose();
                    vr = null;
                }
            }


            return ar;
        }//ValidateByID




        /// <summary>
        /// Looks the row up by its GUID string, passed through SqlPrep.Str. Unlike GetByUserID,
        /// there is no ActiveFlag filter, so details of inactive users are returned too.
        /// </summary>
        public ActionReturn GetByGuid(string p_UserGuid, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                string sql = "SELECT * FROM UserDetails WHERE UserGuid = " + SqlPrep.Str(p_UserGuid) + ";";

                ar = _vdb.DatasetSelect(sql, "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;
        }//GetByGuid



        /// <summary>
        /// Counts TeamsXUsers rows for the team with no join to Users, so inactive members are
        /// counted even though the team listings below leave them out. Returns a plain int: a
        /// failed query or an exception also yields 0, which cannot be told apart from an empty
        /// team.
        /// </summary>
        public int GetCountByTeamID(int p_TeamID)
        {
            ActionReturn ar;

            VistaDBDataReader vr = null;
            int RecordCount = 0;


            try
            {
                string sql = "SELECT count(*) as Num FROM TeamsXUsers WHERE TeamID = " + p_TeamID + ";";

                ar = _vdb.SelectDataReader(sql, out vr);
                // On failure the method returns at once with 0; the finally block still runs and
                // disposes vr if the helper assigned one.
                if (!ar.Action) return RecordCount;

                while (vr.Read())
                {
                    RecordCount = Convert.ToInt32(vr["Num"].ToString());
                }

                vr.Close();


            }
            catch (Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            finally
            {
                if (vr != null)
                {
                    if (vr.IsClosed == false)
                    {
                        vr.Close();
                    }
                    vr.Dispose();
                    vr = null;
                }
            }

            return RecordCount;
        }//GetCountByTeamID


        /// <summary>
        /// Lists a team's active members with all their detail columns, their UserID and all Roles
        /// columns, sorted by last name and then first name. A membership row appears only if the
        /// user, the details row (matched by UserGuid) and the role row all exist. The result table
        /// is still named UserDetails, even though it carries columns from three tables.
        /// </summary>
        public ActionReturn GetByTeamID(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;


            try
            {
                this.ClearSb();
                
                this._sb.Append("SELECT UserDetails.*, Users.UserID, Roles.* FROM TeamsXUsers INNER JOIN ");
                this._sb.Append("Users ON TeamsXUsers.UserID = Users.UserID INNER JOIN ");
                this._sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid INNER JOIN ");
                this._sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                this._sb.Append("WHERE TeamsXUsers.TeamID = ");
                this._sb.Append(p_TeamID);
                this._sb.Append(" AND ");
                this._sb.Append("Users.ActiveFlag = True");
                this._sb.Append(" ORDER BY UserDetails.LastNm, UserDetails.FirstNm");
                this._sb.Append(";");
                
                DataSet ds = new DataSet();

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetByTeamID


        /// <summary>
        /// Same joins, filter and order as GetByTeamID, but it returns only six columns: first and
        /// last name, email, UserID, RoleID and RoleNm.
        /// </summary>
        public ActionReturn GetByTeamIDFiltered(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;


            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.FirstNm, UserDetails.LastNm, UserDetails.EmailAddress, Users.UserID, Roles.RoleID, Roles.RoleNm FROM TeamsXUsers INNER JOIN ");
                this._sb.Append("Users ON TeamsXUsers.UserID = Users.UserID INNER JOIN ");
                this._sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid INNER JOIN ");
                this._sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                this._sb.Append("WHERE TeamsXUsers.TeamID = ");
                this._sb.Append(p_TeamID);
                this._sb.Append(" AND ");
                this._sb.Append("Users.ActiveFlag = True");
                this._sb.Append(" ORDER BY UserDetails.LastNm, UserDetails.FirstNm");
                this._sb.Append(";");

                DataSet ds = new DataSet();

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetByTeamIDFiltered  



        /// <summary>
        /// Adds a prefix match on the last name to the six-column listing. Passing "Sm" yields LIKE
        /// 'Sm%', so only members whose last name starts with Sm are returned.
        /// </summary>
        public ActionReturn GetByTeamIDFiltered(int p_TeamID, string p_FilterByLastNmBeginLetter, out DataTable p_dt)
        {
            ActionReturn ar;


            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.FirstNm, UserDetails.LastNm, UserDetails.EmailAddress, Users.UserID, Roles.RoleID, Roles.RoleNm FROM TeamsXUsers INNER JOIN ");
                this._sb.Append("Users ON TeamsXUsers.UserID = Users.UserID INNER JOIN ");
                this._sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid INNER JOIN ");
                this._sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                this._sb.Append("WHERE TeamsXUsers.TeamID = ");
                this._sb.Append(p_TeamID);
                this._sb.Append(" AND UserDetails.LastNm LIKE '");
                // Null becomes empty, and LIKE '%' then matches any non-null last name. Single
                // quotes are doubled, so O' becomes LIKE 'O''%'. Percent and underscore in the
                // input are not doubled and still act as wildcards.
                this._sb.Append((p_FilterByLastNmBeginLetter ?? string.Empty).Replace("'", "''")); this._sb.Append("%'");
                this._sb.Append(" AND ");
                this._sb.Append("Users.ActiveFlag = True");
                this._sb.Append(" ORDER BY UserDetails.LastNm, UserDetails.FirstNm");
                this._sb.Append(";");

                DataSet ds = new DataSet();

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetByTeamIDFiltered

  
        

        /// <summary>
        /// Returns the same six columns and membership rules as the unfiltered GetByTeamIDFiltered.
        /// The only difference is the ordering: RoleID comes first, so members are grouped by role
        /// before being sorted by name.
        /// </summary>
        public ActionReturn GetEmailByTeamID(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;


            try
            {
                this.ClearSb();

                    this._sb.Append("SELECT ");
                    this._sb.Append("UserDetails.FirstNm, ");
                    this._sb.Append("UserDetails.LastNm, ");
                    this._sb.Append("UserDetails.EmailAddress, ");
                    this._sb.Append("Users.UserID, ");
                    this._sb.Append("Roles.RoleID, ");
                    this._sb.Append("Roles.RoleNm ");
                    this._sb.Append("FROM TeamsXUsers INNER JOIN ");
                    this._sb.Append("Users ON TeamsXUsers.UserID = Users.UserID INNER JOIN ");
                    this._sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid INNER JOIN ");
                    this._sb.Append("Roles ON TeamsXUsers.RoleID = Roles.RoleID ");
                    this._sb.Append("WHERE TeamsXUsers.TeamID = ");
                    this._sb.Append(p_TeamID);
                    this._sb.Append(" AND ");
                    this._sb.Append("Users.ActiveFlag = True");
                    this._sb.Append(" ORDER BY Roles.RoleID, UserDetails.LastNm, UserDetails.FirstNm");
                    this._sb.Append(";");

                DataSet ds = new DataSet();

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetEmailByTeamID



        /// <summary>
        /// Lists the names, UserGuid and UserID of a team's active members. There is no Roles join
        /// here, so a membership whose RoleID has no Roles row still appears, unlike in the
        /// listings above. With no ORDER BY, the row order is left to the database.
        /// </summary>
        public ActionReturn GetAllNamesByTeamID(int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.FirstNm, UserDetails.LastNm, UserDetails.UserGuid, Users.UserID ");
                this._sb.Append("FROM TeamsXUsers ");
                this._sb.Append("INNER JOIN Users ON TeamsXUsers.UserID = Users.UserID ");
                this._sb.Append("INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                this._sb.Append("WHERE Users.ActiveFlag = True AND TeamsXUsers.TeamID = ");
                this._sb.Append(p_TeamID);
                this._sb.Append(";");

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetAllNamesByTeamID


        /// <summary>
        /// Lists the names, UserGuid and UserID of every active user that has a details row, across
        /// all teams, in no specified order.
        /// </summary>
        public ActionReturn GetAllNames(out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.FirstNm, UserDetails.LastNm, UserDetails.UserGuid, Users.UserID ");
                this._sb.Append("FROM Users ");
                this._sb.Append("INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid WHERE Users.ActiveFlag = True");
                this._sb.Append(";");

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetAllNames


        /// <summary>
        /// Same columns as GetAllNames, restricted to last names starting with the given text. The
        /// quote doubling matches GetByTeamIDFiltered, and null again turns into LIKE '%'.
        /// </summary>
        public ActionReturn GetFilteredNames(string p_LastNmBeginLetter, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.FirstNm, UserDetails.LastNm, UserDetails.UserGuid, Users.UserID ");
                this._sb.Append("FROM Users ");
                this._sb.Append("INNER JOIN UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                this._sb.Append("WHERE Users.ActiveFlag = TRUE AND UserDetails.LastNm LIKE '");
                this._sb.Append((p_LastNmBeginLetter ?? string.Empty).Replace("'", "''")); this._sb.Append("%'");
                this._sb.Append(";");

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//GetFilteredNames


        /// <summary>
        /// Returns the details row for a numeric UserID only if that user is active. An inactive or
        /// unknown user gives ActionReturn(true) and an empty table.
        /// </summary>
        public ActionReturn GetByUserID(int p_UserID, out DataTable p_dt)
        {
            ActionReturn ar;

            DataSet ds = new DataSet();

            try
            {
                this.ClearSb();

                this._sb.Append("SELECT UserDetails.* FROM UserDetails  ");
                this._sb.Append("INNER JOIN Users ON UserDetails.UserGuid = Users.UserGuid ");
                this._sb.Append("WHERE Users.ActiveFlag = True AND Users.UserID = ");
                this._sb.Append(p_UserID);
                this._sb.Append(";");

                ar = _vdb.DatasetSelect(this._sb.ToString(), "UserDetails", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                p_dt = ds.Tables["UserDetails"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }

            return ar;

        }//GetByUserID


        /// <summary>
        /// Returns the UserIDs of active users whose stored email equals the given address exactly.
        /// An empty table means no active user holds it; an address held only by inactive users
        /// does not show up. Null is treated as the empty string.
        /// </summary>
        public ActionReturn CheckUniqueEmail(string p_EmailAddress, out DataTable p_dt)
        {
            ActionReturn ar;

            try
            {
                this.ClearSb();

                this._sb.Append("SELECT Users.UserID FROM Users INNER JOIN ");
                this._sb.Append("UserDetails ON Users.UserGuid = UserDetails.UserGuid ");
                this._sb.Append("WHERE Users.ActiveFlag = True AND ");
                this._sb.Append("UserDetails.EmailAddress = '");
                this._sb.Append((p_EmailAddress ?? string.Empty).Replace("'", "''")); this._sb.Append("';");                
               
                DataSet ds = new DataSet();

                ar = _vdb.DatasetSelect(this._sb.ToString(), "Users", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }

                // Read back under the name Users, the name passed to DatasetSelect above, not
                // UserDetails as in the other lookups.
                p_dt = ds.Tables["Users"];

                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }



            return ar;

        }//CheckUniqueEmail
        #endregion
    }
}
