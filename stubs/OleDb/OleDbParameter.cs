// Stand-in for System.Data.OleDb (the Jet engine does not run under mono): parameters, bound by
// position to the ? (or @name) markers of the Jet SQL, and converted as Jet stores their type.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace System.Data.OleDb
{
    /// <summary>
    /// Parameters keep their type and value as set, and ToSqlite turns the value into what the
    /// SQLite store holds. The collection is a plain list that binds by position and matches names
    /// without regard to case.
    /// </summary>
    public enum OleDbType
    {
        Empty = 0, SmallInt = 2, Integer = 3, Single = 4, Double = 5, Currency = 6, Date = 7, BSTR = 8,
        IDispatch = 9, Error = 10, Boolean = 11, Variant = 12, IUnknown = 13, Decimal = 14, TinyInt = 16,
        UnsignedTinyInt = 17, UnsignedSmallInt = 18, UnsignedInt = 19, BigInt = 20, UnsignedBigInt = 21,
        Filetime = 64, Guid = 72, Binary = 128, Char = 129, WChar = 130, Numeric = 131, DBDate = 133,
        DBTime = 134, DBTimeStamp = 135, PropVariant = 138, VarNumeric = 139, VarChar = 200,
        LongVarChar = 201, VarWChar = 202, LongVarWChar = 203, VarBinary = 204, LongVarBinary = 205
    }

    public sealed class OleDbParameter : DbParameter
    {
        private OleDbType _type = OleDbType.VarWChar;
        private bool _typeSet;
        private string _name = string.Empty;
        private string _sourceColumn = string.Empty;

        public OleDbParameter() { Direction = ParameterDirection.Input; SourceVersion = DataRowVersion.Current; }
        public OleDbParameter(string name, object value) : this() { _name = name; Value = value; }
        public OleDbParameter(string name, OleDbType type) : this() { _name = name; OleDbType = type; }
        public OleDbParameter(string name, OleDbType type, int size) : this(name, type) { Size = size; }
        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) : this(name, type, size) { SourceColumn = sourceColumn; }
        public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable,
            byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
            : this(name, type, size, sourceColumn)
        {
            Direction = direction; IsNullable = isNullable; Precision = precision; Scale = scale;
            SourceVersion = sourceVersion; Value = value;
        }
        public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, byte precision,
            byte scale, string sourceColumn, DataRowVersion sourceVersion, bool sourceColumnNullMapping, object value)
            : this(name, type, size, direction, false, precision, scale, sourceColumn, sourceVersion, value)
        {
            SourceColumnNullMapping = sourceColumnNullMapping;
        }

        public OleDbType OleDbType { get { return _type; } set { _type = value; _typeSet = true; } }
        /// <summary>
        /// Only the listed types have their own DbType here, and every other OleDbType reads back
        /// as String. The real provider maps each OleDbType to its own DbType, so BigInt gives
        /// Int64 and Currency gives Currency.
        /// </summary>
        public override DbType DbType
        {
            get
            {
                switch (_type)
                {
                    case OleDbType.Integer: return DbType.Int32;
                    case OleDbType.SmallInt: return DbType.Int16;
                    case OleDbType.Boolean: return DbType.Boolean;
                    case OleDbType.Date: case OleDbType.DBDate: case OleDbType.DBTimeStamp: return DbType.DateTime;
                    case OleDbType.Double: return DbType.Double;
                    case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                    default: return DbType.String;
                }
            }
            // Any DbType not listed becomes VarWChar here, so Int64, Currency or Guid turn into
            // text parameters. The real provider maps them to BigInt, Currency and Guid.
            set
            {
                switch (value)
                {
                    case DbType.Int32: OleDbType = OleDbType.Integer; break;
                    case DbType.Int16: OleDbType = OleDbType.SmallInt; break;
                    case DbType.Boolean: OleDbType = OleDbType.Boolean; break;
                    case DbType.Date: case DbType.DateTime: OleDbType = OleDbType.Date; break;
                    case DbType.Double: OleDbType = OleDbType.Double; break;
                    case DbType.Binary: OleDbType = OleDbType.VarBinary; break;
                    default: OleDbType = OleDbType.VarWChar; break;
                }
            }
        }
        public override void ResetDbType() { _type = OleDbType.VarWChar; _typeSet = false; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get { return _name; } set { _name = value ?? string.Empty; } }
        public override string SourceColumn { get { return _sourceColumn; } set { _sourceColumn = value ?? string.Empty; } }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override int Size { get; set; }
        public override object Value { get; set; }
        public new byte Precision { get; set; }
        public new byte Scale { get; set; }

        // The value as SQLite stores the Jet type: booleans as 1/0, dates as sortable text.
        internal object ToSqlite()
        {
            object v = Value;
            if (v == null || v is DBNull) return DBNull.Value;
            if (!_typeSet || _type == OleDbType.Variant || _type == OleDbType.Empty)
            {
                if (v is bool) return (bool)v ? 1 : 0;
                if (v is DateTime) return JetSql.FormatDate((DateTime)v);
                if (v is Enum) return Convert.ToInt64(v);
                return v;
            }
            switch (_type)
            {
                case OleDbType.Boolean:
                    return Convert.ToBoolean(v) ? 1 : 0;
                case OleDbType.Date: case OleDbType.DBTimeStamp: case OleDbType.Filetime:
                    return JetSql.FormatDate(Convert.ToDateTime(v));
                case OleDbType.DBDate:
                    return JetSql.FormatDate(Convert.ToDateTime(v).Date);
                case OleDbType.SmallInt: case OleDbType.Integer: case OleDbType.TinyInt: case OleDbType.BigInt:
                case OleDbType.UnsignedTinyInt: case OleDbType.UnsignedSmallInt: case OleDbType.UnsignedInt:
                    return Convert.ToInt64(v);
                case OleDbType.Single: case OleDbType.Double: case OleDbType.Currency: case OleDbType.Decimal:
                case OleDbType.Numeric: case OleDbType.VarNumeric:
                    return Convert.ToDouble(v);
                case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary:
                    return v;
                default:
                    return Convert.ToString(v, CultureInfo.CurrentCulture);
            }
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        public new OleDbParameter this[int index] { get { return _items[index]; } set { _items[index] = value; } }
        /// <summary>
        /// A name that is not in the list gives an index of -1, so the list throws
        /// ArgumentOutOfRangeException. The real collection throws IndexOutOfRangeException for a
        /// missing name.
        /// </summary>
        public new OleDbParameter this[string name] { get { return _items[IndexOf(name)]; } set { _items[IndexOf(name)] = value; } }

        /// <summary>
        /// A null parameter, or one already held by another collection, is added without complaint.
        /// The real collection throws ArgumentNullException and ArgumentException for these.
        /// </summary>
        public OleDbParameter Add(OleDbParameter parameter) { _items.Add(parameter); return parameter; }
        public OleDbParameter Add(string name, OleDbType type) { return Add(new OleDbParameter(name, type)); }
        public OleDbParameter Add(string name, OleDbType type, int size) { return Add(new OleDbParameter(name, type, size)); }
        public OleDbParameter Add(string name, OleDbType type, int size, string sourceColumn) { return Add(new OleDbParameter(name, type, size, sourceColumn)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }

        public override int Add(object value) { _items.Add((OleDbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains((OleDbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public override int Count { get { return _items.Count; } }
        public override IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf((OleDbParameter)value); }
        public override int IndexOf(string parameterName) { return _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase)); }
        public override void Insert(int index, object value) { _items.Insert(index, (OleDbParameter)value); }
        public override bool IsFixedSize { get { return false; } }
        public override bool IsReadOnly { get { return false; } }
        public override bool IsSynchronized { get { return false; } }
        public override void Remove(object value) { _items.Remove((OleDbParameter)value); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { _items.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return this; } }
        protected override DbParameter GetParameter(int index) { return _items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return this[parameterName]; }
        protected override void SetParameter(int index, DbParameter value) { _items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { this[parameterName] = (OleDbParameter)value; }
    }
}
