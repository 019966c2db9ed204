/*
 * Builds an in-memory employee, calendar, attendance-type table, clock events and holidays
 * covering 1 to 3 January 2013. It wraps them in a TaWorkPeriod, runs the
 * RmDrataraTaCalculationEngine over that period and checks the total time the resulting
 * TaWorkHistory reports under the attendance code "ZP". The private fields are the only state the
 * helpers share, so the order of calls matters. SetupEmployee fills the fields and calls
 * setupAttendanceTypes on the way, SetupTest copies the fields into WorkPeriod, and
 * CalculateWorkResults must run before WorkHistory is read. If SetupTest ran first, WorkPeriod
 * would be built from unassigned fields: null lists, a null employee and DateTime.MinValue bounds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit discovers this class by the attribute and runs each [Test] method on an instance it
    /// constructs, so the constructor below is the only place the engine is created.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2610_46
    {
        /// <summary>
        /// The engine is created once per fixture instance, not in a per-test setup method. If more
        /// tests were added to this class, they would share one engine, and any state it keeps
        /// between CalculateWorkResults calls would carry over from one test to the next.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2610_46()
        {
            // Stored through the ICalculationEngine interface, so the test body only relies on
            // CalculateWorkResults and WorkHistory and another engine could be assigned through
            // the public setter.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Filled by SetupEmployee with the employee, the calendar and its single day definition;
        /// every TaEvent below points back to this same instance through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the requested range, set to midnight on 1 January 2013; SetupTest widens it by
        /// one day before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range, set to 23:59 on 3 January 2013; SetupTest pushes it one day
        /// later as well.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holds one entry, for 1 January 2013, which is also the first day of the requested range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds five events in date order; their EventID values (97, 825, 98, 99, 100) are not in
        /// date order, so nothing here depends on sorting by ID.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left as an empty list rather than null, so the work period carries no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type table built by setupAttendanceTypes; the code "ZP" that the test
        /// queries is defined in it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left as an empty list rather than null, so the work period carries no attendance-type
        /// pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public and settable, so a different ICalculationEngine could be injected before the test
        /// runs; the constructor supplies the default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by every SetupTest call and passed whole to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Copies the field values prepared by SetupEmployee into a fresh TaWorkPeriod. It must run
        /// after SetupEmployee, because it reads the fields at the time of the call.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The lists are passed by reference, not copied, so anything the engine does to them
            // is visible through the fields. The range is widened by one day on each side. With
            // the values from SetupEmployee, 2013-01-01 00:00 becomes 2012-12-31 00:00, and
            // 2013-01-03 23:59 becomes 2013-01-04 23:59.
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
        /// Replaces _attendancetypes with a new list of 34 TaAttendancePeriod entries: IDs 1 to 24,
        /// 32 to 36 and 66 to 70. Calling it again discards the previous list instead of appending
        /// duplicates.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // The Period entries pair each attendance type with a BeginEventId. For IDs 1 to 11
            // the two numbers are equal, so type 1 has BeginEventId 1, type 11 has BeginEventId
            // 11, and so on.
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

            // One of six entries in the table with ToWorkTime set to false, together with IDs 2,
            // 11, 12, 13 and 18; every other entry has it set to true.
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

            // The entry for code "ZP", the code the test asserts on. Its BeginEventId is 11, the
            // same number as the EventTypeId of the 12:00 event on 2 January. It is one of the
            // entries whose ToWorkTime is false.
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

            // IDs 12 to 22 are the only entries with PeriodType Day, and each of them has
            // BeginEventId -1. Every Period entry has a positive BeginEventId.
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
                ToWorkTime = false,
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

            // From here on, AttendanceTypeId and BeginEventId no longer match. Type 23 uses event
            // 12 and type 24 uses event 18.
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

            // IDs 32 to 36 use BeginEventId 13 to 17 in order. Together with types 23 and 24, this
            // covers event IDs 12 to 18 without reuse.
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

            // IDs 66 to 70 use BeginEventId 39 to 43 and carry an empty PredefinedCode, unlike
            // every entry above them.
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
        /// Fills every private field the test needs: the date range, the employee and calendar, the
        /// attendance types, the five events, the holiday, and empty absence and pair lists. It has
        /// to run before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers three calendar days: 1 January, which the holiday list marks, 2
            // January, which has the only calendar day definition, and 3 January, which has clock
            // events but no day definition.
            _fromDateTime = new DateTime(2013, 1, 1, 0, 0, 0);
            // The end is set to 23:59 rather than midnight of the next day, so 3 January is
            // included up to its last whole minute.
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 00);

            // DateTime.MinValue is assigned to both EmploymentDate and DismissDate, and the
            // calendar starts with an empty CalendarDays list that is filled a few lines below.
            _employee = new TaEmployee
                        {
                            EmployeeId = 1,
                            EmployeeTaid = "002",
                            LastName = "Nowak",
                            FirstName = "Adam",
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

            // Only the time-of-day parts of these DateTime values describe the schedule; most
            // share the date 2001-01-01. StartWork 07:00 to EndWork 15:00 is 8 hours, matching
            // WorkHoursNorm. DayDefBegin 04:00 to DayDefEnd 18:00 spans 14 hours. NightTimeBegin
            // 22:00 and NightTimeEnd 06:00 wrap past midnight. Both precision flags are false, so
            // the 30-minute precision values are set but switched off.
            var taCalendarWorkDayDef = new TaCalendarWorkDayDef
                                       {
                                           WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
                                           DayDefinitionId = 2,
                                           Code = "DR7",
                                           Name = "Dzień roboczy 7-15",
                                           ColorCode = 143,
                                           WorkDayType = TaWorkDayType.WorkDay,
                                           WorkingTimeType = TaWorkingTimeType.Fixed,
                                           DayDefBegin = new DateTime(2001, 1, 1, 4, 0, 0),
                                           DayDefEnd = new DateTime(2001, 1, 1, 18, 0, 0),
                                           StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                                           EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                                           TimeForExit = 90,
                                           LaterExitTime = DateTime.MinValue,
                                           EarlierEntryTime = DateTime.MinValue,
                                           OvertimeCalcType = 0,
                                           WorkHoursNorm = new TimeSpan(08, 00, 00),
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
                                           EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                                           SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                           Breaks = new List<TaAttendanceInterval>(),
                                           Overtimes = new List<TaAttendanceInterval>(),
                                           Shifts = new List<TaAttendanceInterval>(),
                                           ListNormativeMinConstraints = new List<TaConstraint>(),
                                           ListNormativeMaxConstraints = new List<TaConstraint>()
                                       };

            // Adds the definition for 2 January as the only entry in the calendar; no day
            // definition is added for 1 or 3 January.
            _employee.Calendar.CalendarDays.Add(taCalendarWorkDayDef);

            // Called here so that all fields are ready before SetupTest runs.
            setupAttendanceTypes();

            // A new list is created on each call, so repeated setup does not duplicate events.
            _events = new List<TaEvent>();
            // First event, at 06:51:30 on 2 January. It has EventTypeId 1 and PredefinedCode "WE"
            // and comes from control point "1", about eight minutes before the 07:00 StartWork.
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
            // The 12:00 event on 2 January has EventTypeId 11, the same number as the BeginEventId
            // of the "ZP" attendance type. From 12:00 to the 15:00 EndWork of that day is exactly
            // the three hours the test expects under "ZP".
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
                EventDate = new DateTime(2013, 1, 2, 12, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 11,
                    EventCode = 25,
                    EventName = "Zwolnienie się pracownika",
                    Predefined = true,
                    PredefinedCode = "ZW"
                }
            });
            // This 15:20:40 event on 2 January is the only one with IsDeleted set to true. Its
            // EventTypeId 2 and code "WY" match the exit event on 3 January.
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
            // The entry event for 3 January, at 06:59:50. That day has no entry in the calendar's
            // CalendarDays.
            _events.Add(new TaEvent
            {
                EventID = 99,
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
                EventDate = new DateTime(2013, 1, 3, 6, 59, 50),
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
            // The exit event for 3 January, at 15:11:00. With the 06:59:50 entry this gives a span
            // of 8 h 11 min 10 s.
            _events.Add(new TaEvent
            {
                EventID = 100,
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
                EventDate = new DateTime(2013, 1, 3, 15, 11, 0),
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

            // Kept as an empty list so the period has no absences and the engine gets a list
            // rather than null.
            _absences = new List<TAAbsence>();

            // The one holiday falls on 1 January 2013, the first day of the requested range and a
            // day without clock events.
            _holidays = new List<TaHoliday>();
            _holidays.Add(new TaHoliday
            {
                HolidayName = "Nowy Rok",
                HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0)
            });

            // Kept as an empty list so the period has no attendance-type pairs and the engine gets
            // a list rather than null.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Runs the whole pipeline: setup, calculation, reading the history, then one assertion on
        /// the "ZP" total over the widened range.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            // This call has to come before SetupTest, because SetupTest copies the fields this
            // method assigns.
            SetupEmployee();
            SetupTest();

            // Computes the results for the whole WorkPeriod. The results are read through the
            // separate WorkHistory call below, so that call is only meaningful after this one.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Takes the history produced by the preceding calculation.
            TaWorkHistory workResults = CalculationEngine.WorkHistory();

            // Sums the time booked under the code "ZP", which belongs to attendance type 11,
            // across the whole period passed to the engine.
            TimeSpan sumAttendanceSumTimePeriodWorkTimeAttendance = workResults.GetAttendanceSumTimePeriod("ZP");

            // Expects exactly 3 hours. That equals the span from the 12:00 event with EventTypeId
            // 11 to the 15:00 EndWork on 2 January. Any other duration, including one that ran on
            // to the deleted 15:20:40 event, fails the assertion.
            Assert.AreEqual(new TimeSpan(03, 00, 00), sumAttendanceSumTimePeriodWorkTimeAttendance);
        }
    }
}
