/*
 * Reads and writes rows of the News table and its NewsXTeams links through a VistaDB provider.
 * Every data method returns an ActionReturn whose Action is false on failure, catching and
 * wrapping any exception instead of throwing it. The read methods hand back a DataTable or a
 * single value through out or ref parameters, and the table methods give an empty DataTable when
 * the query fails. Most statements are built by appending SQL text to the instance member _sb
 * after a ClearSb call and run through _vdb, while Insert, Insert2 and Update2 open their own
 * connection from _vdb.GetConnection, and the latter two bind typed parameters. Updates treat
 * ConcurrencyID as a version counter, and Dispose releases _vdb and clears the shared members.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using VistaDB;
using VistaDB.Provider;

namespace JALMETO.TEAMLINK.DATA
{
    /// <summary>
    /// Class : JALMETO.TEAMLINK.DATA.News
    /// 
    /// This class provides the data access methods for an instance of the News
    /// object from the database.
    /// 
    /// Notes on fields:
    /// ActiveFlag - 1 to return only active records 0 to return only inactive
    /// records
    /// </summary>
    public class NewsDAM : baseDAM
    {
        #region Interface
        /// <summary>
        /// This method returns the News rows with the given active flag whose
        /// start and end dates cover the given date.
        /// </summary>
        public ActionReturn GetByDate(DateTime p_Date,
            bool p_ActiveFlag,
            out DataTable p_dt)
        {
            ActionReturn ret;
            DataSet ds = new DataSet();

            try
            {
                // ClearSb is called before anything is appended, since _sb is an instance member
                // that every query builder in this class reuses for its own statement.
                ClearSb();
                _sb.Append("SELECT * FROM News WHERE ");
                // p_Date stands on the left of both comparisons, so a row matches when StartDt <=
                // p_Date <= EndDt, inclusive at both ends; the literal text for the date comes
                // from SqlPrep.DateTime.
                _sb.Append(SqlPrep.DateTime(p_Date));
                _sb.Append(" >= StartDt AND ");
                _sb.Append(SqlPrep.DateTime(p_Date));
                _sb.Append(" <= EndDt ");
                _sb.Append("AND ActiveFlag = ");
                // Appending a bool writes its text form, True or False, which is how the flag
                // reaches the ActiveFlag comparison.
                _sb.Append(p_ActiveFlag);
                _sb.Append(" ORDER BY StartDt DESC");  // to control which items may by held in memory
                _sb.Append(";");
                // DatasetSelect fills ds with the result under the table name News, which is the
                // same name used to read the table back below.
                ret = _vdb.DatasetSelect(_sb.ToString(), "News", ref ds);  // knows which table or tables not null
                // On failure the out table is still assigned, as C# requires on every return path,
                // so the caller gets an empty DataTable together with the failure result from
                // _vdb.
                if (ret.Action == false)
                {
                    p_dt = new DataTable();
                    return ret;
                }
                // The table is taken from ds by the name passed to DatasetSelect; ds itself is not
                // returned.
                p_dt = ds.Tables["News"];
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                // Any exception, whether from SqlPrep or from DatasetSelect, ends here, so callers
                // receive a failed ActionReturn and an empty table rather than the exception.
                p_dt = new DataTable();
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method returns the News rows of a team that are current on
        /// any day within the given date range.
        /// </summary>
        public ActionReturn GetByDateRange(DateTime p_DateStart,
            DateTime p_DateEnd,
            bool p_SuperFlag,
            bool p_ActiveFlag,
            int p_TeamID,
            out DataTable p_dt)
        {
            ActionReturn ret;
            DataSet ds = new DataSet();

            try
            {
                // The range is tested day by day: loopDate starts at p_DateStart, and ts holds the
                // span still left until p_DateEnd, recomputed after each step.
                DateTime loopDate = p_DateStart;
                TimeSpan ts = p_DateEnd.Subtract(loopDate);
                ClearSb();
                _sb.Append("SELECT News.* FROM News ");
                _sb.Append("INNER JOIN NewsXTeams ON News.NewsID = NewsXTeams.NewsID ");
                _sb.Append("WHERE (");
                // Each pass emits one test for a single day, and the tests are ORed, so a row
                // matches if it is current on any day in the range. Example: a start on day D and
                // an end on day D+2 at the same time of day give ts of 2, 1 and 0 days, and so
                // three terms; if p_DateEnd is before p_DateStart, no term is emitted and the
                // parentheses stay empty.
                while (ts.TotalDays >= 0)
                {
                    _sb.Append("(News.StartDt <= ");
                    // Unlike GetByDate, the day is written as its short date string through
                    // SqlPrep.Str, so the time of day is dropped and the text follows the current
                    // culture's short date pattern.
                    _sb.Append(SqlPrep.Str(loopDate.ToShortDateString()));
                    _sb.Append(" AND News.EndDt >= ");
                    _sb.Append(SqlPrep.Str(loopDate.ToShortDateString()));
                    _sb.Append(")");
                    loopDate = loopDate.AddDays(1);
                    ts = p_DateEnd.Subtract(loopDate);

                    // The OR separator is added only when another day follows, so the list never
                    // ends with a dangling OR. Because ts keeps the time of day, an end earlier in
                    // its day than the start drops the last day: a start at 10:00 and an end two
                    // days later at 09:00 give ts of 1.96, 0.96, then -0.04, so only two terms.
                    if (ts.TotalDays >= 0)
                    {
                        _sb.Append(" OR ");
                    }
                }

                // Closes the group, so the ORed day tests bind together before the ANDed filters
                // that follow.
                _sb.Append(")");
                // The SuperFlag filter is added only for false: false keeps rows whose SuperFlag
                // is False, while true adds no filter and so returns super and non-super rows
                // alike.
                if (p_SuperFlag == false)
                {
                    _sb.Append(" AND News.SuperFlag = ");
                    _sb.Append(p_SuperFlag);
                }
                // The active flag and the team are always applied; the team test works through the
                // NewsXTeams row joined on NewsID.
                _sb.Append(" AND News.ActiveFlag = ");
                _sb.Append(p_ActiveFlag);
                _sb.Append(" AND NewsXTeams.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" ORDER BY News.StartDt DESC");  // to control which items may by held in memory
                _sb.Append(";");
                ret = _vdb.DatasetSelect(_sb.ToString(), "News", ref ds);  // knows which table or tables not null
                if (ret.Action == false)
                {
                    p_dt = new DataTable();
                    return ret;
                }
                // Only News columns are selected, so the table holds News rows even though
                // NewsXTeams is joined; a news item linked to the same team by more than one
                // NewsXTeams row appears once per link.
                p_dt = ds.Tables["News"];
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                p_dt = new DataTable();
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// Returns in p_dt the News rows of a team whose Title, DescText, LocationText or
        /// ContactText contains p_keyword, newest StartDt first.
        /// </summary>
        public ActionReturn GetByKeyword(string p_keyword, int p_TeamID, out DataTable p_dt)
        {
            ActionReturn ret;
            DataSet ds = new DataSet();

            try
            {
                // Single quotes are doubled so the keyword stays inside the quoted LIKE pattern,
                // e.g. it's becomes it''s. A null keyword stays null and appends nothing, leaving
                // '%%' patterns that match every non-null value of those columns.
                string keyword = (p_keyword == null) ? null : p_keyword.Replace("'", "''");
                ClearSb();
                // SELECT * over the join returns the NewsXTeams columns as well as the News
                // columns, unlike GetByDateRange, which selects News.* only.
                _sb.Append("SELECT * FROM News ");
                _sb.Append("INNER JOIN NewsXTeams ON News.NewsID = NewsXTeams.NewsID ");
                _sb.Append("WHERE (");
                _sb.Append("News.Title LIKE '%");
                _sb.Append(keyword);
                _sb.Append("%' OR News.DescText LIKE '%");
                _sb.Append(keyword);
                _sb.Append("%' OR News.LocationText LIKE '%");
                _sb.Append(keyword);
                _sb.Append("%' OR News.ContactText LIKE '%");
                _sb.Append(keyword);
                _sb.Append("%'");
                // The closing parenthesis groups the four ORed LIKE tests, so the team filter
                // applies to all of them.
                _sb.Append(") AND NewsXTeams.TeamID = ");
                _sb.Append(p_TeamID);
                _sb.Append(" ORDER BY News.StartDt DESC");  // to control which items may by held in memory
                _sb.Append(";");
                ret = _vdb.DatasetSelect(_sb.ToString(), "News", ref ds);  // knows which table or tables not null
                if (ret.Action == false)
                {
                    p_dt = new DataTable();
                    return ret;
                }

                p_dt = ds.Tables["News"];
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                p_dt = new DataTable();
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// Reads the Title of one News row, found by NewsID, into NewsTitle; NewsTitle stays
        /// String.Empty unless the read succeeds.
        /// </summary>
        public ActionReturn GetTitle(int p_NewsID, out string NewsTitle)
        {
            // Assigned first so the out parameter has a value on every path, including a failed
            // select and the catch.
            NewsTitle = String.Empty;

            ActionReturn ret;
            VistaDBDataReader dr = null;

            try
            {
                string query = "SELECT Title FROM News WHERE NewsID = " + p_NewsID + ";";
                // When SelectDataReader reports failure, ret keeps that result and is returned as
                // it is, with NewsTitle still empty.
                ret = _vdb.SelectDataReader(query, out dr);  // knows which table or tables not null
                if (ret.Action == true)
                {
                    // Only the first row is read, and only its first column, the selected Title.
                    dr.Read();
                    NewsTitle = dr.GetString(0);
                    dr.Close();
                    ret = new ActionReturn(true);
                }
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            finally
            {
                // The finally block covers both the success path, where dr was already closed, and
                // an exception after the reader was opened; the IsClosed check keeps Close from
                // running twice before Dispose.
                if (dr != null)
                {
                    if (dr.IsClosed == false)
                        dr.Close();

                    dr.Dispose();
                    dr = null;
                }
            }
            return ret;
        }// ___________________________________________________________________

        /// <summary>
        /// Reads the SuperFlag of one News row, found by NewsID, into SuperFlag, with the same
        /// reader pattern and cleanup as GetTitle; SuperFlag stays false unless the read succeeds.
        /// </summary>
        public ActionReturn GetSuperFlag(int p_NewsID,
            out Boolean SuperFlag)
        {
            SuperFlag=false;

            ActionReturn ret;
            VistaDBDataReader dr = null;

            try
            {
                // As in GetTitle, a failed select leaves the out value at its default and ret
                // holding that failure.
                string query = "SELECT SuperFlag FROM News WHERE NewsID = " + p_NewsID + ";";
                ret = _vdb.SelectDataReader(query, out dr);  // knows which table or tables not null
                if (ret.Action == true)
                {
                    dr.Read();
                    SuperFlag = dr.GetBoolean(0);
                    dr.Close();
                    ret = new ActionReturn(true);
                }
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            finally
            {
                if (dr != null)
                {
                    if (dr.IsClosed == false)
                        dr.Close();

                    dr.Dispose();
                    dr = null;
                }
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// Updates one News row with typed parameters on a connection it opens itself, under the
        /// same ConcurrencyID check as Update. SuperFlag is not among the columns it writes. It
        /// returns false with no exception when no row matched, which happens when the NewsID is
        /// absent or the stored ConcurrencyID differs from p_ConcurrencyID.
        /// </summary>
        public ActionReturn Update2(int p_NewsID,
                        string p_NewsGuid,
                        bool p_ActiveFlag,
                        DateTime p_StartDt,
                        DateTime p_EndDt,
                        bool p_HomePageFlag,
                        string p_Title,
                        string p_DescHtml,
                        string p_DescText,
                        string p_LocationHtml,
                        string p_LocationText,
                        string p_ContactHtml,
                        string p_ContactText,
	                    int p_ConcurrencyID)
        {
            ActionReturn ret;

            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                cmd = new VistaDBCommand();
                ClearSb();
                // Each placeholder is declared with its VistaDB type before its value is set; the
                // Html columns are typed Image, so their values go through _ue.GetBytes first,
                // while the Text columns take the strings directly.
                cmd.Parameters.Add("@NewsGuid", VistaDBType.UniqueIdentifier);
                cmd.Parameters.Add("@ActiveFlag", VistaDBType.Bit);
                cmd.Parameters.Add("@StartDt", VistaDBType.DateTime);
                cmd.Parameters.Add("@EndDt", VistaDBType.DateTime);
                cmd.Parameters.Add("@HomePageFlag", VistaDBType.Bit);
                cmd.Parameters.Add("@Title", VistaDBType.VarChar);
                cmd.Parameters.Add("@DescHtml", VistaDBType.Image);
                cmd.Parameters.Add("@DescText", VistaDBType.Text);
                cmd.Parameters.Add("@LocationHtml", VistaDBType.Image);
                cmd.Parameters.Add("@LocationText", VistaDBType.Text);
                cmd.Parameters.Add("@ContactHtml", VistaDBType.Image);
                cmd.Parameters.Add("@ContactText", VistaDBType.Text);
                cmd.Parameters.Add("@ConcurrencyID", VistaDBType.Int);
                cmd.Parameters.Add("@ConcurrencyIDPlusOne", VistaDBType.Int);

                // new Guid throws on a null or badly formed p_NewsGuid, and the catch turns that
                // into a failed ActionReturn before any connection is opened.
                cmd.Parameters["@NewsGuid"].Value = new Guid(p_NewsGuid);
                cmd.Parameters["@ActiveFlag"].Value = p_ActiveFlag;
                cmd.Parameters["@StartDt"].Value = p_StartDt;
                cmd.Parameters["@EndDt"].Value = p_EndDt;
                cmd.Parameters["@HomePageFlag"].Value = p_HomePageFlag;
                cmd.Parameters["@Title"].Value = p_Title;
                cmd.Parameters["@DescHtml"].Value = _ue.GetBytes(p_DescHtml);
                cmd.Parameters["@DescText"].Value = p_DescText;
                cmd.Parameters["@LocationHtml"].Value = _ue.GetBytes(p_LocationHtml);
                cmd.Parameters["@LocationText"].Value = p_LocationText;
                cmd.Parameters["@ContactHtml"].Value = _ue.GetBytes(p_ContactHtml);
                cmd.Parameters["@ContactText"].Value = p_ContactText;
                cmd.Parameters["@ConcurrencyID"].Value = p_ConcurrencyID;
                // Both the expected counter and the next one are bound: the row is matched on
                // p_ConcurrencyID and written with p_ConcurrencyID + 1. Example: a caller that
                // read 4 updates the row only while it still holds 4, and it then holds 5; a
                // second caller that also read 4 then matches no row.
                cmd.Parameters["@ConcurrencyIDPlusOne"].Value = (p_ConcurrencyID + 1);

                _sb.Append("UPDATE News SET ");

                _sb.Append("NewsGuid = @NewsGuid, ");
                _sb.Append("ActiveFlag = @ActiveFlag, ");
                _sb.Append("StartDt = @StartDt, ");
                _sb.Append("EndDt = @EndDt, ");
                _sb.Append("HomePageFlag = @HomePageFlag, ");
                _sb.Append("Title = @Title, ");
                _sb.Append("DescHtml = @DescHtml, ");
                _sb.Append("DescText = @DescText, ");
                _sb.Append("LocationHtml = @LocationHtml, ");
                _sb.Append("LocationText = @LocationText, ");
                _sb.Append("ContactHtml = @ContactHtml, ");
                _sb.Append("ContactText = @ContactText, ");
                // The audit columns are written as quoted text inside the statement rather than as
                // parameters: _UserGuid for the user, and the current UTC time in its default
                // ToString form.
                _sb.Append("LastChangedWho = '");
                _sb.Append(_UserGuid);
                _sb.Append("'");
                _sb.Append(", LastChangedWhen = '");
                _sb.Append(System.DateTime.UtcNow.ToString() + "'");
                // The counter is incremented in the same UPDATE that checks its old value, so the
                // check and the increment cannot be split by another write between them.
                _sb.Append(", ConcurrencyID = @ConcurrencyIDPlusOne ");
                _sb.Append(" WHERE ");
                // NewsID is appended as an integer literal, so it needs no quoting.
                _sb.Append("NewsID = ");
                _sb.Append(p_NewsID);
                _sb.Append(" AND ConcurrencyID = @ConcurrencyID");

                //check it's prepareable
                conn = _vdb.GetConnection();
                // The connection belongs to this method: it is opened here, then closed and
                // disposed in the finally block, on success and failure alike.
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = _sb.ToString();
                // Prepare runs before execution; a statement the provider cannot prepare throws
                // here and ends in the catch before any row is changed.
                cmd.Prepare();

                int rows = 0;
                rows = cmd.ExecuteNonQuery();

                // Zero affected rows means the NewsID or the ConcurrencyID did not match; that is
                // reported as a plain false, with no exception or message.
                if (rows < 1)
                    ret = new ActionReturn(false);
                else
                    ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            finally
            {
                // cmd.Connection is the same object as conn, so it is closed through the command
                // first, and the State check on conn below then skips a second Close before both
                // are disposed; if the failure came before cmd.Connection was set, conn is closed
                // by the second block.
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                            cmd.Connection.Close();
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
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will insert a single row into News and link it to the
        /// given team in NewsXTeams, all within one transaction.  The tables
        /// primary key is readonly so it is not used as a field for updating
        /// or inserting.
        /// </summary>
        public ActionReturn Insert2(int p_TeamID,
                        string p_NewsGuid,
                        bool p_SuperFlag,
                        bool p_ActiveFlag,
                        DateTime p_StartDt,
                        DateTime p_EndDt,
                        bool p_HomePageFlag,
                        string p_Title,
                        string p_DescHtml,
                        string p_DescText,
                        string p_LocationHtml,
                        string p_LocationText,
                        string p_ContactHtml,
                        string p_ContactText)
        {
            // Insert2 works in two steps inside one transaction: it inserts the News row, reads
            // back the new NewsID with SELECT @@IDENTITY, then inserts the NewsXTeams row that
            // links that ID to p_TeamID. A zero row count at either insert rolls back and returns
            // a failure with a message, an exception rolls back in the catch, and only when both
            // inserts succeed is the transaction committed.
            ActionReturn ret = null;

            VistaDBTransaction dbTran = null;
            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;
            VistaDBDataReader dr = null;

            try
            {
                String query = String.Empty;
                cmd = new VistaDBCommand();
                // Unlike Insert and Update2, SuperFlag is bound here, so Insert2 is the only
                // method in this class that writes it.
                cmd.Parameters.Add("@NewsGuid", VistaDBType.UniqueIdentifier);
                cmd.Parameters.Add("@SuperFlag", VistaDBType.Bit);
                cmd.Parameters.Add("@ActiveFlag", VistaDBType.Bit);
                cmd.Parameters.Add("@StartDt", VistaDBType.DateTime);
                cmd.Parameters.Add("@EndDt", VistaDBType.DateTime);
                cmd.Parameters.Add("@HomePageFlag", VistaDBType.Bit);
                cmd.Parameters.Add("@Title", VistaDBType.VarChar);
                cmd.Parameters.Add("@DescHtml", VistaDBType.Image);
                cmd.Parameters.Add("@DescText", VistaDBType.Text);
                cmd.Parameters.Add("@LocationHtml", VistaDBType.Image);
                cmd.Parameters.Add("@LocationText", VistaDBType.Text);
                cmd.Parameters.Add("@ContactHtml", VistaDBType.Image);
                cmd.Parameters.Add("@ContactText", VistaDBType.Text);
                cmd.Parameters["@NewsGuid"].Value = new Guid(p_NewsGuid);
                cmd.Parameters["@SuperFlag"].Value = p_SuperFlag;
                cmd.Parameters["@ActiveFlag"].Value = p_ActiveFlag;
                cmd.Parameters["@StartDt"].Value = p_StartDt;
                cmd.Parameters["@EndDt"].Value = p_EndDt;
                cmd.Parameters["@HomePageFlag"].Value = p_HomePageFlag;
                cmd.Parameters["@Title"].Value = p_Title;
                cmd.Parameters["@DescHtml"].Value = _ue.GetBytes(p_DescHtml);
                cmd.Parameters["@DescText"].Value = p_DescText;
                cmd.Parameters["@LocationHtml"].Value = _ue.GetBytes(p_LocationHtml);
                cmd.Parameters["@LocationText"].Value = p_LocationText;
                cmd.Parameters["@ContactHtml"].Value = _ue.GetBytes(p_ContactHtml);
                cmd.Parameters["@ContactText"].Value = p_ContactText;

                ClearSb();
                _sb.Append("INSERT INTO News (");
                _sb.Append("NewsGuid, ");
                _sb.Append("SuperFlag, ");
                _sb.Append("ActiveFlag, ");
                _sb.Append("StartDt, ");
                _sb.Append("EndDt, ");
                _sb.Append("HomePageFlag, ");
                _sb.Append("Title, ");
                _sb.Append("DescHtml, ");
                _sb.Append("DescText, ");
                _sb.Append("LocationHtml, ");
                _sb.Append("LocationText, ");
                _sb.Append("ContactHtml, ");
                _sb.Append("ContactText, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append("@NewsGuid, ");
                _sb.Append("@SuperFlag, ");
                _sb.Append("@ActiveFlag, ");
                _sb.Append("@StartDt, ");
                _sb.Append("@EndDt, ");
                _sb.Append("@HomePageFlag, ");
                _sb.Append("@Title, ");
                _sb.Append("@DescHtml, ");
                _sb.Append("@DescText, ");
                _sb.Append("@LocationHtml, ");
                _sb.Append("@LocationText, ");
                _sb.Append("@ContactHtml, ");
                _sb.Append("@ContactText, '");
                // CreateWho and CreateWhen are quoted literals, _UserGuid and the UTC time's
                // default ToString text, and ConcurrencyID starts at 1, the value a first Update
                // or Update2 call must pass.
                _sb.Append(_UserGuid);
                _sb.Append("', ");
                _sb.Append("'");
                _sb.Append(DateTime.UtcNow.ToString());
                _sb.Append("', 1);");
                //check it's prepareable
                conn = _vdb.GetConnection();
                conn.Open();
                // Use this transaction object for all the SQL
                // executed here
                dbTran = conn.BeginTransaction();

                cmd.Connection = conn;
                cmd.CommandText = _sb.ToString();
                cmd.Prepare();

                int rows = 0;
                rows = cmd.ExecuteNonQuery();

                // A zero row count rolls back before the link row is attempted, so no NewsXTeams
                // row is written for a News row that was not inserted.
                if (rows < 1)
                {
                    dbTran.Rollback();
                    ret = new ActionReturn(false, "Error in NewsDAM2.Insert2");
                }
                else
                {
                    // Return the identity
                    cmd.CommandText = "SELECT @@IDENTITY FROM News";
                    // The same command object and connection are reused for the identity query and
                    // for the second insert.
                    cmd.Prepare();

                    // The identity value is read here, straight after the News insert, and used as
                    // the NewsID for the link row.
                    dr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    dr.Read();
                    int NewsID = dr.GetInt32(0);
                    // vdb requires the DataReader object to be freed manually
                    if (dr.IsClosed == false)
                        dr.Close();
                    // cannot have more than a single open datareader
                    ClearSb();
                    // The link row is built as literal text, p_TeamID and NewsID as integers, the
                    // user through SqlPrep.Str and the time through SqlPrep.DateTime, unlike the
                    // News insert above, which quotes them directly.
                    _sb.Append("INSERT INTO NewsXTeams (");
                    _sb.Append("TeamID, ");
                    _sb.Append("NewsID, ");
                    _sb.Append("CreateWho, ");
                    _sb.Append("CreateWhen ");
                    _sb.Append(")Values(");
                    _sb.Append(p_TeamID);
                    _sb.Append(", ");
                    _sb.Append(NewsID);
                    _sb.Append(", ");
                    _sb.Append(SqlPrep.Str(_UserGuid));
                    _sb.Append(", ");
                    _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                    _sb.Append(");");

                    cmd.CommandText = _sb.ToString();
                    cmd.Prepare();
                    rows = 0;

                    rows = cmd.ExecuteNonQuery();

                    // A zero row count for the link row rolls back the transaction begun above and
                    // gives the same message as a failed News insert.
                    if (rows < 1)
                    {
                        dbTran.Rollback();
                        ret = new ActionReturn(false, "Error in NewsDAM2.Insert2");
                    }
                    else
                    {
                        // Commit is reached only after each of the two inserts reported at least
                        // one row.
                        dbTran.Commit();
                        ret = new ActionReturn(true);
                    }
                }
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                // dbTran is still null when the failure came before BeginTransaction, such as a
                // bad Guid or a failed Open, so nothing is rolled back then.
                if (dbTran != null) dbTran.Rollback();
                ret = new ActionReturn(false, e);
            }
            finally
            {
                // Cleanup releases the reader first, then the command and its connection, then the
                // transaction, then conn; each step checks for null because an exception can stop
                // the try at any point.
                if (dr != null)
                {
                    if (dr.IsClosed == false)
                        dr.Close();
                    dr.Dispose();
                    dr = null;
                }
                if (cmd != null)
                {
                    if (cmd.Connection != null)
                    {
                        if (cmd.Connection.State == ConnectionState.Open)
                            cmd.Connection.Close();
                    }
                    cmd.Dispose();
                    cmd = null;
                }
                if (dbTran != null)
                {
                    dbTran.Dispose();
                    dbTran = null;
                }
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                        conn.Close();

                    conn.Dispose();
                    conn = null;
                }
            }
            return ret;
        }// ___________________________________________________________________

        #endregion

        #region Constructor
        /// <summary>
        /// Initial constructor
        /// </summary>
        public NewsDAM() : 
                    base()
        {
            // initDAM runs once per instance, after the base constructor.
            initDAM();
        }
        /// <summary>
        /// The finalizer passes false, so Dispose(bool) only records disposal and touches no
        /// managed member such as _vdb.
        /// </summary>
        ~NewsDAM()
        {
            Dispose(false);
        }
        #endregion
        // ___________________________________________________________________
        #region Dispose
        private bool disposed = false;
        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }// ___________________________________________________________________
        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (_vdb != null)
                    {
                        // _vdb is disposed only on the explicit path and then set to null, so a
                        // later call finds nothing left to release.
                        _vdb.Dispose();
                        _vdb = null;
                    }
                    // class clean up
                    _UserGuid = String.Empty;
                    // After this the query methods, all of which use _sb or _vdb, have nothing to
                    // work with.
                    _ue = null;
                    _sb = null;
                }
                // there are no unmanaged resources
            }// this.disposed
            // Note disposing has been done.
            disposed = true;
        }// ___________________________________________________________________
        #endregion
        #region Methods
        /// <summary>
        /// This method deletes a single row from News based on the
        /// primary key.
        /// </summary>
        public ActionReturn Delete(int p_NewsID)
        {
            ActionReturn ret;

            try
            {
                // Only the News row is deleted; its NewsXTeams rows are not part of this
                // statement.
                ClearSb();
                _sb.Append("DELETE FROM News WHERE NewsID = ");
                _sb.Append(p_NewsID);

                int rows;
                // The affected row count comes back in rows but is not checked, so an ID that
                // matches no row still reports success; only a failure from _vdb.ExecuteNonQuery
                // or an exception gives false.
                ret = _vdb.ExecuteNonQuery(_sb.ToString(), out rows);
                if (ret.Action == false)
                {
                    return ret;
                }

                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will insert a single row into News.  The tables
        /// primary key is readonly so it is not used as a field for updating
        /// or inserting.
        /// </summary>
        public ActionReturn Insert(
                        string p_NewsGuid,
                        bool p_ActiveFlag,
                        DateTime p_StartDt,
                        DateTime p_EndDt,
                        bool p_HomePageFlag,
                        string p_Title,
                        string p_DescHtml,
                        string p_DescText,
                        string p_LocationHtml,
                        string p_LocationText,
                        string p_ContactHtml,
                        string p_ContactText)
        {
            // Insert writes one News row without SuperFlag and without any NewsXTeams link,
            // embedding every value as SQL text through SqlPrep instead of binding parameters, on
            // a connection it opens and closes itself.
            ActionReturn ret = null;

            VistaDBConnection conn = null;
            VistaDBCommand cmd = null;

            try
            {
                string query = String.Empty;
                cmd = new VistaDBCommand();
                ClearSb();
                _sb.Append("INSERT INTO News (");
                _sb.Append("NewsGuid, ");
                _sb.Append("ActiveFlag, ");
                _sb.Append("StartDt, ");
                _sb.Append("EndDt, ");
                _sb.Append("HomePageFlag, ");
                _sb.Append("Title, ");
                _sb.Append("DescHtml, ");
                _sb.Append("DescText, ");
                _sb.Append("LocationHtml, ");
                _sb.Append("LocationText, ");
                _sb.Append("ContactHtml, ");
                _sb.Append("ContactText, ");
                _sb.Append("CreateWho, ");
                _sb.Append("CreateWhen, ");
                _sb.Append("ConcurrencyID");
                _sb.Append(")VALUES(");
                _sb.Append(SqlPrep.Str(p_NewsGuid));
                _sb.Append(", ");
                // Bools are written as their True or False text, as in the query methods above.
                _sb.Append(p_ActiveFlag);
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(p_StartDt));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(p_EndDt));
                _sb.Append(", ");
                _sb.Append(p_HomePageFlag);
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_Title));
                _sb.Append(", ");
                // The Html columns get the same SqlPrep.Str text as the plain ones here, whereas
                // Insert2 and Update2 bind them as Image values.
                _sb.Append(SqlPrep.Str(p_DescHtml));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_DescText));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LocationHtml));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_LocationText));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_ContactHtml));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(p_ContactText));
                _sb.Append(", ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                // ConcurrencyID starts at 1, as in Insert2.
                _sb.Append(", 1);");

                query = _sb.ToString();

                //check it's prepareable
                conn = _vdb.GetConnection();
                conn.Open();

                cmd.Connection = conn;
                cmd.CommandText = query;
                cmd.Prepare();

                int rows = 0;
                rows = cmd.ExecuteNonQuery();

                // Success needs exactly one affected row; any other count gives a failure with no
                // message.
                if (rows == 1)
                    ret = new ActionReturn(true);
                else
                    ret = new ActionReturn(false);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            // Cleanup sits after the try/catch rather than in a finally; since the catch does not
            // rethrow and the try has no return, it is still reached on both paths.
            if (cmd != null) cmd.Dispose();
            if (conn != null)
            {
                if (conn.State != ConnectionState.Closed)
                    conn.Close();

                conn.Dispose();
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will update a single row in News, provided its
        /// concurrency id still matches.
        /// </summary>
        public ActionReturn Update(
                        int p_NewsID,
                        string p_NewsGuid,
                        bool p_ActiveFlag,
                        DateTime p_StartDt,
                        DateTime p_EndDt,
                        bool p_HomePageFlag,
                        string p_Title,
                        string p_DescHtml,
                        string p_DescText,
                        string p_LocationHtml,
                        string p_LocationText,
                        string p_ContactHtml,
                        string p_ContactText,
	                    int p_ConcurrencyID)
        {
            ActionReturn ret;

            try
            {
                // Update makes the same change as Update2, but as one SQL text run through
                // _vdb.ExecuteNonQuery: values are embedded through SqlPrep, the audit columns are
                // set, and ConcurrencyID is matched on p_ConcurrencyID and written as
                // p_ConcurrencyID + 1.
                ClearSb();
                _sb.Append("UPDATE News SET ");
                _sb.Append("NewsGuid = ");
                _sb.Append(SqlPrep.Str(p_NewsGuid));
                _sb.Append(", ");
                _sb.Append("ActiveFlag = ");
                _sb.Append(p_ActiveFlag);
                _sb.Append(", ");
                _sb.Append("StartDt = ");
                _sb.Append(SqlPrep.DateTime(p_StartDt));
                _sb.Append(", ");
                _sb.Append("EndDt = ");
                _sb.Append(SqlPrep.DateTime(p_EndDt));
                _sb.Append(", ");
                _sb.Append("HomePageFlag = ");
                _sb.Append(p_HomePageFlag);
                _sb.Append(", ");
                _sb.Append("Title = ");
                _sb.Append(SqlPrep.Str(p_Title));
                _sb.Append(", ");
                _sb.Append("DescHtml = ");
                _sb.Append(SqlPrep.Str(p_DescHtml));
                _sb.Append(", ");
                _sb.Append("DescText = ");
                _sb.Append(SqlPrep.Str(p_DescText));
                _sb.Append(", ");
                _sb.Append("LocationHtml = ");
                _sb.Append(SqlPrep.Str(p_LocationHtml));
                _sb.Append(", ");
                _sb.Append("LocationText = ");
                _sb.Append(SqlPrep.Str(p_LocationText));
                _sb.Append(", ");
                _sb.Append("ContactHtml = ");
                _sb.Append(SqlPrep.Str(p_ContactHtml));
                _sb.Append(", ");
                _sb.Append("ContactText = ");
                _sb.Append(SqlPrep.Str(p_ContactText));
                _sb.Append(", LastChangedWho = ");
                _sb.Append(SqlPrep.Str(_UserGuid));
                _sb.Append(", LastChangedWhen = ");
                _sb.Append(SqlPrep.DateTime(DateTime.UtcNow));
                _sb.Append(", ConcurrencyID = ");
                // The sum is worked out in C# before appending, so the SQL holds the literal next
                // value, e.g. 5 when p_ConcurrencyID is 4.
                _sb.Append(p_ConcurrencyID + 1);
                _sb.Append(" WHERE ");
                _sb.Append("NewsID = ");
                _sb.Append(p_NewsID);
                _sb.Append(" AND ConcurrencyID = ");
                _sb.Append(p_ConcurrencyID);

                int rows = 0;
                ret = _vdb.ExecuteNonQuery(_sb.ToString(), out rows);
                // A failure from _vdb is passed through unchanged, while zero affected rows,
                // meaning an absent NewsID or an outdated ConcurrencyID, gives a plain false.
                if (ret.Action == false)
                    return ret;
                if (rows < 1)
                    return new ActionReturn(false);

                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will return a dataset containing all of the rows and
        /// columns in News
        /// </summary>
        public ActionReturn GetAll(out DataTable p_dt)
        {
            ActionReturn ret;
            DataSet ds = new DataSet();

            try
            {
                // No filter or ORDER BY is applied, so the row order is whatever the database
                // returns.
                string query = "SELECT * FROM News;";
                ret = _vdb.DatasetSelect(query, "News", ref ds);  // knows which table or tables not null
                if (ret.Action == false)
                {
                    p_dt = new DataTable();
                    return ret;
                }

                p_dt = ds.Tables["News"];
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                p_dt = new DataTable();
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will return a dataset with one row that contains all of the columns
        /// in the news record for the specified ID.
        /// </summary>
        public ActionReturn GetByID(int p_NewsID, out DataTable p_dt)
        {
            ActionReturn ret;
            DataSet ds = new DataSet();

            try
            {

                // NewsID is concatenated as an integer literal, so no quoting is needed, and p_dt
                // carries every News column of the matching row.
                string query = "SELECT * FROM News WHERE NewsID = " + p_NewsID + ";";
                ret = _vdb.DatasetSelect(query, "News", ref ds);  // knows which table or tables not null
                if (ret.Action == false)
                {
                    p_dt = new DataTable();
                    return ret;
                }

                p_dt = ds.Tables["News"];
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                p_dt = new DataTable();
                ret = new ActionReturn(false, e);
            }
            return ret;
        }// ___________________________________________________________________
        /// <summary>
        /// This method will return a boolean for a NewsID.
        /// </summary>
        public ActionReturn ValidateByID(string p_NewsID, ref bool p_Status)
        {
            int newsID;
            try
            {
                // Convert.ToInt32 turns null into 0 and throws on non-numeric or out-of-range
                // text, so "12" checks ID 12, null checks ID 0, and "abc" or "99999999999" both
                // return the Non-Numeric NewsID failure without touching the database or p_Status.
                newsID = Convert.ToInt32(p_NewsID);
            }
            catch (Exception e)
            {
                return new ActionReturn(false, "Non-Numeric NewsID", e);
            }

            // The int overload does the lookup, so both overloads set p_Status the same way.
            return ValidateByID(newsID, ref p_Status);
        }// ___________________________________________________________________
        /// <summary>
        /// This method will return a boolean for a NewsID.
        /// </summary>
        public ActionReturn ValidateByID(int p_NewsID, ref bool p_Status)
        {
            ActionReturn ret;
            VistaDBDataReader dr = null;

            try
            {
                // count(*) yields one row whose Num is the number of rows with this NewsID, zero
                // or more.
                string query = "SELECT count(*) as Num FROM News WHERE NewsID = " + p_NewsID + ";";
                ret = _vdb.SelectDataReader(query, out dr);  // knows which table or tables not null
                if (ret.Action == false)
                {
                    // Returning here leaves p_Status as the caller passed it, because it is
                    // cleared only after the select succeeds.
                    return ret;
                }
                p_Status = false;

                // p_Status becomes true when Num is above zero; Num is read through ToString and
                // Convert.ToInt32, so any numeric type the provider returns for count(*) is
                // accepted.
                while (dr.Read())
                {
                    if (Convert.ToInt32(dr["Num"].ToString()) > 0)p_Status=true;
                }
                dr.Close();
                ret = new ActionReturn(true);
            }
            catch (Exception e)  // Catch anything bad that happens
            {
                ret = new ActionReturn(false, e);
            }
            finally
            {
                if (dr != null)
                {
                    if (dr.IsClosed == false)
                        dr.Close();

                    dr.Dispose();
                    dr = null;
                }
            }
            return ret;
        }
        #endregion
    }
}
