    /*
     * Declares a public class with no members in the DTO namespace.
     */
    using System.Data.OleDb;
    using Dratara.TimeAndAttendance.Reports;

    namespace Dratara.TimeAndAttendance.DTO
    {
        public class ReportEmplWorkHistDTO
        {
        }
    }
