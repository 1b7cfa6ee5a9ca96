// Stand-in for the VistaDB provider: VistaDBConnection. Only the members this project calls.
// It opens the SQLite file named by "Data Source" of the connection string through
// Mono.Data.Sqlite (Password, Min Pool Size and Open Mode are not used). Open() on an open
// connection does nothing, Close()/Dispose() may be called in any order and State then answers
// Closed (and a later Open() opens it again). A file that is missing is an error, not a new empty
// database; a file locked by another connection is waited for up to 10 seconds. A transaction
// belongs to the connection: every command run on it while the transaction is pending takes part
// in it, and closing the connection rolls back a transaction still pending.
using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBConnection : IDisposable
    {
        private readonly string _path;
        private SqliteConnection _conn;
        private VistaDBTransaction _tran;

        public VistaDBConnection(string p_ConnectionString)
        {
            _path = DataSource(p_ConnectionString);
        }

        public ConnectionState State
        {
            get { return _conn == null ? ConnectionState.Closed : _conn.State; }
        }

        public void Open()
        {
            if (_conn != null)
            {
                return;
            }
            SqliteConnection conn = new SqliteConnection("Data Source=" + _path + ";FailIfMissing=True;Default Timeout=10");
            conn.Open();
            _conn = conn;
        }

        public void Close()
        {
            if (_conn == null)
            {
                return;
            }
            if (_tran != null)
            {
                _tran.Ended();
                _tran = null;
            }
            _conn.Close();
            _conn.Dispose();
            _conn = null;
        }

        public void Dispose()
        {
            Close();
        }

        public VistaDBTransaction BeginTransaction()
        {
            _tran = new VistaDBTransaction(this, Inner.BeginTransaction());
            return _tran;
        }

        internal void TransactionEnded(VistaDBTransaction p_Tran)
        {
            if (_tran == p_Tran)
            {
                _tran = null;
            }
        }

        /// <summary>
        /// A new SQLite command on this connection, inside its pending transaction if there is one.
        /// </summary>
        internal SqliteCommand CreateCommand(string p_Sql)
        {
            SqliteCommand cmd = Inner.CreateCommand();
            cmd.CommandText = p_Sql;
            if (_tran != null)
            {
                cmd.Transaction = _tran.Inner;
            }
            return cmd;
        }

        private SqliteConnection Inner
        {
            get
            {
                if (_conn == null)
                {
                    throw new InvalidOperationException("The connection is not open.");
                }
                return _conn;
            }
        }

        /// <summary>
        /// The file of "Data Source = x;..."; backslashes become the platform's separator.
        /// </summary>
        private static string DataSource(string p_ConnectionString)
        {
            foreach (string part in (p_ConnectionString ?? string.Empty).Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && string.Equals(part.Substring(0, eq).Trim(), "Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    return part.Substring(eq + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
                }
            }
            throw new ArgumentException("The connection string names no Data Source.");
        }
    }
}
