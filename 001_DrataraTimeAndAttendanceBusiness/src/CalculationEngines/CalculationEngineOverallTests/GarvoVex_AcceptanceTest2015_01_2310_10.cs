/*
 * Checks the totals that RmDrataraTaCalculationEngine reports for one employee's clock events from
 * 12 to 14 January 2015: work, total, night, overtime, delay and related sums. SetupEmployee fills
 * the fields with the date range, an employee whose calendar holds one fixed 8:00–16:00 day
 * definition for the 13th, the attendance type table and six entry/exit events. SetupTest then
 * wraps those fields into a TaWorkPeriod that is widened by a day on each side. Each test runs
 * both setups in that order, calls CalculateWorkResults on the period, takes WorkHistory from the
 * engine and compares one TimeSpan against a fixed expected value.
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
    /// NUnit creates one instance of a fixture by default, so the engine built in the constructor
    /// is shared by all nine tests. Every test rebuilds the employee, events, lists and work period
    /// itself through the two setup methods.
    /// </summary>
    [TestFixture]
    public class GarvoVex_AcceptanceTest2015_01_2310_10
    {
        /// <summary>
        /// The employee under test, set by SetupEmployee. The work period and every event's
        /// AnEmployee refer to it.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Lower bound of the tested range, 2015-01-12 00:00. SetupTest moves it one day earlier
        /// when it builds the period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// Upper bound of the tested range, 2015-01-14 23:59:59. SetupTest moves it one day later
        /// when it builds the period.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Left empty in this scenario. With the 13th being a Tuesday, this fits the zero expected
        /// by the Sunday-and-holiday test.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// The six clock events, added in EventDate order. Their EventID values are not in that
        /// order: the 23:30 exit carries 18.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// No absences are defined, so the period holds an empty list rather than null.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table. The tests sum by the codes PR and N1 from it, so those codes must
        /// stay as they are.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// No attendance type pairs are defined, so the period holds an empty list rather than
        /// null.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        private ICalculationEngine _calculationEngine;
        private TaWorkPeriod _workPeriod;
        /// <summary>
        /// A settable property, so the engine the tests run against can be replaced by assigning it
        /// after construction. The constructor supplies the default.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }
        /// <summary>
        /// The period passed to CalculateWorkResults. SetupTest assigns a new instance on every
        /// call, so no test reuses another test's period object.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Runs once per fixture instance. The engine it creates is reused by every test, and each
        /// test calls CalculateWorkResults before reading WorkHistory.
        /// </summary>
        public GarvoVex_AcceptanceTest2015_01_2310_10()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the period from the fields SetupEmployee fills, so it must run after that method.
        /// In a fresh fixture it would otherwise pick up null lists, a null employee and DateTime
        /// defaults. The range is widened by a day on each side: 2015-01-12 00:00 becomes
        /// 2015-01-11 00:00, and 2015-01-14 23:59:59 becomes 2015-01-15 23:59:59.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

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
        /// Assigns a new list of 29 attendance types on each call, with ids 1 to 24 and then 32 to
        /// 36. Period types carry their own BeginEventId. The day types, ids 12 to 22, all use -1.
        /// ToWorkTime is true for types such as PR, WS, SN and N1–N5, and false for PP, PO, ZP, NN,
        /// NU and UB.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR has BeginEventId 1, the same number as the EventTypeId of the entry events below.
            // Its code is the one the PR-sum test queries, expecting 8:00.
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

            // PP has BeginEventId 2, the same number as the EventTypeId of the exit events below.
            // ToWorkTime is false here, unlike PR.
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
            // PO is a Period type with ToWorkTime false, while SN just above has it true.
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
            // N1 is the code the N1 test sums, expecting 3:20. The overtime interval in the day
            // definition repeats this same type, with id 6 and code N1.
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
            // From here through id 22 the types are whole-day types (PeriodType Day) with
            // BeginEventId -1, so no event id is tied to them.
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
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // DYZ returns to Period types with BeginEventId 12. WSZ, which follows it, uses 18.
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
            // Ids jump from 24 to 32 here. US1 to US5 take BeginEventId 13 to 17 in order.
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
        /// Resets every scenario input: the date range, the employee with its calendar, the
        /// attendance types and the events, plus empty absences, holidays and type pairs. Each call
        /// makes new lists, so the inputs a test passes to the engine do not depend on tests that
        /// ran before it.
        /// </summary>
        private void SetupEmployee()
        {
        // employee

            _fromDateTime = new DateTime(2015, 1, 12, 0, 0, 0);
            // Ends one second before midnight, so the range covers the whole of the 14th.
            _toDateTime = new DateTime(2015, 1, 14, 23, 59, 59);

            // The calendar starts with no days; the only definition, for the 13th, is added
            // further down. EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "1234567891011",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar
                {
                    CalendarId = 1,
                    CalendarName = "test godziny nocne",
                    CalendarYear = 2015,
                    CalendarDays = new List<TaCalendarWorkDayDef>
                    {
                    },
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,
            };

            // day definition DR8 for 2015-01-13
                TaCalendarWorkDayDef tmpDef = new TaCalendarWorkDayDef
                {
                    WorkDayDate = new DateTime(2015, 1, 13, 0, 0, 0),
                    DayDefinitionId = 3,
                    Code = "DR8",
                    Name = "roboczy 8-16(nadg zm)",
                    ColorCode = 158,
                    WorkDayType = TaWorkDayType.AdditionalWorkDay,
                    WorkingTimeType = TaWorkingTimeType.Fixed,
                    DayDefBegin = new DateTime(2001, 1, 1, 7, 0, 0),
                    DayDefEnd = new DateTime(2001, 1, 2, 0, 0, 0),
                    StartWork = new DateTime(2001, 1, 1, 8, 0, 0),
                    EndWork = new DateTime(2001, 1, 1, 16, 0, 0),
                    TimeForExit = 90,
                    LaterExitTime = new DateTime(2001,1,1,23,59,0),
                    EarlierEntryTime = DateTime.MinValue,
                    OvertimeCalcType = 1,
                    WorkHoursNorm = new TimeSpan(8, 0, 0),
                    NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                    NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                    NumberOfShifts = 0,
                    BegFirstShiftDate = DateTime.MinValue,
                    BegEndWorkHour = new DateTime(2001,1,1,0,0,0),
                    BeginWorkPrecisionEnabled = false,
                    EndWorkPrecisionEnabled = false,
                    BeginWorkPresision = 30,
                    EndWorkPrecision = 30,
                    BeginWorkMargin = 5,
                    EndWorkMargin = 3,
                    DelayAfterTime = new DateTime(2001, 1, 1, 8, 0, 0),
                    EarlierExitBeforeTime = DateTime.MinValue,
                    SunAndHolidayCountBegin = new DateTime(2008, 10, 30, 0, 0, 0),

                    Breaks = new List<TaAttendanceInterval>(),
                    Overtimes = new List<TaAttendanceInterval>
                            {
                                new TaAttendanceInterval
                                {
                                    // This overtime interval begins and ends at the same instant,
                                    // 2015-01-22 08:00, which lies outside the tested range. Its
                                    // AttendanceType is N1 with Trim false.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2015,1,22,8,0,0),
                                    EndInterval = new DateTime(2015, 1, 22, 8, 0, 0),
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
                                }
                            },
                    Shifts = new List<TaAttendanceInterval>(),
                    ListNormativeMinConstraints = new List<TaConstraint>(),
                    ListNormativeMaxConstraints = new List<TaConstraint>(),
                };

            // Only the 13th gets a day definition: DR8, with fixed working time 8:00–16:00, an
            // 8-hour norm and DelayAfterTime 8:00. Its time-of-day values sit on the date
            // 2001-01-01, and DayDefEnd falls one day later at midnight. NightTimeBegin 22:00 is
            // later than NightTimeEnd 6:00, so the night window crosses midnight. The 12th and
            // 14th have no entry.
            _employee.Calendar.CalendarDays.Add(tmpDef);


            // Fills _attendancetypes, which only has to exist before SetupTest reads it into the
            // work period.
            setupAttendanceTypes();

        // employee events

            _events = new List<TaEvent>();

            // Each event gets its own TaControlPoint and TaEventType instances. Entries use
            // EventTypeId 1, code WE, EventCode 0 and control point 1. Exits use EventTypeId 2,
            // code WY, EventCode 16 and control point 2. The 12th has a single pair, 7:55 to
            // 23:00.
            _events.Add(new TaEvent {EventID=15, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,12,7,55,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }});
            _events.Add(new TaEvent {EventID=16, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,12,23,0,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }});
            // The 13th has two pairs: 12:00 to 22:10 (10:10) and 22:20 to 23:30 (1:10), with a
            // ten-minute gap between them. Together they make the 11:20 expected by the work and
            // total time tests. The 15:05 span on the 12th is not part of that figure.
            _events.Add(new TaEvent {EventID=17, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,13,12,0,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }});
            _events.Add(new TaEvent {EventID=19, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,13,22,10,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }});
            _events.Add(new TaEvent {EventID=20, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "1", Address = 0, Name = "Wejście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,13,22,20,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }});
            // EventID 18 comes last even though its number is lower than 19 and 20; the list
            // follows EventDate, not id.
            _events.Add(new TaEvent {EventID=18, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId =0, ControlPointTaid = "2", Address = 0, Name = "Wyjście", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015,1,13,23,30,0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }});


        // employee absences
            _absences = new List<TAAbsence>();

        // employee holidays
            _holidays = new List<TaHoliday>();

        // employee attendance types pairs
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsWorkTimeOK()
        {
            // Order matters here: SetupEmployee fills the fields that SetupTest then reads.
            SetupEmployee();
            SetupTest();
            // Calculation must run before WorkHistory is read, so that the history reflects this
            // test's period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetCalcTimePeriod();

            // 10:10 + 1:10 from the two pairs on the 13th gives 11:20.
            Assert.AreEqual(new TimeSpan(11, 20, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetTimePeriod();

            // Expects the same 11:20 as the calculated work time, this time read through
            // GetTimePeriod.
            Assert.AreEqual(new TimeSpan(11, 20, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetAttendanceSumCalcTimePeriod("PR");

            // 8:00 equals the WorkHoursNorm of DR8, and also the span StartWork 8:00 to EndWork
            // 16:00. The remaining 3:20 of the 11:20 is expected as overtime in the tests below.
            Assert.AreEqual(new TimeSpan(8, 0, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsNightTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetNightTime();

            // The 22:00–6:00 night window takes 22:00–22:10 (0:10) from the first pair and
            // 22:20–23:30 (1:10) from the second, which gives 1:20.
            Assert.AreEqual(new TimeSpan(1, 20, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetOvertimesSum();

            // 11:20 present minus the 8:00 norm gives 3:20.
            Assert.AreEqual(new TimeSpan(3, 20, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetAttendanceSumCalcTimePeriod("N1");

            // All 3:20 of overtime is expected under N1, so this sum equals GetOvertimesSum.
            Assert.AreEqual(new TimeSpan(3, 20, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsSunAndholidayOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetSunAndHolidays();

            // Holidays are empty and the 13th is a Tuesday, so zero is expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsDelaysOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetDelays();

            // The first entry on the 13th is at 12:00, against StartWork and DelayAfterTime of
            // 8:00, which gives 4:00.
            Assert.AreEqual(new TimeSpan(4, 0, 0), resultActual);
        }
        [Test]
        public void GarvoVex2015_01_12_2015_01_14IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory actual = CalculationEngine.WorkHistory();
            TimeSpan resultActual = actual.GetEarlierExits();

            // The last exit on the 13th, 23:30, is after EndWork 16:00, so no earlier exit is
            // expected.
            Assert.AreEqual(new TimeSpan(0, 0, 0), resultActual);
        }

    }
}
