/*
 * Each test runs the data-layer classes against its own copy of the template data file. SetUp
 * copies pl/Template.rt2 into a fresh temp folder and builds a password-protected Jet connection
 * to it, and TearDown removes that folder again. The connection is never opened here: every layer
 * receives it through DbCon. The helpers below insert attendance types and build a two-day
 * calendar. Tests write objects through one layer and read them back through the same or another
 * layer, inserting day definitions before the calendar that uses them.
 */
extern alias dratara;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using RACSControllersSDK;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.DataLayer
{
    /// <summary>
    /// 002's data layers on a copy of the template data file, as the program joins them.
    /// </summary>
    [TestFixture]
    public class DataLayerTests
    {
        /// <summary>
        /// Per-test folder. The GUID in its name keeps copies from different tests or runs apart.
        /// </summary>
        string _dir;
        /// <summary>
        /// Connection to the copied file. It is shared by every layer a test creates and is closed
        /// explicitly only in the pair-saving test.
        /// </summary>
        JetConnection _con;

        [SetUp]
        public void CopyTemplate()
        {
            // The "N" format gives 32 hex digits without hyphens, so the folder name has no
            // separators.
            _dir = Path.Combine(Path.GetTempPath(), "dratara002-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "Test.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Template.rt2"), file);
            // Jet 4.0 provider with the data file's password. The path is quoted so spaces in the
            // temp path do not split it.
            _con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
        }

        [TearDown]
        public void DeleteCopy()
        {
            _con.Dispose();
            // Read-only files make the recursive Directory.Delete throw, so each file is first
            // reset to Normal.
            foreach (var f in Directory.GetFiles(_dir)) File.SetAttributes(f, FileAttributes.Normal);
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// An attendance period carrying only its id. Tests pass this wherever a break, constraint
        /// or pair needs to refer to a type.
        /// </summary>
        static TaAttendancePeriod Type(int id) { return new TaAttendancePeriod { AttendanceTypeId = id }; }

        /// <summary>
        /// Inserts an attendance type and returns InsertAttendanceType's result, which callers use
        /// as the type's id. The name is "Type " plus the code, so "BR" is read back as "Type BR".
        /// </summary>
        int NewType(string code)
        {
            return new AttendanceTypeDataLayer { DbCon = _con }.InsertAttendanceType(new TaAttendancePeriod
            {
                Code = code, Name = "Type " + code, Comments = new List<string> { "", "" }, Color = 5, ToWorkTime = true,
                PeriodType = TaAttendancePeriodType.Interval, BeginEventId = -1, PredefinedCode = ""
            });
        }

        /// <summary>
        /// A time of day on 30 Dec 1899, the zero date of OLE Automation dates, which is how Jet
        /// holds time-only values.
        /// </summary>
        static DateTime Time(int h, int m) { return new DateTime(1899, 12, 30, h, m, 0); }

        /// <summary>
        /// Calendar 5 for 2024 with a holiday on 1 May (day definition 10) and a work day on 2 May
        /// (definition 11). The work day runs 08:00-16:00, with a 12:00-12:30 break and a 4-hour
        /// minimum, both of the given type. Callers that insert no type pass 0.
        /// </summary>
        TaCalendar May2024(int breakType)
        {
            var holiday = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2024, 5, 1), DayDefinitionId = 10, Name = "Labour Day", Code = "LD",
                WorkDayType = TaWorkDayType.Holiday, WorkingTimeType = TaWorkingTimeType.Fixed
            };
            var work = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2024, 5, 2), DayDefinitionId = 11, Name = "Work 8-16", Code = "W8",
                WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed,
                StartWork = Time(8, 0), EndWork = Time(16, 0), DayDefBegin = Time(5, 0), DayDefEnd = Time(19, 0),
                Breaks = new List<TaAttendanceInterval> { new TaAttendanceInterval { AttType = TaIntervalType.TaBreak, AttendanceType = Type(breakType), BeginInterval = Time(12, 0), EndInterval = Time(12, 30) } },
                ListNormativeMinConstraints = new List<TaConstraint> { new TaConstraint { AttendancePeriod = Type(breakType), TimeValue = new TimeSpan(4, 0, 0) } }
            };
            // Index 1 is the work day, which later tests move to other dates.
            return new TaCalendar { CalendarId = 5, CalendarYear = 2024, CalendarName = "Office", CalendarDays = new List<TaCalendarWorkDayDef> { holiday, work } };
        }

        [Test]
        public void EmployeeIsStoredWithGroupAndCalendar()
        {
            var cal = May2024(0);
            new CalendarDataLayer { DbCon = _con }.InsertCalendar(cal);
            var groups = new GroupDataLayer { DbCon = _con };
            Assert.IsTrue(groups.InsertDummyGroup(3));
            // The second insert of group 3 returns false, so a duplicate id is refused rather than
            // added.
            Assert.IsFalse(groups.InsertDummyGroup(3));
            var employees = new EmployeeDataLayer { DbCon = _con };
            Assert.IsTrue(employees.InsertEmployee(new TaEmployee
            {
                EmployeeId = 7, FirstName = "Anna", LastName = "Nowak", EmployeeTaid = "1042", Calendar = cal, Groupid = 3,
                EmploymentDate = new DateTime(2020, 1, 2), DismissDate = new DateTime(2030, 1, 2), Photo = new byte[] { 1, 2 }
            }));

            TaEmployee read = employees.GetEmployee(7);
            Assert.AreEqual(3, read.Groupid);
            // A dummy group is named by its id as text.
            Assert.AreEqual("3", groups.GetGroup(read.Groupid).Name);
            Assert.AreEqual("Office", read.Calendar.CalendarName);
            Assert.AreEqual(new DateTime(2020, 1, 2), read.EmploymentDate);
        }

        [Test]
        public void EmployeeWithoutCalendarIsStored()
        {
            new GroupDataLayer { DbCon = _con }.InsertDummyGroup(3);
            var employees = new EmployeeDataLayer { DbCon = _con };
            Assert.IsTrue(employees.InsertEmployee(new TaEmployee
            {
                EmployeeId = 8, FirstName = "Jan", LastName = "Kos", EmployeeTaid = "1043", Groupid = 3,
                EmploymentDate = new DateTime(2020, 1, 2), DismissDate = new DateTime(2030, 1, 2)
            }));
            // An employee stored without a calendar is read back with a null Calendar rather than
            // a default one.
            Assert.IsNull(employees.GetEmployee(8).Calendar);
        }

        [Test]
        public void CalendarKeepsItsDayDefinitionsAndHolidays()
        {
            var cal = May2024(NewType("BR"));
            // The day definitions are written before the calendar that refers to them.
            new DayDefinitionDataLayer { DbCon = _con }.InsertDayDefinitionsFromEmployeeCalendar(cal);
            new CalendarDataLayer { DbCon = _con }.InsertCalendar(cal);

            // Range 1-31 May. The second argument, 0 here, corresponds to the 7 used for the
            // employee's correction in a later test.
            TaCalendar read = new CalendarDataLayer { DbCon = _con }.GetCalendarData(5, 0, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31));
            // Only the work day comes back as a calendar day: the 1 May holiday is returned by
            // HolidayDataLayer instead. Its norm of 8 h is 08:00-16:00, without the half-hour
            // break subtracted.
            TaCalendarWorkDayDef day = read.CalendarDays.Single();
            Assert.AreEqual(new DateTime(2024, 5, 2), day.WorkDayDate);
            Assert.AreEqual("W8", day.Code);
            Assert.AreEqual(new TimeSpan(8, 0, 0), day.WorkHoursNorm);
            Assert.AreEqual(new TimeSpan(12, 0, 0), day.Breaks.Single().BeginInterval.TimeOfDay);
            Assert.AreEqual("Type BR", day.Breaks.Single().AttendanceType.Name);
            Assert.AreEqual(new TimeSpan(4, 0, 0), day.ListNormativeMinConstraints.Single().TimeValue);

            TaHoliday holiday = new HolidayDataLayer { DBCon = _con }.GetHolidaysForCalendar(5, new DateTime(2024, 5, 1), new DateTime(2024, 5, 31)).Single();
            Assert.AreEqual(new DateTime(2024, 5, 1), holiday.HolidayDate);
            Assert.AreEqual("Labour Day", holiday.HolidayName);
            // A range starting on 2 May leaves out the 1 May holiday, so an empty list is
            // expected.
            Assert.IsEmpty(new HolidayDataLayer { DBCon = _con }.GetHolidaysForCalendar(5, new DateTime(2024, 5, 2), new DateTime(2024, 5, 31)));
        }

        [Test]
        public void CalendarDaysBeforeTheYearEndAreReadForARangeIntoTheNextYear()
        {
            var cal = May2024(NewType("BR"));
            // The work day moves to 30 Dec 2024, so the range 15 Dec 2024 - 15 Jan 2025 crosses
            // the year boundary.
            cal.CalendarDays[1].WorkDayDate = new DateTime(2024, 12, 30);
            new DayDefinitionDataLayer { DbCon = _con }.InsertDayDefinitionsFromEmployeeCalendar(cal);
            new CalendarDataLayer { DbCon = _con }.InsertCalendar(cal);

            TaCalendar read = new CalendarDataLayer { DbCon = _con }.GetCalendarData(5, 0, new DateTime(2024, 12, 15), new DateTime(2025, 1, 15));
            Assert.AreEqual(new DateTime(2024, 12, 30), read.CalendarDays.Single().WorkDayDate);
        }

        [Test]
        public void CalendarIsReadForAnEmployeeWithA29FebruaryCorrectionInAnotherYear()
        {
            var cal = May2024(NewType("BR"));
            // The calendar becomes 2025, while the employee's correction falls on 29 Feb 2024, a
            // date that 2025 does not have. Reading May 2025 must still return the work day.
            cal.CalendarYear = 2025;
            cal.CalendarDays[1].WorkDayDate = new DateTime(2025, 5, 2);
            new DayDefinitionDataLayer { DbCon = _con }.InsertDayDefinitionsFromEmployeeCalendar(cal);
            new CalendarDataLayer { DbCon = _con }.InsertCalendar(cal);
            new EmployeeCalendarDaysDataLayer { DbCon = _con }.InsertEmployeeCalendarCorrection(5, 7, new DateTime(2024, 2, 29), 11, "", Time(6, 0), Time(14, 0));

            TaCalendar read = new CalendarDataLayer { DbCon = _con }.GetCalendarData(5, 7, new DateTime(2025, 5, 1), new DateTime(2025, 5, 31));
            Assert.AreEqual(new DateTime(2025, 5, 2), read.CalendarDays.Single().WorkDayDate);
        }

        [Test]
        public void AbsencesAfterTheYearEndAreReadForARangeIntoTheNextYear()
        {
            int type = NewType("AB");
            var absences = new EmplAbsencesDataSet();
            EmplAbsencesDataSet.EmployeeAbsencesRow row = absences.EmployeeAbsences.NewEmployeeAbsencesRow();
            row.AttendanceTypeID = type;
            row.AbsenceDate = new DateTime(2025, 1, 3);
            row.Custom1 = "";
            absences.EmployeeAbsences.AddEmployeeAbsencesRow(row);
            // Writes the dataset's rows for employee 7 and year 2025. Custom1 is set because the
            // row is stored with it.
            absences.UpdateDatabase(7, 2025, _con);

            // The range starts in December 2024 and still finds the 3 Jan 2025 absence together
            // with its type's name.
            var absence = new AbsenceDataLayer { DbCon = _con }.GetAbsencesForPeriod(7, new DateTime(2024, 12, 15), new DateTime(2025, 1, 15)).Single();
            Assert.AreEqual(new DateTime(2025, 1, 3), absence.AbsenceDate);
            Assert.AreEqual("Type AB", absence.AttendanceType.Name);
        }

        [Test]
        public void DayDefinitionIsWrittenAndDeletedThroughItsEditor()
        {
            var layer = new DayDefinitionDataLayer { DbCon = _con };
            // A shifted definition with 3 shifts beginning at 06:00. The day is split into 24 / 3
            // = 8-hour shifts at 06, 14 and 22, and 8 h is also the expected norm.
            int id = layer.InsertGeneralDayDefDescription("Shifts", "S3", 1, "a", "b", 0, TaWorkingTimeType.Shifted, null, null, null, 3, Time(6, 0));
            TaWorkDayDef def = layer.GetDayDefinitionData(id);
            Assert.AreEqual(TaWorkingTimeType.Shifted, def.WorkingTimeType);
            CollectionAssert.AreEqual(new[] { 6, 14, 22 }, def.Shifts.Select(s => s.BeginInterval.Hour));
            Assert.AreEqual(new TimeSpan(8, 0, 0), def.WorkHoursNorm);

            // Deleting the definition also removes its shift intervals, as the last assertion
            // checks.
            layer.DeleteDayDefinition(id);
            Assert.IsNull(layer.GetDayDefinitionData(id));
            Assert.IsEmpty(new AttendanceIntervalDataLayer { DbCon = _con }.GetIntervalList(TaIntervalType.TaShift, id));
        }

        [Test]
        public void AttendanceTypeAndPairAreStored()
        {
            int begin = NewType("TB"), end = NewType("TE");
            Assert.AreEqual("Type TB", new AttendanceTypeDataLayer { DbCon = _con }.GetAttendanceType(begin).Name);

            var pairs = new AttendanceTypePairDataLayer { DbCon = _con };
            // The update returns true when the list is stored.
            Assert.IsTrue(pairs.UpdateAttendanceTypePairList(new List<TaAttendanceTypesPair>
                { new TaAttendanceTypesPair { BeginAttendancePeriod = Type(begin), EndAttendancePeriod = Type(end) } }));
            TaAttendanceTypesPair pair = pairs.GeTaAttendanceTypesPairs().Single();
            Assert.AreEqual(begin, pair.BeginAttendancePeriod.AttendanceTypeId);
            Assert.AreEqual(end, pair.EndAttendancePeriod.AttendanceTypeId);
        }

        [Test]
        public void StoredPairsStayWhenSavingThePairListFails()
        {
            int begin = NewType("TB"), end = NewType("TE");
            var pairs = new AttendanceTypePairDataLayer { DbCon = _con };
            Assert.IsTrue(pairs.UpdateAttendanceTypePairList(new List<TaAttendanceTypesPair>
                { new TaAttendanceTypesPair { BeginAttendancePeriod = Type(begin), EndAttendancePeriod = Type(end) } }));
            // The connection is closed before each of the next two calls, so each starts with it
            // closed, as the first call did.
            _con.Close();

            // This pair has no end period, and the update returns false. The reading afterwards
            // shows the earlier pair still stored.
            Assert.IsFalse(pairs.UpdateAttendanceTypePairList(new List<TaAttendanceTypesPair>
                { new TaAttendanceTypesPair { BeginAttendancePeriod = Type(end) } }));
            _con.Close();
            Assert.AreEqual(begin, pairs.GeTaAttendanceTypesPairs().Single().BeginAttendancePeriod.AttendanceTypeId);
        }

        [Test]
        public void AttendanceTypeListKeepsHolidayAndLeaveAllowance()
        {
            // The template already holds exactly one type with predefined code "UW"; Single would
            // throw on none or several.
            TaAttendancePeriod leave = new AttendanceTypeDataLayer { DbCon = _con }.GetAttendanceTypes().Single(t => t.PredefinedCode == "UW");
            Assert.IsTrue(leave.Holiday);
            Assert.IsTrue(leave.ToLeaveAllowance);
        }

        [Test]
        public void ChannelIsReadBackWithItsType()
        {
            var channels = new CommChannelDataLayer { DbCon = _con };
            // The channel type is passed as an int and read back as RACSChannelType.
            channels.InsertCommChannel(3, (int)RACSChannelType.TCPIP, "", 0, "127.0.0.1", 4001, true);
            RACSChannel channel = channels.GetCommunicationChannels().Single();
            Assert.AreEqual(RACSChannelType.TCPIP, channel.ChannelType);
            Assert.AreEqual(4001, channel.IPPort);
        }

        [Test]
        public void DatabaseKeysAreCreatedAndSet()
        {
            var info = new DatabaseInfoDataLayer { DbCon = _con };
            // The template has no "Colour" key. It is created first and only then given a value.
            Assert.IsFalse(info.CheckKeyExists("Colour"));
            info.CreateKey("Colour");
            info.SetKeyValuePair("Colour", "blue");
            Assert.AreEqual("blue", info.GetKey("Colour"));
        }

        [Test]
        public void NoPictureFileIsMadeInAReadOnlyFolder()
        {
            string ro = Path.Combine(_dir, "ro");
            Directory.CreateDirectory(ro);
            // The folder is made read-only so that both calls must refuse it: no writable check
            // passes, and no connection is returned.
            File.SetAttributes(ro, FileAttributes.ReadOnly | FileAttributes.Directory);
            try
            {
                Assert.IsFalse(SQLiteUtils.IsFolderWritable(ro));
                Assert.IsNull(SQLiteUtils.GetConnection(ro));
            }
            finally { File.SetAttributes(ro, FileAttributes.Directory); }
        }
    }
}
