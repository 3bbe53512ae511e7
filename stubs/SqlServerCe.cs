// Stand-in for Microsoft SQL Server Compact's ADO.NET provider (System.Data.SqlServerCe), which
// can't be had on Linux: a thin working wrapper over Mono.Data.Sqlite; one SQLite file stands for
// one .sdf file. Only the members the program (and the System.Data.Common machinery behind
// DataAdapter.Fill/Update and CommandBuilder) calls are here. Passwords are ignored (SQLite has no
// encryption). The SQL CE dialect the code uses is rewritten where SQLite differs (see SqlCeDialect).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        /// <summary>
        /// Errors here carry only a message and an inner exception, often SQLite's own message
        /// text. The real SqlCeException also has an Errors collection and a NativeError code.
        /// </summary>
        public SqlCeException(string message) : base(message) { }
        public SqlCeException(string message, Exception inner) : base(message, inner) { }
    }

    public sealed class SqlCeConnection : DbConnection
    {
        string connectionString = "";
        SqliteConnection inner;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(SqlCeFnGetDate));
            SqliteFunction.RegisterFunction(typeof(SqlCeFnLen));
            SqliteFunction.RegisterFunction(typeof(SqlCeFnStr));
        }

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { this.connectionString = connectionString ?? ""; }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                if (inner != null) throw new InvalidOperationException("The connection is open.");
                connectionString = value ?? "";
            }
        }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return DataSourceOf(connectionString); } }
        /// <summary>
        /// This is a fixed string, the same for every file. Real SQL CE reports the version of the
        /// engine it has loaded.
        /// </summary>
        public override string ServerVersion { get { return "4.0.8876.1"; } }
        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; } }
        internal SqliteConnection Inner { get { return inner; } }

        // The "Data Source" value of a SQL CE connection string, with '\' turned into '/'.
        // Other keys (Password, Persist Security Info, ...) are ignored.
        internal static string DataSourceOf(string cs)
        {
            foreach (string part in (cs ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Replace(" ", "").ToLowerInvariant();
                if (key != "datasource") continue;
                string val = part.Substring(eq + 1).Trim();
                if (val.Length >= 2 && (val[0] == '"' || val[0] == '\'') && val[val.Length - 1] == val[0])
                    val = val.Substring(1, val.Length - 2);
                return val.Replace('\\', '/');
            }
            return "";
        }

        // Opens the SQLite file named by path; fails (as SQL CE does) when it is missing or is not a
        // database. Never creates a file.
        internal static SqliteConnection OpenFile(string path)
        {
            if (path.Length == 0) throw new SqlCeException("The Data Source of the connection string is empty.");
            if (!File.Exists(path)) throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
            if (!HasSqliteHeader(path)) throw new SqlCeException("The database file is not a valid database or is corrupted. [ Data Source = " + path + " ]");
            SqliteConnection c = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Default Timeout=30");
            try
            {
                c.Open();
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA busy_timeout=30000";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "PRAGMA schema_version";
                    cmd.ExecuteScalar();
                }
                return c;
            }
            catch (Exception ex)
            {
                c.Dispose();
                if (ex is SqlCeException) throw;
                throw new SqlCeException("The database file cannot be opened: " + ex.Message + " [ Data Source = " + path + " ]", ex);
            }
        }

        static bool HasSqliteHeader(string path)
        {
            byte[] head = new byte[16];
            int n = 0;
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                n = fs.Read(head, 0, 16);
            if (n == 16 && Encoding.ASCII.GetString(head, 0, 15) == "SQLite format 3" && head[15] == 0) return true;
            return false;
        }

        public override void Open()
        {
            if (inner != null) throw new InvalidOperationException("The connection is already open.");
            inner = OpenFile(DataSourceOf(connectionString));
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (inner == null) return;
            SqliteConnection c = inner;
            inner = null;
            c.Dispose();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand("", this); }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        public new SqlCeTransaction BeginTransaction() { return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        // SQLite's transaction is the connection's, so every command on it takes part.
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The requested isolation level is ignored, and IsolationLevel always reports
            // ReadCommitted. Real SQL CE applies the level that is asked for; its default is
            // ReadCommitted.
            if (inner == null) throw new InvalidOperationException("BeginTransaction requires an open connection.");
            return new SqlCeTransaction(this, inner.BeginTransaction());
        }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        readonly SqlCeConnection connection;
        readonly SqliteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner) { this.connection = connection; this.inner = inner; }

        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        protected override DbConnection DbConnection { get { return connection; } }
        public override void Commit() { inner.Commit(); }
        public override void Rollback() { inner.Rollback(); }
    }

    public sealed class SqlCeCommand : DbCommand
    {
        string commandText = "";
        SqlCeConnection connection;
        readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText) { CommandText = commandText; }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; this.connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get { return commandText; } set { commandText = value ?? ""; } }
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType is stored but never read, so the text always runs as SQL. Real SQL CE also
        /// supports TableDirect, where the command text names a table.
        /// </summary>
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.None;
        public new SqlCeConnection Connection { get { return connection; } set { connection = value; } }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (SqlCeConnection)value; } }
        protected override DbTransaction DbTransaction { get; set; }
        public new SqlCeParameterCollection Parameters { get { return parameters; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        public override void Cancel() { }
        public override void Prepare() { }
        public new SqlCeParameter CreateParameter() { return new SqlCeParameter(); }
        protected override DbParameter CreateDbParameter() { return CreateParameter(); }

        SqliteConnection OpenInner()
        {
            if (connection == null || connection.Inner == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection. The connection's current state is Closed.");
            return connection.Inner;
        }

        // A fresh SqliteCommand per execution, so re-running this command never disturbs a reader it
        // returned earlier. Each @name in the text is bound from Parameters, matched without case
        // and without '@'.
        SqliteCommand Build(SqliteConnection c, string sql)
        {
            SqliteCommand cmd = c.CreateCommand();
            cmd.CommandText = sql;
            List<string> seen = new List<string>();
            foreach (string name in SqlCeDialect.ParameterNames(sql))
            {
                if (seen.Contains(name.ToLowerInvariant())) continue;
                seen.Add(name.ToLowerInvariant());
                int i = parameters.IndexOf(name);
                if (i < 0)
                {
                    cmd.Dispose();
                    throw new SqlCeException("The parameterized query expects the parameter '@" + name + "', which was not supplied.");
                }
                cmd.Parameters.Add(new SqliteParameter("@" + name, SqlCeDialect.ToSqlite(parameters[i].Value)));
            }
            return cmd;
        }

        static SqlCeException Wrap(Exception ex, string sql)
        {
            return ex as SqlCeException ?? new SqlCeException(ex.Message + " [ " + sql + " ]", ex);
        }

        // Runs all rewritten statements but the last; several statements (a split ALTER TABLE ADD)
        // go in a savepoint, so that as in SQL CE all or none take effect.
        int RunAll(SqliteConnection c, List<string> stmts, bool keepLast)
        {
            int n = keepLast ? stmts.Count - 1 : stmts.Count, total = 0;
            bool sp = n > 1;
            if (sp) using (SqliteCommand s = c.CreateCommand()) { s.CommandText = "SAVEPOINT sqlce_stmt"; s.ExecuteNonQuery(); }
            try
            {
                for (int i = 0; i < n; i++)
                    using (SqliteCommand cmd = Build(c, stmts[i])) total += Math.Max(0, cmd.ExecuteNonQuery());
            }
            catch
            {
                if (sp) using (SqliteCommand s = c.CreateCommand()) { s.CommandText = "ROLLBACK TO sqlce_stmt; RELEASE sqlce_stmt"; s.ExecuteNonQuery(); }
                throw;
            }
            if (sp) using (SqliteCommand s = c.CreateCommand()) { s.CommandText = "RELEASE sqlce_stmt"; s.ExecuteNonQuery(); }
            return total;
        }

        public override int ExecuteNonQuery()
        {
            SqliteConnection c = OpenInner();
            try { return RunAll(c, SqlCeDialect.Rewrite(commandText, c), false); }
            catch (Exception ex) { throw Wrap(ex, commandText); }
        }

        // null when there is no row, DBNull.Value when the first column is NULL.
        // SQL CE gives COUNT as int; SQLite gives every integer expression as a 64-bit value.
        public override object ExecuteScalar()
        {
            object v;
            using (SqlCeDataReader rd = ExecuteReader(CommandBehavior.Default, false))
                v = rd.FieldCount > 0 && rd.Read() ? rd.GetValue(0) : null;
            // Only a statement that starts with SELECT COUNT( is narrowed to int. Any other
            // integer result stays long here: SELECT MAX(ID) on an int column gives 5L. SQL CE
            // gives the column's own type, so the same query returns the int 5.
            if (v is long && Regex.IsMatch(commandText, @"^\s*select\s+count\s*\(", RegexOptions.IgnoreCase)) v = Convert.ToInt32(v);
            return v;
        }

        public new SqlCeDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior) { return ExecuteReader(behavior, true); }

        // withSchema: keep the reader's schema table (DataTable.Load reads it; a scalar needs none).
        SqlCeDataReader ExecuteReader(CommandBehavior behavior, bool withSchema)
        {
            SqliteConnection c = OpenInner();
            SqliteCommand cmd = null;
            try
            {
                List<string> stmts = SqlCeDialect.Rewrite(commandText, c);
                if (stmts.Count == 0) stmts.Add("SELECT 1 WHERE 0");
                RunAll(c, stmts, true);
                cmd = Build(c, stmts[stmts.Count - 1]);
                SqliteDataReader rd = cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                return new SqlCeDataReader(rd, cmd, connection, (behavior & CommandBehavior.CloseConnection) != 0, withSchema);
            }
            catch (Exception ex)
            {
                if (cmd != null) cmd.Dispose();
                throw Wrap(ex, commandText);
            }
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }
    }

    public sealed class SqlCeParameter : DbParameter
    {
        string name = "";
        object value;
        public SqlCeParameter() { }
        public SqlCeParameter(string name, object value) { ParameterName = name; this.value = value; }
        public SqlCeParameter(string name, SqlDbType type) { ParameterName = name; SqlDbType = type; }

        /// <summary>
        /// SqlDbType, DbType and Size are kept but never read. Build passes Value through ToSqlite
        /// only, so a string given for an int parameter is stored as text. SQL CE converts the
        /// value to the parameter's type or rejects it.
        /// </summary>
        public SqlDbType SqlDbType { get; set; } = SqlDbType.NVarChar;
        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get { return name; } set { name = value ?? ""; } }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get { return value; } set { this.value = value; } }
        public override void ResetDbType() { DbType = DbType.Object; }
        internal string Key { get { return name.TrimStart('@').ToLowerInvariant(); } }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter p) { list.Add(p); return p; }
        public SqlCeParameter Add(string name, SqlDbType type) { return Add(new SqlCeParameter(name, type)); }
        public SqlCeParameter Add(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public SqlCeParameter AddWithValue(string name, object value) { return Add(new SqlCeParameter(name, value)); }
        public new SqlCeParameter this[int index] { get { return list[index]; } set { list[index] = value; } }
        public new SqlCeParameter this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new IndexOutOfRangeException("The parameter '" + name + "' is not in the collection.");
                return list[i];
            }
            set { SetParameter(name, value); }
        }

        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object o in values) Add(o); }
        public override void Clear() { list.Clear(); }
        public override bool Contains(object value) { return list.Contains(value as SqlCeParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public override int Count { get { return list.Count; } }
        public override IEnumerator GetEnumerator() { return list.GetEnumerator(); }
        protected override DbParameter GetParameter(int index) { return list[index]; }
        protected override DbParameter GetParameter(string name) { return this[name]; }
        public override int IndexOf(object value) { return list.IndexOf(value as SqlCeParameter); }
        public override int IndexOf(string name)
        {
            string key = (name ?? "").TrimStart('@').ToLowerInvariant();
            return list.FindIndex(p => p.Key == key);
        }
        public override void Insert(int index, object value) { list.Insert(index, (SqlCeParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { list.Remove(value as SqlCeParameter); }
        public override void RemoveAt(int index) { list.RemoveAt(index); }
        public override void RemoveAt(string name) { list.RemoveAt(IndexOf(name)); }
        protected override void SetParameter(int index, DbParameter value) { list[index] = (SqlCeParameter)value; }
        protected override void SetParameter(string name, DbParameter value)
        {
            int i = IndexOf(name);
            if (i < 0) list.Add((SqlCeParameter)value); else list[i] = (SqlCeParameter)value;
        }
        public override object SyncRoot { get { return list; } }
    }

    // Reads all rows of its statement when it is made and releases the SQLite statement at once,
    // so an open reader holds no lock on the file and other connections may write meanwhile,
    // as with SQL CE.
    public sealed class SqlCeDataReader : DbDataReader
    {
        readonly SqlCeConnection conn;
        readonly bool closeConnection;
        readonly string[] names;
        readonly Type[] types;
        readonly string[] typeNames;
        readonly DataTable schema;
        readonly List<object[]> rows = new List<object[]>();
        readonly int recordsAffected;
        int pos = -1;
        bool closed;

        internal SqlCeDataReader(SqliteDataReader rd, SqliteCommand cmd, SqlCeConnection conn, bool closeConnection, bool withSchema)
        {
            this.conn = conn; this.closeConnection = closeConnection;
            try
            {
                int n = rd.FieldCount;
                names = new string[n]; types = new Type[n]; typeNames = new string[n];
                for (int i = 0; i < n; i++) { names[i] = rd.GetName(i); typeNames[i] = rd.GetDataTypeName(i); }
                schema = n > 0 && withSchema ? rd.GetSchemaTable() : null;
                while (rd.Read())
                {
                    object[] v = new object[n];
                    rd.GetValues(v);
                    rows.Add(v);
                }
                for (int i = 0; i < n; i++)
                {
                    types[i] = rd.GetFieldType(i);
                    // When SQLite reports object for a column, the type of the first row's value
                    // is used. Because SQLite types each value separately, later rows may hold
                    // values of another type. In SQL CE every value of a column has the column's
                    // declared type.
                    if (rows.Count > 0 && types[i] == typeof(object) && !(rows[0][i] is DBNull)) types[i] = rows[0][i].GetType();
                }
                recordsAffected = rd.RecordsAffected;
            }
            finally
            {
                rd.Close();
                cmd.Dispose();
            }
        }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            if (closeConnection) conn.Close();
        }
        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return recordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool Read() { if (closed || pos >= rows.Count) return false; pos++; return pos < rows.Count; }
        public override bool NextResult() { return false; }
        public override DataTable GetSchemaTable() { return schema; }
        public override string GetName(int ordinal) { return names[ordinal]; }
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }
        public override string GetDataTypeName(int ordinal) { return typeNames[ordinal]; }
        public override Type GetFieldType(int ordinal) { return types[ordinal]; }
        public override object GetValue(int ordinal)
        {
            if (pos < 0 || pos >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return rows[pos][ordinal];
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, names.Length);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return GetValue(ordinal) is DBNull; }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])GetValue(ordinal);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - dataOffset));
            Array.Copy(b, dataOffset, buffer, bufferOffset, n);
            return n;
        }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string s = GetString(ordinal);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - dataOffset));
            s.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid ? (Guid)v : new Guid(v.ToString()); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
    }

    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        { SelectCommand = new SqlCeCommand(selectCommandText, selectConnection); }
        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
        { SelectCommand = new SqlCeCommand(selectCommandText, new SqlCeConnection(selectConnectionString)); }

        public new SqlCeCommand SelectCommand { get { return (SqlCeCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new SqlCeCommand InsertCommand { get { return (SqlCeCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new SqlCeCommand UpdateCommand { get { return (SqlCeCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new SqlCeCommand DeleteCommand { get { return (SqlCeCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }

        /// <summary>
        /// Only RowUpdating is offered here; SqlCeCommandBuilder hooks it through
        /// SetRowUpdatingHandler. SQL CE's adapter also raises a RowUpdated event after each row,
        /// and that event does not exist here.
        /// </summary>
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;
        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            EventHandler<RowUpdatingEventArgs> h = RowUpdating;
            if (h != null) h(this, value);
        }
    }

    // Builds INSERT/UPDATE/DELETE from the adapter's SELECT (needs a primary key). Rows are found by
    // key only (ConflictOption.OverwriteChanges), as comparing every original value would trip over
    // SQLite's loose typing.
    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        public SqlCeCommandBuilder() { QuotePrefix = "["; QuoteSuffix = "]"; ConflictOption = ConflictOption.OverwriteChanges; }
        public SqlCeCommandBuilder(SqlCeDataAdapter adapter) : this() { DataAdapter = adapter; }

        public new SqlCeDataAdapter DataAdapter { get { return (SqlCeDataAdapter)base.DataAdapter; } set { base.DataAdapter = value; } }
        public new SqlCeCommand GetInsertCommand() { return (SqlCeCommand)base.GetInsertCommand(); }
        public new SqlCeCommand GetUpdateCommand() { return (SqlCeCommand)base.GetUpdateCommand(); }
        public new SqlCeCommand GetDeleteCommand() { return (SqlCeCommand)base.GetDeleteCommand(); }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) { return "@p" + parameterOrdinal.ToString(CultureInfo.InvariantCulture); }
        protected override string GetParameterName(string parameterName) { return "@" + parameterName; }
        protected override string GetParameterPlaceholder(int parameterOrdinal) { return GetParameterName(parameterOrdinal); }
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            SqlCeDataAdapter a = (SqlCeDataAdapter)adapter;
            if (adapter == base.DataAdapter) a.RowUpdating -= Handler; else a.RowUpdating += Handler;
        }
        void Handler(object sender, RowUpdatingEventArgs e) { RowUpdatingHandler(e); }
    }

    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }
        public string LocalConnectionString { get; set; }

        // Compacts the database. An empty Data Source in the target (or the same file) compacts in
        // place; another file gets a compacted copy (which, as in SQL CE, must not exist yet).
        public void Compact(string connectionString)
        {
            string src = SqlCeConnection.DataSourceOf(LocalConnectionString);
            string dst = SqlCeConnection.DataSourceOf(connectionString);
            using (SqliteConnection c = SqlCeConnection.OpenFile(src))
            using (SqliteCommand cmd = c.CreateCommand())
            {
                bool inPlace = dst.Length == 0 || Path.GetFullPath(dst) == Path.GetFullPath(src);
                if (!inPlace && File.Exists(dst)) throw new SqlCeException("The database file already exists. [ File name = " + dst + " ]");
                cmd.CommandText = inPlace ? "VACUUM" : "VACUUM INTO @dst";
                if (!inPlace) cmd.Parameters.Add(new SqliteParameter("@dst", dst));
                try { cmd.ExecuteNonQuery(); }
                catch (SqliteException ex) { throw new SqlCeException(ex.Message, ex); }
            }
        }
        public void Shrink() { Compact(null); }
        public void Dispose() { }
    }

    // The SQL CE dialect the program uses, rewritten for SQLite. String literals are masked first,
    // so that rewrites only ever see SQL text.
    internal static class SqlCeDialect
    {
        const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
        static readonly Regex Masked = new Regex("\u0001(\\d+)\u0001");
        static readonly Regex Param = new Regex(@"@(\w+)");
        static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ALTER\s+COLUMN\s+(\S+)", IC);
        static readonly Regex AddPrimaryKey = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+ADD\s+CONSTRAINT\s+\S+\s+PRIMARY\s+KEY\b", IC);
        static readonly Regex AlterAdd = new Regex(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!CONSTRAINT\b|COLUMN\b)(.*?)[\s;]*$", IC);
        static readonly Regex DeleteNoFrom = new Regex(@"^(\s*)DELETE\s+(?!FROM\b)", IC);
        static readonly Regex Identity = new Regex(@"\bint\s+(NOT\s+NULL\s+)?IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", IC);
        static readonly Regex TextType = new Regex(@"(?<![\w\[""])(n?varchar|n?char|n?text)\b(?![\]""])(\s*\(\s*\d+\s*\))?", IC);
        static readonly Regex InfoTables = new Regex(@"\binformation_schema\s*\.\s*tables\b", IC);
        static readonly Regex InfoColumns = new Regex(@"\binformation_schema\s*\.\s*columns\b", IC);
        static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*\(?\s*(\d+)\s*\)?\s*", IC);
        static readonly Regex PlusBefore = new Regex("\\+(\\s*\u0001\\d+\u0001)");
        static readonly Regex PlusAfter = new Regex("(\u0001\\d+\u0001\\s*)\\+");
        static readonly Regex InsertParenSelect = new Regex(@"^(\s*INSERT\s+INTO\s+\S+\s*\([^()]*\)\s*)\(\s*(SELECT\b.*)\)[\s;]*$", IC);
        static readonly Regex SelectList = new Regex(@"^\s*SELECT\s+(.*?)\s+FROM\s+(.*)\s+ORDER\s+BY\s+(.*)$", IC);
        static readonly Regex IsNull = new Regex(@"\bISNULL\s*\(", IC);
        static readonly Regex CastStart = new Regex(@"\bCAST\s*\(", IC);
        static readonly Regex CastToText = new Regex(@"^(.*)\s+AS\s+n?(var)?char\s*(\(\s*\d+\s*\))?\s*$", IC);

        /// <summary>
        /// Only TABLE_NAME and TABLE_TYPE are exposed here, and only user tables are listed. SQL
        /// CE's INFORMATION_SCHEMA.TABLES has further columns, so a query that names one of them
        /// fails with a SQLite error.
        /// </summary>
        const string TablesView = "(SELECT name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite!_%' ESCAPE '!')";
        /// <summary>
        /// DATA_TYPE is the declared type in lower case, length included, so nvarchar(50) comes
        /// back as "nvarchar(50)". SQL CE gives "nvarchar" and reports 50 separately in
        /// CHARACTER_MAXIMUM_LENGTH, a column this view lacks. Here COLUMN_DEFAULT is SQLite's
        /// default text.
        /// </summary>
        const string ColumnsView = "(SELECT m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, lower(p.type) AS DATA_TYPE, "
            + "CASE p.\"notnull\" WHEN 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, p.dflt_value AS COLUMN_DEFAULT "
            + "FROM sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!')";

        static string Mask(string sql, List<string> lits)
        {
            return Literal.Replace(sql, m => { lits.Add(m.Value); return "\u0001" + (lits.Count - 1) + "\u0001"; });
        }
        static string Unmask(string s, List<string> lits)
        {
            return Masked.Replace(s, m => lits[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)]);
        }

        internal static IEnumerable<string> ParameterNames(string sql)
        {
            foreach (Match m in Param.Matches(Mask(sql, new List<string>()))) yield return m.Groups[1].Value;
        }

        internal static object ToSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            // A decimal goes in as a double, so 0.1m is stored with binary rounding, and digits
            // beyond double precision are lost. SQL CE's numeric type stores the exact decimal
            // value.
            if (v is decimal) return (double)(decimal)v;
            if (v is Enum) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is char) return v.ToString();
            return v;
        }

        // The statements (none, one or several) that do in SQLite what sql does in SQL CE.
        internal static List<string> Rewrite(string sql, SqliteConnection c)
        {
            List<string> lits = new List<string>();
            List<string> res = new List<string>();
            string s = Mask(sql, lits);
            Match m;

            if ((m = AlterColumn.Match(s)).Success)
            {
                // SQLite keeps any type in any column: only check that the column is there.
                using (SqliteCommand cmd = c.CreateCommand())
                {
                    cmd.CommandText = "SELECT count(*) FROM pragma_table_info(@t) WHERE name = @c COLLATE NOCASE";
                    cmd.Parameters.Add(new SqliteParameter("@t", Unbracket(m.Groups[1].Value)));
                    cmd.Parameters.Add(new SqliteParameter("@c", Unbracket(m.Groups[2].Value)));
                    if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
                        throw new SqlCeException("The column name is not valid. [ Node name (if any) = ,Column name = " + Unbracket(m.Groups[2].Value) + " ]");
                }
                return res;
            }
            // The code declares the key with IDENTITY in CREATE TABLE (rewritten below), then adds it.
            if (AddPrimaryKey.IsMatch(s)) return res;
            if ((m = AlterAdd.Match(s)).Success)
            {
                foreach (string col in SplitTopLevel(m.Groups[2].Value))
                    res.Add(Unmask("ALTER TABLE " + m.Groups[1].Value + " ADD COLUMN " + NoCase(col.Trim()), lits));
                return res;
            }

            s = DeleteNoFrom.Replace(s, "$1DELETE FROM ");
            s = InsertParenSelect.Replace(s, "$1$2");
            // The IDENTITY seed and increment are dropped, because SQLite's AUTOINCREMENT starts
            // at 1 and steps by 1. For IDENTITY(100,10), SQL CE numbers rows 100, 110, 120, while
            // here they get 1, 2, 3. The column also becomes the table's primary key.
            if (Regex.IsMatch(s, @"^\s*CREATE\s+TABLE\b", IC))
                s = NoCase(Identity.Replace(s, "INTEGER PRIMARY KEY AUTOINCREMENT"));
            s = InfoTables.Replace(s, TablesView);
            s = InfoColumns.Replace(s, ColumnsView);
            if ((m = Top.Match(s)).Success)
                s = Top.Replace(s, "$1") .TrimEnd(' ', ';', '\t', '\r', '\n') + " LIMIT " + m.Groups[2].Value;
            s = PlusBefore.Replace(s, "||$1");
            s = PlusAfter.Replace(s, "$1||");
            s = IsNull.Replace(s, "IFNULL(");
            s = QualifyOrderBy(s);
            s = RewriteCasts(s);
            res.Add(Unmask(s, lits));
            return res;
        }

        // SQL CE binds a bare ORDER BY name to the select list first (SELECT R.ID ... ORDER BY ID);
        // SQLite would find ID ambiguous in a join, so qualify it as in the select list.
        static string QualifyOrderBy(string s)
        {
            Match m = SelectList.Match(s);
            if (!m.Success || Regex.Matches(s, @"\bSELECT\b", IC).Count != 1) return s;
            string order = m.Groups[3].Value;
            foreach (string item in SplitTopLevel(m.Groups[1].Value))
            {
                Match q = Regex.Match(item.Trim(), @"^(\w+)\.(\w+)$");
                if (q.Success)
                    order = Regex.Replace(order, @"(?<![\w.\[])" + q.Groups[2].Value + @"\b(?!\s*\.)", q.Value, RegexOptions.IgnoreCase);
            }
            return s.Substring(0, m.Groups[3].Index) + order;
        }

        static string Unbracket(string name) { return name.Trim('[', ']', '"', '`'); }
        static string NoCase(string ddl) { return TextType.Replace(ddl, "$0 COLLATE NOCASE"); }

        static List<string> SplitTopLevel(string s)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(s.Substring(start));
            return parts.FindAll(p => p.Trim().Length > 0);
        }

        // CAST(x AS nvarchar[(n)]) -> SQLCE_STR(x): numbers print as SQL CE prints them (2, not 2.0).
        static string RewriteCasts(string s)
        {
            int from = 0;
            Match m;
            while ((m = CastStart.Match(s, from)).Success)
            {
                int open = m.Index + m.Length - 1, depth = 0, close = -1;
                for (int i = open; i < s.Length && close < 0; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')' && --depth == 0) close = i;
                }
                if (close < 0) break;
                Match t = CastToText.Match(s.Substring(open + 1, close - open - 1));
                if (t.Success)
                {
                    string repl = "SQLCE_STR(" + t.Groups[1].Value + ")";
                    s = s.Substring(0, m.Index) + repl + s.Substring(close + 1);
                    from = m.Index + 10;
                }
                else from = open + 1;
            }
            return s;
        }
    }

    [SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
    internal sealed class SqlCeFnGetDate : SqliteFunction
    {
        /// <summary>
        /// The date is returned as text in local time, in the form 2000-01-31 13:05:09.123. Reading
        /// the column gives that string back, while SQL CE's GETDATE yields a datetime value.
        /// </summary>
        public override object Invoke(object[] args) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture); }
    }

    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class SqlCeFnLen : SqliteFunction
    {
        // As in SQL Server, trailing blanks do not count.
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            return (long)Convert.ToString(args[0], CultureInfo.InvariantCulture).TrimEnd(' ').Length;
        }
    }

    [SqliteFunction(Name = "SQLCE_STR", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class SqlCeFnStr : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object v = args[0];
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is double) return ((double)v).ToString(CultureInfo.InvariantCulture);
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
