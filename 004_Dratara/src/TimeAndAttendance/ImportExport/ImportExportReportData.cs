namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// What one import step did: the number of records read and, per outcome, a count and the
    /// records listed one a line.
    /// </summary>
    public class ImportExportReportData
    {
        public int allImportingRecCount;
        public int recInsertedCount;
        public string recInserted = string.Empty;
        public int recUpdatedCount;
        public string recUpdated = string.Empty;
        public int recSkippedCount;
        public string recSkipped = string.Empty;
        public int recUpdatingErrorCount;
        public string recUpdatingError = string.Empty;
        public int recEmployeeSkippedCount;
        public string recEmployeeSkipped = string.Empty;

        public ImportExportReportData(int allImportingRecCount)
        {
            this.allImportingRecCount = allImportingRecCount;
        }
    }
}
