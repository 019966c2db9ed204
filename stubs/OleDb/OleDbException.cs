// Stand-in for System.Data.OleDb (the Jet engine does not run under mono): the error the
// provider raises, with the Jet error number (SQLState) and native code of each error.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        // Jet's HRESULTs: a failed statement, and a refused login (wrong database password).
        internal const int E_FAIL = unchecked((int)0x80004005);
        internal const int DB_SEC_E_AUTH_FAILED = unchecked((int)0x80040E4D);

        private readonly OleDbErrorCollection _errors;

        internal OleDbException(string message, int hresult, string sqlState, int nativeError, Exception inner = null)
            : base(message, inner)
        {
            HResult = hresult;
            _errors = new OleDbErrorCollection(new OleDbError(message, nativeError, sqlState));
        }

        public OleDbErrorCollection Errors { get { return _errors; } }

        internal static OleDbException InvalidPassword()
        {
            return new OleDbException("Not a valid password.", DB_SEC_E_AUTH_FAILED, "3031", -1);
        }

        // Constraint failures carry Jet's native codes for a duplicate key and a related record.
        internal static OleDbException FromSqlite(Exception e)
        {
            string m = e.Message;
            if (m.Contains("UNIQUE constraint") || m.Contains("PRIMARY KEY"))
                return new OleDbException(m, E_FAIL, "3022", -105121349, e);
            if (m.Contains("FOREIGN KEY constraint"))
                return new OleDbException(m, E_FAIL, "3200", -534971980, e);
            return new OleDbException(m, E_FAIL, "3000", -1, e);
        }
    }

    public sealed class OleDbError
    {
        internal OleDbError(string message, int nativeError, string sqlState)
        {
            Message = message;
            NativeError = nativeError;
            SQLState = sqlState;
        }

        public string Message { get; private set; }
        public int NativeError { get; private set; }
        public string SQLState { get; private set; }
        public string Source { get { return "Microsoft JET Database Engine"; } }
        public override string ToString() { return Message; }
    }

    public sealed class OleDbErrorCollection : ICollection
    {
        private readonly List<OleDbError> _items;

        internal OleDbErrorCollection(params OleDbError[] errors) { _items = new List<OleDbError>(errors); }

        public OleDbError this[int index] { get { return _items[index]; } }
        public int Count { get { return _items.Count; } }
        bool ICollection.IsSynchronized { get { return false; } }
        object ICollection.SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { ((ICollection)_items).CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
}
