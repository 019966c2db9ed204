/*
 * Acceptance checks for the calculation engine: one employee with a single defined work day, one
 * entry punch and two exit punches (one of them flagged deleted) goes through the engine. The
 * resulting total, PR attendance and overtime figures are compared with fixed expected values.
 * SetupEmployee fills the private fields with the employee, calendar, attendance types, events,
 * holidays and empty absence and pair lists, and SetupTest wraps them into a fresh TaWorkPeriod.
 * Each test calls SetupEmployee, then SetupTest, then CalculateWorkResults, and only afterwards
 * reads totals from WorkHistory. The engine instance is created once in the constructor and shared
 * by every test in the fixture.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit uses a single instance of this fixture for all its tests, so the engine and the
    /// private fields carry over from one test to the next. Each test therefore rebuilds every
    /// input itself rather than relying on a SetUp method.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2012_49
    {

        /// <summary>
        /// Created once in the constructor and reused by all three tests; each test calls
        /// CalculateWorkResults with its own freshly built period before reading WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced with a new object by every SetupTest call, so no test passes the previous
        /// test's period instance to the engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Built by SetupEmployee; its calendar carries the only day definition in the test, and
        /// every event's AnEmployee points back to this same instance.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the tested range as set by SetupEmployee; SetupTest hands the engine a value
        /// one day earlier. Until SetupEmployee runs it holds DateTime.MinValue, and AddDays(-1) on
        /// that value throws ArgumentOutOfRangeException, which is why SetupEmployee must come
        /// first.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range; SetupTest hands the engine a value one day later.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Holds one holiday, added by SetupEmployee, falling on the day before the defined work
        /// day and inside the range.
        /// </summary>
        List<TaHoliday> _holidays;

        /// <summary>
        /// Punches for the employee: one entry and two exits, with the earlier exit flagged
        /// IsDeleted.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Created empty by SetupEmployee, so the period carries no absences.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type list filled by setupAttendanceTypes; the string "PR" used in the
        /// attendance test is the Code of the first entry here.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Created empty, so the engine receives no attendance type pairs.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Only creates the engine; a fixture instance holds no input data until a test calls
        /// SetupEmployee.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2012_49()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();

        }
        /// <summary>
        /// Wraps the fields set by SetupEmployee into a new TaWorkPeriod and stores it in
        /// WorkPeriod; it only reads those fields, so it must run after SetupEmployee. The range is
        /// widened by one day on each side: the three whole days from the start value to the end
        /// value become five days handed to the engine.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // A new object on every call; Employee, Holidays, EventsList, Absences,
            // AttendanceTypes and AttendanceTypesPairs come straight from the fields as they stand
            // at this moment.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1), //cal the interval sooner for night count
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }
        
        /// <summary>
        /// Fills _attendancetypes with 34 attendance types. Entries with PeriodType Period carry a
        /// positive BeginEventId, while the eleven Day entries (ids 12 to 22) all use -1. Ids are
        /// not contiguous: 1 to 24, then 32 to 36, then 66 to 70.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calls from several tests on the shared fixture instance
            // do not pile up duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Code PR is the type summed by the attendance test; its BeginEventId of 1 is the same
            // number as the EventTypeId of the entry punch built in SetupEmployee.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // ToWorkTime is false here, as it is for ids 5, 11, 12 and 18; every other entry in
            // the list sets it to true.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                PredefinedCode = "OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = 111,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                PredefinedCode = "WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = 77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                PredefinedCode = "LN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Id 6, code N1: the overtime interval on the calendar day carries its own
            // TaAttendancePeriod with these same values rather than a reference to this entry.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "N1",
                Name = "Nadgodziny 1",
                ShortName = "",
                Color = 165,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = "OT1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny 2",
                ShortName = "",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = 82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                PredefinedCode = "ODL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // First of the Day entries; ids 12 through 22 all use PeriodType Day with BeginEventId
            // -1.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = 62,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = 113,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = 99,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "MTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = 63,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "PTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = 115,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UPL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = 167,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "OCL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = 70,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = 136,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Period entries resume here. BeginEventIds do not follow id order: id 23 takes 12, id
            // 24 takes 18, and ids 32 to 36 take 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = 121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                PredefinedCode = "DUT",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = 134,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 34,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = 88,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                PredefinedCode = "US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 35,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = 92,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                PredefinedCode = "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Ids 66 to 70 map to BeginEventIds 39 to 43 and, unlike every earlier entry, have an
            // empty PredefinedCode.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 66,
                Code = "S1",
                Name = "Praca na Stanowisku 1",
                ShortName = "",
                Color = 49,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 39,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 67,
                Code = "S2",
                Name = "Praca na Stanowisku 2",
                ShortName = "",
                Color = 66,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 40,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 68,
                Code = "S3",
                Name = "Praca na Stanowisku 3",
                ShortName = "",
                Color = 80,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 41,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 69,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = 52,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 42,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 70,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = 51,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 43,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Builds all input data for the tests: range, employee with calendar, attendance types,
        /// events, absences, holidays and pairs. Every field gets a new object, so calling it again
        /// from another test discards the earlier data. setupAttendanceTypes runs inside it, after
        /// the calendar day is complete.
        /// </summary>
        private void SetupEmployee()
        {
            // Both range ends are at midnight, so the range covers three whole days and contains
            // both the holiday and the defined work day.
            _fromDateTime = new DateTime(2012, 12, 31, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 3, 0, 0, 0);
            // EmploymentDate and DismissDate stay at DateTime.MinValue. The calendar's
            // CalendarDays list starts empty and receives exactly one day definition below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The only day definition in the calendar: a fixed work day from StartWork 7:00 to
            // EndWork 15:00, which is 8 hours and matches WorkHoursNorm. All time-of-day fields
            // except SunAndHolidayCountBegin share the same date part. Night time runs from 22:00
            // to 6:00, crossing midnight, so NightTimeEnd is earlier in the day than
            // NightTimeBegin. LaterExitTime is 16:00, one hour after EndWork.
            TaCalendarWorkDayDef calDay = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = " 7-15 nadgodziny stałe",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 1, 1, 16, 0, 0),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds one overtime window from 15:00 to 17:00, starting exactly at EndWork, typed N1
            // with Trim false. Its attendance type is built inline because _attendancetypes is
            // only filled later, when setupAttendanceTypes runs after this day is added.
            calDay.Overtimes.Add(new TaAttendanceInterval()
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 2, 20, 15, 0, 0),
                    EndInterval = new DateTime(2015, 2, 20, 17, 0, 0),
                    AttendanceType = new TaAttendancePeriod()
                    {
                        AttendanceTypeId = 6,
                        Code = "N1",
                        Name = "Nadgodziny 1",
                        ShortName = "",
                        Color = 165,
                        PeriodType = TaAttendancePeriodType.Period,
                        BeginEventId = 6,
                        PredefinedCode = "OT1",
                        ToWorkTime = true,
                        Holiday = false,
                        ToLeaveAllowance = false
                    },
                    Trim = false,
                }
            ); 
            // add into the calendar
            _employee.Calendar.CalendarDays.Add(calDay);
            // Fills _attendancetypes with a fresh list, so any test that calls SetupEmployee also
            // has the full type list ready for SetupTest.
            setupAttendanceTypes();

            // Three events in all, each on the day that has the calendar definition; none falls on
            // the holiday.
            _events = new List<TaEvent>();
            // Entry punch at 6:51:30, eight minutes thirty seconds before StartWork at 7:00, with
            // EventTypeId 1 and predefined code WE.
            _events.Add(new TaEvent
                {
                    EventID = 97,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "Wejście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 6, 51, 30),
                    IsDeleted = false,
                    TaType = new TaEventType
                    {
                        EventTypeId = 1,
                        EventCode = 0,
                        EventName = "Wejście",
                        Predefined = true,
                        PredefinedCode = "WE"
                    }
                });
            // Exit punch at 15:20:40, twenty minutes forty seconds after EndWork, flagged
            // IsDeleted = true.
            _events.Add(new TaEvent
                {
                    EventID = 98,
                    AnEmployee = _employee,
                    EventController = new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "2",
                        Address = 0,
                        Name = "Wyjście Biuro",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                    EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
                    IsDeleted = true,
                    TaType = new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 16,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
                });
            // The remaining live exit, at 17:00, which is both the end of the overtime window and
            // the DayDefEnd of the day definition. Counted from the entry at 6:51:30, that is 10
            // hours 8 minutes 30 seconds between the two punches.
            _events.Add(new TaEvent
            {
                EventID = 825,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 2, 17, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // No absences; an empty list is created so the period receives a list rather than
            // null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            // The only holiday, falling on the day before the defined work day and inside the
            // widened range.
            _holidays.Add(new TaHoliday { HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0) });
            // Empty, like the absences list.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the overall calculated time. The three expected values in this fixture agree with
        /// each other: 8 hours of PR plus 1 hour of overtime gives the 9 hours asserted here.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsWorkTimeOK()
        {
            // Order matters: SetupEmployee fills the fields that SetupTest reads, and
            // CalculateWorkResults needs the period built by SetupTest.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Results are read only after CalculateWorkResults has run on this test's period.
            var transferObj = CalculationEngine.WorkHistory();
            // The figure is compared as a TimeSpan, and TimeSpan equality is exact to the tick, so
            // a result of 9:00:01 would fail.
            TimeSpan worktime = transferObj.GetCalcTimePeriod();
            // AreEqual takes the expected value first, so a failure reports 9 hours as the
            // expected figure.
            Assert.AreEqual(new TimeSpan(9, 0, 0), worktime);
        }

        /// <summary>
        /// Same inputs and call order as the previous test, but reads the sum for a single
        /// attendance code.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var transferObj = CalculationEngine.WorkHistory();
            // "PR" is the Code of attendance type 1 in setupAttendanceTypes, not its
            // PredefinedCode WRK.
            TimeSpan worktime = transferObj.GetAttendanceSumCalcTimePeriod("PR");
            // 8 hours equals the day definition's WorkHoursNorm and the span from StartWork 7:00
            // to EndWork 15:00.
            Assert.AreEqual(new TimeSpan(8, 0, 0), worktime);
        }

        /// <summary>
        /// Same setup and calculation again, this time reading the overtime sum.
        /// </summary>
        [Test]
        public void HerbertDalmetro2012_12_31_2013_01_03IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var transferObj = CalculationEngine.WorkHistory();
            TimeSpan worktime = transferObj.GetOvertimesSum();
            // 1 hour, the difference between the 9-hour total asserted in the first test and the
            // 8-hour PR sum asserted in the second.
            Assert.AreEqual(new TimeSpan(1, 0, 0), worktime);
        }
    }
}
