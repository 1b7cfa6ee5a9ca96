// Stand-in for the VistaDB provider: the few dialect rewrites the project's SQL needs before
// SQLite (through Mono.Data.Sqlite) runs it. Only what the DAMs write:
//   SELECT @@Identity FROM T      -> SELECT last_insert_rowid()
//   SELECT TOP n ...              -> SELECT ... LIMIT n
//   a + b on text                 -> a || b (an operand is a quoted literal or a column named *Nm/*Ext,
//                                    e.g. FileNm + FileExt, FirstNm + ' ' + LastNm; ConcurrencyID + 1 stays)
//   'current-culture date/time'   -> 'yyyy-MM-dd HH:mm:ss' (DateTime.ToString(), ToShortDateString())
//   '{GUID}' or 'GUID'            -> 'guid' in the one stored form: lower case, no braces (Guid.ToString())
// Parameter values: bool -> 1/0, DateTime -> 'yyyy-MM-dd HH:mm:ss', Guid and GUID text -> the stored form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace VistaDB.Provider
{
    internal static class SqlDialect
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly Regex Identity = new Regex(@"^\s*SELECT\s+@@IDENTITY\b", RegexOptions.IgnoreCase);
        private static readonly Regex Tokens = new Regex(@"'(?:[^']|'')*'?|[A-Za-z0-9_@.]+|\s+|.", RegexOptions.Singleline);
        private static readonly Regex GuidText = new Regex(@"^\{?[0-9A-Fa-f]{8}(-[0-9A-Fa-f]{4}){3}-[0-9A-Fa-f]{12}\}?$");
        private static readonly string[] CultureDates = { "G", "d" };

        /// <summary>
        /// The SQLite text of a statement, and the @names it uses (outside quoted literals).
        /// </summary>
        internal static string Translate(string p_Sql, List<string> p_ParamNames)
        {
            if (Identity.IsMatch(p_Sql))
            {
                return "SELECT last_insert_rowid()";
            }

            List<string> t = new List<string>();
            foreach (Match m in Tokens.Matches(p_Sql))
            {
                t.Add(m.Value);
            }

            string limit = null;
            for (int i = 0; i < t.Count; i++)
            {
                string tok = t[i];
                if (IsLiteral(tok))
                {
                    t[i] = "'" + Literal(tok.Substring(1, tok.Length - 2).Replace("''", "'")).Replace("'", "''") + "'";
                }
                else if (tok == "+")
                {
                    if (IsText(Neighbour(t, i, -1)) || IsText(Neighbour(t, i, 1)))
                    {
                        t[i] = "||";
                    }
                }
                else if (string.Equals(tok, "TOP", StringComparison.OrdinalIgnoreCase)
                    && string.Equals(Neighbour(t, i, -1), "SELECT", StringComparison.OrdinalIgnoreCase))
                {
                    int n = NeighbourIndex(t, i, 1);
                    int count;
                    if (n > 0 && int.TryParse(t[n], out count))
                    {
                        limit = t[n];
                        t[i] = string.Empty;
                        t[n] = string.Empty;
                    }
                }
                else if (tok.StartsWith("@") && !tok.StartsWith("@@"))
                {
                    p_ParamNames.Add(tok);
                }
            }

            string sql = string.Concat(t.ToArray());
            if (limit != null)
            {
                sql = sql.TrimEnd(' ', '\t', '\r', '\n', ';') + " LIMIT " + limit;
            }
            return sql;
        }

        /// <summary>
        /// A parameter value as SQLite should hold it.
        /// </summary>
        internal static object Value(object p_Value)
        {
            if (p_Value == null)
            {
                return DBNull.Value;
            }
            if (p_Value is bool)
            {
                return (bool)p_Value ? 1L : 0L;
            }
            if (p_Value is DateTime)
            {
                return ((DateTime)p_Value).ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            if (p_Value is Guid)
            {
                return ((Guid)p_Value).ToString();
            }
            string s = p_Value as string;
            if (s != null && GuidText.IsMatch(s))
            {
                return new Guid(s).ToString();
            }
            return p_Value;
        }

        private static string Literal(string p_Text)
        {
            if (GuidText.IsMatch(p_Text))
            {
                return new Guid(p_Text).ToString();
            }
            DateTime d;
            if (DateTime.TryParseExact(p_Text, CultureDates, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
            {
                return d.ToString(DateFormat, CultureInfo.InvariantCulture);
            }
            return p_Text;
        }

        private static bool IsLiteral(string p_Token)
        {
            return p_Token.Length >= 2 && p_Token[0] == '\'' && p_Token[p_Token.Length - 1] == '\'';
        }

        private static bool IsText(string p_Token)
        {
            if (p_Token == null)
            {
                return false;
            }
            if (IsLiteral(p_Token))
            {
                return true;
            }
            string name = p_Token.Substring(p_Token.LastIndexOf('.') + 1);
            return name.EndsWith("Nm") || name.EndsWith("Ext");
        }

        private static string Neighbour(List<string> p_Tokens, int p_Index, int p_Step)
        {
            int i = NeighbourIndex(p_Tokens, p_Index, p_Step);
            return i < 0 ? null : p_Tokens[i];
        }

        private static int NeighbourIndex(List<string> p_Tokens, int p_Index, int p_Step)
        {
            for (int i = p_Index + p_Step; i >= 0 && i < p_Tokens.Count; i += p_Step)
            {
                if (p_Tokens[i].Trim().Length > 0)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
