/*
 * Data access for the Roles table: each method builds SQL text, either in the instance's shared
 * _sb builder or inline, and runs it through _vdb or a VistaDB command. Every outcome is reported
 * as an ActionReturn instead of an exception: caught errors become ActionReturn(false, ex), and a
 * failed _vdb result is passed back as is. Read methods return a DataTable through an out
 * parameter, which is an empty table on failure. Since _sb is one builder per instance,
 * overlapping calls on the same instance would mix their SQL.
 */
using System;
using System.Data.Common;
using System.Data;
using System.Data.SqlTypes;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using VistaDB;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;
namespace JALMETO.TEAMLINK.DATA
{
    public class RolesDAM : baseDAM
    {

	#region constructors and disposer
		/// <summary>
		/// Guards Dispose(bool) so cleanup runs at most once.
		/// </summary>
		private bool disposed;

		public RolesDAM()
		{
			disposed=false;
			this.initDAM();
		}

		~RolesDAM()
		{
			// Passes false, so _vdb and the other members are not touched when the finalizer runs.
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Cleanup has already run, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Hides the base Dispose(bool), and the base version is not called from here.
		/// </summary>
		private new void Dispose(bool disposing)
		{
			try
			{
				if(!this.disposed)
				{
					if(disposing)
					{
						if(_vdb != null) {_vdb.Dispose();  _vdb=null;}
						_UserGuid = String.Empty;
						_ue = null;
						_sb=null;
					}
				}
				// Set on both the finalizer path and the explicit path.
				disposed=true;
			}
			finally
			{
			}
		}
	#endregion

        #region  Manual Code

        #endregion

        /// <summary>
        /// Delete a Roles Record
        /// </summary>
        public ActionReturn Delete(
			int p_RoleID 
			)
        {
            ActionReturn ar;
            try
            {
                this.ClearSb();
                this._sb.Append("DELETE FROM Roles WHERE RoleID = ");
                // RoleID is an int, so the text stays numeric: 7 gives "DELETE FROM Roles WHERE
                // RoleID = 7". nRows is not checked, so deleting an ID that does not exist still
                // reports success.
                this._sb.Append(p_RoleID);

                int nRows;
                ar = this._vdb.ExecuteNonQuery(this._sb .ToString(), out nRows);
                // The failed ActionReturn from _vdb is returned unchanged, keeping its details.
                if(!ar.Action) return ar;
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }

		/// <summary>
		/// Insert a Roles Record
		/// </summary>
        public ActionReturn Insert(
            string p_RoleNm
        )
        {
            ActionReturn ar = null;

            VistaDBConnection cn = null;
            VistaDBCommand cm = null;

            try
            {
                string sSQL = String.Empty;

                // Unlike Delete and Update, Insert opens its own connection from _vdb and checks
                // the affected-row count.
                cm = new VistaDBCommand();

                this.ClearSb();
                this._sb.Append("INSERT INTO Roles (");
                this._sb.Append("RoleNm");
                this._sb.Append(")VALUES(");
                // The name goes through SqlPrep.Str before it is placed in the statement text.
                this._sb.Append(SqlPrep.Str(p_RoleNm));
                this._sb.Append(");");

                sSQL = this._sb.ToString();

                cn = _vdb.GetConnection();
                cn.Open();
                cm.Connection = cn;
                cm.CommandText = sSQL;
                cm.Prepare();

                int nRows = 0;
                nRows = cm.ExecuteNonQuery();

                // Exactly one inserted row counts as success. Any other count is a failure that
                // carries no exception.
                if (nRows == 1)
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

            // This sits after the catch, which swallows every exception, so cleanup runs on both
            // the success and failure paths.
            if (cm != null) cm.Dispose();
            if (cn != null)
            {
                // The connection may still be closed, for example if Open threw.
                if(cn.State != ConnectionState.Closed) cn.Close();
                cn.Dispose();
            }

            return ar;
        }
        /// <summary>
        /// Update a Roles Record
        /// </summary>
        public ActionReturn Update(
			int p_RoleID ,   
			string p_RoleNm 
			)
        {
            ActionReturn ar;
            try
            {
                this.ClearSb();
                this._sb.Append("UPDATE Roles SET ");
                this._sb.Append("RoleNm = ");
                this._sb.Append(SqlPrep.Str(p_RoleNm));
                this._sb.Append(" ");
                this._sb.Append(" WHERE ");
                this._sb.Append("RoleID = ");
                // nRows is ignored, so an update that matches no row still reports success.
                this._sb.Append(p_RoleID);

                int nRows = 0;
                ar = this._vdb .ExecuteNonQuery(this._sb .ToString(), out nRows);
                if(!ar.Action) return ar;
                ar = new ActionReturn(true);
            }
            catch(Exception ex)
            {
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        /// <summary>
        /// Select all Roles Records
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                string ss = "SELECT * FROM Roles;";
                // DatasetSelect fills ds under the table name "Roles", and the lines below read
                // the table back by that same name.
                ar = this._vdb.DatasetSelect(ss, "Roles" , ref ds);
                if(!ar.Action)
                {
                    // An out parameter must be assigned on every path, so an empty table is handed
                    // back here and in the catch.
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Roles"];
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
        /// Gets the Roles Record for one RoleID
        /// </summary> 
        public ActionReturn GetByID(
            int p_RoleID,
            out DataTable p_dt
            )
        {
            ActionReturn ar;
            DataSet ds = new DataSet();
            try
            {
                // The int is concatenated straight into the SQL, as in Delete.
                string sSql = "SELECT * FROM Roles WHERE RoleID = " + p_RoleID + ";";
                ar = this._vdb.DatasetSelect(sSql, "Roles", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Roles"];
                ar = new ActionReturn(true);
                
            }
            catch (Exception ex )
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
        public ActionReturn ValidateByID(string p_RoleID, ref bool p_Status)
        {
            int nID;
            try
            {
                // Text such as "abc", or a number outside the int range, throws and becomes
                // "Non-Numeric RoleID". A null string converts to 0 and is checked as ID 0.
                nID = Convert.ToInt32(p_RoleID);
            }    
            catch(Exception ex)
            {
                return new ActionReturn(false, "Non-Numeric RoleID", ex);
            }
            return this.ValidateByID(nID, ref p_Status);
        }
        /// <summary>
        /// p_Status keeps the caller's value if the query itself fails. It is cleared only once a
        /// reader is obtained.
        /// </summary>
        public ActionReturn ValidateByID(int p_RoleID, ref bool p_Status)
        {
            ActionReturn ar;
            VistaDBDataReader dr = null;

            try
            {
                string sSql = "SELECT count(*) as Num FROM Roles WHERE RoleID = " + p_RoleID + ";";
                ar = this._vdb.SelectDataReader(sSql, out dr);
                if (!ar.Action) return ar;
                p_Status = false;

                while (dr.Read())
                {
                    // count(*) yields one row: Num 1 sets true, and Num 0 leaves it false.
                    if(Convert.ToInt32(dr["Num"].ToString()) > 0 )p_Status=true;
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
                // Runs even if Read throws. On the normal path the reader is already closed, so
                // the IsClosed check prevents a second Close.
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

        public ActionReturn GetByName(string p_RoleNm, out DataTable p_dt)
        {
            ActionReturn ar;
            DataSet ds = new DataSet();

            try
            {
                // No uniqueness is enforced here, so if names repeat, the table can hold several
                // rows.
                string sSQL = "SELECT * FROM Roles WHERE RoleNm = " + SqlPrep.Str(p_RoleNm) + ";";
                ar = this._vdb.DatasetSelect(sSQL, "Roles", ref ds);
                if (!ar.Action)
                {
                    p_dt = new DataTable();
                    return ar;
                }
                p_dt = ds.Tables["Roles"];
                ar = new ActionReturn(true);
            }
            catch (Exception ex)
            {
                p_dt = new DataTable();
                ar = new ActionReturn(false, ex);
            }
            return ar;
        }
    }
}
