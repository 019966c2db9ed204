/*
 * Severity attached to a work-day finding: error, warning, or none.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects
{
    public enum TaErrorType
    {
        TaError,
        TaWarning,
        NoError
    }
}
