/*
 * Acceptance test fixture that feeds one employee's day calendar, four badge events and a full
 * list of attendance types into an ICalculationEngine, then checks the totals it reports.
 * SetupEmployee fills the shared fields (date range, employee with a single Aug 4 day definition,
 * attendance types, events and empty absence, holiday and pair lists). SetupTest then packs those
 * fields into a fresh TaWorkPeriod. Each test runs both, calls CalculateWorkResults, reads
 * WorkHistory, and asserts one figure: work time, total time, time under "PR", overtime, or the
 * count of missing entries. SetupEmployee must always run before SetupTest, and
 * CalculateWorkResults before WorkHistory.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;


namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture whose tests all rebuild the same scenario, an entry and exit on each of Aug 4
    /// and Aug 5, 2014, and assert on different sums from one engine run.
    /// </summary>
    [TestFixture]
    public class HenrykŁoncki_AcceptanceTest2014_09_1808_32
    {
        /// <summary>
        /// Employee under test; built in SetupEmployee and also set as AnEmployee on every event,
        /// so events and work period refer to the same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the checked range, Aug 3 00:00:00; SetupTest widens it by one day before
        /// passing it on.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, Aug 5 23:59:59; SetupTest widens it by one day as well.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays handed to the engine; left empty by SetupEmployee.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Badge events in time order: entry/exit on Aug 4, then entry/exit on Aug 5.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences handed to the engine; left empty, so no day in the range is covered by a
        /// day-type absence.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue of attendance types filled by setupAttendanceTypes; the "PR" code asserted in
        /// one test must exist here.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Type pairs handed to the engine; left empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test; created once in the constructor and reused by every test on this
        /// fixture instance.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Input bundle built by SetupTest from the fields above and passed to
        /// CalculateWorkResults.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Settable so the engine implementation can be swapped without touching the tests.
        /// </summary>
        public ICalculationEngine CalculationEngine { get { return _calculationEngine; } set { _calculationEngine = value; } }
        /// <summary>
        /// Rebuilt by every call to SetupTest; tests read it straight after to hand it to the
        /// engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get { return _workPeriod; } set { _workPeriod = value; } }

        /// <summary>
        /// Only the engine is created here; all scenario data is built per test by SetupEmployee
        /// and SetupTest.
        /// </summary>
        public HenrykŁoncki_AcceptanceTest2014_09_1808_32()
        {
            // NUnit normally shares one fixture instance across its tests, so this single engine
            // sees every test's CalculateWorkResults call in turn.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the TaWorkPeriod from the shared fields, so SetupEmployee must run first;
        /// otherwise _fromDateTime is DateTime.MinValue and AddDays(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left by an earlier test before a new one is assigned below.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period runs one day wider than the checked range on each side: Aug 2 00:00:00 to
            // Aug 6 23:59:59, so the Aug 3 to Aug 5 events sit well inside it.
            WorkPeriod = new TaWorkPeriod()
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
        /// Replaces _attendancetypes with a new list of 29 types: ids 1 to 24 and 32 to 36. Period
        /// types carry a BeginEventId, while day types (ids 12 to 22) use -1 instead.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so running SetupEmployee again never duplicates entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // "PR" with PredefinedCode "WRK" and ToWorkTime true; BeginEventId 1 equals the
            // EventTypeId of the entry events built in SetupEmployee, and the
            // work-time-by-attendance test sums this code.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // "PP" with ToWorkTime false; BeginEventId 2 equals the EventTypeId of the exit
            // events.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // "PO" is one of the period types with ToWorkTime false, unlike "SN" just above.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids 6 to 10 carry PredefinedCode "OT1" to "OT5"; id 9 ("N4") is the one with
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 9,
                Code = "N4",
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "OT4",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // "ZP" is the last type whose BeginEventId equals its AttendanceTypeId; from id 23 on
            // the two diverge.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // First day-type entry: PeriodType Day with BeginEventId -1, a pattern shared by ids
            // 12 to 22.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Back to Period type; BeginEventId 12 here, while the next entry uses 18 and ids 32
            // to 36 use 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // BeginEventId 18 although AttendanceTypeId is 24; the ids do not follow one
            // numbering.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Ids jump from 24 to 32; "US1" has ToWorkTime false, while "US2" to "US5" have it
            // true.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Wyjście prywatne",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Użytkownika2",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Użytkownika5",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Fills every shared field that SetupTest reads: the date range, the employee with
        /// calendar, the attendance types, the four events and empty absence, holiday and pair
        /// lists.
        /// </summary>
        private void SetupEmployee()
        {
            // Three-day range Aug 3 to Aug 5; only Aug 4 gets a day definition below, so Aug 3 and
            // Aug 5 have no calendar entry.
            _fromDateTime = new DateTime(2014, 08, 03, 0, 0, 0);
            _toDateTime = new DateTime(2014, 08, 05, 23, 59, 59);
            // DismissDate is DateTime.MinValue, and EmploymentDate lies years before the range;
            // the calendar starts with an empty day list filled further down.
            _employee =
                new TaEmployee()
                {
                    EmployeeId = 20,
                    EmployeeTaid = "0476742965779",
                    LastName = "Kowalski",
                    FirstName = "Jan",
                    Calendar = new TaCalendar()
                        {
                            CalendarId = 13,
                            CalendarName = "J. Kowalski",
                            CalendarYear = 2014,
                            CalendarDays = new List<TaCalendarWorkDayDef>()
                        },
                    Groupid = 2,
                    EmploymentDate = new DateTime(2008, 06, 09, 16, 23, 30),
                    DismissDate = DateTime.MinValue,

                };

            // Fixed-time workday for Aug 4. The day window is 05:00 to 23:00 and work runs 06:00
            // to 14:00, which is 8 h and matches WorkHoursNorm. Only the time of day is meaningful
            // in the year-2000 DateTime values. Begin and end precision are both 30 with margins
            // of 3, and TimeForExit is 90.
            TaCalendarWorkDayDef dayDefinition =
                new TaCalendarWorkDayDef()
                    {
                        WorkDayDate = new DateTime(2014, 08, 04, 0, 0, 0),
                        DayDefinitionId = 7,
                        Code = "ZM1",
                        Name = "1 zmiana",
                        ColorCode = 25,
                        WorkDayType = TaWorkDayType.WorkDay,
                        WorkingTimeType = TaWorkingTimeType.Fixed,
                        DayDefBegin = new DateTime(2000, 01, 01, 5, 0, 0),
                        DayDefEnd = new DateTime(2000, 01, 01, 23, 0, 0),
                        StartWork = new DateTime(2000, 01, 01, 6, 0, 0),
                        EndWork = new DateTime(2000, 01, 01, 14, 0, 0),
                        TimeForExit = 90,
                        LaterExitTime = DateTime.MinValue,
                        EarlierEntryTime = DateTime.MinValue,
                        OvertimeCalcType = 0,
                        WorkHoursNorm = new TimeSpan(8, 0, 0),
                        NightTimeBegin = new DateTime(2000, 01, 01, 22, 0, 0),
                        NightTimeEnd = new DateTime(2000, 01, 01, 6, 0, 0),
                        NumberOfShifts = 0,
                        BegFirstShiftDate = DateTime.MinValue,
                        BegEndWorkHour = new DateTime(2000, 01, 01, 5, 0, 0),
                        BeginWorkPrecisionEnabled = true,
                        EndWorkPrecisionEnabled = true,
                        BeginWorkPresision = 30,
                        EndWorkPrecision = 30,
                        BeginWorkMargin = 3,
                        EndWorkMargin = 3,
                        DelayAfterTime = DateTime.MinValue,
                        EarlierExitBeforeTime = DateTime.MinValue,
                        Breaks = new List<TaAttendanceInterval>(),
                        Overtimes = new List<TaAttendanceInterval>(),
                        Shifts = new List<TaAttendanceInterval>(),
                        ListNormativeMinConstraints = new List<TaConstraint>(),
                        ListNormativeMaxConstraints = new List<TaConstraint>()
                    };
            // One overtime interval, 14:00 to 23:00 (9 h), starting exactly at EndWork and ending
            // at DayDefEnd; its calendar date differs from WorkDayDate, so only its times line up
            // with the day definition.
            dayDefinition.Overtimes.Add(
                new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2014, 09, 10, 14, 0, 0),
                        EndInterval = new DateTime(2014, 09, 10, 23, 0, 0),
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
                        Trim = false
                    });
            // First of three 8-hour shifts, 05:00 to 13:00; together they cover 24 h back to back:
            // 05 to 13, 13 to 21, and 21 to 05 the next day.
            dayDefinition.Shifts.Add(
                new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2006, 11, 20, 5, 0, 0),
                        EndInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                        AttendanceType = new TaAttendancePeriod()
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
                            },
                        Trim = false
                    });
            // Second shift, 13:00 to 21:00, starting where the first ends.
            dayDefinition.Shifts.Add(
                new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                        EndInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                        AttendanceType = new TaAttendancePeriod()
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
                            },
                        Trim = false
                    });
            // Third shift crosses midnight: 21:00 on one date to 05:00 on the next, closing the
            // 24-hour cycle.
            dayDefinition.Shifts.Add(
                new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaShift,
                        BeginInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                        EndInterval = new DateTime(2006, 11, 21, 5, 0, 0),
                        AttendanceType = new TaAttendancePeriod()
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
                            },
                        Trim = false
                    });
            // The calendar now holds only this Aug 4 definition.
            _employee.Calendar.CalendarDays.Add(dayDefinition);
            // Must run before SetupTest, which copies _attendancetypes into the work period.
            setupAttendanceTypes();
            _events = new List<TaEvent>();
            // Aug 4 entry at 05:41:30, 18 m 30 s before StartWork 06:00 but after DayDefBegin
            // 05:00; EventTypeId 1 with PredefinedCode "WE".
            _events.Add(
                new TaEvent()
                    {
                        EventID = 13826,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint()
                            {
                                ControlPointId = 0,
                                ControlPointTaid = "3",
                                Address = 0,
                                Name = "DraroRio/T1",
                                IsActive = false,
                                AttypeId = 0,
                                IpAddress = "",
                                IpPort = 0
                            },
                        EventDate = new DateTime(2014, 08, 04, 05, 41, 30),
                        IsDeleted = false,
                        TaType = new TaEventType()
                            {
                                EventTypeId = 1,
                                EventCode = 0,
                                EventName = "Wejście",
                                Predefined = true,
                                PredefinedCode = "WE"
                            }
                    });
            // Aug 4 exit at 14:14:00, 14 minutes after EndWork. Entry to exit spans 8 h 32 m 30 s
            // on the raw clock. EventTypeId 2 with PredefinedCode "WY".
            _events.Add(
                new TaEvent()
                    {
                        EventID = 13871,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint()
                            {
                                ControlPointId = 0,
                                ControlPointTaid = "1",
                                Address = 0,
                                Name = "DRARORIO",
                                IsActive = false,
                                AttypeId = 0,
                                IpAddress = "",
                                IpPort = 0
                            },
                        EventDate = new DateTime(2014, 08, 04, 14, 14, 00),
                        IsDeleted = false,
                        TaType = new TaEventType()
                            {
                                EventTypeId = 2,
                                EventCode = 16,
                                EventName = "Wyjście",
                                Predefined = true,
                                PredefinedCode = "WY"
                            }
                    });
            // Aug 5 entry at 05:47:40, on a date with no day definition in the calendar.
            _events.Add(
                new TaEvent()
                    {
                        EventID = 13893,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint()
                            {
                                ControlPointId = 0,
                                ControlPointTaid = "3",
                                Address = 0,
                                Name = "DraroRio/T1",
                                IsActive = false,
                                AttypeId = 0,
                                IpAddress = "",
                                IpPort = 0
                            },
                        EventDate = new DateTime(2014, 08, 05, 05, 47, 40),
                        IsDeleted = false,
                        TaType = new TaEventType()
                            {
                                EventTypeId = 1,
                                EventCode = 0,
                                EventName = "Wejście",
                                Predefined = true,
                                PredefinedCode = "WE"
                            }
                    });
            // Aug 5 exit at 14:13:50; this pair spans 8 h 26 m 10 s raw, and each entry is
            // followed by an exit.
            _events.Add(
                new TaEvent()
                    {
                        EventID = 13939,
                        AnEmployee = _employee,
                        EventController = new TaControlPoint()
                            {
                                ControlPointId = 0,
                                ControlPointTaid = "1",
                                Address = 0,
                                Name = "DRARORIO",
                                IsActive = false,
                                AttypeId = 0,
                                IpAddress = "",
                                IpPort = 0
                            },
                        EventDate = new DateTime(2014, 08, 05, 14, 13, 50),
                        IsDeleted = false,
                        TaType = new TaEventType()
                            {
                                EventTypeId = 2,
                                EventCode = 16,
                                EventName = "Wyjście",
                                Predefined = true,
                                PredefinedCode = "WY"
                            }
                    });
            // Empty lists rather than null, so the work period gets empty collections for
            // absences, holidays and type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects calculated work time of exactly 8 h, the WorkHoursNorm of the single defined
        /// day, even though both raw entry-to-exit spans exceed 8 h.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_03_2014_08_05IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Must come before WorkHistory, which reads the results of this run.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // The work history is read from the engine after the calculation, not from WorkPeriod.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan actual = workHistory.GetCalcTimePeriod();
            // 8 h equals the 06:00 to 14:00 StartWork to EndWork window.
            Assert.AreEqual(new TimeSpan(8, 0, 0), actual );
        }

        /// <summary>
        /// Expects total time of 8 h 33 m, which is neither the calculated 8 h nor the sum of both
        /// raw spans (8:32:30 + 8:26:10 = 16:58:40).
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_03_2014_08_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            TimeSpan actual = workHistory.GetTimePeriod();
            // The Aug 4 raw span alone is 8 h 32 m 30 s, 30 s short of this expected value.
            Assert.AreEqual(new TimeSpan(8, 33, 0), actual);
        }

        /// <summary>
        /// Same 8 h as the work-time test, but summed only over attendance code "PR" from the
        /// catalogue.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_03_2014_08_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The code string must match a Code in _attendancetypes; "PR" is id 1.
            TimeSpan actual = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), actual);
        }

        /// <summary>
        /// Expects zero overtime although both exits fall after 14:00 and an overtime interval
        /// starts at 14:00.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_03_2014_08_05IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // A zero sum means none of the 14 minutes after EndWork on Aug 4 is counted as
            // overtime.
            TimeSpan actual = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), actual);
        }

        /// <summary>
        /// Expects no missing entries: each of the two days has one entry ("WE") followed by one
        /// exit ("WY").
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_03_2014_08_05ThereIsNoMissingEntries()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The count is compared with 0, so a single unpaired event in the range would fail
            // this test.
            int actual = workHistory.GetHowManyMissingEntries();
            Assert.AreEqual(0, actual);
        }
     }
}
