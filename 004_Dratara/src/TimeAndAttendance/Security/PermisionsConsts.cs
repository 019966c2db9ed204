/*
 * Defines the permission keys of the time and attendance module as dot-separated strings, each
 * built from identifier names in Consts by nameof. Because nameof yields the member's own name
 * rather than its value, View_Employees_Browse reads "View.Employees.Browse" whatever text Consts
 * holds. Renaming a Consts member changes every key built from it. Most keys have three segments:
 * a top-level area (File, View or Tools), a subject and an action. The Reports keys and two Tools
 * keys stop at two segments. The fields are static readonly, so their values are fixed once, when
 * the class is first used.
 */
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.Security
{
    /// <summary>
    /// Every member is a string field, and each combination of segments appears only once, so no
    /// two fields hold the same key.
    /// </summary>
    public static class PermisionsConsts
    {
        /// <summary>
        /// The three file keys share the prefix "File.ImportExport", as in
        /// "File.ImportExport.ImportPassEvents"; only the last segment tells them apart.
        /// </summary>
        public static readonly string File_ImportExport_ImportPassEvents = $"{nameof(Consts.File)}.{nameof(Consts.ImportExport)}.{nameof(Consts.ImportPassEvents)}";
        public static readonly string File_ImportExport_ImportData = $"{nameof(Consts.File)}.{nameof(Consts.ImportExport)}.{nameof(Consts.ImportData)}";
        public static readonly string File_ImportExport_ExportData = $"{nameof(Consts.File)}.{nameof(Consts.ImportExport)}.{nameof(Consts.ExportData)}";

        /// <summary>
        /// Each View subject gets the same four actions, Browse, Add, Edit and Delete, as in
        /// "View.EmployeeGroups.Add". The action segments come from shared Consts members, so
        /// Browse ends with the same segment under every subject.
        /// </summary>
        public static readonly string View_EmployeeGroups_Browse = $"{nameof(Consts.View)}.{nameof(Consts.EmployeeGroups)}.{nameof(Consts.Browse)}";
        public static readonly string View_EmployeeGroups_Add = $"{nameof(Consts.View)}.{nameof(Consts.EmployeeGroups)}.{nameof(Consts.Add)}";
        public static readonly string View_EmployeeGroups_Edit = $"{nameof(Consts.View)}.{nameof(Consts.EmployeeGroups)}.{nameof(Consts.Edit)}";
        public static readonly string View_EmployeeGroups_Delete = $"{nameof(Consts.View)}.{nameof(Consts.EmployeeGroups)}.{nameof(Consts.Delete)}";

        public static readonly string View_Employees_Browse = $"{nameof(Consts.View)}.{nameof(Consts.Employees)}.{nameof(Consts.Browse)}";
        public static readonly string View_Employees_Add = $"{nameof(Consts.View)}.{nameof(Consts.Employees)}.{nameof(Consts.Add)}";
        public static readonly string View_Employees_Edit = $"{nameof(Consts.View)}.{nameof(Consts.Employees)}.{nameof(Consts.Edit)}";
        public static readonly string View_Employees_Delete = $"{nameof(Consts.View)}.{nameof(Consts.Employees)}.{nameof(Consts.Delete)}";

        public static readonly string View_Calendars_Browse = $"{nameof(Consts.View)}.{nameof(Consts.Calendars)}.{nameof(Consts.Browse)}";
        public static readonly string View_Calendars_Add = $"{nameof(Consts.View)}.{nameof(Consts.Calendars)}.{nameof(Consts.Add)}";
        public static readonly string View_Calendars_Edit = $"{nameof(Consts.View)}.{nameof(Consts.Calendars)}.{nameof(Consts.Edit)}";
        public static readonly string View_Calendars_Delete = $"{nameof(Consts.View)}.{nameof(Consts.Calendars)}.{nameof(Consts.Delete)}";

        public static readonly string View_ControlPoints_Browse = $"{nameof(Consts.View)}.{nameof(Consts.ControlPoints)}.{nameof(Consts.Browse)}";
        public static readonly string View_ControlPoints_Add = $"{nameof(Consts.View)}.{nameof(Consts.ControlPoints)}.{nameof(Consts.Add)}";
        public static readonly string View_ControlPoints_Edit = $"{nameof(Consts.View)}.{nameof(Consts.ControlPoints)}.{nameof(Consts.Edit)}";
        public static readonly string View_ControlPoints_Delete = $"{nameof(Consts.View)}.{nameof(Consts.ControlPoints)}.{nameof(Consts.Delete)}";

        public static readonly string View_CommChannels_Browse = $"{nameof(Consts.View)}.{nameof(Consts.CommChannels)}.{nameof(Consts.Browse)}";
        public static readonly string View_CommChannels_Add = $"{nameof(Consts.View)}.{nameof(Consts.CommChannels)}.{nameof(Consts.Add)}";
        public static readonly string View_CommChannels_Edit = $"{nameof(Consts.View)}.{nameof(Consts.CommChannels)}.{nameof(Consts.Edit)}";
        public static readonly string View_CommChannels_Delete = $"{nameof(Consts.View)}.{nameof(Consts.CommChannels)}.{nameof(Consts.Delete)}";

        public static readonly string View_PassEvents_Browse = $"{nameof(Consts.View)}.{nameof(Consts.PassEvents)}.{nameof(Consts.Browse)}";
        public static readonly string View_PassEvents_Add = $"{nameof(Consts.View)}.{nameof(Consts.PassEvents)}.{nameof(Consts.Add)}";
        public static readonly string View_PassEvents_Edit = $"{nameof(Consts.View)}.{nameof(Consts.PassEvents)}.{nameof(Consts.Edit)}";
        public static readonly string View_PassEvents_Delete = $"{nameof(Consts.View)}.{nameof(Consts.PassEvents)}.{nameof(Consts.Delete)}";

        /// <summary>
        /// Report keys have no action segment: Reports_Employees is just "Reports.Employees". It
        /// shares its middle segment with the View_Employees keys but differs in the first, so the
        /// two never collide.
        /// </summary>
        public static readonly string Reports_EmployeeGroups = $"{nameof(Consts.Reports)}.{nameof(Consts.EmployeeGroups)}";
        public static readonly string Reports_Employees = $"{nameof(Consts.Reports)}.{nameof(Consts.Employees)}";
        public static readonly string Reports_Calendars = $"{nameof(Consts.Reports)}.{nameof(Consts.Calendars)}";
        public static readonly string Reports_ControlPoints = $"{nameof(Consts.Reports)}.{nameof(Consts.ControlPoints)}";
        public static readonly string Reports_PassEvents = $"{nameof(Consts.Reports)}.{nameof(Consts.PassEvents)}";

        /// <summary>
        /// DayDefTypes, AttendanceTypes, PassTypes and Operators reuse the four-action pattern of
        /// the View keys under the Tools area, as in "Tools.DayDefTypes.Delete".
        /// </summary>
        public static readonly string Tools_DayDefTypes_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.DayDefTypes)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_DayDefTypes_Add = $"{nameof(Consts.Tools)}.{nameof(Consts.DayDefTypes)}.{nameof(Consts.Add)}";
        public static readonly string Tools_DayDefTypes_Edit = $"{nameof(Consts.Tools)}.{nameof(Consts.DayDefTypes)}.{nameof(Consts.Edit)}";
        public static readonly string Tools_DayDefTypes_Delete = $"{nameof(Consts.Tools)}.{nameof(Consts.DayDefTypes)}.{nameof(Consts.Delete)}";

        public static readonly string Tools_AttendanceTypes_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.AttendanceTypes)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_AttendanceTypes_Add = $"{nameof(Consts.Tools)}.{nameof(Consts.AttendanceTypes)}.{nameof(Consts.Add)}";
        public static readonly string Tools_AttendanceTypes_Edit = $"{nameof(Consts.Tools)}.{nameof(Consts.AttendanceTypes)}.{nameof(Consts.Edit)}";
        public static readonly string Tools_AttendanceTypes_Delete = $"{nameof(Consts.Tools)}.{nameof(Consts.AttendanceTypes)}.{nameof(Consts.Delete)}";

        public static readonly string Tools_PassTypes_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.PassTypes)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_PassTypes_Add = $"{nameof(Consts.Tools)}.{nameof(Consts.PassTypes)}.{nameof(Consts.Add)}";
        public static readonly string Tools_PassTypes_Edit = $"{nameof(Consts.Tools)}.{nameof(Consts.PassTypes)}.{nameof(Consts.Edit)}";
        public static readonly string Tools_PassTypes_Delete = $"{nameof(Consts.Tools)}.{nameof(Consts.PassTypes)}.{nameof(Consts.Delete)}";


        public static readonly string Tools_Operators_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.Operators)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_Operators_Add = $"{nameof(Consts.Tools)}.{nameof(Consts.Operators)}.{nameof(Consts.Add)}";
        public static readonly string Tools_Operators_Edit = $"{nameof(Consts.Tools)}.{nameof(Consts.Operators)}.{nameof(Consts.Edit)}";
        public static readonly string Tools_Operators_Delete = $"{nameof(Consts.Tools)}.{nameof(Consts.Operators)}.{nameof(Consts.Delete)}";

        /// <summary>
        /// The log has Browse but no Add, Edit or Delete; it adds Clear and SaveAsCsvFile instead,
        /// as in "Tools.Log.Clear".
        /// </summary>
        public static readonly string Tools_Log_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.Log)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_Log_Clear = $"{nameof(Consts.Tools)}.{nameof(Consts.Log)}.{nameof(Consts.Clear)}";
        public static readonly string Tools_Log_SaveAsCsvFile = $"{nameof(Consts.Tools)}.{nameof(Consts.Log)}.{nameof(Consts.SaveAsCsvFile)}";

        /// <summary>
        /// These two keys work like the report keys: "Tools.DataValidation" and
        /// "Tools.CheckBreakingWorkRules" name a whole action, with no separate subject and action.
        /// </summary>
        public static readonly string Tools_DataValidation = $"{nameof(Consts.Tools)}.{nameof(Consts.DataValidation)}";
        public static readonly string Tools_CheckBreakingWorkRules = $"{nameof(Consts.Tools)}.{nameof(Consts.CheckBreakingWorkRules)}";

        /// <summary>
        /// The data file operations share the prefix "Tools.DataFile" and differ only in their last
        /// segment: SetPassword, EncodeDecode or CompactRepair.
        /// </summary>
        public static readonly string Tools_DataFile_SetPassword = $"{nameof(Consts.Tools)}.{nameof(Consts.DataFile)}.{nameof(Consts.SetPassword)}";
        public static readonly string Tools_DataFile_EncodeDecode = $"{nameof(Consts.Tools)}.{nameof(Consts.DataFile)}.{nameof(Consts.EncodeDecode)}";
        public static readonly string Tools_DataFile_CompactRepair= $"{nameof(Consts.Tools)}.{nameof(Consts.DataFile)}.{nameof(Consts.CompactRepair)}";

        /// <summary>
        /// Options has only Browse and Edit, as in "Tools.Options.Edit"; there is no Add or Delete
        /// key for it.
        /// </summary>
        public static readonly string Tools_Options_Browse = $"{nameof(Consts.Tools)}.{nameof(Consts.Options)}.{nameof(Consts.Browse)}";
        public static readonly string Tools_Options_Edit = $"{nameof(Consts.Tools)}.{nameof(Consts.Options)}.{nameof(Consts.Edit)}";
    }
}
