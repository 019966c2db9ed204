/*
 * Base class for the OleDb data layers: subclasses supply the connection, and the shared checks
 * test whether a field, a DatabaseInfo key or an integer id exists. Table and field names are
 * formatted into SQL text only after passing IsPlainIdentifier, while values go in as parameters.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace Dratara.TimeAndAttendance.DataLayerClasses {
  public abstract class AbcDataLayer {
    public abstract OleDbConnection DbCon { get; set; }

    /// <summary>
    /// Letters, digits, underscore and dot only, so table and field names can be formatted into SQL
    /// text; a name quoted in brackets or backticks, such as [CommChannel#], may also hold '#'.
    /// </summary>
    private static bool IsPlainIdentifier(string name) {
      if (string.IsNullOrEmpty(name)) return false;
      // Brackets count as quotes only around at least one character; for example, "[]" is not
      // quoted and then fails on '['.
      bool quoted = name.Length > 2 && (name[0] == '[' && name[name.Length - 1] == ']' || name[0] == '`' && name[name.Length - 1] == '`');
      if (quoted) name = name.Substring(1, name.Length - 2);
      foreach (char ch in name) {
        if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && !(quoted && ch == '#')) return false;
      }
      return true;
    }

    public bool ExistsFieldInDb(string fldName, string tableName) {
      // A rejected name reports false without touching the database. The connection is not opened
      // here, so any failure, including a closed connection or a missing column, also gives false.
      if (!IsPlainIdentifier(fldName) || !IsPlainIdentifier(tableName)) return false;
      try {
        string theQuery = string.Format("SELECT {0} From {1}", fldName, tableName);
        using (OleDbCommand dbloc = new OleDbCommand(theQuery, DbCon)) { dbloc.ExecuteNonQuery(); }
      }
      catch { return false; }
      return true;
    }

    public bool ExistsKey(string key) {
      this.TryOpenConnection();
      // Unlike the other checks, this one opens the connection itself and lets query errors
      // propagate.
      using (OleDbCommand command = new OleDbCommand("SELECT Count(*) FROM DatabaseInfo WHERE key=@DBKEY", DbCon)) {
        command.Parameters.Add("@DBKEY", OleDbType.Char).Value = key;
        int hm = (int)command.ExecuteScalar();
        return hm > 0;
      }
    }

    public bool ExistsIntIdInTable(int id, string fldname, string tablename) {
      if (!IsPlainIdentifier(fldname) || !IsPlainIdentifier(tablename)) return false;
      try {
        string theQuery = string.Format("SELECT COUNT(*) AS hmany From {0} WHERE {1}=?", tablename, fldname);
        using (OleDbCommand dbloc = new OleDbCommand(theQuery, DbCon)) {
          dbloc.Connection = DbCon;
          if (DbCon.State != ConnectionState.Open) DbCon.Open();
          // OleDb binds by position, so the parameter name is ignored and its value fills the
          // single ? marker.
          dbloc.Parameters.Add("@PARID", OleDbType.Integer).Value = id;
          dbloc.ExecuteNonQuery();
          int hm = (int)dbloc.ExecuteScalar();
          return hm > 0;
        }
      }
      catch { return false; };
    }
  }
}
