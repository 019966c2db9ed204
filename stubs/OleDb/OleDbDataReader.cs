// Stand-in for System.Data.OleDb (the Jet engine does not run under mono): the reader over
// SQLite's, giving values the types Jet gives them (Jet's INTEGER is Int32; dates stay dates).
using System.Collections;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;

namespace System.Data.OleDb
{
    /// <summary>
    /// Forwards each call to the wrapped SQLite reader and retypes values on the way. An integer
    /// that fits in 32 bits comes back as Int32 from values, field types and the schema table. Text
    /// that matches the stored date pattern, in a column with no declared type, comes back as
    /// DateTime.
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SQLiteDataReader _r;

        internal OleDbDataReader(SQLiteDataReader reader) { _r = reader; }

        internal static object ToJet(object v, string declaredType)
        {
            if (v is long)
            {
                long l = (long)v;
                return l >= int.MinValue && l <= int.MaxValue ? (object)(int)l : v;
            }
            string s = v as string;
            if (s != null && string.IsNullOrEmpty(declaredType) && JetSql.StoredDate.IsMatch(s))
                return DateTime.ParseExact(s, JetSql.DateFormat, CultureInfo.InvariantCulture);
            return v;
        }

        public override object GetValue(int i) { return ToJet(_r.GetValue(i), _r.GetDataTypeName(i)); }
        public override Type GetFieldType(int i)
        {
            Type t = _r.GetFieldType(i);
            return t == typeof(long) ? typeof(int) : t;
        }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }
        public override DataTable GetSchemaTable()
        {
            DataTable t = _r.GetSchemaTable();
            if (t == null) return null;
            foreach (DataRow row in t.Rows)
                if (row["DataType"] is Type && (Type)row["DataType"] == typeof(long)) row["DataType"] = typeof(int);
            return t;
        }

        // Typed getters unbox as the Jet provider does: asking for another type than the
        // column's raises InvalidCastException.
        public override bool GetBoolean(int i) { return (bool)GetValue(i); }
        public override byte GetByte(int i) { return (byte)GetValue(i); }
        public override short GetInt16(int i) { return (short)GetValue(i); }
        public override int GetInt32(int i) { return (int)GetValue(i); }
        public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
        public override float GetFloat(int i) { return (float)GetValue(i); }
        public override double GetDouble(int i) { return (double)GetValue(i); }
        public override decimal GetDecimal(int i) { return (decimal)GetValue(i); }
        public override DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
        public override string GetString(int i) { return (string)GetValue(i); }
        public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public override char GetChar(int i) { return GetString(i)[0]; }
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { return _r.GetBytes(i, offset, buffer, bufferOffset, length); }
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { return _r.GetChars(i, offset, buffer, bufferOffset, length); }
        public override string GetDataTypeName(int i) { return _r.GetDataTypeName(i); }
        public override string GetName(int i) { return _r.GetName(i); }
        public override int GetOrdinal(string name) { return _r.GetOrdinal(name); }
        public override bool IsDBNull(int i) { return _r.IsDBNull(i); }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int FieldCount { get { return _r.FieldCount; } }
        public override bool HasRows { get { return _r.HasRows; } }
        public override bool IsClosed { get { return _r.IsClosed; } }
        public override int RecordsAffected { get { return _r.RecordsAffected; } }
        public override int Depth { get { return 0; } }
        public override bool Read() { return _r.Read(); }
        public override bool NextResult() { return _r.NextResult(); }
        public override void Close() { _r.Close(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        protected override void Dispose(bool disposing) { if (disposing) _r.Dispose(); base.Dispose(disposing); }
    }
}
