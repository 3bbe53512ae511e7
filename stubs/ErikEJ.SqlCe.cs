// Stand-in for ErikEJ's SqlCeBulkCopy library (ErikEJ.SqlCe), which works only with the real SQL
// Server Compact provider: here it inserts each row of a reader into a table of an SQLite file
// opened through the System.Data.SqlServerCe stand-in (stubs/SqlServerCe.cs). Columns are matched
// by name, without case; reader columns the table lacks are skipped.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Mono.Data.Sqlite;

namespace ErikEJ.SqlCe
{
    [Flags]
    public enum SqlCeBulkCopyOptions
    {
        None = 0,
        KeepIdentity = 1,
        KeepNulls = 2,
        DisableConstraints = 4,
    }

    public class SqlCeBulkCopy : IDisposable
    {
        readonly SqlCeConnection conn;
        readonly bool ownsConnection;
        readonly SqlCeBulkCopyOptions options;

        public SqlCeBulkCopy(string connectionString) : this(connectionString, SqlCeBulkCopyOptions.None) { }
        public SqlCeBulkCopy(string connectionString, SqlCeBulkCopyOptions options)
        {
            conn = new SqlCeConnection(connectionString);
            ownsConnection = true;
            this.options = options;
        }
        public SqlCeBulkCopy(SqlCeConnection connection) : this(connection, SqlCeBulkCopyOptions.None) { }
        public SqlCeBulkCopy(SqlCeConnection connection, SqlCeBulkCopyOptions options)
        {
            conn = connection;
            this.options = options;
        }

        public string DestinationTableName { get; set; }

        class DestColumn { public string Name; public bool HasDefault; public int Source = -1; }

        public void WriteToServer(IDataReader reader)
        {
            if (string.IsNullOrEmpty(DestinationTableName)) throw new InvalidOperationException("DestinationTableName is not set.");
            bool opened = false;
            if (conn.State != ConnectionState.Open) { conn.Open(); opened = true; }
            try { Copy(conn.Inner, reader); }
            catch (Exception ex) { throw ex as SqlCeException ?? new SqlCeException(ex.Message, ex); }
            finally { if (opened) conn.Close(); }
        }

        void Copy(SqliteConnection c, IDataReader reader)
        {
            string table = DestinationTableName.Trim('[', ']');
            bool keepIdentity = (options & SqlCeBulkCopyOptions.KeepIdentity) != 0;
            bool keepNulls = (options & SqlCeBulkCopyOptions.KeepNulls) != 0;
            List<DestColumn> cols = new List<DestColumn>();
            bool autoIncrement = false;
            string identity = null;
            using (SqliteCommand cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @t COLLATE NOCASE";
                cmd.Parameters.Add(new SqliteParameter("@t", table));
                object sql = cmd.ExecuteScalar();
                if (sql == null) throw new SqlCeException("The specified table does not exist. [ " + table + " ]");
                autoIncrement = sql.ToString().IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0;
                cmd.CommandText = "SELECT name, dflt_value, pk, type FROM pragma_table_info(@t)";
                using (SqliteDataReader rd = cmd.ExecuteReader())
                    while (rd.Read())
                    {
                        DestColumn d = new DestColumn { Name = rd.GetString(0), HasDefault = !rd.IsDBNull(1) };
                        // The identity column is recognised only when the table's SQL contains
                        // AUTOINCREMENT; an INTEGER PRIMARY KEY without it is filled from the
                        // reader like any column, whereas the real library, writing to SQL Server
                        // Compact, leaves IDENTITY columns out unless KeepIdentity is set.
                        if (autoIncrement && Convert.ToInt64(rd.GetValue(2)) == 1) identity = d.Name;
                        cols.Add(d);
                    }
            }
            for (int i = 0; i < reader.FieldCount; i++)
            {
                DestColumn d = cols.Find(x => string.Equals(x.Name, reader.GetName(i), StringComparison.OrdinalIgnoreCase));
                if (d != null && (keepIdentity || d.Name != identity)) d.Source = i;
            }
            cols.RemoveAll(x => x.Source < 0);
            if (cols.Count == 0) return;

            using (SqliteTransaction tx = c.BeginTransaction())
            {
                Dictionary<string, SqliteCommand> cmds = new Dictionary<string, SqliteCommand>();
                try
                {
                    while (reader.Read())
                    {
                        // Without KeepNulls a NULL takes the column's default, so such columns are left out.
                        List<DestColumn> use = cols.FindAll(x => keepNulls || !x.HasDefault || !(reader.GetValue(x.Source) is DBNull));
                        string key = string.Join(",", use.ConvertAll(x => x.Name));
                        SqliteCommand cmd;
                        if (!cmds.TryGetValue(key, out cmd))
                        {
                            cmd = c.CreateCommand();
                            cmd.Transaction = tx;
                            cmd.CommandText = use.Count == 0 ? "INSERT INTO [" + table + "] DEFAULT VALUES"
                                : "INSERT INTO [" + table + "] ([" + string.Join("], [", use.ConvertAll(x => x.Name)) + "]) VALUES ("
                                  + string.Join(", ", use.ConvertAll(x => "@p" + use.IndexOf(x))) + ")";
                            cmds[key] = cmd;
                        }
                        cmd.Parameters.Clear();
                        for (int i = 0; i < use.Count; i++)
                        {
                            object v = reader.GetValue(use[i].Source);
                            // Decimal values are bound as double here, so digits beyond double
                            // precision are lost; SQL Server Compact, the target of the real
                            // library, stores numeric and money columns as exact decimals.
                            cmd.Parameters.Add(new SqliteParameter("@p" + i, v is decimal ? (object)(double)(decimal)v : v));
                        }
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                finally { foreach (SqliteCommand cmd in cmds.Values) cmd.Dispose(); }
            }
        }

        public void Close() { if (ownsConnection) conn.Close(); }
        public void Dispose() { if (ownsConnection) conn.Dispose(); }
    }
}
