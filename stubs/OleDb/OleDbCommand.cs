// Stand-in for System.Data.OleDb (the Jet engine does not run under mono): a command runs the
// project's Jet SQL on SQLite through JetSql, binding its parameters by position.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand, ICloneable
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();
        private string _text = string.Empty;

        public OleDbCommand() { CommandType = CommandType.Text; UpdatedRowSource = UpdateRowSource.Both; CommandTimeout = 30; }
        public OleDbCommand(string text) : this() { CommandText = text; }
        public OleDbCommand(string text, OleDbConnection connection) : this(text) { Connection = connection; }

        public override string CommandText { get { return _text; } set { _text = value ?? string.Empty; } }
        /// <summary>
        /// The value is stored but never handed to the SQLite command, while OleDb's command passes
        /// it to the provider.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        [Browsable(false)] public override bool DesignTimeVisible { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get { return _parameters; } }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
        /// <summary>
        /// The value is only stored; OleDb throws when a command on a connection with a pending
        /// transaction has none set, but commands here run in that transaction either way.
        /// </summary>
        public new OleDbTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (OleDbTransaction)value; } }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }
        public new OleDbParameter CreateParameter() { return new OleDbParameter(); }

        /// <summary>
        /// This only checks the connection and keeps no prepared statement, unlike OleDb's Prepare.
        /// </summary>
        public override void Prepare() { Open(); }
        /// <summary>
        /// This does nothing, whereas OleDb's Cancel asks the provider to stop a running command.
        /// </summary>
        public override void Cancel() { }
        public object Clone()
        {
            var c = new OleDbCommand(_text, Connection) { CommandType = CommandType, UpdatedRowSource = UpdatedRowSource };
            foreach (OleDbParameter p in _parameters)
                c.Parameters.Add(new OleDbParameter(p.ParameterName, p.OleDbType, p.Size, p.Direction, p.Precision, p.Scale,
                    p.SourceColumn, p.SourceVersion, p.SourceColumnNullMapping, p.Value));
            return c;
        }

        private SQLiteConnection Open()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available Connection.");
            return Connection.Sqlite;
        }

        // The statement in SQLite's dialect, with the first parameters bound to its markers.
        private SQLiteCommand Build(ICollection<string> parameterNames)
        {
            SQLiteConnection con = Open();
            int markers;
            string sql = JetSql.ToSqlite(_text, parameterNames, out markers);
            if (markers > _parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.", OleDbException.E_FAIL, "3000", -1);
            var cmd = new SQLiteCommand(sql, con);
            for (int i = 0; i < markers; i++)
                cmd.Parameters.AddWithValue("@p" + i, _parameters[i].ToSqlite());
            return cmd;
        }

        // A name that is no column is a parameter to Jet: SQLite refuses the statement before it
        // runs, and it is run again with that name bound as the next parameter.
        private T Run<T>(Func<SQLiteCommand, T> run)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            while (true)
            {
                try { return run(Build(names)); }
                catch (SQLiteException e)
                {
                    Match m = Regex.Match(e.Message, @"no such column: (\w+)\s*$");
                    if (!m.Success || !names.Add(m.Groups[1].Value)) throw OleDbException.FromSqlite(e);
                }
            }
        }

        public override int ExecuteNonQuery()
        {
            if (Connection != null && Connection.ChangePassword(_text)) return 0;
            return Run(cmd => { using (cmd) return cmd.ExecuteNonQuery(); });
        }

        public new OleDbDataReader ExecuteReader() { return ExecuteReader(CommandBehavior.Default); }
        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return Run(cmd => new OleDbDataReader(cmd.ExecuteReader(behavior)));
        }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ExecuteReader(behavior); }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader())
                return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }
    }
}
