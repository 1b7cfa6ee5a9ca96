// Stand-in for the VistaDB provider: VistaDBCommand and its parameters. Only the members this
// project calls. Each Execute* builds a fresh Mono.Data.Sqlite command on Connection from the
// translated CommandText (SqlDialect) and the parameters that text names, so the same command may
// be changed and run again while a reader it returned is still open. Prepare() does nothing (it is
// also called on commands that have no connection).
using System;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBCommand : IDisposable
    {
        private readonly VistaDBParameterCollection _parameters = new VistaDBParameterCollection();

        public VistaDBConnection Connection { get; set; }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public VistaDBParameterCollection Parameters
        {
            get { return _parameters; }
        }

        public void Prepare()
        {
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand cmd = Build())
            {
                return cmd.ExecuteScalar();
            }
        }

        public VistaDBDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        /// <summary>
        /// The behaviour (SingleRow, SingleResult) is only a hint and is not passed on.
        /// </summary>
        public VistaDBDataReader ExecuteReader(CommandBehavior p_Behavior)
        {
            SqliteCommand cmd = Build();
            try
            {
                return new VistaDBDataReader(cmd, cmd.ExecuteReader());
            }
            catch
            {
                cmd.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
        }

        internal SqliteCommand Build()
        {
            if (Connection == null)
            {
                throw new InvalidOperationException("The command has no connection.");
            }
            List<string> names = new List<string>();
            // Unlike the VistaDB provider, which runs CommandText as written, this stub rewrites
            // it for SQLite on every call and passes on only the parameters that the rewritten
            // text names, matched without case and each added once, so a parameter the text does
            // not name is dropped.
            SqliteCommand cmd = Connection.CreateCommand(SqlDialect.Translate(CommandText ?? string.Empty, names));
            foreach (string name in names)
            {
                VistaDBParameter p = _parameters.Find(name);
                if (p != null && !cmd.Parameters.Contains(name))
                {
                    cmd.Parameters.Add(new SqliteParameter(name, SqlDialect.Value(p.Value)));
                }
            }
            return cmd;
        }
    }

    public class VistaDBParameter
    {
        internal VistaDBParameter(string p_Name, VistaDBType p_Type, object p_Value)
        {
            ParameterName = p_Name;
            VistaDBType = p_Type;
            Value = p_Value;
        }

        public string ParameterName { get; set; }

        public VistaDBType VistaDBType { get; set; }

        public object Value { get; set; }
    }

    public class VistaDBParameterCollection
    {
        private readonly List<VistaDBParameter> _items = new List<VistaDBParameter>();

        public VistaDBParameter this[string p_Name]
        {
            get
            {
                VistaDBParameter p = Find(p_Name);
                if (p == null)
                {
                    throw new IndexOutOfRangeException("No parameter named " + p_Name + ".");
                }
                return p;
            }
        }

        public VistaDBParameter Add(string p_Name, VistaDBType p_Type)
        {
            VistaDBParameter p = new VistaDBParameter(p_Name, p_Type, null);
            _items.Add(p);
            return p;
        }

        public VistaDBParameter AddWithValue(string p_Name, object p_Value)
        {
            VistaDBParameter p = new VistaDBParameter(p_Name, VistaDBType.NVarChar, p_Value);
            _items.Add(p);
            return p;
        }

        public void Clear()
        {
            _items.Clear();
        }

        internal VistaDBParameter Find(string p_Name)
        {
            foreach (VistaDBParameter p in _items)
            {
                if (string.Equals(p.ParameterName, p_Name, StringComparison.OrdinalIgnoreCase))
                {
                    return p;
                }
            }
            return null;
        }
    }
}
