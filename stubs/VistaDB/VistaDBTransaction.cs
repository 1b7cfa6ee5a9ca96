// Stand-in for the VistaDB provider: VistaDBTransaction, a Mono.Data.Sqlite transaction on the
// connection that began it. Only the members this project calls. Rollback() or Dispose() after the
// transaction has ended (committed, rolled back, or its connection closed) does nothing.
using System;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBTransaction : IDisposable
    {
        private readonly VistaDBConnection _conn;
        private readonly SqliteTransaction _tran;
        private bool _ended;

        internal VistaDBTransaction(VistaDBConnection p_Conn, SqliteTransaction p_Tran)
        {
            _conn = p_Conn;
            _tran = p_Tran;
        }

        internal SqliteTransaction Inner
        {
            get { return _tran; }
        }

        public void Commit()
        {
            _tran.Commit();
            Ended();
        }

        public void Rollback()
        {
            if (_ended)
            {
                return;
            }
            _tran.Rollback();
            Ended();
        }

        public void Dispose()
        {
            Rollback();
        }

        internal void Ended()
        {
            _ended = true;
            _conn.TransactionEnded(this);
        }
    }
}
