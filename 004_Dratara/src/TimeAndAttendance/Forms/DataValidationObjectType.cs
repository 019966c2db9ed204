/*
 * Two enums: which object kind a validation finding concerns, and whether checking means data
 * validation or work-rule breaking.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    public enum DataValidationObjectType
    {
        EmployeeData,
        EmployeeWorkHistory,
        EmployeeBreakingWorkRules
    }

    public enum DataValidationCheckingType
    {
        DataValidation,
        BreakingWorkRules
    }
}
