using System;
using System.Web.UI;
using System.Web;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Summary description for BasePage.
	/// </summary>
	public class baseBusPage : System.IDisposable
	{

      #region IDisposable Members
      // variable used to detect redundant calls to the IDisposable Dispose(bool)
      // method
      private bool disposed;
     
      private UserStateDTO _userState = null;      
      private AppStateDTO _appState = null;


      //----------------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>		
		public baseBusPage() 		
		{

         // initialize redundant Dispose(bool) tracker.
			this.disposed = false;

         // Session can be null, for example on requests without session state. Both state objects
         // then stay null and every member falls back to its default.
         if(System.Web.HttpContext.Current.Session != null)
         {
            if(System.Web.HttpContext.Current.Session["userState"] != null)
            {
            this._userState =  (UserStateDTO) System.Web.HttpContext.Current.Session["userState"];            
            // Application state is read only when a user is signed in. Otherwise IsTrial and
            // TimeLimit use their defaults.
            this._appState = (AppStateDTO) System.Web.HttpContext.Current.Application["AppState"];            
            }
         }
		
		}
      
      //Distructor
		~baseBusPage()
		{
			// make sure all unmanaged resources have been released
			Dispose(false);
		}

		/// <summary>
		/// Calls <see cref="Dispose(bool)">Dispose</see>.
		/// </summary>
		public void Dispose()
		{
			// These arguments mean this Dispose was called in "direct appliation
			// context" and not by distructor, that is why GC doesn't need to call it
			// anymore.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Performs cleanup of managed and unmanaged resources.
		/// </summary>
		/// <param name="disposing">
		/// true if clean up is occuring as a result of a direct method call.
		/// false if handling a real exception and methods may not succeed.
		/// </param>
		private void Dispose(bool disposing)
		{
			
			try
			{
				// check for redundant calls to this method.  This prevents cleaning up
				// resources that were already cleaned up
				if (! this.disposed)
				{
					// check if direct method call or under GC.
					if (disposing)	// method call
					{		
						// clean up managed resources
						if (this._userState != null)
						{
							// Only the user reference is released. _appState is not cleared here.
							this._userState = null;
						}						
					}
				}
				// note disposing has been done.
				this.disposed = true;
			}
			finally
			{
			}
		}

      #endregion
   
      #region Public Methods
      public void SetLastPageVisited(string p_Page)
      {
         // record what page we just came from.
         if(this._userState != null)
         {
            // The old value must be copied before it is overwritten, or the previous page is lost.
            this._userState.PreviousPageVisited = this._userState.LastPageVisited;
            this._userState.LastPageVisited = p_Page;
         }

      }
      public string GetTeamName()
      {
         if(this._userState != null)
         {
            return this._userState.TeamName;
         }

         // With no signed-in user, an empty name is returned.
         return string.Empty;
      }


      #endregion
      #region Public Properties
      public bool IsTrial
      {
         get
         {
            if(this._appState != null)
            {
               return this._appState.IsTrial;
            }
            else
            {
               // With no application state, the session is reported as a trial.
               return true;
            }
         }

      }
      public String TimeLimit
      {
         get
         {
            if(this._appState != null)
            {
            return this._appState.TimeLimit;
            }
            else
            {
               return String.Empty;
            }
         }

      }
      #endregion

   }


}
