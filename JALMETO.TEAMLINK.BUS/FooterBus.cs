/*
 * Reports whether the application runs as a trial, using the AppStateDTO that the constructor
 * finds in Application state. Dispose only drops that reference.
 */
using System;
using JALMETO.TEAMLINK.DATA;
using System.Data.SqlClient;
using System.Web;

namespace JALMETO.TEAMLINK.BUS
{
//md: hide

    public class FooterBus : IDisposable
    {
        #region  --Private Members--
        private AppStateDTO _appState = null;
        private bool disposed;
        #endregion

        #region -- Constructor --
        public FooterBus()
        {
            disposed = false;

            // The Application entry may be missing. _appState then stays null and IsTrial falls
            // back to its default.
            if (HttpContext.Current.Application != null)
            {
                if (HttpContext.Current.Application["AppState"] != null)
                {
                    _appState = (AppStateDTO)HttpContext.Current.Application["AppState"];
                }
            }
        }

        ~FooterBus()
        {
            Dispose(false);
        }

        #endregion

        #region -- IDisposable --

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // This method disposes the base object's resources.

        private void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                if (_appState != null)
                {
                    // The AppStateDTO is shared across the application, so it is only dereferenced
                    // here and never disposed.
                    _appState = null;
                }
            }

            disposed = true;
        }

        #endregion

        #region  -- Public Methods --

        public bool IsTrial
        {
            get
            {
                if (_appState != null)
                {
                    return _appState.IsTrial;
                }
                else
                {
                    // When no application state is available, the footer is treated as a trial.
                    return true;
                }
            }
        }

        #endregion -- Public Methods --
    }
}
