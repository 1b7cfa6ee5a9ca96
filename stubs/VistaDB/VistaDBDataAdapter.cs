// Stand-in for the VistaDB provider: VistaDBDataAdapter. Only the members this project calls.
// Fill runs SelectCommand through Mono.Data.Sqlite on its connection (opened for the call and
// closed again when it was closed before; an open connection with a pending transaction is used
// as it is). Update hands the DataSet to Mono.Data.Sqlite's SqliteDataAdapter with the four
// commands translated on SelectCommand's connection.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBDataAdapter : IDisposable
    {
        public VistaDBDataAdapter()
        {
        }

        public VistaDBDataAdapter(string p_Sql, string p_ConnectionString)
        {
            SelectCommand = new VistaDBCommand();
            SelectCommand.CommandText = p_Sql;
            SelectCommand.Connection = new VistaDBConnection(p_ConnectionString);
        }

        public VistaDBCommand SelectCommand { get; set; }

        public VistaDBCommand InsertCommand { get; set; }

        public VistaDBCommand UpdateCommand { get; set; }

        public VistaDBCommand DeleteCommand { get; set; }

        public int Fill(DataSet p_Ds, string p_Table)
        {
            VistaDBConnection conn = Connection();
            bool wasClosed = conn.State != ConnectionState.Open;
            conn.Open();
            try
            {
                using (VistaDBDataReader reader = SelectCommand.ExecuteReader())
                {
                    return reader.Fill(p_Ds, p_Table);
                }
            }
            finally
            {
                if (wasClosed)
                {
                    conn.Close();
                }
            }
        }

        public int Update(DataSet p_Ds, string p_Table)
        {
            VistaDBConnection conn = Connection();
            bool wasClosed = conn.State != ConnectionState.Open;
            conn.Open();
            try
            {
                using (SqliteDataAdapter da = new SqliteDataAdapter())
                {
                    da.SelectCommand = Build(SelectCommand, conn);
                    da.InsertCommand = Build(InsertCommand, conn);
                    da.UpdateCommand = Build(UpdateCommand, conn);
                    da.DeleteCommand = Build(DeleteCommand, conn);
                    return da.Update(p_Ds, p_Table);
                }
            }
            finally
            {
                if (wasClosed)
                {
                    conn.Close();
                }
            }
        }

        public void Dispose()
        {
        }

        private VistaDBConnection Connection()
        {
            if (SelectCommand == null || SelectCommand.Connection == null)
            {
                throw new InvalidOperationException("SelectCommand has no connection.");
            }
            return SelectCommand.Connection;
        }

        private static SqliteCommand Build(VistaDBCommand p_Cmd, VistaDBConnection p_Conn)
        {
            if (p_Cmd == null)
            {
                return null;
            }
            VistaDBConnection own = p_Cmd.Connection;
            // The command is built on SelectCommand's connection, whatever connection it holds
            // itself, and that connection is put back afterwards; a standard ADO.NET data adapter
            // runs each command on its own connection.
            p_Cmd.Connection = p_Conn;
            try
            {
                return p_Cmd.Build();
            }
            finally
            {
                p_Cmd.Connection = own;
            }
        }
    }
}
