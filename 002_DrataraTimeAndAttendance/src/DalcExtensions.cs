/*
 * Extension helpers for the data layer. They copy typed lists into DataTables by public property
 * name, open or close a data layer's OleDb connection only when needed, and replace null fields of
 * a typed DataRow with per-type defaults. ToDataTable builds a new table from T's properties,
 * while AppendIlistToDataTable fills an existing table whose column names must match those
 * properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Dratara.TimeAndAttendance.DataLayerClasses;
using System.Linq;

namespace Dratara.TimeAndAttendance {
    public static class DalcExtensions {

        public static DataTable ToDataTable<T>(this IList<T> data) {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable dt = new DataTable();
            for (int i = 0; i < props.Count; i++) {
                PropertyDescriptor prop = props[i];
                dt.Columns.Add(prop.Name, prop.PropertyType);
            }
            // One buffer is reused for every item; each Rows.Add copies the array into a new row,
            // so later overwrites leave earlier rows unchanged.
            object[] values = new object[props.Count];
            foreach (T item in data) {
                for (int i = 0; i < values.Length; i++) {
                    values[i] = props[i].GetValue(item); // flds's value of row
                }
                dt.Rows.Add(values);
            }
            return dt;
        }

        public static void TryOpenConnection(this AbcDataLayer dl) {
            // With an empty connection string the call returns without opening. Opening only when
            // not already Open makes repeated calls harmless.
            if (dl.DbCon.ConnectionString == "") { return; }
            if (dl.DbCon.State != ConnectionState.Open) { dl.DbCon.Open(); }
        }

        public static void TryCloseConnection(this AbcDataLayer dl) {
            if (dl.DbCon.ConnectionString == "") { return; }
            // Errors while closing are swallowed, so this cleanup call does not throw them.
            try {
                if (dl.DbCon.State == ConnectionState.Open) { dl.DbCon.Close(); }
            }
            catch { }
        }
        public static void AppendIlistToDataTable<T>(this IList<T> data, DataTable src) {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            object[] newRow = new object[src.Columns.Count];
            foreach (T item in data) {
                for (int i = 0; i < props.Count; i++) {
                    // Each property is written to the column of the same name. A property with no
                    // such column gives IndexOf -1 and the assignment throws, and columns with no
                    // matching property stay null.
                    newRow[src.Columns.IndexOf(props[i].Name)] = props[i].GetValue(item);
                }
                src.Rows.Add(newRow);
            }
        }


        public static void HandleNulls(this DataRow editedRow) {
            DataTable dt = editedRow.Table;
            string[] colnames =  dt.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
            Type[] coltypes = dt.Columns.Cast<DataColumn>().Select(x => x.DataType).ToArray();
            foreach(string colname in colnames) {
              string strcheck = string.Format("Is{0}Null", colname); 
              System.Type type = editedRow.GetType();
              System.Reflection.MethodInfo methIsColNull = type.GetMethod(strcheck);
              // Plain DataRows have no Is<Column>Null methods, so only typed rows that define them
              // get changed. A missing method counts as not null.
              bool hasNull = methIsColNull != null ? (bool)methIsColNull.Invoke(editedRow, null) : false;
              if (hasNull) {
                int colIdx = System.Array.IndexOf(colnames, colname);
                Type colType = coltypes[colIdx];
                // Nulls become an empty string, a default DateTime, a zero TimeSpan, -1 for Int32
                // or null for Object; columns of other types are left as they are.
                if (colType.Name == "String") { editedRow[colname] = string.Empty; }
                else if (colType.Name == "DateTime") { editedRow[colname] = new DateTime(); }
                else if (colType.Name == "TimeSpan") { editedRow[colname] = TimeSpan.Zero; }
                else if (colType.Name == "Int32") { editedRow[colname] = -1; }
                else if (colType.Name == "Object") { editedRow[colname] = null;}
              }
            }
        }

    }
}
