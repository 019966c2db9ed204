/*
 * Runs a hand-built two-day attendance scenario through the time-and-attendance calculation engine
 * and checks two totals. SetupEmployee fills the shared fields: the window dates, an employee
 * whose calendar holds one flexible day on 2013-01-14, the attendance-type catalog from
 * setupAttendanceTypes, four clock events, and empty absence, holiday and pair lists. SetupTest
 * then wraps those fields into a TaWorkPeriod whose window is one day wider on each side. Both
 * tests call SetupEmployee, SetupTest and CalculateWorkResults in that order, then read
 * WorkHistory and assert on one total. The fields and the engine belong to the fixture instance,
 * so both tests share one engine and rebuild their input on each run.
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
    /// NUnit fixture whose two tests run the same scenario through one engine instance. NUnit by
    /// default reuses the fixture instance across its tests, so each test's own setup calls
    /// overwrite the fields below; nothing resets them between tests.
    /// </summary>
    [TestFixture]
    public class DavisBerkeley_AcceptanceTest2015_03_0315_03
    {
        /// <summary>
        /// Employee whose calendar, identity and events make up the work period. It is built in
        /// SetupEmployee, and every event in _events refers to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario window, 2013-01-13 00:00. SetupTest passes it on one day earlier,
        /// so the work period starts at 2013-01-12 00:00.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// End of the scenario window, 2013-01-15 23:59. SetupTest extends it by a day to
        /// 2013-01-16 23:59, so the last clock event, at 14:51:20 on the 15th, lies well inside the
        /// period.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Public holidays for the period; empty in this scenario. It is still assigned a list, so
        /// the work period gets an empty list rather than null.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Clock events, two per day on the 14th and the 15th. Their EventTypeId values 1, 18 and 2
        /// are the same numbers as the BeginEventId of PR, WSZ and PP in the attendance catalog.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Absences for the period; SetupEmployee sets it to an empty list.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Catalog of 34 attendance types filled by setupAttendanceTypes; it becomes the work
        /// period's AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Attendance-type pairs; SetupEmployee sets it to an empty list.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. The property is public and settable, but the constructor always
        /// installs RmDrataraTaCalculationEngine, and both tests use that single instance.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Input passed to CalculateWorkResults. SetupTest rebuilds it from the fields, so it
        /// reflects whatever SetupEmployee last wrote.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Runs once per fixture instance. The same engine object therefore receives both tests'
        /// CalculateWorkResults calls, and each test reads WorkHistory right after its own
        /// calculation.
        /// </summary>
        public DavisBerkeley_AcceptanceTest2015_03_0315_03()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Wraps the current field values into a new TaWorkPeriod. It must run after SetupEmployee:
        /// while the fields still hold their defaults, _fromDateTime is DateTime.MinValue, and
        /// AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops any work period left over from an earlier test before the new one is assigned.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The window is padded by one day on each side. 2013-01-13 00:00 becomes 2013-01-12
            // 00:00, and 2013-01-15 23:59 becomes 2013-01-16 23:59, so the period spans five
            // dates, the 12th through the 16th.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }

        /// <summary>
        /// Builds the catalog of 34 attendance types, replacing any earlier list. Every entry with
        /// PeriodType Period has a positive BeginEventId, and every Day entry has -1 there. The
        /// second test looks up the code WSZ, which is defined below with id 24.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so repeated setup does not pile up duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1, the same value as the EventTypeId of both entry events in
            // SetupEmployee. ToWorkTime is true.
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
            // PP has BeginEventId 2, the same value as the EventTypeId of the plain exit on the
            // 15th. ToWorkTime is false.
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
            // PO is one of only three Period entries with ToWorkTime false; the other two are PP
            // and ZP.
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
            // N1 through N5 (ids 6–10) have BeginEventId 6–10. The calendar day's overtime bands
            // hold their own separate copies of N1 and N2 rather than these objects, so a change
            // here must be mirrored there.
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
            // ZP is the last entry whose BeginEventId equals its AttendanceTypeId: ids 1–11 match,
            // Day types use -1, and from DYZ onward the two numbers differ.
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
            // From here through id 22 every entry is a Day type with BeginEventId -1. Among them,
            // only NN and UB have ToWorkTime false.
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
            // DYZ is a Period type again. Its BeginEventId 12 follows ZP's 11, while its own id is
            // 23.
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
            // WSZ, id 24, has BeginEventId 18. That equals the EventTypeId of the 12:21:20 exit on
            // the 14th. The second test sums calculated time under this code and expects zero.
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
            // Ids jump here from 24 to 32, and later from 36 to 66. The only lookup in this file
            // goes by Code, not by id.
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
            // S1 through P15 (ids 66–70) have an empty PredefinedCode; every entry above them has
            // a non-empty one.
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
        /// Builds the whole scenario input: the window dates, the employee with a one-day calendar,
        /// the attendance catalog, four clock events, and empty absences, holidays and pairs. It
        /// must run before SetupTest, which only copies these fields into the work period.
        /// </summary>
        private void SetupEmployee()
        {
            // The window starts a full day before the first clock event at 05:54:20 on the 14th
            // and ends after the last one at 14:51:20 on the 15th.
            _fromDateTime = new DateTime(2013, 01, 13, 00, 00, 00);
            _toDateTime = new DateTime(2013, 01, 15, 23, 59, 00);

            // Employee 11 with calendar 20 for 2013. CalendarDays starts empty and receives
            // exactly one day below, so the 13th and the 15th have no day definition in this
            // calendar.
            _employee = new TaEmployee
            {
                EmployeeId = 11,
                EmployeeTaid = "111",
                LastName = "Berkeley",
                FirstName = "Davis",
                Calendar = new TaCalendar
                {
                    CalendarId = 20,
                    CalendarName = "Nienormowany z nadgodzinami",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // 14-01-2013
            var workDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 14, 00, 00, 00),
                DayDefinitionId = 18,
                Code = "NZN",
                Name = "Nienormowany z nadgodzinami",
                ColorCode = 149,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 00, 00),
                DayDefEnd = new DateTime(2001, 1, 2, 0, 00, 00),
                StartWork = new DateTime(2001, 1, 1, 0, 00, 00),
                EndWork = new DateTime(2001, 1, 2, 0, 00, 00),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 5, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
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
            // The day definition above uses fixed dates on 2001-01-01/02. DayDefBegin 05:00 to the
            // next midnight spans 19 hours, StartWork to EndWork spans 24 hours, and WorkHoursNorm
            // is 8 hours, the value the first test expects. This first overtime band, N1, runs
            // from 06:00 to 06:30, which is 30 minutes, on a 2010 date.
            workDay.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2010, 03, 03, 6, 00, 00),
                EndInterval = new DateTime(2010, 03, 03, 6, 30, 00),
                AttendanceType = new TaAttendancePeriod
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
                Trim = false
            });
            // Second overtime band, N2. BeginInterval and EndInterval are both 08:00, so its
            // length is zero.
            workDay.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2010, 03, 03, 8, 00, 00),
                EndInterval = new DateTime(2010, 03, 03, 8, 00, 00),
                AttendanceType = new TaAttendancePeriod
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
                },
                Trim = false
            });
            // The only calendar day added. It is attached after both overtime bands have been
            // added to it.
            _employee.Calendar.CalendarDays.Add(workDay);

            // The catalog is built after the employee and before the events; none of the event
            // objects refers to it.
            setupAttendanceTypes();
            // Four events in time order: an entry and a WSZ exit on the 14th, then an entry and a
            // WY exit on the 15th. The raw spans are 05:54:20 to 12:21:20, which is 6h27m, and
            // 06:01:20 to 14:51:20, which is 8h50m. Neither equals the 8:00 total the first test
            // expects.
            _events = new List<TaEvent>();
            // Entry on the 14th at control point TAID 1, event type 1 (WE).
            _events.Add(new TaEvent
            {
                EventID = 613,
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
                EventDate = new DateTime(2013, 01, 14, 05, 54, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // The exit on the 14th uses event type 18 (WSZ, code 150) instead of the plain exit
            // type 2 used on the 15th. The second test's WSZ total is about this event.
            _events.Add(new TaEvent
            {
                EventID = 614,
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
                EventDate = new DateTime(2013, 01, 14, 12, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 18, EventCode = 150, EventName = "Wyjście służbowe z automatycznym zamknięciem", Predefined = true, PredefinedCode = "WSZ" }
            });
            // Entry on the 15th. That date has no day definition in this employee's calendar.
            _events.Add(new TaEvent
            {
                EventID = 615,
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
                EventDate = new DateTime(2013, 01, 15, 06, 01, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // Plain exit, event type 2 (WY, code 16), at control point TAID 2. It closes the last
            // span at 14:51:20.
            _events.Add(new TaEvent
            {
                EventID = 616,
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
                EventDate = new DateTime(2013, 01, 15, 14, 51, 20),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });

            // Absences, holidays and attendance-type pairs are empty lists, not null.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// Expects a total calculated time of exactly 8:00 over the padded window. That equals the
        /// WorkHoursNorm of the single calendar day, not either raw event span.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_13_2013_01_15IsWorkTimeOK()
        {
            // Order matters here: SetupEmployee fills the fields that SetupTest reads.
            SetupEmployee();
            SetupTest();

            // The calculation must run before WorkHistory is read. The history is taken from the
            // engine, not from WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory results = CalculationEngine.WorkHistory();

            var calcTimePeriod = results.GetCalcTimePeriod();

            // AreEqual compares by equality, so the total must match to the second; 07:59:59 would
            // fail.
            Assert.AreEqual(new TimeSpan(08, 00, 00), calcTimePeriod);
        }

        /// <summary>
        /// Same scenario as the first test, but it asserts on the total for the code WSZ instead of
        /// the overall total.
        /// </summary>
        [Test]
        public void DavisBerkeley2013_01_13_2013_01_15IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory results = CalculationEngine.WorkHistory();

            // Sums calculated time under the attendance code WSZ, whose BeginEventId 18 matches
            // the event type of the 12:21:20 exit on the 14th.
            var attendanceSumCalcTimePeriod = results.GetAttendanceSumCalcTimePeriod("WSZ");

            // The assertion requires zero calculated WSZ time, even though an event of type 18
            // lies inside the window.
            Assert.AreEqual(new TimeSpan(00, 00, 00), attendanceSumCalcTimePeriod);
        }
    }
}
