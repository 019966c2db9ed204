/*
 * Import choice for duplicates: ignore imported ones (0) or replace existing ones.
 */
namespace Dratara.TimeAndAttendance.ImportExport
{
    public enum MergingDuplicatesOptions
    {
        IgnoreImportedDuplicates = 0,
        ReplaceExistingDuplicates
    }
}
