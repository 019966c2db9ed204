namespace Dratara.TimeAndAttendance.Security
{
    /// <summary>
    /// The segments of the permission keys; PermisionsConsts takes only their names (nameof).
    /// </summary>
    public enum Consts
    {
        File, ImportExport, ImportPassEvents, ImportData, ExportData,
        View, Tools, Reports, DataFile,
        EmployeeGroups, Employees, Calendars, ControlPoints, CommChannels, PassEvents,
        AttendanceTypes, DayDefTypes, PassTypes, Operators, Log, Options,
        DataValidation, CheckBreakingWorkRules,
        Browse, Add, Edit, Delete, Clear, SaveAsCsvFile, SetPassword, EncodeDecode, CompactRepair
    }
}
