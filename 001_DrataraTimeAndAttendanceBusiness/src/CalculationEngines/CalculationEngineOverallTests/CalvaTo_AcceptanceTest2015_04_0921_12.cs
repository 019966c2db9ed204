/*
 * An NUnit acceptance test that feeds one employee's clock events over three days into
 * RmDrataraTaCalculationEngine and checks the calculated times. SetupEmployee builds all the
 * input: the test dates, an employee whose calendar holds a single flexible day definition, the
 * attendance-type list (through setupAttendanceTypes), the events, and empty absence, holiday and
 * type-pair lists. SetupTest then wraps these fields in a new TaWorkPeriod whose range is one day
 * wider on each side, so it must run after SetupEmployee. Each test rebuilds the data, runs
 * CalculateWorkResults on the period, reads the outcome through WorkHistory() and expects 9 hours:
 * once for the total calculated time and once for the attendance type coded "PR".
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// The fixture's methods share state through private fields. Each test first calls
    /// SetupEmployee to fill them and then SetupTest to bundle them into WorkPeriod, so the order
    /// of those two calls matters.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2015_04_0921_12
    {
        /// <summary>
        /// The single employee behind all the test data; every TaEvent in _events points back to
        /// this instance through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
				/// <summary>
				/// Start of the days under test, 2013-01-02 00:00. SetupTest moves it one day
				/// earlier when it builds the work period.
				/// </summary>
				private DateTime _fromDateTime;
        /// <summary>
        /// End of the days under test, 2013-01-04 23:59. SetupTest moves it one day later, so the
        /// work period ends at 2013-01-05 23:59.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list given to the work period. SetupEmployee creates it empty, so no day in the
        /// range is passed in as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in ascending EventDate order, mixing live events with ones flagged
        /// IsDeleted. Their EventID values do not follow that order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Written with the full namespace because TAAbsence is in
        /// Dratara.TimeAndAttendance.BusinessObjects, not in the BusinessLogic.BusinessObjects
        /// namespace imported above. SetupEmployee leaves the list empty.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes. The "PR" code that the second
        /// test asks about is defined in this list.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance-type pairs for the work period; SetupEmployee creates this list empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Backing field for CalculationEngine. The constructor sets it once and both tests reuse
        /// it.
        /// </summary>
        private ICalculationEngine _CalculationEngine;
        /// <summary>
        /// Typed as ICalculationEngine, so the tests reach the engine only through
        /// CalculateWorkResults and WorkHistory on the interface. The public setter lets another
        /// implementation be assigned before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _CalculationEngine; }
            set { _CalculationEngine = value; }
        }
        /// <summary>
        /// Backing field for WorkPeriod. Each call to SetupTest replaces it with a new
        /// TaWorkPeriod.
        /// </summary>
        private TaWorkPeriod _WorkPeriod;
        /// <summary>
        /// The period passed to CalculateWorkResults. It is null until SetupTest has run, so the
        /// tests read it only after calling SetupTest.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return _WorkPeriod; }
            set { _WorkPeriod = value; }
        }
        /// <summary>
        /// NUnit makes one instance of the fixture and runs every test on it. So one
        /// RmDrataraTaCalculationEngine serves both tests here.
        /// </summary>
        public CalvaTo_AcceptanceTest2015_04_0921_12()
        {

            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Builds WorkPeriod from the fields that SetupEmployee fills, so SetupEmployee must run
        /// first. If it has not run, _fromDateTime is still DateTime.MinValue, and AddDays(-1)
        /// below throws ArgumentOutOfRangeException before the period is built.
        /// </summary>
        private void SetupTest()
        {
            // Clears any period left by an earlier call before the new object is assigned just
            // below.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The range is one day wider on each side than the days under test. 2013-01-02 00:00
            // minus one day gives 2013-01-01 00:00, and 2013-01-04 23:59 plus one day gives
            // 2013-01-05 23:59. The list properties receive the field values that SetupEmployee
            // built.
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
        #region Setup Data

        /// <summary>
        /// Assigns a new list on each call, so running setup again never doubles the entries.
        /// Period types carry a BeginEventId that can match an EventTypeId in _events. Day types
        /// all use BeginEventId -1, which no event in _events carries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // 34 entries follow, with AttendanceTypeId values 1 to 24, 32 to 36 and 66 to 70. With
            // the events built in SetupEmployee, only types 1, 2 and 24 have a BeginEventId equal
            // to an EventTypeId found in _events (1, 2 and 18).
            _attendancetypes = new List<TaAttendancePeriod>();

            #region Ciągłość wymiany testów !!!
            // Type 1, code "PR", has BeginEventId 1, the EventTypeId of every "WE" entry event in
            // _events. CalvaTo2013_01_02_2013_01_04IsWorkTimeAttendanceOK sums time for this code.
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
            // Type 2 has BeginEventId 2, the EventTypeId of every "WY" exit event in _events.
            // Unlike "PR", it has ToWorkTime false.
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
            // BeginEventId 3 appears in no event in _events; the same holds for every type from
            // here to type 23.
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
                ToLeaveAllowance = false,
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
            // Lunch-break type with ToWorkTime false, one of five entries with that flag; the
            // others are PP, ZP, NN and UB.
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
                ToLeaveAllowance = false,
            });
            // The overtime types N1 to N5 use ids 6 to 10 with matching BeginEventIds 6 to 10, and
            // all count toward work time.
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
            // ZP is the last of the Period types whose BeginEventId equals its AttendanceTypeId.
            // It has ToWorkTime false.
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
            // Types 12 to 22 are Day types with BeginEventId -1. Of these, only NN here and UB (id
            // 18) have ToWorkTime false.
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

            // Type 23 switches back to a Period type, with BeginEventId 12, after the block of Day
            // types.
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
            // Type 24, "WSZ", has BeginEventId 18, the EventTypeId of the WSZ event at 12:00 on
            // 2013-01-02. That event, together with the "WE" and "WY" events, is the only one
            // whose event type links to an entry in this list.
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

            // The user types US1 to US5 (ids 32 to 36) use BeginEventIds 13 to 17, none of which
            // appears in _events.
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

            // Ids 66 to 70 use BeginEventIds 39 to 43, and none of those appears in _events
            // either.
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
            #endregion

        }

        /// <summary>
        /// Fills every field that SetupTest reads: the test dates, the employee with a one-day
        /// calendar, the attendance types, the events, and the empty absence, holiday and pair
        /// lists. Each call creates new objects, so a test that calls it starts from data no
        /// earlier test has held.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            // Setting 23:59 rather than midnight of the next day keeps the end inside 2013-01-04.
            _toDateTime = new DateTime(2013, 1, 4, 23, 59, 0);
            // The calendar starts with an empty CalendarDays list, and its CalendarYear 2013
            // matches the dates under test. The single day definition is added after it is built
            // below.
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

            // Day definition for 2013-01-03 only, the middle day; 2013-01-02 and 2013-01-04 have
            // no entry in CalendarDays. Its time fields sit on 2001-01-01 and 2001-01-02 rather
            // than on WorkDayDate. StartWork 00:00 to EndWork next-day 00:00 spans 24 hours, and
            // DayDefBegin 04:00 to DayDefEnd spans 20 hours. WorkHoursNorm is 8 hours.
            // NightTimeBegin 22:00 is later in the day than NightTimeEnd 06:00 on the same date.
            TaCalendarWorkDayDef TaCalendarWorkDayDef = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 3, 0, 0, 0),
                DayDefinitionId=16,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode=64,
                WorkDayType=TaWorkDayType.WorkDay,
                WorkingTimeType=TaWorkingTimeType.Flexible,
                DayDefBegin=new DateTime(2001, 1, 1, 4, 0, 0),
                DayDefEnd=new DateTime(2001, 1, 2, 0, 0, 0),
                StartWork=new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork=new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit=90,
                LaterExitTime=DateTime.MinValue,
                EarlierEntryTime=DateTime.MinValue,
                OvertimeCalcType=0,
                WorkHoursNorm=new TimeSpan(8,0,0),
                NightTimeBegin=new DateTime(2001, 1, 1, 22, 0, 0),
                NightTimeEnd=new DateTime(2001, 1, 1, 6, 0, 0),
                NumberOfShifts=0,
                BegFirstShiftDate=DateTime.MinValue,
                BegEndWorkHour=new DateTime(2001, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled=false,
                EndWorkPrecisionEnabled=false,
                BeginWorkPresision=30,
                EndWorkPrecision=30,
                BeginWorkMargin=5,
                EndWorkMargin=5,
                DelayAfterTime=DateTime.MinValue,
                EarlierExitBeforeTime=DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006,11,20,5,0,0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // This becomes the only entry in the employee's CalendarDays.
            _employee.Calendar.CalendarDays.Add(TaCalendarWorkDayDef);

            // Refills _attendancetypes. Nothing built below reads that list, so its place inside
            // SetupEmployee matters only in that it runs before SetupTest.
            setupAttendanceTypes();

            // Events are added in ascending date order from 2013-01-02 to 2013-01-04, while their
            // EventIDs run 1, 825, 826, 827, 2, 3, 4, 833, 5, 834, 6, 7, 8. Each event builds its
            // own TaControlPoint and TaEventType objects, so no two events share those instances.
            _events = new List<TaEvent>();
            // First event of 2013-01-02: a "WE" entry at 06:54:30 through control point "1".
            _events.Add(new TaEvent
            {
                EventID = 1,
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
                EventDate = new DateTime(2013, 1, 2, 6, 54, 30),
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
            // Exit at 10:00, which is 3 h 5 min 30 s after the 06:54:30 entry.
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
                EventDate = new DateTime(2013, 1, 2, 10, 0, 0),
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
            // Re-entry at 11:00, one hour after the 10:00 exit.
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
                EventDate = new DateTime(2013, 1, 2, 11, 0, 0),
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
            // At 12:00, one hour after the 11:00 entry, an event of type 18 "WSZ" comes through
            // exit control point "2". It is the last event of 2013-01-02 that is not flagged
            // deleted.
            _events.Add(new TaEvent
            {
                EventID = 827,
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
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = "WSZ"
                }

            });
            // This 12:00:40 exit and the next two events of 2013-01-02 are flagged IsDeleted =
            // true but still stay in the list.
            _events.Add(new TaEvent
            {
                EventID = 2,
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
                EventDate = new DateTime(2013, 1, 2, 12, 0, 40),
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
            // Deleted entry at 14:54:30 on 2013-01-02.
            _events.Add(new TaEvent
            {
                EventID = 3,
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
                EventDate = new DateTime(2013, 1, 2, 14, 54, 30),
                IsDeleted = true,
                TaType = new TaEventType
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }

            });
            // Deleted exit at 19:00:40, the last event of 2013-01-02.
            _events.Add(new TaEvent
            {
                EventID = 4,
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
                EventDate = new DateTime(2013, 1, 2, 19, 0, 40),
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
            // 2013-01-03, the only day with a calendar definition, starts with an entry at
            // 07:00:50.
            _events.Add(new TaEvent
            {
                EventID = 833,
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
                EventDate = new DateTime(2013, 1, 3, 7, 0, 50),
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
            // Second entry on 2013-01-03, at 11:49:50. There is no exit between it and the
            // 07:00:50 entry.
            _events.Add(new TaEvent
            {
                EventID = 5,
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
                EventDate = new DateTime(2013, 1, 3, 11, 49, 50),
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
            // Third entry in a row on 2013-01-03, at 16:00.
            _events.Add(new TaEvent
            {
                EventID = 834,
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
                EventDate = new DateTime(2013, 1, 3, 16, 0, 0),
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
            // The only exit on 2013-01-03, at 20:01, is flagged IsDeleted = true. That leaves the
            // day with three live entries and no live exit.
            _events.Add(new TaEvent
            {
                EventID = 6,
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
                EventDate = new DateTime(2013, 1, 3, 20, 1, 0),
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
            // 2013-01-04 holds a single plain pair, starting with this entry at 09:01:00.
            _events.Add(new TaEvent
            {
                EventID = 7,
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
                EventDate = new DateTime(2013, 1, 4, 9, 1, 0),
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
            // Exit at 17:01:10, which is 8 h 0 min 10 s after the 09:01:00 entry. It is the last
            // event and falls before _toDateTime at 23:59.
            _events.Add(new TaEvent
            {
                EventID = 8,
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
                EventDate = new DateTime(2013, 1, 4, 17, 1, 10),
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


            // The work period gets no absences, holidays or attendance-type pairs. The lists are
            // still created, so SetupTest passes empty lists rather than null.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        /// <summary>
        /// Checks the total calculated time for the whole widened period.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_02_2013_01_04IsWorkTimeOK()
        {
            // SetupEmployee must come first, because SetupTest reads the fields it fills.
            SetupEmployee();
            SetupTest();
            // Runs the calculation on the period just built. WorkHistory() is read only after this
            // call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistory = CalculationEngine.WorkHistory();
            // Asks the work history for its calculated time as one TimeSpan.
            System.TimeSpan result = workhistory.GetCalcTimePeriod();
            // The expected total is exactly 9 hours. Assert.AreEqual compares TimeSpan values
            // exactly, so a result that keeps the seconds found in the event times, such as
            // 06:54:30, would fail.
            Assert.AreEqual(new System.TimeSpan(9,0,0), result);
        }

        /// <summary>
        /// Uses the same data and the same setup and calculation steps as the previous test.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_02_2013_01_04IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistory = CalculationEngine.WorkHistory();
            // Sums only the time for attendance code "PR", which is type 1 in
            // setupAttendanceTypes, whose BeginEventId matches the "WE" entry events.
            System.TimeSpan result = workhistory.GetAttendanceSumCalcTimePeriod("PR");
            // The same 9-hour figure that the other test expects for the total.
            Assert.AreEqual(new System.TimeSpan(9, 0, 0), result);
        }

    }
}
