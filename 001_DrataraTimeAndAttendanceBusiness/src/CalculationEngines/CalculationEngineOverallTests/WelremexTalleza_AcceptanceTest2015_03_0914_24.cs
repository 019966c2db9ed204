/*
 * Builds one fixed scenario for the time-and-attendance calculation engine and checks the
 * early-exit total it produces. SetupEmployee fills the fixture fields with an employee, a
 * calendar that defines only a 22:00 to 06:00 night shift, the attendance type catalogue and eight
 * clock events over three days, three of them flagged deleted. SetupTest then copies those fields
 * into a TaWorkPeriod whose window is one day wider on each side. The test runs
 * CalculateWorkResults on that period, reads the engine's WorkHistory and asserts that
 * GetEarlierExits returns exactly one hour. The fields are shared state, so the setup calls must
 * run in that order.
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
    /// NUnit fixture with a single test. Every input the test passes to the engine is built here
    /// from literals rather than loaded from elsewhere.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_03_0914_24
    {
        /// <summary>
        /// Shared by the calendar day and by every event below, since each event holds this same
        /// reference in AnEmployee. It must therefore be created before the events are built.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the scenario, midnight on the 14th. SetupTest moves it back one day, so the
        /// engine receives midnight on the 13th.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario, 23:59 on the 16th rather than midnight on the 17th. After SetupTest
        /// adds a day, the period ends at 23:59 on the 17th.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays null until SetupEmployee assigns an empty list.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events listed in EventDate order, not EventID order. Deleted events stay in the
        /// list with IsDeleted set.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled by setupAttendanceTypes. The calendar's break entry does not point into this
        /// list; it carries its own TaAttendancePeriod instance.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine under test, typed as the interface and settable, so another
        /// ICalculationEngine can be assigned before the test runs. The test calls
        /// CalculateWorkResults and then WorkHistory on this same object.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Built by SetupTest from the fixture fields and null until SetupTest has run.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the engine once per fixture instance, not once per test. Any further test added
        /// here would share this same engine object unless it assigns a new one.
        /// </summary>
        public WelremexTalleza_AcceptanceTest2015_03_0914_24()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a fresh TaWorkPeriod. It reads the fields without
        /// any check, so SetupEmployee must run first. Called alone, _fromDateTime is still
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;
            // The window is one day wider on each side: midnight on the 14th becomes midnight on
            // the 13th, and 23:59 on the 16th becomes 23:59 on the 17th. The night shift starting
            // on the 15th and its end on the morning of the 16th therefore lie well inside it. The
            // lists are handed over as references; they are not copied.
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
        /// Rebuilds the attendance type catalogue from literals. Each entry is either a Period type
        /// with a positive BeginEventId or a Day type with BeginEventId -1. Holiday and
        /// ToLeaveAllowance are false in every entry, so ToWorkTime is the only flag that varies.
        /// The ids are not contiguous (1 to 24, 32 to 36, 66 to 70), so entries must be found by
        /// AttendanceTypeId, not by list position.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Creates a new list on every call, so calling this twice replaces the catalogue
            // rather than appending 34 duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Entries 1 to 11 each have a BeginEventId equal to their AttendanceTypeId. From entry
            // 23 on, the two numbers differ.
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

            // One of five entries with ToWorkTime false (ids 2, 5, 11, 12 and 18). Every other
            // type is flagged as counting toward work time.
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

            // Same id, codes and flags as the break attached to the shift in SetupEmployee, which
            // builds its own separate instance with these values.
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

            // ToWorkTime is false here, while entry 4, the type used by the shift's break, has it
            // true.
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

            // Entries 6 to 10 form a run with codes N1 to N5 and PredefinedCode OT1 to OT5, all
            // with ToWorkTime true.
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

            // Last Period entry before the run of Day types, and one of the five with ToWorkTime
            // false.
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

            // First of eleven Day entries (ids 12 to 22). Each has PeriodType Day and BeginEventId
            // -1 instead of a positive id.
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

            // Same PeriodType and BeginEventId as entry 12, but ToWorkTime is true. That is the
            // only flag on which the two differ.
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
                    ToWorkTime = true,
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

            // Apart from entry 12, the only Day entry with ToWorkTime false.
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
                    Color = 125,
                    PeriodType = TaAttendancePeriodType.Day,
                    BeginEventId = -1,
                    PredefinedCode = "UWZ",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                });

            // BeginEventId 12 here no longer equals the AttendanceTypeId 23. Entry 24 then jumps
            // to BeginEventId 18, and entries 32 to 36 take 13 to 17.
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

            // Ids jump from 24 to 32; this list has no entries with ids 25 to 31.
            _attendancetypes.Add(new TaAttendancePeriod()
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

            _attendancetypes.Add(new TaAttendancePeriod()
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

            // Entries 66 to 70 use BeginEventId 39 to 43. Unlike every earlier entry, their
            // PredefinedCode is empty.
            _attendancetypes.Add(new TaAttendancePeriod()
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

            _attendancetypes.Add(new TaAttendancePeriod()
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

            _attendancetypes.Add(new TaAttendancePeriod()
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

            _attendancetypes.Add(new TaAttendancePeriod()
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

            // Last entry, bringing the list to 34 types.
            _attendancetypes.Add(new TaAttendancePeriod()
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
        /// Builds every input except the work period: the scenario dates, the employee and
        /// calendar, the single shift definition with its break, the attendance catalogue, the
        /// events, and empty holiday, absence and pair lists. Order inside matters because the
        /// calendar day and the events refer to _employee, which is assigned first.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);            
            _toDateTime = new DateTime(2013, 1, 16, 23, 59, 0);
            // CalendarDays starts empty and receives exactly one day below. Of the three scenario
            // days, only the 15th has a day definition.
            _employee = new TaEmployee()
                            {
                                EmployeeId = 5,
                                EmployeeTaid = "006",
                                LastName = "Nowak",
                                FirstName = "Adam",
                                Calendar = new TaCalendar()
                                               {
                                                   CalendarId = 16,
                                                   CalendarName = "Produkcja II",
                                                   CalendarYear = 2013,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 3,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // Night shift definition for the 15th. DayDefEnd and EndWork fall on the day after
            // DayDefBegin and StartWork, which places them after midnight. That gives a 21:00 to
            // 07:00 window (10 hours) and work from 22:00 to 06:00, matching the 8-hour
            // WorkHoursNorm. DelayAfterTime and EarlierExitBeforeTime equal StartWork and EndWork.
            // An exit at 05:00:40 is therefore 59 min 20 s before the 06:00 end.
            var p = new TaCalendarWorkDayDef
                        {
                            WorkDayDate = new DateTime(2013, 1, 15, 0, 0, 0),
                            DayDefinitionId = 13,
                            Code = "Z3",
                            Name = "Zmiana 22:00 - 06:00",
                            ColorCode = 77,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Fixed,
                            DayDefBegin = new DateTime(2001, 1, 1, 21, 0, 0),
                            DayDefEnd = new DateTime(2001, 1, 2, 7, 0, 0),
                            StartWork = new DateTime(2001, 1, 1, 22, 0, 0),
                            EndWork = new DateTime(2001, 1, 2, 6, 0, 0),
                            TimeForExit = 90,
                            LaterExitTime = DateTime.MinValue,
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
                            EndWorkPrecision = 15,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = new DateTime(2001, 1, 1, 22, 0, 0),
                            EarlierExitBeforeTime = new DateTime(2001, 1, 1, 6, 0, 0),
                            SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>(),
                            Shifts = new List<TaAttendanceInterval>(),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        };
            
            // A single 15-minute break from 01:00 to 01:15, typed as attendance type 4 with
            // ToWorkTime true and Trim false. Its date differs from the shift definition's dates,
            // so only its time of day places it between the 22:00 start and the 06:00 end.
            p.Breaks.Add(new TaAttendanceInterval
                       {
                           AttType = TaIntervalType.TaBreak,
                           BeginInterval = new DateTime(2010, 3, 3, 1, 0, 0),
                           EndInterval = new DateTime(2010, 3, 3, 1, 15, 0),
                           AttendanceType = new TaAttendancePeriod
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
                                                },
                           Trim = false
                       }
                );

            // The calendar holds the same day object, so the break list filled above is the one
            // the calendar carries.
            _employee.Calendar.CalendarDays.Add(p);


            // Builds the catalogue here so that _attendancetypes is filled by the time SetupTest
            // copies it into the work period.
            setupAttendanceTypes();

            // Eight events in EventDate order. The live ones are the 21:58:20 entry on the 14th,
            // the 06:31:20 exit on the 15th, the 22:07 entry on the 15th, the 05:00:40 exit on the
            // 16th and the 21:50:30 entry on the 16th. The other three are flagged deleted.
            // Entries use EventTypeId 1 with WE, and exits use EventTypeId 2 with WY.
            _events = new List<TaEvent>();

            // Deleted exit at 06:21:20 on the 14th. It is the first event in the list, with no
            // entry before it.
            _events.Add(new TaEvent
                            {
                                EventID = 250,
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
                                EventDate = new DateTime(2013, 1, 14, 6, 21, 20),
                                IsDeleted = true,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true,
                                                 PredefinedCode = "WY"
                                             }
                            }
                );

            // Live entry at 21:58:20 on the 14th, a day without a definition. Its exit comes at
            // 06:31:20 the next morning.
            _events.Add(new TaEvent
                            {
                                EventID = 249,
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
                                EventDate = new DateTime(2013, 1, 14, 21, 58, 20),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            }
                );

            // Live exit at 06:31:20 on the 15th, closing the night begun on the 14th. It falls
            // well before the 15th's defined shift starts at 22:00.
            _events.Add(new TaEvent
                            {
                                EventID = 252,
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
                                EventDate = new DateTime(2013, 1, 15, 06, 31, 20),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true,
                                                 PredefinedCode = "WY"
                                             }
                            }
                );

            // Deleted entry at 21:55:20 on the 15th. With it flagged, the only live entry near the
            // 22:00 StartWork is event 825.
            _events.Add(new TaEvent
                            {
                                EventID = 251,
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
                                EventDate = new DateTime(2013, 1, 15, 21, 55, 20),
                                IsDeleted = true,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            }
                );

            // Live entry at 22:07, seven minutes after StartWork. It is typed WE with EventTypeId
            // 1, although its control point is Taid 2, the one the other events use for exits.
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
                                EventDate = new DateTime(2013, 1, 15, 22, 7, 0),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            }
                );

            // Live exit at 05:00:40 on the 16th, 59 min 20 s before the 06:00 EndWork of the shift
            // begun the evening before. It is the only live exit inside that shift.
            _events.Add(new TaEvent
                            {
                                EventID = 254,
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
                                EventDate = new DateTime(2013, 1, 16, 5, 0, 40),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true,
                                                 PredefinedCode = "WY"
                                             }
                            }
                );

            // Deleted exit at 07:00, which equals the DayDefEnd time and lies one hour after
            // EndWork. In the list it follows the 05:00:40 exit with no entry between them.
            _events.Add(new TaEvent
                            {
                                EventID = 826,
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
                                EventDate = new DateTime(2013, 1, 16, 07, 0, 0),
                                IsDeleted = true,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 2,
                                                 EventCode = 16,
                                                 EventName = "Wyjście",
                                                 Predefined = true,
                                                 PredefinedCode = "WY"
                                             }
                            }
                );

            // Live entry at 21:50:30 on the 16th, a day without a definition. No exit follows it
            // in the list.
            _events.Add(new TaEvent
                            {
                                EventID = 253,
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
                                EventDate = new DateTime(2013, 1, 16, 21, 50, 30),
                                IsDeleted = false,
                                TaType = new TaEventType
                                             {
                                                 EventTypeId = 1,
                                                 EventCode = 0,
                                                 EventName = "Wejście",
                                                 Predefined = true,
                                                 PredefinedCode = "WE"
                                             }
                            }
                );

            // Creates the three lists empty rather than leaving them null, so the work period gets
            // list objects but no absences, holidays or attendance type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Within the defined shift, the only live exit is at 05:00:40, 59 min 20 s before the
        /// 06:00 EndWork, yet the expected total is a whole hour.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsEarlierExitsOK()
        {
            
            // Fills the fields that SetupTest reads, so it must come first.
            SetupEmployee();
            SetupTest();

            // Runs the calculation over the whole widened period. Any return value is ignored; the
            // results are read through WorkHistory afterwards.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Reads the history from the same engine object after the calculation. Swapping this
            // call with the one above would change what the test checks.
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();

            // Total early-exit time over the work history, returned as a single TimeSpan.
            TimeSpan earlierExits = workHistory.GetEarlierExits();

            // TimeSpan equality compares ticks, so the result must be exactly 1:00:00. A value of
            // 0:59:20, the plain gap between 05:00:40 and 06:00, would fail.
            Assert.AreEqual(new TimeSpan(1, 0, 0), earlierExits);
        }

    }
}
