/*
 * Builds small attendance-report XML documents by hand, exports them through ExportContext with a
 * Płatnik strategy, and compares the lines written to a temporary file. Item writes one item
 * element. A day-sum row carries the date alone and a day definition code, while any other row
 * carries a full time and an attendance type code. Export wraps its items in a single workDay of
 * one employee. The first test instead writes its own document with three workDay elements.
 */
using System;
using System.IO;
using NUnit.Framework;
using RCPDataExporter.Export;
using RCPDataExporter.Export.Impl;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The Płatnik work card (R2platnik): the work-history XML, as the calculation data set writes
    /// it, through ExportContext and ExportPlatnikImpl into the flat file.
    /// </summary>
    [TestFixture]
    public class PayrollExportTests
    {
        /// <summary>
        /// Day-sum rows format the date with the short d pattern and other rows with full ToString,
        /// both in the current culture; totalTime and timeAccountedFor always get the same value,
        /// and nightHours is left out when night is null.
        /// </summary>
        static string Item(DateTime dateTime, bool daySum, string code, string accounted, string night, string flags)
        {
            return "<item><dateTime>" + (daySum ? dateTime.ToString("d") : dateTime.ToString()) + "</dateTime>" +
                (daySum ? "<dayDefinitionCode>D8</dayDefinitionCode>" : "<attendanceTypeCode>" + code + "</attendanceTypeCode>") +
                "<totalTime>" + accounted + "</totalTime><timeAccountedFor>" + accounted + "</timeAccountedFor>" +
                (night == null ? "" : "<nightHours>" + night + "</nightHours>") +
                "<edited>False</edited><flags>" + flags + "</flags></item>";
        }

        static string[] Export(IExportStrategy strategy, string items)
        {
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rcpMasterReport>" +
                "<employeeAttendanceReport employeeTAID=\"0007\" employeeFirstName=\"Jan\" employeeLastName=\"Kowalski\"><workDay>" + items + "</workDay></employeeAttendanceReport></rcpMasterReport>";
            // Each export goes to a GUID-named temporary file that is read back and then deleted,
            // even when the export throws.
            string file = Path.Combine(Path.GetTempPath(), "platnik-" + Guid.NewGuid() + ".txt");
            try
            {
                using (var reader = new StringReader(xml))
                    new ExportContext(strategy, reader, file).Export();
                return File.ReadAllLines(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void WorkCardHasOneLinePerDayWithoutAbsenceDays()
        {
            var d1 = new DateTime(2026, 3, 2);
            var d2 = d1.AddDays(1);
            var d3 = d1.AddDays(2);
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rcpMasterReport>" +
                "<employeeAttendanceReport viewType=\"PeriodAgreeOfFact\" employeeTAID=\"0007\" employeeFirstName=\"Jan\" employeeLastName=\"Kowalski\">" +
                "<workDay>" + Item(d1, true, null, "08:30", "01:00", "DaySumRow") + Item(d1.AddHours(16), false, "N1", "00:30", null, "Attendance") + "</workDay>" +
                "<workDay>" + Item(d2, true, null, "08:00", null, "DaySumRow") + Item(d2.AddHours(8), false, "UW", "08:00", null, "EmployeeAbsence") + "</workDay>" +
                "<workDay>" + Item(d3, true, null, "10:00", null, "DaySumRow") + Item(d3.AddHours(17), false, "N2", "01:00", null, "Attendance") + "</workDay>" +
                "</employeeAttendanceReport></rcpMasterReport>";
            string file = Path.Combine(Path.GetTempPath(), "platnik-" + Guid.NewGuid() + ".txt");
            try
            {
                using (var reader = new StringReader(xml))
                    new ExportContext(new ExportPlatnikImpl(), reader, file).Export();

                // The middle day's only item is an absence (UW, flagged EmployeeAbsence), and that
                // day gets no line. On the first day, 510 is the 08:30 total in minutes, 30 is the
                // 00:30 of N1, and 60 is the 01:00 of night hours; 480 equals 510 less those 30.
                // On the third day, 600 is the 10:00 total and 60 is N2's hour, with 540 equal to
                // 600 less 60.
                Assert.That(File.ReadAllLines(file), Is.EqualTo(new[] {
                    "0007;Kowalski;Jan;02-03-2026;2;480;510;30;0;60;0;0;0;",
                    "0007;Kowalski;Jan;04-03-2026;2;540;600;0;60;0;0;0;0;" }));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Test]
        public void EmptyFieldWrittenAsOneTagKeepsTheNextField()
        {
            // The data set writes a day without a total time as <totalTime />.
            string day = "<item><dateTime>" + new DateTime(2026, 3, 2).ToString("d") + "</dateTime><dayDefinitionCode>D8</dayDefinitionCode>" +
                "<totalTime /><timeAccountedFor>08:00</timeAccountedFor><edited>False</edited><flags>DaySumRow</flags></item>";

            // Although totalTime is the self-closing <totalTime />, the line must still give 480
            // minutes, the 08:00 accounted time, in both time columns, and keep every later field
            // in its place.
            Assert.That(Export(new ExportPlatnikImpl(), day), Is.EqualTo(new[] { "0007;Kowalski;Jan;02-03-2026;2;480;480;0;0;0;0;0;0;" }));
        }

        [Test]
        public void WorkHistoryCardWithoutHistoriesCountsOvertimeWithoutTimeAsNone()
        {
            var d1 = new DateTime(2026, 3, 2);
            string items = Item(d1, true, null, "08:00", null, "DaySumRow") + Item(d1.AddHours(16), false, "N1", "", null, "Attendance") +
                Item(d1.AddHours(17), false, "N2", "", null, "Attendance");

            // The N1 and N2 items have empty times, and this strategy must count them as zero
            // minutes of overtime.
            Assert.That(Export(new ExportPlatnikWorkHistoryImpl(), items), Is.EqualTo(new[] { "0007;Kowalski;Jan;02-03-2026;2;480;480;0;0;0;0;0;0;" }));
        }
    }
}
