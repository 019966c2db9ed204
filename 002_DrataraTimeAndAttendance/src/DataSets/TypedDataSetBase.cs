// Shared base of the typed DataSets of this folder, in place of the generator's repeated code:
// a table built from a column list, a row with typed accessors by column name, and a table
// adapter that runs Jet SQL with positional '?' parameters over the data file's connection.
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

namespace Dratara.TimeAndAttendance.DataSets
{
    [Serializable]
    public abstract class DsTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        /// <summary>
        /// Maps the type names used in a column list to CLR types; a type name not in this map
        /// makes the constructor throw KeyNotFoundException.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, Type> Types = new System.Collections.Generic.Dictionary<string, Type> {
            { "int", typeof(int) }, { "short", typeof(short) }, { "byte", typeof(byte) }, { "bool", typeof(bool) }, { "string", typeof(string) },
            { "DateTime", typeof(DateTime) }, { "TimeSpan", typeof(TimeSpan) }, { "double", typeof(double) }, { "object", typeof(object) },
            { "byte[]", typeof(byte[]) }, { "long", typeof(long) }, { "decimal", typeof(decimal) } };

        /// <param name="key">key columns, comma separated, or null.</param>
        /// <param name="cols">"Name:type ..."; a name starting with '+' is an autoincrement column.</param>
        protected DsTable(string name, string key, string cols)
        {
            TableName = name;
            // Each entry is split at ':' into name and type, so "+UnivRepColumnID:int" adds an int
            // column UnivRepColumnID that is marked autoincrement.
            BeginInit();
            foreach (var nt in cols.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var p = nt.Split(':');
                var c = Columns.Add(p[0].TrimStart('+'), Types[p[1]]);
                // An autoincrement column counts down: added rows get -1, -2, -3 and so on. For a
                // table saved through UpdateRows with an identity column, the stored number
                // replaces this value after the INSERT.
                if (p[0][0] == '+') { c.AutoIncrement = true; c.AutoIncrementSeed = -1; c.AutoIncrementStep = -1; }
            }
            // With a null key the table has no primary key, so FindKey cannot be used and FillBy
            // only appends rows, never refreshes them.
            if (key != null)
                PrimaryKey = Array.ConvertAll(key.Split(','), k => Columns[k]);
            EndInit();
        }

        /// <summary>
        /// Count and the indexer read the table's Rows, so deleted rows that are still pending are
        /// counted too.
        /// </summary>
        [Browsable(false)]
        public int Count => Rows.Count;
        public TRow this[int index] => (TRow)Rows[index];

        /// <summary>
        /// Called from a property named after a column plus the six-letter suffix "Column": from
        /// AttendanceTypeIDColumn it cuts six characters and returns the column AttendanceTypeID.
        /// </summary>
        protected DataColumn Col([CallerMemberName] string prop = null) => Columns[prop.Substring(0, prop.Length - 6)];
        protected TRow NewTypedRow() => (TRow)NewRow();
        /// <summary>
        /// Values go to columns by position; a null entry leaves that column at its default, so an
        /// autoincrement column can be skipped by passing null. The row is added to the table
        /// before it is returned.
        /// </summary>
        protected TRow AddValues(params object[] values)
        {
            var r = (TRow)NewRow();
            for (int i = 0; i < values.Length; i++)
                if (values[i] != null) r[i] = values[i];
            Rows.Add(r);
            return r;
        }
        /// <summary>
        /// Looks up by primary key values given in key order; returns null when no row matches.
        /// </summary>
        protected TRow FindKey(params object[] key) => (TRow)Rows.Find(key);

        /// <summary>
        /// Tells DataTable which class its rows are, so the row arrays it builds, such as those
        /// GetChildRows returns to DsRow.Children, are TRow arrays.
        /// </summary>
        protected override Type GetRowType() => typeof(TRow);
        /// <summary>
        /// Clone and Copy build the new table through this, using the derived table's parameterless
        /// constructor, which lays out the same columns again.
        /// </summary>
        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());
        /// <summary>
        /// The derived row constructors are internal, hence the NonPublic binding flag; each takes
        /// only the DataRowBuilder.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) =>
            (DataRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { builder }, null);
    }

    /// <summary>
    /// Each typed property passes its own name as the column name through CallerMemberName, so a
    /// property must be named exactly as its column.
    /// </summary>
    public abstract class DsRow : DataRow
    {
        protected DsRow(DataRowBuilder rb) : base(rb) { }

        /// <summary>
        /// Unboxing with (T) needs T to be the column's type, e.g. G&lt;int&gt;() on an int column.
        /// A DBNull value throws StrongTypingException, so a caller checks IsNull first where a
        /// column may be empty.
        /// </summary>
        protected T G<T>([CallerMemberName] string column = null)
        {
            object v = this[column];
            if (v is DBNull)
                throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
            return (T)v;
        }
        /// <summary>
        /// A null value is stored as DBNull, so a string property set to null throws when read back
        /// through G instead of returning null.
        /// </summary>
        protected void S(object value, [CallerMemberName] string column = null) => this[column] = value ?? DBNull.Value;
        protected void SetNull(string column) => this[column] = DBNull.Value;
        /// <summary>
        /// The relation is looked up by name among the table's parent relations.
        /// </summary>
        protected TRow Parent<TRow>(string relation) where TRow : DataRow => (TRow)GetParentRow(Table.ParentRelations[relation]);
        protected void SetParent(DataRow parent, string relation) => SetParentRow(parent, Table.ParentRelations[relation]);
        protected TRow[] Children<TRow>(string relation) where TRow : DataRow
        {
            // When the table has no child relation of that name, an empty array is returned
            // instead of calling GetChildRows.
            var rel = Table.ChildRelations[relation];
            return rel == null ? new TRow[0] : (TRow[])GetChildRows(rel);
        }
    }

    /// <summary>
    /// Carries the row and the action done to it.
    /// </summary>
    public class DsRowChangeEvent<TRow> : EventArgs where TRow : DataRow
    {
        public DsRowChangeEvent(TRow row, DataRowAction action) { Row = row; Action = action; }
        public TRow Row { get; }
        public DataRowAction Action { get; }
    }

    /// <summary>
    /// Runs Jet SQL against Connection with OleDb positional parameters; a derived adapter supplies
    /// only the SQL and the arguments of its queries.
    /// </summary>
    [DesignerCategory("code")]
    public class DsAdapter : Component
    {
        private OleDbConnection _connection;

        public OleDbConnection Connection
        {
            // When nothing was assigned, a connection without a connection string is created on
            // first read and kept.
            get => _connection ?? (_connection = new OleDbConnection());
            set => _connection = value;
        }

        /// <summary>
        /// When true, FillBy empties the table first; when false, loaded rows are merged by key
        /// into the rows already present.
        /// </summary>
        public bool ClearBeforeFill { get; set; } = true;

        protected OleDbCommand Cmd(string sql, object[] args) => AddArgs(new OleDbCommand(sql, Connection), args);

        /// <summary>
        /// Parameters are cleared first because DsQueries reuses one command for every run. OleDb
        /// binds '?' markers by position, so args must follow the order of the markers in the SQL;
        /// the name "?" given here plays no part in matching. A null argument is sent as DBNull.
        /// </summary>
        internal static OleDbCommand AddArgs(OleDbCommand cmd, object[] args)
        {
            cmd.Parameters.Clear();
            foreach (var a in args)
                cmd.Parameters.Add("?", TypeOf(a)).Value = a ?? DBNull.Value;
            return cmd;
        }

        /// <summary>
        /// Null, decimal, long, TimeSpan and any type not listed fall to Variant, except byte[],
        /// which becomes LongVarBinary.
        /// </summary>
        private static OleDbType TypeOf(object a)
        {
            switch (Type.GetTypeCode(a == null ? typeof(DBNull) : a.GetType()))
            {
                case TypeCode.Int32: return OleDbType.Integer;
                case TypeCode.Int16: return OleDbType.SmallInt;
                case TypeCode.Byte: return OleDbType.UnsignedTinyInt;
                case TypeCode.Boolean: return OleDbType.Boolean;
                case TypeCode.DateTime: return OleDbType.Date;
                case TypeCode.Double: return OleDbType.Double;
                case TypeCode.String: return OleDbType.VarWChar;
                default: return a is byte[] ? OleDbType.LongVarBinary : OleDbType.Variant;
            }
        }

        /// <summary>
        /// Opens the connection when it is not open and leaves it open afterwards; FillBy, Scalar
        /// and Exec, and so every query method here, go through this.
        /// </summary>
        private void Open()
        {
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
        }

        /// <summary>Fills the table by column name with the rows of the query; rows with a known key are refreshed.</summary>
        protected int FillBy(DataTable table, string sql, params object[] args)
        {
            if (ClearBeforeFill)
                table.Clear();
            Open();
            int n = 0;
            using (var cmd = Cmd(sql, args))
            using (var rd = cmd.ExecuteReader())
            {
                // idx maps each result column to the table column of the same name, or to -1 when
                // the table has none, in which case that value is dropped. For a result of Name,
                // Code loaded into AttendanceTypes (AttendanceTypeID, Name, Code, Custom1, Color),
                // idx is {1, 2}.
                var idx = new int[rd.FieldCount];
                // A table with no columns at all takes the result's columns as object columns, in
                // result order.
                bool untyped = table.Columns.Count == 0;
                for (int i = 0; i < idx.Length; i++)
                {
                    if (untyped) table.Columns.Add(rd.GetName(i), typeof(object));
                    idx[i] = table.Columns.IndexOf(rd.GetName(i));
                }
                // Constraint and index upkeep is held off during the load; EndLoadData in the
                // finally block turns it back on and throws ConstraintException if the loaded rows
                // break a constraint.
                table.BeginLoadData();
                try
                {
                    while (rd.Read())
                    {
                        // Table columns absent from the result stay null here, and LoadDataRow
                        // takes null as the column's default value, which is DBNull unless the
                        // column sets one.
                        var values = new object[table.Columns.Count];
                        for (int i = 0; i < idx.Length; i++)
                            if (idx[i] >= 0)
                                values[idx[i]] = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i);
                        // With acceptChanges set to true, the row is stored as Unchanged.
                        table.LoadDataRow(values, true);
                        n++;
                    }
                }
                finally { table.EndLoadData(); }
            }
            // The count of result rows read, including any that refreshed an existing row.
            return n;
        }

        /// <summary>
        /// Fills a new table of type T, so ClearBeforeFill finds nothing to clear.
        /// </summary>
        protected T GetBy<T>(string sql, params object[] args) where T : DataTable, new()
        {
            var t = new T();
            FillBy(t, sql, args);
            return t;
        }

        protected object Scalar(string sql, params object[] args)
        {
            Open();
            using (var cmd = Cmd(sql, args))
                return cmd.ExecuteScalar();
        }

        protected T? ScalarOf<T>(string sql, params object[] args) where T : struct
        {
            var v = Scalar(sql, args);
            // No row (null) and a NULL value (DBNull) both give null; any other value is converted
            // to T, e.g. a Jet MAX over an int column to int.
            return v == null || v is DBNull ? (T?)null : (T)Convert.ChangeType(v, typeof(T));
        }

        /// <summary>
        /// Returns the affected row count that ExecuteNonQuery reports.
        /// </summary>
        protected int Exec(string sql, params object[] args)
        {
            Open();
            using (var cmd = Cmd(sql, args))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>Writes the changed rows back: deleted rows by key, added rows by INSERT, modified rows by UPDATE.
        /// An added row gets its autonumber from @@IDENTITY (identity), or the next free number of newKey.
        /// A column given as "dbName=columnName" is stored under another name than the DataSet's.</summary>
        protected int UpdateRows(DataTable table, string tableName, string[] key, string[] columns, string identity = null, string newKey = null)
        {
            // For "Name=Title", src gets Title, the row column that is read, and columns gets
            // Name, the stored column that is written. An entry without '=' gives the same name to
            // both, since IndexOf returns -1 and the substring then starts at 0.
            var src = Array.ConvertAll(columns, c => c.Substring(c.IndexOf('=') + 1));
            columns = Array.ConvertAll(columns, c => c.Split('=')[0]);
            int n = 0;
            // EndEdit turns proposed values into current ones, so the selection below sees those
            // rows as changed and writes their new values.
            foreach (DataRow e in table.Rows) if (e.HasVersion(DataRowVersion.Proposed)) e.EndEdit(); // bound edits still pending
            // Only rows with pending changes are selected; unchanged rows issue no SQL.
            foreach (DataRow r in table.Select(null, null, DataViewRowState.Deleted | DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
            {
                var state = r.RowState;
                // Deleted and modified rows are found by their original key, since a deleted row
                // has no current version and a changed key would no longer match the file. An
                // added row has no original version, so its current key is used.
                var keyArgs = Array.ConvertAll(key, k => r[k, state == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original]);
                string where = " WHERE " + string.Join(" AND ", Array.ConvertAll(key, k => "[" + k + "] = ?"));
                if (state == DataRowState.Deleted)
                    n += Exec("DELETE FROM [" + tableName + "]" + where, keyArgs);
                else
                {
                    // The next number is one above the stored maximum: a maximum of 41 gives 42,
                    // and an empty table, where MAX is NULL, gives 1.
                    if (state == DataRowState.Added && newKey != null)
                        r[newKey] = (ScalarOf<int>("SELECT MAX([" + newKey + "]) FROM [" + tableName + "]") ?? 0) + 1;
                    // DBNull values become null, which AddArgs sends as DBNull typed Variant.
                    var vals = Array.ConvertAll(src, c => r[c] is DBNull ? null : r[c]);
                    if (state == DataRowState.Added)
                    {
                        n += Exec("INSERT INTO [" + tableName + "] ([" + string.Join("], [", columns) + "]) VALUES (" +
                            string.Join(", ", Array.ConvertAll(columns, c => "?")) + ")", vals);
                        if (identity != null)
                        {
                            // An identity column may be read-only; it is unlocked only long enough
                            // to write the number that @@IDENTITY reports for the INSERT just run
                            // on this connection.
                            bool ro = table.Columns[identity].ReadOnly;
                            table.Columns[identity].ReadOnly = false;
                            r[identity] = Convert.ToInt32(Scalar("SELECT @@IDENTITY"));
                            table.Columns[identity].ReadOnly = ro;
                        }
                    }
                    else
                    {
                        // The UPDATE arguments follow the markers: the SET values first, then the
                        // WHERE key values.
                        var all = new object[vals.Length + keyArgs.Length];
                        vals.CopyTo(all, 0);
                        keyArgs.CopyTo(all, vals.Length);
                        n += Exec("UPDATE [" + tableName + "] SET " + string.Join(", ", Array.ConvertAll(columns, c => "[" + c + "] = ?")) + where, all);
                    }
                }
            }
            // Reached only when every statement succeeded: deleted rows leave the table and the
            // rest become Unchanged. An exception before this point leaves the table's changes
            // pending, while statements already run stay in the file.
            table.AcceptChanges();
            // The sum of the rows affected by all the statements.
            return n;
        }
    }

    /// <summary>Base of the generated-style QueriesTableAdapter: one command per query, each opened and closed around its run.</summary>
    [DesignerCategory("code")]
    public class DsQueries : Component
    {
        /// <summary>
        /// One command per query, all sharing the connection made in the constructor; the index
        /// passed to Run is the position of that query's SQL among the constructor's arguments.
        /// </summary>
        private readonly OleDbCommand[] _commands;

        protected DsQueries(params string[] sql)
        {
            var con = new OleDbConnection();
            _commands = Array.ConvertAll(sql, s => new OleDbCommand(s, con));
        }

        /// <summary>
        /// Returns this array of command objects itself, seen as IDbCommand.
        /// </summary>
        public IDbCommand[] CommandCollection => _commands;

        public OleDbConnection Connection
        {
            // Reads the first command's connection, or null when there are no commands; setting it
            // assigns the given connection to every command.
            get => _commands.Length == 0 ? null : _commands[0].Connection;
            set { foreach (var c in _commands) c.Connection = value; }
        }

        /// <summary>
        /// Returns ExecuteScalar's value when scalar is true, otherwise the affected row count
        /// boxed as int; DBNull becomes null.
        /// </summary>
        protected object Run(int index, bool scalar, params object[] args)
        {
            var cmd = DsAdapter.AddArgs(_commands[index], args);
            // The state before the run decides the close: a connection the caller had open stays
            // open, and one that was closed is closed again even if the command throws.
            var state = cmd.Connection.State;
            if (state != ConnectionState.Open)
                cmd.Connection.Open();
            try
            {
                var v = scalar ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery();
                return v is DBNull ? null : v;
            }
            finally
            {
                if (state == ConnectionState.Closed)
                    cmd.Connection.Close();
            }
        }

        protected T? Value<T>(int index, params object[] args) where T : struct
        {
            // A null result, from no row or from a NULL value, gives null; otherwise it is
            // converted to T.
            var v = Run(index, true, args);
            return v == null ? (T?)null : (T)Convert.ChangeType(v, typeof(T));
        }

        /// <summary>
        /// Null when the query gives no value or NULL, otherwise the value as text.
        /// </summary>
        protected string Text(int index, params object[] args) => Run(index, true, args)?.ToString();
    }
}
