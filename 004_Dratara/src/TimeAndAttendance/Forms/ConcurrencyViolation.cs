using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Answers a typed DataSet's ConcurrencyViolation event for the edit forms.
    /// </summary>
    internal static class ConcurrencyViolation
    {
        /// <summary>
        /// Lists the fields another user changed meanwhile (caption: stored value -> value being
        /// saved) and asks whether to save over them; true (handled) when the user says yes.
        /// </summary>
        public static bool ShowViolationMessage(DataRow databaseRow, DataRow editedRow, Dictionary<string, string> fieldsAndCaptions)
        {
            StringBuilder changes = new StringBuilder();
            foreach (KeyValuePair<string, string> field in fieldsAndCaptions)
                if (!Equals(databaseRow[field.Key], editedRow[field.Key]))
                    changes.AppendLine(string.Format("{0}: {1} -> {2}", field.Value, databaseRow[field.Key], editedRow[field.Key]));
            return MessageBox.Show(changes.ToString(), Strings.Misc.m026, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }
    }
}
