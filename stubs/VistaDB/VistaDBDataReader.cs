// Stand-in for the VistaDB provider: VistaDBDataReader over a Mono.Data.Sqlite reader. Only the
// members this project calls. The typed getters convert what SQLite holds: GetInt32 takes the Int64
// of @@Identity/COUNT, GetString gives GUID text as stored, GetGuid parses text, GetDateTime parses
// 'yyyy-MM-dd HH:mm:ss' text. A NULL value makes the typed getters throw InvalidCastException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBDataReader : IDisposable
    {
        private readonly SqliteCommand _cmd;
        private readonly SqliteDataReader _reader;

        internal VistaDBDataReader(SqliteCommand p_Cmd, SqliteDataReader p_Reader)
        {
            _cmd = p_Cmd;
            _reader = p_Reader;
        }

        public bool HasRows
        {
            get { return _reader.HasRows; }
        }

        public bool IsClosed
        {
            get { return _reader.IsClosed; }
        }

        public object this[string p_Name]
        {
            get { return _reader.GetValue(_reader.GetOrdinal(p_Name)); }
        }

        public bool Read()
        {
            return _reader.Read();
        }

        public void Close()
        {
            if (!_reader.IsClosed)
            {
                _reader.Close();
            }
            _cmd.Dispose();
        }

        public void Dispose()
        {
            Close();
        }

        public object GetValue(int p_Index)
        {
            return _reader.GetValue(p_Index);
        }

        public bool IsDBNull(int p_Index)
        {
            return _reader.IsDBNull(p_Index);
        }

        public int GetInt32(int p_Index)
        {
            return Convert.ToInt32(NotNull(p_Index), CultureInfo.InvariantCulture);
        }

        public long GetInt64(int p_Index)
        {
            return Convert.ToInt64(NotNull(p_Index), CultureInfo.InvariantCulture);
        }

        public string GetString(int p_Index)
        {
            return Convert.ToString(NotNull(p_Index), CultureInfo.InvariantCulture);
        }

        public bool GetBoolean(int p_Index)
        {
            return Convert.ToBoolean(NotNull(p_Index), CultureInfo.InvariantCulture);
        }

        public DateTime GetDateTime(int p_Index)
        {
            object v = NotNull(p_Index);
            if (v is DateTime)
            {
                return (DateTime)v;
            }
            return DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        public Guid GetGuid(int p_Index)
        {
            object v = NotNull(p_Index);
            if (v is Guid)
            {
                return (Guid)v;
            }
            byte[] b = v as byte[];
            if (b != null)
            {
                return new Guid(b);
            }
            return new Guid(Convert.ToString(v, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads every row into p_Ds.Tables[p_Table] (made when missing). Columns are named as the
        /// result names them, a repeated name gets a number (EventID, EventID1); integer columns
        /// are Int32 as VistaDB's Int, a column SQLite could not type takes the type of its first
        /// value.
        /// </summary>
        internal int Fill(DataSet p_Ds, string p_Table)
        {
            DataTable table = p_Ds.Tables.Contains(p_Table) ? p_Ds.Tables[p_Table] : p_Ds.Tables.Add(p_Table);
            bool more = _reader.Read();

            // Names and types are taken on the first row (SQLite types an expression by its value).
            int count = _reader.FieldCount;
            string[] names = new string[count];
            Type[] types = new Type[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = _reader.GetName(i);
                types[i] = _reader.GetFieldType(i);
                if (types[i] == typeof(long) && string.Equals(_reader.GetDataTypeName(i), "INTEGER", StringComparison.OrdinalIgnoreCase))
                {
                    types[i] = typeof(int);
                }
            }

            List<object[]> rows = new List<object[]>();
            while (more)
            {
                object[] row = new object[count];
                _reader.GetValues(row);
                rows.Add(row);
                more = _reader.Read();
            }

            // Columns are added only to a table that has none. When the table already has columns,
            // values go in by position and any result column past its last column is dropped.
            // DbDataAdapter.Fill, the base of ADO.NET adapters, instead matches columns by name
            // and adds the missing ones.
            if (table.Columns.Count == 0)
            {
                for (int i = 0; i < count; i++)
                {
                    string name = names[i];
                    if (table.Columns.Contains(name))
                    {
                        int n = 1;
                        while (table.Columns.Contains(name + n))
                        {
                            n++;
                        }
                        name = name + n;
                    }
                    table.Columns.Add(name, types[i] == typeof(object) ? FirstValueType(i, rows) : types[i]);
                }
            }

            table.BeginLoadData();
            foreach (object[] row in rows)
            {
                for (int i = 0; i < count && i < table.Columns.Count; i++)
                {
                    Type type = table.Columns[i].DataType;
                    if (!(row[i] is DBNull) && type != typeof(object) && row[i].GetType() != type)
                    {
                        row[i] = Convert.ChangeType(row[i], type, CultureInfo.InvariantCulture);
                    }
                }
                table.LoadDataRow(row, true);
            }
            table.EndLoadData();
            return rows.Count;
        }

        private static Type FirstValueType(int p_Index, List<object[]> p_Rows)
        {
            foreach (object[] row in p_Rows)
            {
                if (!(row[p_Index] is DBNull))
                {
                    return row[p_Index].GetType();
                }
            }
            return typeof(string);
        }

        private object NotNull(int p_Index)
        {
            object v = _reader.GetValue(p_Index);
            if (v is DBNull)
            {
                throw new InvalidCastException("The value of column " + p_Index + " is NULL.");
            }
            return v;
        }
    }
}
