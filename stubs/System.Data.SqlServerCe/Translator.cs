/*
 * Part of the SQL Server Compact stand-in (see SqlServerCe.cs). Turns the SQL Server Compact / T-SQL
 * dialect that the programs send into SQLite's: TOP, OFFSET/FETCH, ISNULL, CAST, GETDATE, UPPER, LIKE,
 * identity columns, ALTER TABLE ... ALTER COLUMN, DROP INDEX table.index, INFORMATION_SCHEMA.TABLES/COLUMNS,
 * 'True'/'False' into bit and date text into datetime columns, INSERT ... UNION ALL over SQLite's
 * 500-term limit. Column types are kept in SQLite's declared types as "ce_<type>[_affinity](args)",
 * so numeric columns store REAL (decimal arithmetic such as (100+20)/100 gives 1.2), datetime stores
 * 'yyyy-MM-dd HH:mm:ss' text and text columns compare without regard to case (collation CE_CI).
 * It also works out the SQL Server Compact type of every result column, expressions included.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    sealed class Tok
    {
        public char K;     // w word, q quoted name, s string, n number, p parameter, o operator
        public string T;   // text (the value for strings and quoted names)
        public string U;   // upper-case word
        public Tok(char k, string t) { K = k; T = t; U = t.ToUpperInvariant(); }
        public bool W(string word) { return K == 'w' && U == word; }
        public bool O(string op) { return K == 'o' && T == op; }
        public bool Name { get { return K == 'w' || K == 'q'; } }
        public override string ToString()
        {
            if (K == 's') return "'" + T.Replace("'", "''") + "'";
            if (K == 'q') return "\"" + T.Replace("\"", "\"\"") + "\"";
            return T;
        }
    }

    sealed class Translator
    {
        internal sealed class Plan
        {
            public List<string> Sql = new List<string>();
            public List<string> Params = new List<string>();
            public bool Atomic, Query, Dml;
            public Col[] Cols;
        }

        internal sealed class Col
        {
            public string Name, Type;
            public bool Unnamed;
        }

        sealed class Src { public string Name, Alias; public List<Col> Cols; }
        sealed class InferFail : Exception { }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        readonly SqliteConnection db;
        readonly Dictionary<string, List<Col>> tables = new Dictionary<string, List<Col>>(StringComparer.OrdinalIgnoreCase);

        internal Translator(SqliteConnection db) { this.db = db; }

        #region Tokens
        static SqlCeException Err(string m) { return new SqlCeException(m); }

        internal static List<Tok> Tokenize(string s)
        {
            List<Tok> t = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }
                if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    StringBuilder sb = new StringBuilder();
                    int j = i + 1;
                    while (true)
                    {
                        if (j >= n) throw Err("Unclosed quotation mark in the SQL text.");
                        if (s[j] == close)
                        {
                            if (j + 1 < n && s[j + 1] == close) { sb.Append(close); j += 2; continue; }
                            break;
                        }
                        sb.Append(s[j++]);
                    }
                    t.Add(new Tok(c == '\'' ? 's' : 'q', sb.ToString()));
                    i = j + 1;
                    continue;
                }
                int st = i;
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    t.Add(new Tok('n', s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@' || char.IsLetter(c) || c == '_' || c == '#')
                {
                    i++;
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$' || s[i] == '@')) i++;
                    t.Add(new Tok(c == '@' ? 'p' : 'w', s.Substring(st, i - st)));
                    continue;
                }
                if (i + 1 < n)
                {
                    string two = s.Substring(i, 2);
                    if (two == "<=" || two == ">=" || two == "<>")
                    {
                        t.Add(new Tok('o', two));
                        i += 2;
                        continue;
                    }
                }
                t.Add(new Tok('o', c.ToString()));
                i++;
            }
            return t;
        }

        static string Emit(List<Tok> t)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Tok k in t)
            {
                if (sb.Length > 0) sb.Append(' ');
                sb.Append(k.ToString());
            }
            return sb.ToString();
        }

        static int Close(List<Tok> t, int open)
        {
            int d = 0;
            for (int j = open; j < t.Count; j++)
            {
                if (t[j].O("(")) d++;
                else if (t[j].O(")") && --d == 0) return j;
            }
            throw Err("There was an error parsing the query. [ Token in error = ( ]");
        }

        /// <summary>Ranges of [s,e) split at the commas outside parentheses.</summary>
        static List<List<Tok>> Split(List<Tok> t, int s, int e)
        {
            List<List<Tok>> parts = new List<List<Tok>>();
            int d = 0, a = s;
            for (int j = s; j <= e; j++)
            {
                if (j == e || (d == 0 && t[j].O(",")))
                {
                    if (j > a) parts.Add(t.GetRange(a, j - a));
                    a = j + 1;
                    continue;
                }
                if (t[j].O("(")) d++;
                else if (t[j].O(")")) d--;
            }
            return parts;
        }

        static int FindTop(List<Tok> t, int s, int e, params string[] words)
        {
            int d = 0;
            for (int j = s; j < e; j++)
            {
                if (t[j].O("(")) d++;
                else if (t[j].O(")")) d--;
                else if (d == 0 && t[j].K == 'w' && Array.IndexOf(words, t[j].U) >= 0) return j;
            }
            return e;
        }

        /// <summary>The last part of a possibly dotted name starting at p; p moves past it.</summary>
        static string NameAt(List<Tok> t, ref int p)
        {
            if (p >= t.Count || !t[p].Name) throw Err("There was an error parsing the query. [ Token in error = " + (p < t.Count ? t[p].T : "") + " ]");
            string name = t[p++].T;
            while (p + 1 < t.Count && t[p].O(".") && t[p + 1].Name) { name = t[p + 1].T; p += 2; }
            return name;
        }

        static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }
        #endregion

        #region Types
        // SQL Server Compact type -> the affinity suffix of its SQLite declared type "ce_<type><suffix>(args)".
        static readonly Dictionary<string, string> Kinds = new Dictionary<string, string>
        {
            { "bigint", "" }, { "int", "" }, { "smallint", "" }, { "bit", "" },
            { "numeric", "_real" }, { "datetime", "_text" }, { "nvarchar", "" }, { "ntext", "" },
        };

        static string Canon(string type)
        {
            string b = type.ToLowerInvariant();
            if (b == "decimal") return "numeric";
            return b;
        }

        internal static string Base(string ce)
        {
            if (ce == null) return null;
            int p = ce.IndexOf('(');
            return p < 0 ? ce : ce.Substring(0, p);
        }

        static int[] Args(string ce)
        {
            int p = ce == null ? -1 : ce.IndexOf('(');
            if (p < 0) return new int[0];
            List<int> a = new List<int>();
            foreach (string x in ce.Substring(p + 1).TrimEnd(')').Split(','))
            {
                int v;
                if (int.TryParse(x.Trim(), NumberStyles.Integer, Inv, out v)) a.Add(v);
            }
            return a.ToArray();
        }

        static bool IsText(string ce)
        {
            string b = Base(ce);
            return b == "nvarchar" || b == "ntext" || b == "char";
        }

        /// <summary>The SQL Server Compact type kept in an SQLite declared type; INTEGER is an identity column.</summary>
        internal static string FromDecl(string decl)
        {
            if (string.IsNullOrEmpty(decl)) return null;
            string d = Regex.Replace(decl, @"\s", "");
            if (d.StartsWith("ce_", StringComparison.OrdinalIgnoreCase))
            {
                d = d.Substring(3).ToLowerInvariant();
                int p = d.IndexOf('(');
                string b = p < 0 ? d : d.Substring(0, p);
                foreach (string suffix in new[] { "_real", "_text" })
                    if (b.EndsWith(suffix, StringComparison.Ordinal)) b = b.Substring(0, b.Length - suffix.Length);
                return p < 0 ? b : b + d.Substring(p);
            }
            string u = d.ToUpperInvariant();
            if (u.Contains("INT")) return "bigint";
            return null;
        }

        /// <summary>The SQLite declared type for a SQL Server Compact column type; unknown types fail as in SQL Server Compact.</summary>
        static string Decl(string type, string args)
        {
            string b = Canon(type), suffix;
            if (!Kinds.TryGetValue(b, out suffix)) throw Err("The specified data type is not valid. [ Data type (if known) = " + type + " ]");
            if (b == "numeric" && args == null) args = "18,0";
            return "ce_" + b + suffix + (args != null ? "(" + args + ")" : "") + (IsText(b) ? " COLLATE CE_CI" : "");
        }

        internal static Type ClrType(string ce)
        {
            switch (Base(ce))
            {
                case "bigint": return typeof(long);
                case "int": return typeof(int);
                case "smallint": return typeof(short);
                case "bit": return typeof(bool);
                case "numeric": return typeof(decimal);
                case "datetime": return typeof(DateTime);
                case "nvarchar": case "ntext": case "char": return typeof(string);
            }
            return null;
        }

        internal static int Scale(string ce)
        {
            int[] a = Args(ce);
            return a.Length == 2 ? Math.Min(a[1], 28) : -1;
        }

        static int Rank(string ce)
        {
            switch (Base(ce))
            {
                case "datetime": return 20;
                case "numeric": return 17;
                case "bigint": return 15;
                case "int": return 14;
                case "smallint": return 13;
                case "bit": return 11;
                case "ntext": return 10;
                case "nvarchar": return 9;
                case "char": return 8;
            }
            return 5;
        }

        /// <summary>The type of CASE, COALESCE and UNION: the one of highest precedence.</summary>
        static string Combine(string a, string b)
        {
            if (a == null || a == "null") return b ?? a;
            if (b == null || b == "null") return a;
            return Rank(b) > Rank(a) ? b : a;
        }

        static string Arith(string a, string b, string op)
        {
            if (a == null || b == null) return null;
            if (a == "null") return b == "null" ? "int" : Base(b);
            if (b == "null") return Base(a);
            bool sa = IsText(a), sb = IsText(b);
            if (sa && sb) return "nvarchar";
            string w = sa ? b : sb ? a : Rank(a) >= Rank(b) ? a : b;
            return Base(w);
        }

        /// <summary>A .NET value as SQLite stores it for the columns above.</summary>
        internal static object ToSqlite(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", Inv);
            if (v is decimal) return (double)(decimal)v;
            if (v is int) return Convert.ToInt64(v, Inv);
            return v;
        }

        static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF",
            "yyyy-MM-ddTHH:mm", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "yyyyMMdd HH:mm",
        };

        static DateTime ParseDate(string s)
        {
            DateTime d;
            if (DateTime.TryParseExact(s.Trim(), DateFormats, Inv, DateTimeStyles.None, out d)) return d;
            if (DateTime.TryParse(s, Inv, DateTimeStyles.None, out d)) return d;
            throw Err("The conversion from nvarchar to datetime failed. [ Value = " + s + " ]");
        }

        /// <summary>A value read from SQLite as the .NET type of its SQL Server Compact column.</summary>
        internal static object ToClr(object v, Type t, int scale)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (t == typeof(string)) return Convert.ToString(v, Inv);
            if (t == typeof(decimal))
            {
                decimal d = v is double ? (decimal)(double)v : v is string ? decimal.Parse((string)v, NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv);
                if (scale >= 0) d = Math.Round(d, scale, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)scale);
                return d;
            }
            if (t == typeof(bool))
            {
                string s = v as string;
                if (s != null && (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("false", StringComparison.OrdinalIgnoreCase)))
                    return s.Length == 4;
                return Convert.ToDouble(v, Inv) != 0;
            }
            if (t == typeof(DateTime)) return v is string ? ParseDate((string)v) : Convert.ToDateTime(v, Inv);
            if (v is string) v = decimal.Parse((string)v, NumberStyles.Float, Inv);
            if (t != typeof(double) && t != typeof(float))
            {
                if (v is double) v = Math.Truncate((double)v);
                if (v is decimal) v = decimal.Truncate((decimal)v);
            }
            return Convert.ChangeType(v, t, Inv);
        }
        #endregion

        #region Schema
        List<Col> TableCols(string name)
        {
            List<Col> cols;
            if (tables.TryGetValue(name, out cols)) return cols;
            cols = new List<Col>();
            using (SqliteCommand c = new SqliteCommand("PRAGMA table_info(" + Quote(name) + ")", db))
            using (SqliteDataReader r = c.ExecuteReader())
                while (r.Read())
                    cols.Add(new Col { Name = Convert.ToString(r.GetValue(1), Inv), Type = FromDecl(Convert.ToString(r.GetValue(2), Inv)) });
            if (cols.Count == 0) cols = null;
            tables[name] = cols;
            return cols;
        }

        string ColType(List<Col> cols, string name)
        {
            Col c = cols.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            return c == null ? null : c.Type;
        }

        object Scalar(string sql, string p)
        {
            using (SqliteCommand c = new SqliteCommand(sql, db))
            {
                c.Parameters.Add(new SqliteParameter("@n", p));
                return c.ExecuteScalar();
            }
        }

        void Run(string sql)
        {
            using (SqliteCommand c = new SqliteCommand(sql, db)) c.ExecuteNonQuery();
        }

        const string Nv = "ce_nvarchar(128) COLLATE CE_CI";

        /// <summary>Rebuilds the temp table standing for INFORMATION_SCHEMA.TABLES or .COLUMNS from the live schema.</summary>
        string InfoSchema(string view)
        {
            string name = "INFORMATION_SCHEMA_" + view;
            if (view == "TABLES")
            {
                Run("CREATE TEMP TABLE IF NOT EXISTS " + name + " (TABLE_NAME " + Nv + ")");
                Run("DELETE FROM temp." + name);
                Run("INSERT INTO temp." + name + " SELECT name FROM main.sqlite_master WHERE type='table' AND substr(name,1,7)<>'sqlite_' ORDER BY name");
                return name;
            }
            if (view != "COLUMNS") return null;
            Run("CREATE TEMP TABLE IF NOT EXISTS " + name + " (TABLE_NAME " + Nv + ",COLUMN_NAME " + Nv + ",ORDINAL_POSITION ce_int,DATA_TYPE " + Nv
                + ",CHARACTER_MAXIMUM_LENGTH ce_int,CHARACTER_OCTET_LENGTH ce_int,NUMERIC_PRECISION ce_smallint,NUMERIC_SCALE ce_smallint)");
            Run("DELETE FROM temp." + name);
            StringBuilder sb = new StringBuilder();
            using (SqliteCommand c = new SqliteCommand("SELECT m.name,p.cid,p.name,p.type FROM main.sqlite_master m, pragma_table_info(m.name) p "
                + "WHERE m.type='table' AND substr(m.name,1,7)<>'sqlite_' ORDER BY m.name,p.cid", db))
            using (SqliteDataReader r = c.ExecuteReader())
                while (r.Read())
                {
                    string decl = Convert.ToString(r.GetValue(3), Inv);
                    string ce = FromDecl(decl) ?? "nvarchar", b = Base(ce);
                    int[] a = Args(ce);
                    object len = null, prec = null, scale = null;
                    if (b == "ntext") len = 536870911;
                    else if (IsText(b)) len = a.Length > 0 ? (object)a[0] : null;
                    switch (b)
                    {
                        case "numeric": prec = a[0]; scale = a.Length > 1 ? a[1] : 0; break;
                        case "bigint": prec = 19; scale = 0; break;
                        case "int": prec = 10; scale = 0; break;
                        case "smallint": prec = 5; scale = 0; break;
                    }
                    sb.Append(sb.Length == 0 ? "INSERT INTO temp." + name + " VALUES " : ",").Append('(')
                        .Append(Lit(r.GetValue(0))).Append(',').Append(Lit(r.GetValue(2))).Append(',').Append(Convert.ToInt64(r.GetValue(1)) + 1)
                        .Append(',').Append(Lit(b)).Append(',').Append(Lit(len)).Append(',').Append(Lit(len is int ? (object)(2L * (int)len) : null))
                        .Append(',').Append(Lit(prec)).Append(',').Append(Lit(scale)).Append(')');
                }
            if (sb.Length > 0) Run(sb.ToString());
            return name;
        }

        static string Lit(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            return Convert.ToString(v, Inv);
        }

        /// <summary>The table named after the first FROM of a SELECT (for the command builder).</summary>
        internal string FromTable(string select)
        {
            List<Tok> t = Tokenize(select);
            int p = FindTop(t, 0, t.Count, "FROM") + 1;
            return NameAt(t, ref p);
        }

        /// <summary>The columns an INSERT into the table gives values to (all but the identity column).</summary>
        internal List<string> InsertColumns(string table)
        {
            List<string> cols = new List<string>();
            using (SqliteCommand c = new SqliteCommand("PRAGMA table_info(" + Quote(table) + ")", db))
            using (SqliteDataReader r = c.ExecuteReader())
                while (r.Read())
                    if (!(Convert.ToString(r.GetValue(2), Inv).Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && Convert.ToInt64(r.GetValue(5)) == 1))
                        cols.Add(Convert.ToString(r.GetValue(1), Inv));
            if (cols.Count == 0) throw Err("The specified table does not exist. [ " + table + " ]");
            return cols;
        }
        #endregion

        #region Statements
        internal List<Plan> Translate(string text)
        {
            List<Tok> all = Tokenize(text);
            tables.Clear();
            List<Plan> plans = new List<Plan>();
            int a = 0;
            for (int j = 0; j <= all.Count; j++)
            {
                if (j < all.Count && !all[j].O(";")) continue;
                if (j > a) plans.Add(Statement(all.GetRange(a, j - a)));
                a = j + 1;
            }
            if (plans.Count == 0) throw Err("There was an error parsing the query.");
            return plans;
        }

        Plan Statement(List<Tok> t)
        {
            Plan plan = new Plan();
            foreach (Tok k in t)
                if (k.K == 'p' && !plan.Params.Contains(k.T)) plan.Params.Add(k.T);
            for (int i = 0; i + 2 < t.Count; i++)
                if (t[i].Name && t[i].U == "INFORMATION_SCHEMA" && t[i + 1].O(".") && t[i + 2].Name)
                {
                    string temp = InfoSchema(t[i + 2].U);
                    if (temp == null) continue;
                    t.RemoveRange(i, 3);
                    t.InsertRange(i, new[] { new Tok('w', "temp"), new Tok('o', "."), new Tok('w', temp) });
                }
            string first = t[0].K == 'w' ? t[0].U : t[0].T;
            switch (first)
            {
                case "SELECT":
                case "(":
                    plan.Query = true;
                    plan.Cols = Infer(t);
                    plan.Sql.Add(Emit(General(t)));
                    break;
                case "INSERT":
                case "UPDATE":
                case "DELETE":
                    plan.Dml = true;
                    Coerce(t);
                    foreach (List<Tok> chunk in Chunks(t)) plan.Sql.Add(Emit(General(chunk)));
                    plan.Atomic = plan.Sql.Count > 1;
                    break;
                case "CREATE":
                    if (t.Count > 1 && t[1].W("TABLE")) plan.Sql.Add(CreateTable(t));
                    else plan.Sql.Add(Emit(General(t)));
                    break;
                case "ALTER":
                    AlterTable(t, plan);
                    break;
                case "DROP":
                    // DROP INDEX table.index, as SQL Server Compact takes it; SQLite names the index alone.
                    int d = 2;
                    if (t.Count > 2 && t[1].W("INDEX")) plan.Sql.Add("DROP INDEX " + Quote(NameAt(t, ref d)));
                    else plan.Sql.Add(Emit(t));
                    break;
                default:
                    plan.Sql.Add(Emit(General(t)));
                    break;
            }
            return plan;
        }

        /// <summary>TOP, OFFSET/FETCH, ISNULL and CAST in SQLite's words; everything else as it is.</summary>
        static List<Tok> General(List<Tok> t)
        {
            List<Tok> o = new List<Tok>(t.Count + 8);
            Dictionary<int, List<Tok>> before = new Dictionary<int, List<Tok>>();
            Dictionary<int, KeyValuePair<int, List<Tok>>> replace = new Dictionary<int, KeyValuePair<int, List<Tok>>>();
            for (int i = 0; i <= t.Count; i++)
            {
                List<Tok> b;
                if (before.TryGetValue(i, out b)) o.AddRange(b);
                if (i == t.Count) break;
                KeyValuePair<int, List<Tok>> r;
                if (replace.TryGetValue(i, out r)) { o.AddRange(r.Value); i = r.Key - 1; continue; }
                Tok k = t[i];
                if (k.W("TOP") && i > 0 && t[i - 1].W("SELECT") && i + 1 < t.Count)
                {
                    int j;
                    List<Tok> n;
                    if (t[i + 1].O("(")) { j = Close(t, i + 1); n = t.GetRange(i + 2, j - i - 2); j++; }
                    else { n = new List<Tok> { t[i + 1] }; j = i + 2; }
                    // LIMIT goes to the end of this SELECT: the closing parenthesis around it or the end.
                    int end = t.Count, d = 0;
                    for (int x = i; x < t.Count; x++)
                    {
                        if (t[x].O("(")) d++;
                        else if (t[x].O(")") && d-- == 0) { end = x; break; }
                    }
                    List<Tok> limit = new List<Tok> { new Tok('w', "LIMIT"), new Tok('o', "(") };
                    limit.AddRange(n);
                    limit.Add(new Tok('o', ")"));
                    if (!before.ContainsKey(end)) before[end] = new List<Tok>();
                    before[end].AddRange(limit);
                    i = j - 1;
                    continue;
                }
                if (k.W("OFFSET") && i + 1 < t.Count)
                {
                    int rows = FindTop(t, i + 1, t.Count, "ROW", "ROWS");
                    List<Tok> n = t.GetRange(i + 1, rows - i - 1), m = new List<Tok> { new Tok('n', "-1") };
                    int j = rows + 1;
                    if (j + 1 < t.Count && t[j].W("FETCH"))
                    {
                        int rows2 = FindTop(t, j + 2, t.Count, "ROW", "ROWS");
                        m = t.GetRange(j + 2, rows2 - j - 2);
                        j = rows2 + 1;
                        if (j < t.Count && t[j].W("ONLY")) j++;
                    }
                    o.Add(new Tok('w', "LIMIT"));
                    o.AddRange(m);
                    o.Add(new Tok('w', "OFFSET"));
                    o.AddRange(n);
                    i = j - 1;
                    continue;
                }
                if (k.W("ISNULL") && i + 1 < t.Count && t[i + 1].O("(")) { o.Add(new Tok('w', "IFNULL")); continue; }
                if (k.W("CAST") && i + 1 < t.Count && t[i + 1].O("("))
                {
                    int c = Close(t, i + 1), a = -1, d = 0;
                    for (int x = i + 2; x < c; x++)
                    {
                        if (t[x].O("(")) d++;
                        else if (t[x].O(")")) d--;
                        else if (d == 0 && t[x].W("AS")) a = x;
                    }
                    if (a < 0) throw Err("There was an error parsing the query. [ Token in error = CAST ]");
                    string type = Canon(t[a + 1].T), target;
                    int[] args = Args(Emit(t.GetRange(a + 1, c - a - 1)).Replace(" ", ""));
                    List<Tok> rep = new List<Tok> { new Tok('w', "AS") };
                    switch (type)
                    {
                        case "bigint": case "int": case "bit": target = "INTEGER"; break;
                        case "numeric": target = "REAL"; break;
                        case "nvarchar": case "char": target = "TEXT"; break;
                        default: throw Err("The specified data type is not valid. [ Data type (if known) = " + t[a + 1].T + " ]");
                    }
                    rep.Add(new Tok('w', target));
                    if (target == "TEXT" && args.Length > 0)
                    {
                        // CAST(x AS nchar(1)) keeps only the first character: SUBSTR(CAST(x AS TEXT),1,n).
                        o.Add(new Tok('w', "SUBSTR"));
                        o.Add(new Tok('o', "("));
                        rep.AddRange(new[] { new Tok('o', ")"), new Tok('o', ","), new Tok('n', "1"), new Tok('o', ","), new Tok('n', args[0].ToString(Inv)) });
                    }
                    replace[a] = new KeyValuePair<int, List<Tok>>(c, rep);
                }
                o.Add(k);
            }
            return o;
        }

        /// <summary>'True'/'False' into bit columns and date text into datetime columns of the target table.</summary>
        void Coerce(List<Tok> t)
        {
            int p = 1;
            if (t[0].W("INSERT") || t[0].W("DELETE")) { if (p < t.Count && (t[p].W("INTO") || t[p].W("FROM"))) p++; }
            string table = NameAt(t, ref p);
            List<Col> cols = TableCols(table);
            if (cols == null) return;
            if (t[0].W("INSERT"))
            {
                List<string> names = cols.ConvertAll(c => c.Name);
                if (p < t.Count && t[p].O("("))
                {
                    int c = Close(t, p);
                    names = Split(t, p + 1, c).ConvertAll(x => x[x.Count - 1].T);
                    p = c + 1;
                }
                if (p < t.Count && t[p].W("VALUES"))
                    for (int q = p + 1; q < t.Count && t[q].O("("); )
                    {
                        int c = Close(t, q), k = 0, a = q + 1, d = 0;
                        for (int j = q + 1; j <= c; j++)
                        {
                            if (j == c || (d == 0 && t[j].O(",")))
                            {
                                if (j == a + 1 && t[a].K == 's' && k < names.Count) Fix(t, a, ColType(cols, names[k]));
                                k++;
                                a = j + 1;
                            }
                            else if (t[j].O("(")) d++;
                            else if (t[j].O(")")) d--;
                        }
                        q = c + 1;
                        if (q < t.Count && t[q].O(",")) q++;
                    }
            }
            for (int i = 1; i + 1 < t.Count; i++)
                if (t[i].O("="))
                {
                    if (t[i - 1].Name && t[i + 1].K == 's') Fix(t, i + 1, ColType(cols, t[i - 1].T));
                }
        }

        static void Fix(List<Tok> t, int i, string ce)
        {
            string b = Base(ce), s = t[i].T;
            if (b == "bit")
            {
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1") t[i] = new Tok('n', "1");
                else if (s.Equals("false", StringComparison.OrdinalIgnoreCase) || s == "0") t[i] = new Tok('n', "0");
            }
            else if (b == "datetime")
                t[i] = new Tok('s', ParseDate(s).ToString("yyyy-MM-dd HH:mm:ss", Inv));
        }

        /// <summary>
        /// INSERT ... SELECT .. UNION ALL SELECT .. with more terms than SQLite takes (500) runs as several
        /// INSERTs of 500 terms each (in one savepoint, see SqlCeCommand).
        /// </summary>
        static List<List<Tok>> Chunks(List<Tok> t)
        {
            List<List<Tok>> chunks = new List<List<Tok>> { t };
            if (!t[0].W("INSERT")) return chunks;
            int s = FindTop(t, 0, t.Count, "SELECT");
            List<int> seps = new List<int>();
            for (int j = s, d = 0; j < t.Count; j++)
            {
                if (t[j].O("(")) d++;
                else if (t[j].O(")")) d--;
                else if (d == 0 && (t[j].W("UNION") || t[j].W("EXCEPT") || t[j].W("INTERSECT")))
                {
                    if (!t[j].W("UNION") || j + 1 >= t.Count || !t[j + 1].W("ALL")) return chunks;
                    seps.Add(j);
                }
            }
            if (seps.Count < 500) return chunks;
            chunks.Clear();
            List<Tok> head = t.GetRange(0, s);
            seps.Add(t.Count);
            for (int k = 0, a = s; k < seps.Count; k += 500)
            {
                int e = seps[Math.Min(k + 499, seps.Count - 1)];
                List<Tok> c = new List<Tok>(head);
                c.AddRange(t.GetRange(a, e - a));
                chunks.Add(c);
                a = e + 2;
            }
            return chunks;
        }

        string CreateTable(List<Tok> t)
        {
            int p = 2;
            string name = NameAt(t, ref p);
            if (p >= t.Count || !t[p].O("(")) throw Err("There was an error parsing the query. [ Token in error = " + name + " ]");
            int c = Close(t, p);
            List<string> defs = new List<string>();
            foreach (List<Tok> d in Split(t, p + 1, c))
                defs.Add(ColumnDef(d));
            return "CREATE TABLE " + Quote(name) + " (" + string.Join(", ", defs) + ")";
        }

        /// <summary>name type[(args)] [identity(s,i)] [constraints] as an SQLite column definition.</summary>
        static string ColumnDef(List<Tok> d)
        {
            if (d.Count < 2 || !d[0].Name) throw Err("There was an error parsing the query. [ Token in error = " + d[0].T + " ]");
            int p = 2;
            string args = null;
            if (p < d.Count && d[p].O("("))
            {
                int c = Close(d, p);
                args = Emit(d.GetRange(p + 1, c - p - 1)).Replace(" ", "");
                p = c + 1;
            }
            List<Tok> rest = d.GetRange(p, d.Count - p);
            int id = rest.FindIndex(k => k.W("IDENTITY"));
            string decl;
            if (id >= 0)
            {
                int e = id + 1 < rest.Count && rest[id + 1].O("(") ? Close(rest, id + 1) + 1 : id + 1;
                rest.RemoveRange(id, e - id);
                int pk = rest.FindIndex(k => k.W("PRIMARY"));
                if (pk >= 0) rest.RemoveRange(pk, pk + 1 < rest.Count && rest[pk + 1].W("KEY") ? 2 : 1);
                string b = Canon(d[1].T);
                if (b != "bigint" && b != "int" && b != "smallint" && b != "tinyint") throw Err("The data type of an identity column must be an integer type.");
                // SQLite's AUTOINCREMENT never gives a deleted id again, as SQL Server Compact's identity.
                decl = "INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            else decl = Decl(d[1].T, args);
            return (Quote(d[0].T) + " " + decl + " " + Emit(General(rest))).TrimEnd();
        }

        void AlterTable(List<Tok> t, Plan plan)
        {
            int p = 2;
            if (t.Count < 4 || !t[1].W("TABLE")) throw Err("There was an error parsing the query. [ Token in error = ALTER ]");
            string table = NameAt(t, ref p);
            if (t[p].W("ADD"))
            {
                p++;
                foreach (List<Tok> d in Split(t, p, t.Count))
                    plan.Sql.Add("ALTER TABLE " + Quote(table) + " ADD COLUMN " + ColumnDef(d));
                plan.Atomic = plan.Sql.Count > 1;
            }
            else if (t[p].W("ALTER") && p + 2 < t.Count && t[p + 1].W("COLUMN"))
                Rebuild(table, t.GetRange(p + 2, t.Count - p - 2), plan);
            else if (t[p].W("DROP") && p + 2 < t.Count && t[p + 1].W("INDEX"))
            {
                p += 2;
                plan.Sql.Add("DROP INDEX " + Quote(NameAt(t, ref p)));
            }
            else plan.Sql.Add(Emit(General(t)));
        }

        /// <summary>ALTER COLUMN: SQLite cannot change a column, so the table is copied into a new one.</summary>
        void Rebuild(string table, List<Tok> def, Plan plan)
        {
            string real = Scalar("SELECT name FROM sqlite_master WHERE type='table' AND name=@n COLLATE NOCASE", table) as string;
            if (real == null) throw Err("The specified table does not exist. [ " + table + " ]");
            List<Tok> ct = Tokenize((string)Scalar("SELECT sql FROM sqlite_master WHERE type='table' AND name=@n", real));
            int open = ct.FindIndex(k => k.O("("));
            List<string> defs = new List<string>();
            bool found = false;
            foreach (List<Tok> d in Split(ct, open + 1, Close(ct, open)))
            {
                bool hit = d[0].Name && string.Equals(d[0].T, def[0].T, StringComparison.OrdinalIgnoreCase);
                found |= hit;
                defs.Add(hit ? ColumnDef(def) : Emit(d));
            }
            if (!found) throw Err("The column name is not valid. [ Node name (if any) = ,Column name = " + def[0].T + " ]");
            string cols = string.Join(",", TableCols(real).ConvertAll(c => Quote(c.Name)));
            string tmp = Quote("ce_alter_" + real);
            plan.Sql.Add("CREATE TABLE " + tmp + " (" + string.Join(", ", defs) + ")");
            plan.Sql.Add("INSERT INTO " + tmp + " (" + cols + ") SELECT " + cols + " FROM " + Quote(real));
            plan.Sql.Add("DROP TABLE " + Quote(real));
            plan.Sql.Add("ALTER TABLE " + tmp + " RENAME TO " + Quote(real));
            using (SqliteCommand c = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type='index' AND tbl_name=@n AND sql IS NOT NULL", db))
            {
                c.Parameters.Add(new SqliteParameter("@n", real));
                using (SqliteDataReader r = c.ExecuteReader())
                    while (r.Read()) plan.Sql.Add(r.GetString(0));
            }
            object seq = Scalar("SELECT count(*) FROM sqlite_master WHERE name=@n", "sqlite_sequence");
            if (Convert.ToInt64(seq) > 0 && (seq = Scalar("SELECT seq FROM sqlite_sequence WHERE name=@n", real)) != null)
            {
                string n = "'" + real.Replace("'", "''") + "'", v = Convert.ToString(seq, Inv);
                plan.Sql.Add("INSERT INTO sqlite_sequence (name,seq) SELECT " + n + "," + v + " WHERE NOT EXISTS (SELECT 1 FROM sqlite_sequence WHERE name=" + n + ")");
                plan.Sql.Add("UPDATE sqlite_sequence SET seq=" + v + " WHERE name=" + n + " AND seq<" + v);
            }
            plan.Atomic = true;
        }
        #endregion

        #region Result types
        List<Tok> it;
        int ip, lim;
        List<List<Src>> scopes;

        /// <summary>The SQL Server Compact type of each result column, or null when the statement is beyond this parser.</summary>
        Col[] Infer(List<Tok> t)
        {
            it = t;
            scopes = new List<List<Src>>();
            try { return Query(0, t.Count).ToArray(); }
            catch (Exception) { return null; }
            finally { it = null; }
        }

        Tok Peek() { return ip < lim ? it[ip] : null; }
        bool PW(string w) { Tok k = Peek(); return k != null && k.W(w); }
        bool PO(string o) { Tok k = Peek(); return k != null && k.O(o); }
        void Need(string w) { if (!PW(w)) throw new InferFail(); ip++; }
        static bool Reserved(Tok k)
        {
            return k.K == 'w' && Array.IndexOf(new[] { "ON", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "JOIN", "OUTER", "WHERE", "GROUP", "ORDER",
                "HAVING", "UNION", "EXCEPT", "INTERSECT", "LIMIT", "OFFSET", "NATURAL", "USING", "FROM", "SELECT", "AND", "OR" }, k.U) >= 0;
        }

        List<Col> Query(int s, int e)
        {
            List<Col> cols = null;
            int i = s;
            while (true)
            {
                int end = FindTop(it, i, e, "UNION", "EXCEPT", "INTERSECT", "ORDER");
                List<Col> c = it[i].O("(") ? Query(i + 1, Close(it, i)) : Core(i, end);
                if (cols == null) cols = c;
                else
                {
                    if (c.Count != cols.Count) throw new InferFail();
                    for (int k = 0; k < c.Count; k++) cols[k] = new Col { Name = cols[k].Name, Unnamed = cols[k].Unnamed, Type = Combine(cols[k].Type, c[k].Type) };
                }
                if (end >= e || it[end].W("ORDER")) return cols;
                i = end + 1;
                if (i < e && it[i].W("ALL")) i++;
            }
        }

        List<Col> Core(int s, int e)
        {
            if (!it[s].W("SELECT")) throw new InferFail();
            int i = s + 1;
            if (i < e && (it[i].W("DISTINCT") || it[i].W("ALL"))) i++;
            if (i < e && it[i].W("TOP"))
            {
                i = it[i + 1].O("(") ? Close(it, i + 1) + 1 : i + 2;
            }
            int from = FindTop(it, i, e, "FROM");
            int fe = from < e ? FindTop(it, from + 1, e, "WHERE", "GROUP", "HAVING", "ORDER", "LIMIT") : e;
            List<Src> srcs = from < e ? Sources(from + 1, fe) : new List<Src>();
            scopes.Add(srcs);
            List<Col> cols = new List<Col>();
            int d = 0, a = i;
            for (int j = i; j <= from; j++)
            {
                if (j < from && it[j].O("(")) d++;
                else if (j < from && it[j].O(")")) d--;
                else if (j == from || (d == 0 && it[j].O(",")))
                {
                    Item(a, j, srcs, cols);
                    a = j + 1;
                }
            }
            scopes.RemoveAt(scopes.Count - 1);
            return cols;
        }

        void Item(int a, int b, List<Src> srcs, List<Col> cols)
        {
            if (b - a == 1 && it[a].O("*"))
            {
                foreach (Src src in srcs)
                {
                    if (src.Cols == null) throw new InferFail();
                    cols.AddRange(src.Cols);
                }
                return;
            }
            if (b - a == 3 && it[a].Name && it[a + 1].O(".") && it[a + 2].O("*"))
            {
                Src src = srcs.Find(x => string.Equals(x.Alias ?? x.Name, it[a].T, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Name, it[a].T, StringComparison.OrdinalIgnoreCase));
                if (src == null || src.Cols == null) throw new InferFail();
                cols.AddRange(src.Cols);
                return;
            }
            ip = a;
            lim = b;
            string type = Expr();
            bool named = ip < b;
            if (named)
            {
                if (it[ip].W("AS")) ip++;
                if (ip != b - 1 || !(it[ip].Name || it[ip].K == 's')) throw new InferFail();
            }
            bool column = (b - a == 1 && it[a].Name) || (b - a == 3 && it[a].Name && it[a + 1].O(".") && it[a + 2].Name);
            cols.Add(new Col { Type = type, Unnamed = !named && !column });
        }

        List<Src> Sources(int s, int e)
        {
            List<Src> list = new List<Src>();
            int i = s;
            while (i < e)
            {
                Src src = new Src();
                if (it[i].O("("))
                {
                    int c = Close(it, i);
                    int sp = ip, sl = lim;
                    src.Cols = Query(i + 1, c);
                    ip = sp;
                    lim = sl;
                    i = c + 1;
                }
                else if (it[i].Name)
                {
                    src.Name = NameAt(it, ref i);
                    src.Cols = TableCols(src.Name);
                    if (i < e && it[i].O("(")) i = Close(it, i) + 1;
                }
                else throw new InferFail();
                if (i < e && it[i].W("AS")) i++;
                if (i < e && it[i].Name && !Reserved(it[i])) src.Alias = it[i++].T;
                list.Add(src);
                for (int d = 0; i < e; i++)
                {
                    if (it[i].O("(")) d++;
                    else if (it[i].O(")")) d--;
                    else if (d == 0 && (it[i].O(",") || it[i].W("JOIN"))) { i++; break; }
                }
            }
            return list;
        }

        string Resolve(string qual, string name)
        {
            for (int s = scopes.Count - 1; s >= 0; s--)
                foreach (Src src in scopes[s])
                {
                    if (qual != null && !string.Equals(qual, src.Alias ?? src.Name, StringComparison.OrdinalIgnoreCase)
                        && !string.Equals(qual, src.Name, StringComparison.OrdinalIgnoreCase)) continue;
                    string type = src.Cols == null ? null : ColType(src.Cols, name);
                    if (type != null || qual != null) return type;
                }
            return null;
        }

        string Expr()
        {
            string a = AndX();
            while (PW("OR")) { ip++; AndX(); a = "bit"; }
            return a;
        }

        string AndX()
        {
            string a = NotX();
            while (PW("AND")) { ip++; NotX(); a = "bit"; }
            return a;
        }

        string NotX()
        {
            if (PW("NOT")) { ip++; NotX(); return "bit"; }
            string a = Add();
            while (Peek() != null)
            {
                Tok k = Peek();
                if (k.K == 'o' && Array.IndexOf(new[] { "=", "<>", "<", ">", "<=", ">=" }, k.T) >= 0) { ip++; Add(); a = "bit"; continue; }
                int save = ip;
                if (k.W("NOT")) { ip++; k = Peek(); if (k == null) throw new InferFail(); }
                if (k.W("LIKE")) { ip++; Add(); if (PW("ESCAPE")) { ip++; Add(); } a = "bit"; continue; }
                if (k.W("IN") && ip + 1 < lim && it[ip + 1].O("(")) { ip = Close(it, ip + 1) + 1; a = "bit"; continue; }
                if (k.W("BETWEEN")) { ip++; Add(); Need("AND"); Add(); a = "bit"; continue; }
                if (k.W("IS") && ip == save) { ip++; if (PW("NOT")) ip++; Need("NULL"); a = "bit"; continue; }
                ip = save;
                break;
            }
            return a;
        }

        string Add()
        {
            string a = Mul();
            while (PO("+") || PO("-"))
            {
                string op = it[ip++].T;
                a = Arith(a, Mul(), op);
            }
            return a;
        }

        string Mul()
        {
            string a = Unary();
            while (PO("*") || PO("/") || PO("%"))
            {
                string op = it[ip++].T;
                a = Arith(a, Unary(), op);
            }
            return a;
        }

        string Unary()
        {
            if (PO("-") || PO("+")) { ip++; return Unary(); }
            return Primary();
        }

        string Primary()
        {
            Tok k = Peek();
            if (k == null) throw new InferFail();
            switch (k.K)
            {
                case 'n':
                    ip++;
                    long v;
                    if (k.T.Contains(".")) return "numeric";
                    return long.TryParse(k.T, NumberStyles.None, Inv, out v) && v <= int.MaxValue ? "int" : "bigint";
                case 's':
                    ip++;
                    return "nvarchar";
                case 'p':
                    ip++;
                    return null;
            }
            if (k.O("("))
            {
                int c = Close(it, ip), sl = lim;
                string a;
                if (it[ip + 1].W("SELECT"))
                {
                    int sp = ip;
                    List<Col> sub = Query(ip + 1, c);
                    ip = sp;
                    a = sub.Count > 0 ? sub[0].Type : null;
                }
                else
                {
                    ip++;
                    lim = c;
                    a = Expr();
                    while (PO(",")) { ip++; Expr(); }
                    if (ip != c) throw new InferFail();
                }
                lim = sl;
                ip = c + 1;
                return a;
            }
            if (!k.Name) throw new InferFail();
            if (k.W("NULL")) { ip++; return "null"; }
            if (k.W("CASE"))
            {
                ip++;
                string acc = null;
                if (!PW("WHEN")) Expr();
                while (PW("WHEN")) { ip++; Expr(); Need("THEN"); acc = Combine(acc, Expr()); }
                if (PW("ELSE")) { ip++; acc = Combine(acc, Expr()); }
                Need("END");
                return acc;
            }
            bool call = ip + 1 < lim && it[ip + 1].O("(");
            if (call && k.W("CAST"))
            {
                int c = Close(it, ip + 1), sl = lim;
                ip += 2;
                lim = c;
                Expr();
                Need("AS");
                int ts = ip;
                lim = sl;
                ip = c + 1;
                if (ts >= c || !it[ts].Name) throw new InferFail();
                return Canon(it[ts].T) + (c > ts + 1 ? Emit(it.GetRange(ts + 1, c - ts - 1)).Replace(" ", "") : "");
            }
            if (k.W("EXISTS") && call) { ip = Close(it, ip + 1) + 1; return "bit"; }
            if (call && k.K == 'w')
            {
                int c = Close(it, ip + 1), sl = lim;
                ip += 2;
                lim = c;
                List<string> args = new List<string>();
                if (PO("*")) ip++;
                else if (ip < c)
                {
                    if (PW("DISTINCT") || PW("ALL")) ip++;
                    args.Add(Expr());
                    while (PO(",")) { ip++; args.Add(Expr()); }
                }
                if (ip != c) throw new InferFail();
                lim = sl;
                ip = c + 1;
                return Function(k.U, args);
            }
            string qual = null, name = it[ip++].T;
            while (PO(".") && ip + 1 < lim && it[ip + 1].Name) { qual = name; name = it[ip + 1].T; ip += 2; }
            return Resolve(qual, name);
        }

        static string Function(string f, List<string> a)
        {
            string a0 = a.Count > 0 ? a[0] : null;
            switch (f)
            {
                case "COUNT": return "int";
                case "SUM":
                    string b = Base(a0);
                    return b == "bit" || b == "smallint" ? "int" : b;
                case "MIN": case "MAX": return a0;
                case "ISNULL": case "IFNULL": return a0 == null || a0 == "null" ? (a.Count > 1 ? a[1] : null) : a0;
                case "COALESCE":
                    string r = null;
                    foreach (string x in a) r = Combine(r, x);
                    return r;
                case "UPPER": case "REPLACE": case "CHAR":
                    return "nvarchar";
                case "GETDATE": return "datetime";
            }
            return null;
        }
        #endregion

        #region SQLite functions
        internal static void RegisterFunctions()
        {
            foreach (Type f in new[] { typeof(CaseInsensitive), typeof(Upper), typeof(Like), typeof(GetDate) })
                SqliteFunction.RegisterFunction(f);
        }

        static string Text(object v) { return v == null || v is DBNull ? null : v is double ? ((double)v).ToString("R", Inv) : Convert.ToString(v, Inv); }

        /// <summary>Text columns compare as SQL Server Compact's: without regard to case or trailing spaces.</summary>
        [SqliteFunction(Name = "CE_CI", FuncType = FunctionType.Collation)]
        sealed class CaseInsensitive : SqliteFunction
        {
            public override int Compare(string a, string b)
            {
                return Inv.CompareInfo.Compare(a.TrimEnd(' '), b.TrimEnd(' '), CompareOptions.IgnoreCase);
            }
        }

        [SqliteFunction(Name = "UPPER", Arguments = 1, FuncType = FunctionType.Scalar)]
        sealed class Upper : SqliteFunction
        {
            public override object Invoke(object[] a) { string s = Text(a[0]); return s == null ? (object)DBNull.Value : s.ToUpperInvariant(); }
        }

        /// <summary>x LIKE pattern with SQL Server's % _ [..] [^..], without regard to case.</summary>
        [SqliteFunction(Name = "LIKE", Arguments = 2, FuncType = FunctionType.Scalar)]
        sealed class Like : SqliteFunction
        {
            static readonly Dictionary<string, Regex> cache = new Dictionary<string, Regex>();

            public override object Invoke(object[] a)
            {
                string pattern = Text(a[0]), s = Text(a[1]);
                if (pattern == null || s == null) return DBNull.Value;
                Regex r;
                lock (cache)
                    if (!cache.TryGetValue(pattern, out r))
                    {
                        StringBuilder sb = new StringBuilder("^");
                        for (int i = 0; i < pattern.Length; i++)
                        {
                            char c = pattern[i];
                            int close = c == '[' ? pattern.IndexOf(']', i + 1) : -1;
                            if (c == '%') sb.Append(".*");
                            else if (c == '_') sb.Append('.');
                            else if (close > i + 1)
                            {
                                string set = pattern.Substring(i + 1, close - i - 1);
                                bool not = set[0] == '^';
                                sb.Append(not ? "[^" : "[").Append(Regex.Replace(not ? set.Substring(1) : set, @"[\\\[\]^]", @"\$0")).Append(']');
                                i = close;
                            }
                            else sb.Append(Regex.Escape(c.ToString()));
                        }
                        r = new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
                        cache[pattern] = r;
                    }
                return r.IsMatch(s) ? 1L : 0L;
            }
        }

        /// <summary>GETDATE(): the local time as a datetime column stores it.</summary>
        [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
        sealed class GetDate : SqliteFunction
        {
            public override object Invoke(object[] a) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", Inv); }
        }
        #endregion
    }
}
