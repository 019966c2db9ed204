/*
 * Lets callers ask an implementer to refresh its current row.
 */
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    internal interface IDocument
    {
        void RefreshCurrentRow();
    }
}
