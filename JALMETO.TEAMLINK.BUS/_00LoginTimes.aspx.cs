using System;
using System.Web.UI;
using System.Web;
using System.Data;
using JALMETO.TEAMLINK.DATA;
using TimeZoneSourceCode;

namespace JALMETO.TEAMLINK.BUS
{
	/// <summary>
	/// Summary description for LoginTimes.
	/// </summary>
	public class LoginTimes
   {
      #region IDisposable Members
      // variable used to detect redundant calls to the IDisposable Dispose(bool)
      // method
      private bool disposed;
      //----------------------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>		
		public LoginTimes() 		
		{
         // initialize redundant Dispose(bool) tracker.
			this.disposed = false;						
		}
      
      //Distructor
		~LoginTimes()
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
      public void Add()
      {
         // This requires "userState" in session. Without it, reading UserID throws.
         UserStateDTO userState = (UserStateDTO) System.Web.HttpContext.Current.Session["userState"];
         LoginTimesDAM dam = new LoginTimesDAM();
         ActionReturn ar = dam.Add(userState.UserID);
         dam.Dispose(); dam = null;
         userState = null;

      }

     public DataTable Get()
      {
         UserStateDTO userState = (UserStateDTO) System.Web.HttpContext.Current.Session["userState"];
         LoginTimesDAM dam = new LoginTimesDAM();
         DataTable  dt = new DataTable();
         DataTable dtFormatted = new DataTable();

         // The out parameter replaces the table created above.
         ActionReturn ar = dam.Get(userState.TeamID,out dt);

         // If the data call fails, an empty table with no columns is returned.
         if(ar.Action)
         {
         dtFormatted.Columns.Add("Name",typeof(String));
         dtFormatted.Columns.Add("CreateWhen",typeof(String));
         // The converter is shared through application state under "tzs".
         TimeZoneSource tzs = (TimeZoneSource) System.Web.HttpContext.Current.Application["tzs"];
         DateTime dt1;
         for(int i = 0; i < dt.Rows.Count;i++)
         {
            
            DataRow r = dtFormatted.NewRow();
            r["Name"] = Db.getString(dt,i,"Name");
            // Stored login times are UTC and are converted to the signed-in user's time zone.
            dt1 = tzs.ConvertUtcToLocal(userState.TimeZoneNum , Db.getDateTime(dt,i,"CreateWhen"));
            // DateTime.Today is the server's local date. The converted login time is compared
            // against it by calendar date only.
            if(dt1.Date == DateTime.Today)
            {
               r["CreateWhen"] = "Today at " + tzs.ConvertUtcToLocal(userState.TimeZoneNum , Db.getDateTime(dt,i,"CreateWhen")).ToString("h:mm:ss tt");   
            }
            else
            if(dt1.Date.AddDays(1) == DateTime.Today)
            {
               r["CreateWhen"] = "Yesterday at " + tzs.ConvertUtcToLocal(userState.TimeZoneNum , Db.getDateTime(dt,i,"CreateWhen")).ToString("h:mm:ss tt");            
            }
            else
            {
            r["CreateWhen"] = dt1.ToString("MM/dd/yyyy h:mm:ss tt");
            }
            dtFormatted.Rows.Add(r);
         }
         }
         dam.Dispose(); dam = null;
         userState = null;
         return dtFormatted;
      }
      #endregion
   }
}
