using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// The text an import step adds to the import window: the counts, then the records of each
    /// outcome that has any.
    /// </summary>
    public static class ImportExportReport
    {
        public static string CreateReport(ImportExportReportData data)
        {
            string report = string.Format("{0} {1}\n", Misc.m149, data.allImportingRecCount);
            report += Part(Misc.m150, data.recInsertedCount, data.recInserted);
            report += Part(Misc.m151, data.recUpdatedCount, data.recUpdated);
            report += Part(Misc.m152, data.recSkippedCount, data.recSkipped);
            report += Part(Misc.m153, data.recUpdatingErrorCount, data.recUpdatingError);
            report += Part(Misc.m154, data.recEmployeeSkippedCount, data.recEmployeeSkipped);
            return report;
        }

        private static string Part(string title, int count, string records)
        {
            if (count == 0) return string.Empty;
            return string.Format("{0} {1}\n{2}", title, count, records);
        }
    }
}
