/*
 * Stand-in for Microsoft SQL Server Compact (assembly System.Data.SqlServerCe): the classes the two
 * programs use (SqlCeEngine, SqlCeConnection, SqlCeCommand, SqlCeParameterCollection, SqlCeDataReader,
 * SqlCeDataAdapter, SqlCeCommandBuilder, SqlCeException). The work is handed on to SQLite through
 * Mono.Data.Sqlite: an .SDF file here is an SQLite database. Translator.cs turns the SQL Server
 * Compact dialect into SQLite's and gives every result column the .NET type SQL Server Compact would.
 * Every engine or translation error is thrown as SqlCeException.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception innerException) : base(message, innerException) { }

        internal static SqlCeException From(Exception e)
        {
            SqlCeException ce = e as SqlCeException;
            if (ce != null) return ce;
            string m = e.Message ?? "";
            // Mono.Data.Sqlite puts "SQLite error" on a line of its own before SQLite's message.
            if (e is SqliteException && m.IndexOf('\n') >= 0) m = m.Substring(m.IndexOf('\n') + 1).Trim();
            return new SqlCeException(m, e);
        }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }
        public string LocalConnectionString { get; set; }

        /// <summary>Creates an empty database file; fails when the file is already there.</summary>
        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(LocalConnectionString);
            if (File.Exists(path)) throw new SqlCeException("The database file already exists. [ File name = " + path + " ]");
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir)) throw new SqlCeException("The path is not valid. Check the directory for the database. [ Path = " + path + " ]");
            try
            {
                using (SqliteConnection db = new SqliteConnection(SqlCeConnection.SqliteText(path, false)))
                {
                    db.Open();
                    using (SqliteCommand c = new SqliteCommand("PRAGMA user_version=1", db)) c.ExecuteNonQuery();
                }
            }
            catch (Exception e) { throw SqlCeException.From(e); }
        }

        public void Dispose() { }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        string connectionString;
        SqliteConnection db;
        internal Translator Translator;
        internal readonly List<SqlCeDataReader> Readers = new List<SqlCeDataReader>();

        static SqlCeConnection() { Translator.RegisterFunctions(); }

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { this.connectionString = connectionString; }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value; } }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return FilePath(connectionString); } }
        /// <summary>
        /// This gives the SQLite library's version string, not a SQL Server Compact version as the
        /// real class reports.
        /// </summary>
        public override string ServerVersion { get { return db != null ? db.ServerVersion : ""; } }
        public override ConnectionState State { get { return db != null ? ConnectionState.Open : ConnectionState.Closed; } }
        internal SqliteConnection Sqlite { get { return db; } }

        /// <summary>The Data Source of a connection string such as "Data Source = x.sdf; Max Database Size=256;".</summary>
        internal static string FilePath(string connectionString)
        {
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Replace(" ", "").ToUpperInvariant();
                if (key != "DATASOURCE") continue;
                string value = part.Substring(eq + 1).Trim().Trim('"', '\'');
                // Backslash paths of the device map onto this machine's separators.
                return Path.DirectorySeparatorChar == '/' ? value.Replace('\\', '/') : value;
            }
            throw new SqlCeException("The connection string has no Data Source.");
        }

        internal static string SqliteText(string path, bool failIfMissing)
        {
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = path;
            b.FailIfMissing = failIfMissing;
            return b.ConnectionString;
        }

        public override void Open()
        {
            if (db != null) throw new InvalidOperationException("The connection is already open.");
            string path = FilePath(connectionString);
            if (!File.Exists(path)) throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            SqliteConnection c = new SqliteConnection(SqliteText(path, true));
            try { c.Open(); }
            catch (Exception e) { c.Dispose(); throw SqlCeException.From(e); }
            db = c;
            Translator = new Translator(c);
        }

        public override void Close()
        {
            foreach (SqlCeDataReader r in Readers.ToArray()) r.Close();
            if (db == null) return;
            db.Dispose();
            db = null;
            Translator = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        protected override DbCommand CreateDbCommand() { return new SqlCeCommand("", this); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// BeginTransaction always throws NotSupportedException here, whereas SQL Server Compact's
        /// connection starts a real transaction.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { throw new NotSupportedException(); }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
        /// <summary>
        /// DbType keeps whatever was last set and is never inferred from Value, unlike SQL Server
        /// Compact's parameter, which derives its type from the value assigned; the value reaches
        /// SQLite only through Translator.ToSqlite.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter Add(string parameterName, object value)
        {
            SqlCeParameter p = new SqlCeParameter(parameterName, value);
            list.Add(p);
            return p;
        }

        /// <summary>Finds a parameter by name, with or without its @, in any case.</summary>
        internal SqlCeParameter Find(string name)
        {
            int i = IndexOf(name);
            return i < 0 ? null : list[i];
        }

        public override int Count { get { return list.Count; } }
        public override object SyncRoot { get { return list; } }
        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains((SqlCeParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string parameterName) { return Find(parameterName); }
        public override int IndexOf(object value) { return list.IndexOf((SqlCeParameter)value); }
        public override int IndexOf(string parameterName)
        {
            string n = (parameterName ?? "").TrimStart('@');
            return list.FindIndex(p => string.Equals((p.ParameterName ?? "").TrimStart('@'), n, StringComparison.OrdinalIgnoreCase));
        }
        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override void Remove(object value) { list.Remove((SqlCeParameter)value); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { list.RemoveAt(IndexOf(parameterName)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { list[IndexOf(parameterName)] = (SqlCeParameter)value; }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        SqlCeConnection connection;
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get; set; }
        public override void Cancel() { }
        /// <summary>
        /// Prepare does nothing here; the text is translated and compiled anew on each execution.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new SqlCeParameter(null, null); }

        public override int ExecuteNonQuery()
        {
            using (SqlCeDataReader r = Run(CommandBehavior.Default, true)) return r.RecordsAffected;
        }

        public override object ExecuteScalar()
        {
            using (SqlCeDataReader r = Run(CommandBehavior.Default, false))
                return r.FieldCount > 0 && r.Read() ? r.GetValue(0) : null;
        }

        public new SqlCeDataReader ExecuteReader() { return Run(CommandBehavior.Default, false); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Run(behavior, false); }

        /// <summary>
        /// Runs every statement of the text; all but the last to the end, the last one as the reader
        /// returned (for a statement without rows the reader only carries the count of rows affected).
        /// </summary>
        SqlCeDataReader Run(CommandBehavior behavior, bool nonQuery)
        {
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection. The connection's current state is closed.");
            if (string.IsNullOrEmpty(CommandText) || CommandText.Trim().Length == 0)
                throw new InvalidOperationException("The CommandText property has not been properly initialized.");
            SqliteCommand last = null;
            try
            {
                // A text with several statements runs them one after another here; SQL Server
                // Compact itself accepts only one statement per command and fails on the rest.
                List<Translator.Plan> plans = connection.Translator.Translate(CommandText);
                int affected = -1;
                for (int i = 0; i < plans.Count; i++)
                {
                    Translator.Plan plan = plans[i];
                    if (i == plans.Count - 1 && plan.Query && !nonQuery)
                    {
                        last = Sqlite(plan.Sql[0], plan);
                        SqliteDataReader inner = last.ExecuteReader();
                        return new SqlCeDataReader(inner, last, plan.Cols, connection, behavior, -1);
                    }
                    int n = Execute(plan);
                    if (plan.Dml) affected = (affected < 0 ? 0 : affected) + n;
                }
                return new SqlCeDataReader(null, null, null, connection, behavior, affected);
            }
            catch (Exception e)
            {
                if (last != null) last.Dispose();
                throw SqlCeException.From(e);
            }
        }

        int Execute(Translator.Plan plan)
        {
            if (plan.Atomic) Plain("SAVEPOINT ce_statement");
            int n = 0;
            try
            {
                foreach (string sql in plan.Sql)
                    using (SqliteCommand c = Sqlite(sql, plan)) n += c.ExecuteNonQuery();
            }
            catch
            {
                if (plan.Atomic) { Plain("ROLLBACK TO ce_statement"); Plain("RELEASE ce_statement"); }
                throw;
            }
            if (plan.Atomic) Plain("RELEASE ce_statement");
            return n;
        }

        void Plain(string sql)
        {
            using (SqliteCommand c = new SqliteCommand(sql, connection.Sqlite)) c.ExecuteNonQuery();
        }

        SqliteCommand Sqlite(string sql, Translator.Plan plan)
        {
            SqliteCommand c = new SqliteCommand(sql, connection.Sqlite);
            foreach (string name in plan.Params)
            {
                SqlCeParameter p = parameters.Find(name);
                if (p == null) throw new SqlCeException("A parameter is missing. [ Parameter name = " + name + " ]");
                c.Parameters.Add(new SqliteParameter(name, Translator.ToSqlite(p.Value)));
            }
            return c;
        }
    }

    public sealed class SqlCeDataReader : DbDataReader
    {
        readonly SqliteDataReader inner;
        readonly SqliteCommand command;
        readonly SqlCeConnection connection;
        readonly CommandBehavior behavior;
        readonly Type[] types;
        readonly string[] names, sqlTypes;
        readonly int[] scales;
        readonly int affected;
        bool closed;

        internal SqlCeDataReader(SqliteDataReader inner, SqliteCommand command, Translator.Col[] cols, SqlCeConnection connection, CommandBehavior behavior, int affected)
        {
            this.inner = inner;
            this.command = command;
            this.connection = connection;
            this.behavior = behavior;
            this.affected = affected;
            int n = inner == null ? 0 : inner.FieldCount;
            types = new Type[n];
            names = new string[n];
            sqlTypes = new string[n];
            scales = new int[n];
            if (cols != null && cols.Length != n) cols = null;
            for (int i = 0; i < n; i++)
            {
                // The type worked out from the statement comes first, then SQLite's declared type.
                string ce = cols != null ? cols[i].Type : null;
                if (ce == null || ce == "null") ce = Translator.FromDecl(inner.GetDataTypeName(i)) ?? (ce == "null" ? "int" : null);
                types[i] = Translator.ClrType(ce) ?? typeof(string);
                sqlTypes[i] = Translator.ClrType(ce) != null ? Translator.Base(ce) : "nvarchar";
                scales[i] = types[i] == typeof(decimal) ? Translator.Scale(ce) : -1;
                names[i] = cols != null && cols[i].Unnamed ? "" : inner.GetName(i);
            }
            if (inner != null) connection.Readers.Add(this);
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return types.Length; } }
        public override bool HasRows { get { return inner != null && inner.HasRows; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return inner != null ? inner.RecordsAffected : affected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            if (inner == null || closed) return false;
            try { return inner.Read(); }
            catch (Exception e) { throw SqlCeException.From(e); }
        }

        public override bool NextResult() { return false; }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            connection.Readers.Remove(this);
            if (inner != null) inner.Close();
            if (command != null) command.Dispose();
            if ((behavior & CommandBehavior.CloseConnection) != 0) connection.Close();
        }

        public override object GetValue(int ordinal)
        {
            try { return Translator.ToClr(inner.GetValue(ordinal), types[ordinal], scales[ordinal]); }
            catch (Exception e) { throw SqlCeException.From(e); }
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override string GetName(int ordinal) { return names[ordinal]; }
        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        public override string GetDataTypeName(int ordinal) { return sqlTypes[ordinal]; }
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override bool GetBoolean(int ordinal) { return (bool)GetValue(ordinal); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
        public override DateTime GetDateTime(int ordinal) { return (DateTime)GetValue(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override Guid GetGuid(int ordinal) { return (Guid)GetValue(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override string GetString(int ordinal) { return (string)GetValue(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])GetValue(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }
    }

    /// <summary>Builds the insert command of an adapter whose select command is SELECT ... FROM table.</summary>
    public sealed class SqlCeCommandBuilder
    {
        readonly SqlCeDataAdapter adapter;

        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) { this.adapter = adapter; }

        /// <summary>
        /// Only an insert command is built, and nothing is hooked into the adapter, so the
        /// adapter's Update uses it only if the caller assigns it as InsertCommand. The real
        /// SqlCeCommandBuilder also supplies update and delete commands to the adapter on its own.
        /// </summary>
        public SqlCeCommand GetInsertCommand()
        {
            SqlCeCommand select = (SqlCeCommand)adapter.SelectCommand;
            SqlCeConnection c = select.Connection;
            bool opened = c.State != ConnectionState.Open;
            if (opened) c.Open();
            try
            {
                string table = c.Translator.FromTable(select.CommandText);
                StringBuilder cols = new StringBuilder(), values = new StringBuilder();
                SqlCeCommand insert = new SqlCeCommand("", c);
                int i = 0;
                foreach (string column in c.Translator.InsertColumns(table))
                {
                    if (i > 0) { cols.Append(','); values.Append(','); }
                    i++;
                    cols.Append('[').Append(column).Append(']');
                    values.Append("@p").Append(i);
                    SqlCeParameter p = insert.Parameters.Add("@p" + i, null);
                    p.SourceColumn = column;
                }
                insert.CommandText = "INSERT INTO [" + table + "] (" + cols + ") VALUES (" + values + ")";
                return insert;
            }
            catch (Exception e) { throw SqlCeException.From(e); }
            finally { if (opened) c.Close(); }
        }
    }
}
