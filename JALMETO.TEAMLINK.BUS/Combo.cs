/*
 * Gives pages lookup lists by forwarding fixed type keys to one DataEntryDAM instance that the
 * constructor creates. Each category has three methods: a list getter that returns the rows for
 * the key, a text getter that maps an option value to its text, and a validity check for an option
 * value. The three methods in a group pass the same key string, so a changed key must be changed
 * in all three. Disposing releases the shared data-access object and sets the field to null, so
 * any lookup called after Dispose throws NullReferenceException.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using JALMETO.TEAMLINK.COMMON;
using JALMETO.TEAMLINK.DATA;

/// <summary>
/// Summary description for Combo
/// </summary>
namespace JALMETO.TEAMLINK.BUS
{
    /// <summary>
    /// Must be disposed, by calling Dispose or with a using block, to release the DataEntryDAM it
    /// owns; the finalizer path only marks the object as disposed.
    /// </summary>
    public class Combo : System.IDisposable
    {
        #region *** Protected properties ***

        /// <summary>
        /// Shared by every lookup method; it is set in the constructor and cleared to null by
        /// Dispose(true), so it can only be used between those two points.
        /// </summary>
        protected JALMETO.TEAMLINK.DATA.DataEntryDAM _damDataEntry;

        #endregion

        #region *** Attributes ***

        /// <summary>
        /// Set to true by the first Dispose call on either path, so later Dispose calls skip the
        /// release.
        /// </summary>
        private bool disposed;

        #endregion



        #region *** Class implementation ***
        public Combo()
        {
            this.disposed = false;
            _damDataEntry = new JALMETO.TEAMLINK.DATA.DataEntryDAM();
        }
        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it
        /// passes false so the managed DataEntryDAM, which may already have been finalized, is not
        /// touched.
        /// </summary>
        ~Combo()
        {
            Dispose(false);
        }
        public void Dispose()
        {
            Dispose(true);
            // Called after the release so the garbage collector does not finalize an object that
            // is already cleaned up.
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// disposing is true when called from Dispose and false when called from the finalizer;
        /// only the true path touches other managed objects.
        /// </summary>
        private void Dispose(bool disposing)
        {
            try
            {
                if (this.disposed == false)
                {
                    if (disposing == true)
                    {
                        if (_damDataEntry != null)
                        {
                            _damDataEntry.Dispose();
                            _damDataEntry = null;
                        }
                    }
                }
                // Set even on the finalizer path, where nothing was released, so the object counts
                // as disposed either way.
                this.disposed = true;
            }
            finally
            {
            }
        }
        #endregion

        /// <summary>
        /// The DataTable created on the first line is replaced by the out argument of GetByType, so
        /// it only gives dt a starting value. When ar.Action is false, the method returns a new
        /// table with Rows.Count 0 and Columns.Count 0 instead of whatever GetByType left in dt.
        /// Every list getter below follows this same pattern.
        /// </summary>
        public DataTable GetStates()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("STATES", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Passes the option value through unchanged, with no trimming or case change in this
        /// class, so any matching rule comes from GetText for the STATES key.
        /// </summary>
        public string GetStateText(string p_OptionValue)
        {
            return _damDataEntry.GetText("STATES", p_OptionValue);
        }

        /// <summary>
        /// The answer comes straight from IsValid with the STATES key; this class caches nothing,
        /// so every call reaches the data-access object.
        /// </summary>
        public bool IsValidState(string p_OptionValue)
        {
            return _damDataEntry.IsValid("STATES", p_OptionValue);
        }



        /// <summary>
        /// Same pattern as GetStates, using the SALUTATION key: the rows from GetByType on success,
        /// a new empty table otherwise.
        /// </summary>
        public DataTable GetSalutation()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("SALUTATION", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Looks up the text under the same SALUTATION key that GetSalutation lists, so the text
        /// and the list refer to the same rows.
        /// </summary>
        public string GetSalutationText(string p_OptionValue)
        {
            return _damDataEntry.GetText("SALUTATION", p_OptionValue);
        }

        public bool IsValidSalutation(string p_OptionValue)
        {
            return _damDataEntry.IsValid("SALUTATION", p_OptionValue);
        }



        /// <summary>
        /// Lists the ATTEMPTS rows; on failure it returns an empty table with no columns, like the
        /// other list getters.
        /// </summary>
        public DataTable GetAttempts()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("ATTEMPTS", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetAttemptsText(string p_OptionValue)
        {
            return _damDataEntry.GetText("ATTEMPTS", p_OptionValue);
        }

        /// <summary>
        /// Checks p_OptionValue against the ATTEMPTS key used by GetAttempts.
        /// </summary>
        public bool IsValidAttempts(string p_OptionValue)
        {
            return _damDataEntry.IsValid("ATTEMPTS", p_OptionValue);
        }



        /// <summary>
        /// Uses the key MYBOOLEAN as written; GetMyBooleanText and IsValidMyBoolean pass the same
        /// string.
        /// </summary>
        public DataTable GetMyBoolean()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("MYBOOLEAN", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetMyBooleanText(string p_OptionValue)
        {
            return _damDataEntry.GetText("MYBOOLEAN", p_OptionValue);
        }

        public bool IsValidMyBoolean(string p_OptionValue)
        {
            return _damDataEntry.IsValid("MYBOOLEAN", p_OptionValue);
        }



        /// <summary>
        /// Lists the PASSWORDHINT rows; the option values returned here are the ones
        /// IsValidPasswordHint accepts under the same key.
        /// </summary>
        public DataTable GetPasswordHint()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("PASSWORDHINT", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetPasswordHintText(string p_OptionValue)
        {
            return _damDataEntry.GetText("PASSWORDHINT", p_OptionValue);
        }

        public bool IsValidPasswordHint(string p_OptionValue)
        {
            return _damDataEntry.IsValid("PASSWORDHINT", p_OptionValue);
        }




        /// <summary>
        /// The key is MYSTATUS rather than the method's own name, and the text and validity methods
        /// below use MYSTATUS too, so all three must change together.
        /// </summary>
        public DataTable GetStatus()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("MYSTATUS", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Maps a value from the MYSTATUS list to its text.
        /// </summary>
        public string GetStatusText(string p_OptionValue)
        {
            return _damDataEntry.GetText("MYSTATUS", p_OptionValue);
        }

        public bool IsValidStatus(string p_OptionValue)
        {
            return _damDataEntry.IsValid("MYSTATUS", p_OptionValue);
        }



        /// <summary>
        /// Lists the PROJTASKTYPE rows; GetProjTaskTypeText and IsValidProjTaskType answer from the
        /// same key.
        /// </summary>
        public DataTable GetProjTaskType()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("PROJTASKTYPE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetProjTaskTypeText(string p_OptionValue)
        {
            return _damDataEntry.GetText("PROJTASKTYPE", p_OptionValue);
        }

        public bool IsValidProjTaskType(string p_OptionValue)
        {
            return _damDataEntry.IsValid("PROJTASKTYPE", p_OptionValue);
        }




        /// <summary>
        /// Lists the PROJTASKPRIORITY rows, with an empty table when GetByType reports failure.
        /// </summary>
        public DataTable GetProjTaskPriority()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("PROJTASKPRIORITY", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetProjTaskPriorityText(string p_OptionValue)
        {
            return _damDataEntry.GetText("PROJTASKPRIORITY", p_OptionValue);
        }

        public bool IsValidProjTaskPriority(string p_OptionValue)
        {
            return _damDataEntry.IsValid("PROJTASKPRIORITY", p_OptionValue);
        }



        /// <summary>
        /// Lists the PROJTASKPCTCOMP rows; the key is used as written in all three methods of this
        /// group.
        /// </summary>
        public DataTable GetProjTaskPctComp()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("PROJTASKPCTCOMP", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetProjTaskPctCompText(string p_OptionValue)
        {
            return _damDataEntry.GetText("PROJTASKPCTCOMP", p_OptionValue);
        }

        public bool IsValidProjTaskPctComp(string p_OptionValue)
        {
            return _damDataEntry.IsValid("PROJTASKPCTCOMP", p_OptionValue);
        }



        /// <summary>
        /// Lists the EMAILTEMPLATE rows, with an empty table when GetByType reports failure.
        /// </summary>
        public DataTable GetEmailTemplate()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EMAILTEMPLATE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEmailTemplateText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EMAILTEMPLATE", p_OptionValue);
        }

        public bool IsValidEmailTemplate(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EMAILTEMPLATE", p_OptionValue);
        }



        /// <summary>
        /// Lists the EVENTTYPE rows; the matching text and validity methods use the same key.
        /// </summary>
        public DataTable GetEventType()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTTYPE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventTypeText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTTYPE", p_OptionValue);
        }

        public bool IsValidEventType(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTTYPE", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTVIEWTYPE rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventViewType()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTVIEWTYPE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventViewTypeText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTVIEWTYPE", p_OptionValue);
        }

        public bool IsValidEventViewType(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTVIEWTYPE", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTHOMEPAGE rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventHomePage()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTHOMEPAGE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventHomePageText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTHOMEPAGE", p_OptionValue);
        }

        public bool IsValidEventHomePage(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTHOMEPAGE", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTREMINDER rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventReminder()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTREMINDER", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventReminderText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTREMINDER", p_OptionValue);
        }

        public bool IsValidEventReminder(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTREMINDER", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTHOUR rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventHour()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTHOUR", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventHourText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTHOUR", p_OptionValue);
        }

        public bool IsValidEventHour(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTHOUR", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTAMPM rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventAMPM()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTAMPM", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventAMPMText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTAMPM", p_OptionValue);
        }

        public bool IsValidEventAMPM(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTAMPM", p_OptionValue);
        }


        /// <summary>
        /// Lists the TIMEZONE rows, with an empty table on failure.
        /// </summary>
        public DataTable GetTimeZone()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("TIMEZONE", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetTimeZoneText(string p_OptionValue)
        {
            return _damDataEntry.GetText("TIMEZONE", p_OptionValue);
        }

        public bool IsValidTimeZone(string p_OptionValue)
        {
            return _damDataEntry.IsValid("TIMEZONE", p_OptionValue);
        }


        /// <summary>
        /// Lists the COUNTRY rows, with an empty table on failure.
        /// </summary>
        public DataTable GetCountry()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("COUNTRY", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetCountryText(string p_OptionValue)
        {
            return _damDataEntry.GetText("COUNTRY", p_OptionValue);
        }

        public bool IsValidCountry(string p_OptionValue)
        {
            return _damDataEntry.IsValid("COUNTRY", p_OptionValue);
        }


        /// <summary>
        /// Lists the EVENTDISPLAYVIEW rows, with an empty table on failure.
        /// </summary>
        public DataTable GetEventDisplayView()
        {
            DataTable dt = new DataTable();
            ActionReturn ar = _damDataEntry.GetByType("EVENTDISPLAYVIEW", out dt);
            if (ar.Action)
            {
                return dt;
            }
            else
                return new DataTable();
        }

        public string GetEventDisplayViewText(string p_OptionValue)
        {
            return _damDataEntry.GetText("EVENTDISPLAYVIEW", p_OptionValue);
        }

        public bool IsValidEventDisplayView(string p_OptionValue)
        {
            return _damDataEntry.IsValid("EVENTDISPLAYVIEW", p_OptionValue);
        }


    }
}
