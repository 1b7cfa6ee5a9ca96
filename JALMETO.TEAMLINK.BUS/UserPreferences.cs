using System;
using System.Web;
using JALMETO.TEAMLINK.DATA;

namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Reads and writes preferences for the session's current user within the current team. Every
    /// call is keyed by the user's GUID, the team ID and the preference name, so the same name
    /// holds separate values per team.
    /// </summary>
    public class UserPreferences
    {
        #region Global Variables
        protected UserStateDTO _userState;
        protected UserPreferencesDAM _damUserPreferences;
        private bool disposed;
        #endregion

        public UserPreferences()
        {
            this.disposed = false;
            // The session user state is captured once here. An instance must therefore be created
            // inside a request that has a session, and replacing the session entry afterwards does
            // not affect this instance.
            this._userState = (UserStateDTO)HttpContext.Current.Session["userState"];
            this._damUserPreferences = new UserPreferencesDAM();
        }

        /// <summary>
        /// class destructor
        /// </summary>
        ~UserPreferences()
        {
            Dispose(false);
        }


        /// <summary>
        /// Call Dispose to free resources explicitly
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared cleanup logic.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            try
            {
                if (!disposed)
                {
                    // Only the explicit Dispose path releases the data component.
                    if (disposing)
                    {
                        if (this._damUserPreferences != null)
                        {
                            this._damUserPreferences.Dispose();
                            this._damUserPreferences = null;
                        }
                        if (this._userState != null)
                        {
                            this._userState = null;
                        }
                    }
                }
                disposed = true;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Obtain a preference value given the preference name.
        /// </summary>
        /// <param name="p_PreferenceNm">name of the preference</param>
        /// <returns>preferecne value based on p_PreferenceNm</returns>
        public string Get(string p_PreferenceNm)
        {
            return this._damUserPreferences.Get(_userState.UserGuid, _userState.TeamID, p_PreferenceNm);
        }

        /// <summary>
        /// 1. If preference name does not exist, it will be created.
        /// 2. If preference name exist, the value will be updated.
        /// </summary>
        /// <param name="p_PreferenceNm">Preference Name</param>
        /// <param name="p_PreferenceValue">Preference Value</param>
        public void Set(string p_PreferenceNm, string p_PreferenceValue)
        {
            this._damUserPreferences.InsertUpdate(_userState.UserGuid, _userState.TeamID, p_PreferenceNm, p_PreferenceValue);
        }

        /// <summary>
        /// Delete user preference based on PreferenceNm for the team.
        /// </summary>
        /// <param name="p_PreferenceNm">Preference Name</param>
        public void Delete(string p_PreferenceNm)
        {
            this._damUserPreferences.Delete(_userState.UserGuid, _userState.TeamID, p_PreferenceNm);
        }

    }
}
