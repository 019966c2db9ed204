using System;
using System.Collections.Generic;
using System.Data;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// Raised when a row being saved was changed by another user in the meantime. DatabaseRow holds
    /// the values now stored, EditedRow the values being saved, FieldsAndCaptions the column names
    /// to compare with the captions to show for them. A handler sets Handled when it has resolved
    /// the conflict.
    /// </summary>
    public class ConcurrencyViolationEventArgs : EventArgs
    {
        public ConcurrencyViolationEventArgs(DataRow databaseRow, DataRow editedRow, Dictionary<string, string> fieldsAndCaptions)
        {
            DatabaseRow = databaseRow;
            EditedRow = editedRow;
            FieldsAndCaptions = fieldsAndCaptions;
        }

        public DataRow DatabaseRow { get; private set; }

        public DataRow EditedRow { get; private set; }

        public Dictionary<string, string> FieldsAndCaptions { get; private set; }

        public bool Handled { get; set; }
    }
}
