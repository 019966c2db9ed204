// Stand-in for System.Data.OleDb with Provider=Microsoft.Jet.OLEDB.4.0, which does not run under
// mono: the connection opens the data file (a SQLite database made by this stand-in) and checks
// the connection string's "Jet OLEDB:Database Password" against the password the file holds
// (table MSysPassword; a file without it has no password), as Jet refuses a wrong one.
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        /// <summary>
        /// Only the Tables rowset GUID is present; the library's class has one for each schema
        /// rowset.
        /// </summary>
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : DbConnection, ICloneable
    {
        private const string PasswordKey = "Jet OLEDB:Database Password";
        private string _connectionString = string.Empty;
        private SQLiteConnection _con;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get { return _connectionString; } set { _connectionString = value ?? string.Empty; } }
        public override string DataSource { get { return Setting("Data Source"); } }
        public override string Database { get { return string.Empty; } }
        /// <summary>
        /// This is a fixed value even while closed; OleDb's comes from the provider and throws when
        /// the connection is closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public string Provider { get { return Setting("Provider"); } }
        public override ConnectionState State { get { return _con != null && _con.State == ConnectionState.Open ? ConnectionState.Open : ConnectionState.Closed; } }
        internal SQLiteConnection Sqlite { get { return _con; } }

        private string Setting(string key)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = _connectionString };
            object v;
            return b.TryGetValue(key, out v) ? Convert.ToString(v) : string.Empty;
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            if (Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            if (!File.Exists(file))
                throw new OleDbException(string.Format("Could not find file '{0}'.", file), OleDbException.E_FAIL, "3024", -1);
            var con = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file, FailIfMissing = true }.ConnectionString);
            string stored;
            try
            {
                con.Open();
                stored = StoredPassword(con);
            }
            catch (SQLiteException e)
            {
                con.Dispose();
                throw new OleDbException(string.Format("Unrecognized database format '{0}'.", file), OleDbException.E_FAIL, "3343", -1, e);
            }
            if (stored != null && stored != Setting(PasswordKey))
            {
                con.Dispose();
                throw OleDbException.InvalidPassword();
            }
            _con = con;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        private static string StoredPassword(SQLiteConnection con)
        {
            using (var cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name='MSysPassword'", con))
                if (cmd.ExecuteScalar() == null) return null;
            using (var cmd = new SQLiteCommand("SELECT Pwd FROM MSysPassword", con))
                return Convert.ToString(cmd.ExecuteScalar());
        }

        // Jet's "ALTER DATABASE PASSWORD new old" (NULL for none): true when the text was one.
        internal bool ChangePassword(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*ALTER\s+DATABASE\s+PASSWORD\s+(\S+)\s+(\S+)\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) return false;
            Func<string, string> pwd = s => s.Equals("NULL", StringComparison.OrdinalIgnoreCase) ? null : s.Trim('[', ']', '`');
            if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            if (StoredPassword(_con) != pwd(m.Groups[2].Value)) throw OleDbException.InvalidPassword();
            string set = pwd(m.Groups[1].Value);
            using (var cmd = new SQLiteCommand("DROP TABLE IF EXISTS MSysPassword", _con)) cmd.ExecuteNonQuery();
            if (set != null)
                using (var cmd = new SQLiteCommand("CREATE TABLE MSysPassword(Pwd TEXT); INSERT INTO MSysPassword VALUES(@p)", _con))
                {
                    cmd.Parameters.AddWithValue("@p", set);
                    cmd.ExecuteNonQuery();
                }
            return true;
        }

        public override void Close()
        {
            if (_con == null) return;
            _con.Dispose();
            _con = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
        /// <summary>
        /// The isolation level is not passed on, so every transaction uses SQLite's default,
        /// whereas OleDb hands the level to the provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            return new OleDbTransaction(this, _con.BeginTransaction());
        }
        public new OleDbTransaction BeginTransaction() { return (OleDbTransaction)BeginDbTransaction(IsolationLevel.Unspecified); }
        public new OleDbCommand CreateCommand() { return new OleDbCommand { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        public object Clone() { return new OleDbConnection(_connectionString); }

        // No connection pool is kept, so there is nothing to release.
        public static void ReleaseObjectPool() { }

        // The Tables rowset: TABLE_NAME and TABLE_TYPE ("TABLE", "VIEW", "SYSTEM TABLE" for MSys*),
        // restricted by { catalog, schema, table name, table type }.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Other rowsets throw here, whereas OleDb returns the rowset for any schema GUID the
            // provider supports.
            if (schema != OleDbSchemaGuid.Tables) throw new ArgumentException("The schema rowset is not supported.", "schema");
            if (State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            var t = new DataTable("Tables");
            // There are only these four columns; OleDb's Tables rowset also has TABLE_GUID,
            // DESCRIPTION, TABLE_PROPID, DATE_CREATED and DATE_MODIFIED.
            foreach (string c in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" }) t.Columns.Add(c);
            string name = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            string type = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
            using (var cmd = new SQLiteCommand("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' ORDER BY name", _con))
            using (SQLiteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string n = r.GetString(0);
                    string ty = r.GetString(1) == "view" ? "VIEW" : n.StartsWith("MSys", StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : "TABLE";
                    if ((name == null || name.Equals(n, StringComparison.OrdinalIgnoreCase)) && (type == null || type == ty))
                        t.Rows.Add(null, null, n, ty);
                }
            return t;
        }
    }

    // A transaction on the data file: the commands of its connection run inside it until it ends.
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection _connection;
        private readonly SQLiteTransaction _transaction;

        internal OleDbTransaction(OleDbConnection connection, SQLiteTransaction transaction) { _connection = connection; _transaction = transaction; }

        public new OleDbConnection Connection { get { return _connection; } }
        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return _transaction.IsolationLevel; } }
        public override void Commit() { _transaction.Commit(); }
        public override void Rollback() { _transaction.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _transaction.Dispose();
            base.Dispose(disposing);
        }
    }
}
