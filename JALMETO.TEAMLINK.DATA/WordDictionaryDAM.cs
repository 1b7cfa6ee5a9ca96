/*
 * Picks one random word from the dictionary database. Get builds a query that selects a column
 * named by one random capital letter from spellList, reads every non-null, non-empty value into a
 * growing array, and returns one of them at random. Errors are written to the event log instead of
 * being thrown. Dispose and the finalizer only mark the object disposed and release the string
 * builder.
 */
using System;
using System.Data;
using VistaDB.Provider;
using JALMETO.TEAMLINK.COMMON;

namespace JALMETO.TEAMLINK.DATA
{
    public class WordDictionaryDAM
    {
        private bool disposed = false;
        private System.Text.StringBuilder _sb = new System.Text.StringBuilder();


        public WordDictionaryDAM()
        {
            this.disposed = false;
        }

        ~WordDictionaryDAM() 
        {
            Dispose( false );
        }

        public void Dispose() 
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
        }

        /// <summary>
        /// disposing is true only when called from Dispose(); the finalizer passes false, so it
        /// just sets the flag. The builder is released at most once, and disposed is set either
        /// way.
        /// </summary>
        private void Dispose( bool disposing ) 
        {
            try
            {
                if( !this.disposed )
                {
                    if( disposing )
                    {
                        _sb = null;
                    }
                }
                this.disposed = true;
            }
            finally
            {
            }
        }

        private void ClearSb()
        {
            if (_sb.Length > 0)
            {
                _sb.Remove(0, _sb.Length);
            }

            return;
        }

        public string Get()
        {
            // The array maps indexes 0 to 25 to 'A' to 'Z', so Next(26), which yields 0 to 25,
            // picks one letter; for example, 2 gives column C.
            char[] alpha = new char[26];
            for (int i = 'A'; i < 'Z' + 1; i++)
                alpha[i - 'A'] = (char)i;
            string sComand = "SELECT " +
                alpha[new Random().Next(26)] + " FROM spellList";

            // A second Random instance chooses which collected word is returned.
            Random oRand = new Random();
            int count = 0;
            // Starts with room for 700 words; count tracks how many slots are filled.
            string[] wordsReceived = new string[700];
            // Stays empty if opening or querying fails before any word is read; if a later step
            // throws, it keeps the last word read.
            string sReturn = "";

            /* Create a new data command with the given SQL statement and connection. */
            VistaDBCommand oVistaDBCommand = new VistaDBCommand();
            oVistaDBCommand.CommandType = System.Data.CommandType.Text;
            VistaDBConnection oVistaDBConnection = new VistaDBConnection(DbConn.DictionaryDbConnectionString);

            VistaDBDataReader oVistaDBDataReader = null;

            try
            {
                /* open the connection to the database */
                oVistaDBConnection.Open();

                oVistaDBCommand.Connection = oVistaDBConnection;

                /* Execute the command on the server. */
                oVistaDBCommand.CommandText = sComand;
                oVistaDBCommand.Prepare();
                oVistaDBDataReader = oVistaDBCommand.ExecuteReader();

                while (oVistaDBDataReader.Read())
                {
                    // Null and empty values are skipped, so only usable words are counted.
                    if (!oVistaDBDataReader.IsDBNull(0))
                    {
                        sReturn = oVistaDBDataReader.GetString(0);

                        if (sReturn != null)
                        {
                            if (sReturn.Length > 0)
                            {
                                // The array grows when full, so every word read is kept.
                                if (count == wordsReceived.Length)
                                    Array.Resize(ref wordsReceived, count * 2);
                                wordsReceived[count] = sReturn;
                                count++;
                            }
                        }
                    }
                }

                // The reader is closed before a word is picked; the finally block checks IsClosed,
                // so it is not closed a second time.
                if (oVistaDBDataReader.IsClosed == false)
                    oVistaDBDataReader.Close();

                // Next(count) yields 0 to count-1, so only filled slots are picked; with no words,
                // Next(0) returns 0 and the empty slot yields null.
                sReturn = wordsReceived[oRand.Next(count)];
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed, so callers get the current sReturn
                // instead of an error.
                EventLogging.Write("Error in WordDictionaryDAM.Get. Error Message[" + e.Message + "].", EventLoggingType.Error);
            }
            finally
            {
                //Dispose of the reader object.
                if (oVistaDBDataReader != null)
                {
                    if (oVistaDBDataReader.IsClosed == false)
                        oVistaDBDataReader.Close();
                    oVistaDBDataReader.Dispose();
                    oVistaDBDataReader = null;
                }

                //Dispose of the command object.
                if (oVistaDBCommand != null)
                {
                    // The command's connection is the same object as oVistaDBConnection; each
                    // close is guarded by its state check, so it is not closed twice.
                    if (oVistaDBCommand.Connection != null)
                    {
                        if (oVistaDBCommand.Connection.State == ConnectionState.Open)
                        {
                            oVistaDBCommand.Connection.Close();
                        }
                    }
                    oVistaDBCommand.Dispose();
                    oVistaDBCommand = null;
                }

                //Dispose of the connection object.
                if (oVistaDBConnection != null)
                {
                    if (oVistaDBConnection.State != ConnectionState.Closed)
                        oVistaDBConnection.Close();
                    oVistaDBConnection.Dispose();
                    oVistaDBConnection = null;
                }
            }

            return sReturn;
        }
    }
}
