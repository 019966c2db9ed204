/*
 * Lists three usage modes for an attendance control, the first being zero.
 */
using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms
{
    public enum AttendanceControlUsage
    {
        EmployeeCalendarCorrectionEdit=0,
        CorrectionEditedInHistory,
        AbsenceEdit
    }
}
