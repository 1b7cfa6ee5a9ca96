/*
 * Reads the whole DBState table into a DataTable through the inherited _vdb helper and reports the
 * outcome as an ActionReturn. Dispose releases _vdb and clears the other inherited fields, and it
 * does so only once.
 */
using System;
using System.Data;

namespace JALMETO.TEAMLINK.DATA
{
    public class DBStateDAM : baseDAM
    {
        private bool disposed;

        #region Constructor

        public DBStateDAM()
        {
            this.disposed = false;
            // initDAM runs during construction, before Get can use the inherited _vdb.
            base.initDAM();
        }

        // Use C# destructor syntax for finalization code.
        ~DBStateDAM()
        {
            // Simply call Dispose(false).
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposing is true when called from Dispose() and false when called from the finalizer.
        /// Only the true path touches _vdb and the other fields. The disposed flag is set either
        /// way, so any later call does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // Get rid of managed resources
                        _vdb.Dispose();
                        _vdb = null;
                        _UserGuid = string.Empty;
                        _ue = null;
                        _sb = null;
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion 

        #region Public Methods(s)

        /// <summary>
        /// p_dt is never null. After a failed DatasetSelect or an exception it is a new empty
        /// table, and the failing ActionReturn or the caught exception is returned. On success it
        /// is the DBState table filled into ds.
        /// </summary>
        public ActionReturn Get(out DataTable p_dt)
        {
            ActionReturn otherReturn;
            DataSet ds = new DataSet();
            try
            {
                string sql = "SELECT * FROM DBState;";
                otherReturn = _vdb.DatasetSelect(sql, "DBState", ref ds);
                if (!otherReturn.Action)
                {
                    p_dt = new DataTable();
                    return otherReturn;
                }
                p_dt = ds.Tables["DBState"];
                otherReturn = new ActionReturn(true);
            }
            catch (Exception dbStateErr)
            {
                p_dt = new DataTable();
                otherReturn = new ActionReturn(false, dbStateErr);
            }
            return otherReturn;
        }
        #endregion 
    }
}
