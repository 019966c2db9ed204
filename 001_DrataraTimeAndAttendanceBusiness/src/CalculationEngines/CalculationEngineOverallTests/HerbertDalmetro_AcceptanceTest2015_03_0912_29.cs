/*
 * Acceptance test that gives a calculation engine three days of clock data for one employee and
 * checks the total of earlier exits it reports. SetupEmployee fills the fixture fields: the date
 * range, the employee and calendar, 34 attendance types, six entry and exit events (three flagged
 * deleted), one holiday, and empty absence and pair lists. SetupTest copies those fields into a
 * TaWorkPeriod whose range is widened by a day on each side. The test calls SetupEmployee, then
 * SetupTest, then CalculateWorkResults, then WorkHistory, because each step reads what the
 * previous one left in the fixture or the engine.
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
    /// NUnit fixture that keeps its input data in private fields. The test below rebuilds those
    /// fields through SetupEmployee and SetupTest before it calculates, so nothing in them means
    /// anything until those two methods have run.
    /// </summary>
    [TestFixture ]
    public class HerbertDalmetro_AcceptanceTest2015_03_0912_29 
    {
        #region Variable declaration

        /// <summary>
        /// Employee under test, built in SetupEmployee. Its calendar holds the only day definition,
        /// and each event refers back to this same instance through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, midnight on 1 January 2013. SetupTest moves it back one day.
        /// Until SetupEmployee sets it, it holds the default DateTime.MinValue, and AddDays(-1) on
        /// that value throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, 3 January 2013 at 23:59. SetupTest adds one day to it, giving 4
        /// January at 23:59 as the end of the work period.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Public holidays handed to the engine. SetupEmployee puts only 1 January 2013 in it,
        /// which is also the first day of the tested range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in the order they happened, including entries flagged IsDeleted. The list
        /// is passed whole as the work period's EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absence records. SetupEmployee sets this to an empty list rather than leaving it null,
        /// so the work period always gets a list object.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type definitions filled by setupAttendanceTypes and passed to the work period
        /// as AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs. SetupEmployee leaves this as an empty list, so the scenario
        /// defines no pairs.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. The constructor creates it, and the test reaches it through the
        /// CalculationEngine property.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Input built by SetupTest and passed to CalculateWorkResults.
        /// </summary>
        private TaWorkPeriod _workPeriod;
        #endregion

        #region Calculation Engine Setup Methods


        /// <summary>
        /// Lets another ICalculationEngine implementation be set in place of the one made in the
        /// constructor. The test calls only CalculateWorkResults and WorkHistory on whatever object
        /// is stored here.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Holds the input last built by SetupTest. Reading it before SetupTest runs gives null.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Creates a concrete RmDrataraTaCalculationEngine for this fixture instance. The test then
        /// calls CalculateWorkResults and WorkHistory on that same object, so the history it
        /// asserts on comes from the engine that did the calculation.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_03_0912_29()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Prepares the WorkPeriod object based on variables from method
        /// 'SetupEmployee'
        /// </summary>
        private void SetupTest()
        {
            // Drops any work period left by an earlier call, so each run works on a newly built
            // object rather than one changed by a previous calculation.
            if (WorkPeriod != null) WorkPeriod = null;

            // The range is widened by one day each way: 1 January 00:00 becomes 31 December 2012
            // 00:00, and 3 January 23:59 becomes 4 January 23:59. The list fields are assigned as
            // they stand, so SetupEmployee must run first; otherwise Employee and all five lists
            // are null.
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
        #endregion
        #region Data Setup Methods


        /// <summary>
        /// Builds the 34 attendance types the engine can choose from. Ids 1 to 11, 23, 24, 32 to 36
        /// and 66 to 70 are Period types, each with a positive BeginEventId. Ids 12 to 22 are Day
        /// types with BeginEventId -1. The ids jump from 24 to 32 and from 36 to 66, so a lookup
        /// must go by AttendanceTypeId, not by list position. Every entry has Holiday and
        /// ToLeaveAllowance false. ToWorkTime is false only for ids 2, 5, 11, 12 and 18.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is made on each call, so calling the method twice replaces the entries
            // instead of duplicating them.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Id 1, a Period type with ToWorkTime true. Its BeginEventId 1 is the same number as
            // the EventTypeId of the entry events built in SetupEmployee.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 2 has BeginEventId 2, the same number as the EventTypeId of the exit events in
            // SetupEmployee. Unlike id 1, it has ToWorkTime false.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 3 keeps ToWorkTime true, so it counts toward work time like id 1, not like id 2.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 5 is one of the three Period types with ToWorkTime false; ids 2 and 11 are the
            // other two.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Ids 6 to 10 form a run of Period types with ToWorkTime true. Each one's BeginEventId
            // equals its AttendanceTypeId.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 11 is the last entry whose BeginEventId equals its AttendanceTypeId. Its
            // ToWorkTime is false.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // First Day type. From here through id 22, each entry uses PeriodType Day and
            // BeginEventId -1 instead of a positive event id. Of these Day types, only ids 12 and
            // 18 have ToWorkTime false.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 18 is the second of the two Day types with ToWorkTime false; the other is id 12.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 23 goes back to Period types. Its BeginEventId 12 continues the sequence 1 to 11
            // used by ids 1 to 11.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Id 24 takes BeginEventId 18, while ids 32 to 36 below take 13 to 17. So BeginEventId
            // does not follow AttendanceTypeId order, and code must not derive one from the other.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Ids 32 to 36 each have a PredefinedCode equal to their Code and run BeginEventId 13
            // to 17 in step with their ids.
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            _attendancetypes
                .Add(new TaAttendancePeriod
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
            // Ids 66 to 70 use BeginEventId 39 to 43 and have an empty PredefinedCode. No earlier
            // entry has an empty PredefinedCode.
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
        /// Fills every field SetupTest reads: the three-day range, the employee and calendar, the
        /// attendance types (through setupAttendanceTypes), the events, the holiday and the two
        /// empty lists. The only day definition is for 2 January. 1 January is a listed holiday,
        /// and 3 January has clock events but no day definition of its own. Because every list is
        /// created anew here, repeated calls replace earlier data rather than adding to it.
        /// </summary>
        private void SetupEmployee()
        {
            // The tested range starts at midnight on 1 January, the day that is also listed as a
            // holiday.
            _fromDateTime = new DateTime(2013, 1, 1);
            // The range ends at 23:59 on 3 January rather than at midnight on 4 January, so it
            // covers three calendar days, 1 to 3 January.
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 0);
            // The employee's calendar starts with an empty CalendarDays list, which is filled
            // after the day definition below is built. EmploymentDate and DismissDate stay at
            // DateTime.MinValue.
            _employee = new TaEmployee
                             {
                                 EmployeeId = 1,
                                 EmployeeTaid = "002",
                                 LastName = "Testowy",
                                 FirstName = "Adam",
                                 Calendar =
                                     new TaCalendar
                                         {
                                             CalendarId = 15,
                                             CalendarName = "Tygodniowy 7:00 - 15:00",
                                             CalendarYear = 2013,
                                             CalendarDays =
                                                 new List<TaCalendarWorkDayDef>()
                                         },
                                 Groupid = 1,
                                 EmploymentDate = DateTime.MinValue,
                                 DismissDate = DateTime.MinValue
                             };

            // The single fixed-time day definition, for 2 January 2013. Work runs from 07:00 to
            // 15:00 inside a day window of 05:00 to 17:00, with a norm of 8 hours. Each
            // time-of-day field is stored on 1 January 2001 (SunAndHolidayCountBegin on 20
            // November 2006), so comparing these fields with one another comes down to their times
            // of day. NightTimeEnd, 06:00, is earlier than NightTimeBegin, 22:00, on the same
            // date. Both precision flags are false, the margins are 5 and 3, and
            // EarlierExitBeforeTime equals EndWork.
            var wd2014Week7To15 = new TaCalendarWorkDayDef
                                      {
                                          WorkDayDate = new DateTime(2013, 1, 2),
                                          DayDefinitionId = 2,
                                          Code = "DR7",
                                          Name = "Dzień roboczy 7-15",
                                          ColorCode = 143,
                                          WorkDayType = TaWorkDayType.WorkDay,
                                          WorkingTimeType = TaWorkingTimeType.Fixed,
                                          DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                                          DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                                          StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                                          EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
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
                                          EndWorkPrecision = 30,
                                          BeginWorkMargin = 5,
                                          EndWorkMargin = 3,
                                          DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                                          EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                                          SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                                          Breaks = new List<TaAttendanceInterval>(),
                                          Overtimes = new List<TaAttendanceInterval>(),
                                          Shifts = new List<TaAttendanceInterval>(),
                                          ListNormativeMinConstraints = new List<TaConstraint>(),
                                          ListNormativeMaxConstraints = new List<TaConstraint>()
                                      };

            // Adds the day definition to the employee's calendar. It is the only entry, so 1 and 3
            // January have no day definition here.
            _employee.Calendar.CalendarDays.Add(wd2014Week7To15);
            // Attendance types are built here, so one call to SetupEmployee fills every input that
            // SetupTest needs.
            setupAttendanceTypes();

            // Six events are added in time order, and three of them are flagged IsDeleted. Their
            // EventIDs (97, 826, 98, 828, 99, 100) are not ascending, so the list order follows
            // EventDate, not EventID.
            _events = new List<TaEvent>();
            // 2 January at 06:51:30, an entry at control point 1, not deleted. It comes 8 minutes
            // 30 seconds before the 07:00 StartWork of that day.
            _events
                .Add(new TaEvent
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
                             TaType =
                                 new TaEventType
                                     {
                                         EventTypeId = 1,
                                         EventCode = 0,
                                         EventName = "Wejście",
                                         Predefined = true,
                                         PredefinedCode = "WE"
                                     }
                         });
            // 2 January at 14:00:30, an exit-type event recorded at control point 1, not deleted.
            // Against the 15:00 EndWork of that day it leaves 59 minutes 30 seconds.
            _events.Add(new TaEvent
                            {
                                EventID = 826,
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
                                EventDate = new DateTime(2013, 1, 2, 14, 00, 30),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true,
                                            PredefinedCode = "WY"
                                        }
                            });
            // 2 January at 15:20:40, an exit at control point 2, 20 minutes 40 seconds after
            // EndWork. It is flagged deleted, so 14:00:30 is the only exit on 2 January that is
            // not marked deleted.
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
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true,
                                            PredefinedCode = "WY"
                                        }
                            });
            // 3 January at 06:51:00, an entry, not deleted. It is the only event on 3 January
            // without the deleted flag, and that date has no day definition in the calendar.
            _events.Add(new TaEvent
                            {
                                EventID = 828,
                                AnEmployee = _employee,
                                EventController =
                                    new TaControlPoint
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
                                EventDate = new DateTime(2013, 1, 3, 6, 51, 00),
                                IsDeleted = false,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 1,
                                            EventCode = 0,
                                            EventName = "Wejście",
                                            Predefined = true,
                                            PredefinedCode = "WE"
                                        }
                            });
            // 3 January at 06:59:50, a second entry on the same day, 8 minutes 50 seconds after
            // the first one and flagged deleted.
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
                                IsDeleted = true,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 1,
                                            EventCode = 0,
                                            EventName = "Wejście",
                                            Predefined = true,
                                            PredefinedCode = "WE"
                                        }
                            });
            // 3 January at 15:11:00, an exit flagged deleted. This leaves the 06:51 entry of that
            // day with no exit that is not marked deleted.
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
                                EventDate = new DateTime(2013, 1, 3, 15, 11, 00),
                                IsDeleted = true,
                                TaType =
                                    new TaEventType
                                        {
                                            EventTypeId = 2,
                                            EventCode = 16,
                                            EventName = "Wyjście",
                                            Predefined = true,
                                            PredefinedCode = "WY"
                                        }
                            });

            // No absences: the list is empty, not null.
            _absences = new List<TAAbsence>();


            // 1 January 2013 is the only holiday and falls on the first day of the tested range.
            // Its date matches _fromDateTime.
            _holidays = new List<TaHoliday>();
            _holidays.Add(new TaHoliday {HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 1, 1)});

            // Empty pair list, not null, so the work period gets a list with no pairs.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        
        
        }
        #endregion

        #region Tests
        /// <summary>
        /// Tests that the earlier exits in the period sum up to one hour
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsEarlierExitsOK()
        {
            // Fills the fixture fields. This must happen first, because SetupTest copies them into
            // the work period as they stand.
            SetupEmployee();
            // Builds the padded work period, running from 31 December 2012 00:00 to 4 January 2013
            // 23:59.
            SetupTest();
            // Runs the calculation. The test reads the results afterwards through WorkHistory
            // instead of taking a return value.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // WorkHistory is read from the same engine object after CalculateWorkResults.
            var hist = CalculationEngine.WorkHistory();
            // Total of earlier exits taken from the history, as a TimeSpan.
            TimeSpan result = hist.GetEarlierExits();
            // Expects exactly 1:00:00. The only exit not flagged deleted, 14:00:30 on 2 January,
            // lies 59 minutes 30 seconds before the 15:00 EndWork, so subtracting the two times
            // directly would give 0:59:30 rather than the value asserted here.
            Assert.AreEqual(new TimeSpan(1, 0, 0), result);
        }

        #endregion
    }
}
