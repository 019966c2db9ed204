/*
 * Builds a fixed scenario for one employee over 2 to 4 January 2013, runs it through
 * RmDrataraTaCalculationEngine, and checks three figures from the work history the engine returns.
 * Each test first calls SetupEmployee, which fills the shared fields with the employee, a calendar
 * holding one flexible day, the attendance type catalogue, eight entry and exit events, and empty
 * absence, holiday and pair lists. It then calls SetupTest, which wraps those fields in a
 * TaWorkPeriod widened by a day on each side. The assertions read computed time, total time and
 * computed time for code PR. The two setup calls must run in that order, because SetupTest copies
 * whatever the fields hold when it runs.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// The expected values are fixed numbers for this one scenario. Changing any event time, the
    /// calendar day definition or the attendance catalogue may change what the engine reports, and
    /// the asserted spans would then have to be recomputed by hand.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2014_10_3111_33
    {
        /// <summary>
        /// Scenario inputs are assigned by SetupEmployee and copied into the work period by
        /// SetupTest. Until SetupEmployee runs, the reference fields are null and the two dates are
        /// DateTime.MinValue.
        /// </summary>
        TaEmployee _employee; 
        /// <summary>
        /// If SetupTest ran while this was still DateTime.MinValue, subtracting a day from it would
        /// throw ArgumentOutOfRangeException. This is one concrete reason SetupEmployee must run
        /// first.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        List<TaHoliday> _holidays; 
        /// <summary>
        /// This holds the eight entry and exit events, in time order. Each event refers back to
        /// _employee, so the list is only meaningful after the employee is built.
        /// </summary>
        List<TaEvent> _events;
        List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// This is the catalogue built by setupAttendanceTypes. The third test looks up its result
        /// by one of the Code values defined there.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes; 
        /// <summary>
        /// Like the absence and holiday lists, this is set to an empty list, never left null,
        /// before the period is built.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

	/// <summary>
	/// The property is typed by interface, so any ICalculationEngine could be assigned here before
	/// a test runs. Each test relies on WorkHistory being read from the same object right after
	/// CalculateWorkResults.
	/// </summary>
	public ICalculationEngine CalculationEngine { get; set; }

	/// <summary>
	/// SetupTest rebuilds this in every test, and it is the only argument handed to the engine.
	/// </summary>
	public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// By default NUnit creates one fixture instance for all its tests, so the engine made here
        /// is shared by the three tests. The scenario objects, by contrast, are rebuilt inside each
        /// test.
        /// </summary>
        public CalvaTo_AcceptanceTest2014_10_3111_33()
        {
            // Only this line picks the concrete engine. Every assertion in the class measures this
            // implementation.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

	/// <summary>
	/// This packs the scenario fields into a new TaWorkPeriod. The lists are assigned by reference,
	/// so the period sees the very list objects that SetupEmployee filled.
	/// </summary>
	private void SetupTest()
	{
            if (WorkPeriod != null)
                WorkPeriod = null;

	    // The period extends one day before and one day after the tested range. With 2 January
	    // 00:00:00 and 4 January 23:59:59, it covers 1 January 00:00:00 to 5 January 23:59:59, so
	    // every event lies inside with a full day to spare.
	    WorkPeriod = new TaWorkPeriod {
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
        /// This fills the catalogue with 34 entries. Every Period entry carries a positive
        /// BeginEventId, and every Day entry uses -1. The list is replaced on each call, so
        /// repeated setups never leave duplicate entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the Code whose computed time the third test sums. Its BeginEventId of 1 equals
            // the EventTypeId of the entry events below, and it counts toward work time.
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

            // PP has BeginEventId 2, the same value as the EventTypeId of the exit events. Unlike
            // PR, it has ToWorkTime false.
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

            // N1 to N5 are set up alike: all are Period entries counting toward work time. They
            // differ in id, code, name, colour, BeginEventId (6 to 10) and PredefinedCode (OT1 to
            // OT5).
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

            // NN begins a run of eleven Day entries, ids 12 to 22, all with BeginEventId -1. Among
            // them, only NN, NU and UB have ToWorkTime false.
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

            // DYZ returns to type Period with BeginEventId 12, which continues the sequence used
            // by ids 1 to 11.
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

            // BeginEventId does not follow id order here: id 24 uses 18, while ids 32 to 36 that
            // follow use 13 to 17. The ids themselves jump from 24 to 32 and later from 36 to 66.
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

            // S1 starts the last five entries, S1 to P15. They have an empty PredefinedCode,
            // unlike every earlier entry, and BeginEventId values 39 to 43.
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
	/// This assigns every scenario field from scratch. Each test therefore starts from fresh
	/// objects with identical values, whatever an earlier test or the engine did to the previous
	/// ones.
	/// </summary>
	private void SetupEmployee()
	{
	    // The tested range covers three calendar days. It ends one second before midnight, so the
	    // whole of 4 January falls inside it.
	    _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
	    _toDateTime = new DateTime(2013, 1, 4, 23, 59, 59);

	    // The calendar starts with an empty day list and receives exactly one definition below.
	    // The 2nd and 4th of January have events but no entry in this calendar.
	    _employee = new TaEmployee
	                    {
	                        EmployeeId = 10,
	                        EmployeeTaid = "001",
	                        LastName = "Nowak",
	                        FirstName = "Jan",
	                        Calendar = new TaCalendar
	                                       {
	                                           CalendarId = 13,
	                                           CalendarName = "Nienormowany",
	                                           CalendarYear = 2013,
	                                           CalendarDays = new List<TaCalendarWorkDayDef>()
	                                       },
                                        Groupid = 6,
                                        EmploymentDate = DateTime.MinValue,
                                        DismissDate = DateTime.MinValue
	                    };

          // The only defined day is 3 January: a WorkDay with Flexible working time and an 8-hour
          // WorkHoursNorm, which equals the computed time two tests assert. Its clock fields carry
          // a time of day on the date 1 January 2000. DayDefBegin and DayDefEnd are both 06:00.
          // StartWork to EndWork runs from 00:00 to 00:00 next day, exactly 24 hours. Night time
          // runs from 22:00 to 06:00. Breaks, overtimes, shifts and constraint lists are empty
          // rather than null.
          _employee.Calendar.CalendarDays.Add(new TaCalendarWorkDayDef
                                              {WorkDayDate = new DateTime(2013, 1, 3, 0, 0, 0),
                                                      DayDefinitionId = 16,
                                                      Code = "ND",
                                                      Name = "Nienormowany dzień",
                                                      ColorCode = 64,
                                                      WorkDayType = TaWorkDayType.WorkDay,
                                                      WorkingTimeType =
                                                          TaWorkingTimeType.Flexible,
                                                      DayDefBegin = new DateTime(2000, 1, 1, 6, 0, 0),
                                                      DayDefEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                                                      StartWork = new DateTime(2000, 1, 1, 0, 0, 0),
                                                      EndWork = new DateTime(2000, 1, 2, 0, 0, 0),
                                                      TimeForExit = 90,
                                                      LaterExitTime = DateTime.MinValue,
                                                      EarlierEntryTime = DateTime.MinValue,
                                                      OvertimeCalcType = 0,
                                                      WorkHoursNorm = new TimeSpan(8, 0, 0),
                                                      NightTimeBegin =
                                                          new DateTime(2000, 1, 1, 22, 0, 0),
                                                      NightTimeEnd =
                                                          new DateTime(2000, 1, 1, 6, 0, 0),
                                                      NumberOfShifts = 0,
                                                      BegFirstShiftDate = DateTime.MinValue,
                                                      BegEndWorkHour =
                                                          new DateTime(2000, 1, 1, 5, 0, 0),
                                                      BeginWorkPrecisionEnabled = true,
                                                      EndWorkPrecisionEnabled = true,
                                                      BeginWorkPresision = 30,
                                                      EndWorkPrecision = 30,
                                                      BeginWorkMargin = 5,
                                                      EndWorkMargin = 5,
                                                      DelayAfterTime = DateTime.MinValue,
                                                      EarlierExitBeforeTime = DateTime.MinValue,
                                                      Breaks = new List<TaAttendanceInterval>(),
                                                      Overtimes =
                                                          new List<TaAttendanceInterval>(),
                                                      Shifts = new List<TaAttendanceInterval>(),
                                                      ListNormativeMinConstraints =
                                                          new List<TaConstraint>(),
                                                      ListNormativeMaxConstraints =
                                                          new List<TaConstraint>()});

	    // The catalogue is built here so it exists before SetupTest copies _attendancetypes into
	    // the work period.
	    setupAttendanceTypes();

	    // Events are created after _employee because each stores that object in AnEmployee. Built
	    // any earlier, they would capture null.
	    _events = new List<TaEvent>();
	    // Events alternate in time order between entry (EventTypeId 1, code WE, control point "1")
	    // and exit (EventTypeId 2, code WY, control point "2"). This first pair on 2 January runs
	    // from 06:54:30 to 12:00:40, a span of 5 h 6 min 10 s.
	    _events.Add(new TaEvent
	                     {
	                         EventID = 1,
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
	                         EventDate = new DateTime(2013, 1, 2, 6, 54, 30),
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
         // Each event gets its own TaControlPoint and TaEventType instances even where the values
         // repeat. The events share no sub-object, and two entry events are alike only by their
         // field values.
         _events.Add(new TaEvent
                    {
                        EventID = 2,
                        AnEmployee = _employee,
                        EventController =
                            new TaControlPoint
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
                        EventDate = new DateTime(2013, 1, 2, 12, 0, 40),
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
         // The second pair on 2 January runs from 14:54:30 to 19:00:40, a span of 4 h 6 min 10 s.
         // Together with the morning pair, that day holds 9 h 12 min 20 s between entries and
         // exits.
         _events.Add(new TaEvent
                    {
                        EventID = 3,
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
                        EventDate = new DateTime(2013, 1, 2, 14, 54, 30),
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
         _events.Add(new TaEvent
                    {
                        EventID = 4,
                        AnEmployee = _employee,
                        EventController =
                            new TaControlPoint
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
                        EventDate = new DateTime(2013, 1, 2, 19, 0, 40),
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
         // On 3 January, the only day with a calendar definition, the single pair runs from
         // 11:49:50 to 20:01:00, a span of 8 h 11 min 10 s. The total-time test expects 8 h 12
         // min, so the engine's figure is not this raw span.
         _events.Add(new TaEvent
                    {
                        EventID = 5,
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
                        EventDate = new DateTime(2013, 1, 3, 11, 49, 50),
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
         _events.Add(new TaEvent
                    {
                        EventID = 6,
                        AnEmployee = _employee,
                        EventController =
                            new TaControlPoint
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
                        EventDate = new DateTime(2013, 1, 3, 20, 1, 0),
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
         // On 4 January the pair runs from 09:01:00 to 17:01:10, a span of 8 h 0 min 10 s. All
         // four pairs together come to 25 h 23 min 40 s, far above any asserted value, so no
         // assertion is a plain sum of every pair.
         _events.Add(new TaEvent
                    {
                        EventID = 7,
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
                        EventDate = new DateTime(2013, 1, 4, 9, 1, 0),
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
         _events.Add(new TaEvent
                    {
                        EventID = 8,
                        AnEmployee = _employee,
                        EventController =
                            new TaControlPoint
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
                        EventDate = new DateTime(2013, 1, 4, 17, 1, 10),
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

	    // Absences, holidays and attendance pairs are empty lists rather than null, so the work
	    // period hands the engine collections that contain no items.
	    _absences = new List<TAAbsence>();
	    _holidays = new List<TaHoliday>();
	    _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
	}

	/// <summary>
	/// This test expects the computed time for the whole period to be 8 hours, the same as the
	/// WorkHoursNorm of the single defined day.
	/// </summary>
	[Test]
	public void CalvaTo2013_01_02_2013_01_04IsWorkTimeOK()
	{
	    // SetupEmployee must come before SetupTest. Reversed, the period would be built from null
	    // lists and a MinValue date, and the subtraction in SetupTest would throw.
	    SetupEmployee();
	    SetupTest();

	    // The assertion depends on WorkHistory being called after CalculateWorkResults on this
	    // same engine object.
	    CalculationEngine.CalculateWorkResults(WorkPeriod);
	    TaWorkHistory wh = CalculationEngine.WorkHistory();
	    TimeSpan calcTime = wh.GetCalcTimePeriod();

             Assert.AreEqual(new TimeSpan(8, 0, 0), calcTime);
	}
        /// <summary>
        /// This test expects GetTimePeriod to report 8 h 12 min. That is 12 minutes more than the
        /// computed 8 hours of the first test, and 50 seconds more than the raw 11:49:50 to
        /// 20:01:00 span on 3 January.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_02_2013_01_04IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            TimeSpan totalTime = wh.GetTimePeriod();

            // The expected value has whole minutes only, while every raw pair in the scenario
            // includes seconds.
            Assert.AreEqual(new TimeSpan(8, 12, 0), totalTime);
        }
        /// <summary>
        /// This test filters the computed time by attendance Code PR. It expects the same 8 hours
        /// that the first test reads without a filter.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_02_2013_01_04IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory wh = CalculationEngine.WorkHistory();
            // The string matches the Code field of the first catalogue entry, whose PredefinedCode
            // is WRK. No entry in the catalogue has PredefinedCode "PR".
            TimeSpan calcWorkTime = wh.GetAttendanceSumCalcTimePeriod("PR");

            // If PR's share of computed time ever differed from the unfiltered 8 hours, this test
            // and the first one would diverge, which points to how time is split between
            // attendance types.
            Assert.AreEqual(new TimeSpan(8, 0, 0), calcWorkTime);
        }
    }
}
