/*
 * Sets up one acceptance scenario for the time-and-attendance calculation engine and checks three
 * totals it produces. The scenario has one employee whose calendar holds a single flexible work
 * day on 3 Jan 2013, a table of 34 attendance types, and six entry/exit stamps spread over 2 and 3
 * Jan. Each test first calls SetupEmployee to fill the private fields, then SetupTest to wrap them
 * in a TaWorkPeriod. It then runs CalculateWorkResults on the engine and reads back WorkHistory.
 * The tests differ only in which total they take from that history: calculated time, total time,
 * or the calculated sum for code PR.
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
    /// NUnit creates one instance of this fixture by default, so the engine built in the
    /// constructor serves all three tests. The scenario data, however, is rebuilt by each test.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2014_10_3111_26
    {
        /// <summary>
        /// Employee whose single calendar day defines the day being calculated; each event refers
        /// back to this same instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the day under test; SetupTest moves it back one day when building the work
        /// period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the day under test; it equals _fromDateTime here, and SetupTest moves it forward
        /// one day.
        /// </summary>
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw entry/exit stamps. They are passed to the engine unchanged through
        /// TaWorkPeriod.EventsList.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type definitions filled by setupAttendanceTypes; the third test looks one of
        /// them up by code PR.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left as an empty list, not null, so the work period hands the engine an empty
        /// collection.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test; each test needs CalculateWorkResults to run before WorkHistory is
        /// read.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Input bundle rebuilt by SetupTest on every test from the current field values.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Public so the engine instance can be swapped; the tests use it only through this
        /// property.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get
            {
                return _calculationEngine;
            }
            set
            {
                _calculationEngine = value;
            }
        }

        /// <summary>
        /// Holds the last period built by SetupTest; tests pass it straight to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get
            {
                return _workPeriod;
            }
            set
            {
                _workPeriod = value;
            }
        }

        /// <summary>
        /// Builds the concrete RmDrataraTaCalculationEngine once; the fixture never creates another
        /// engine.
        /// </summary>
        public CalvaTo_AcceptanceTest2014_10_3111_26()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine(); 
        }

        /// <summary>
        /// Must run after SetupEmployee, because it only copies fields that SetupEmployee assigns.
        /// If called first, _fromDateTime is still DateTime.MinValue, and AddDays(-1) throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window is widened by one day on each side: for 3 Jan it spans 2 Jan 00:00 to 4
            // Jan 00:00. The 2 Jan stamps therefore lie inside the period handed to the engine,
            // even though the calendar defines only 3 Jan. The lists are passed by reference, not
            // copied.
            WorkPeriod = new TaWorkPeriod { Employee = _employee, FromDateTime = _fromDateTime.AddDays(-1), ToDateTime = _toDateTime.AddDays(1), Holidays = _holidays, EventsList = _events, Absences = _absences, AttendanceTypes = _attendancetypes, AttendanceTypesPairs = _attendanceTypesPairs };

        }

        /// <summary>
        /// Fills 34 attendance types with ids 1 to 34 in order. Code always equals PredefinedCode,
        /// and Holiday and ToLeaveAllowance are false for every entry. ToWorkTime is false only for
        /// PP, PO, ZP, NN, NU and UB.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list per call, so repeated SetupEmployee calls do not append duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR counts toward work time; its code is the one the third test sums.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = -4207141, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "PR", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PP does not count toward work time (ToWorkTime false), unlike PR.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = -1286, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "PP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = -4565549, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = -10496, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = -2448096, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "PO", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here on, BeginEventId no longer matches AttendanceTypeId: ZP uses 11 while its
            // id is 6.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = -38476, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ZP", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = -6987, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DYZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = -4139, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = -11861886, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = -989556, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = -3851, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = -1015680, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "US5", Name = "Przerwa ", ShortName = "", Color = -329006, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = -16777077, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 19, PredefinedCode = "S1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = -60269, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 20, PredefinedCode = "S2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = -5374161, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 21, PredefinedCode = "S3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = -5658199, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 22, PredefinedCode = "PNP", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = -4684277, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 23, PredefinedCode = "P15", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 19 to 29 all share BeginEventId -1, whereas every other entry has its own
            // positive BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = -16777216, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = -1468806, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // DE counts toward work time while NN and NU just above do not.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "DE", Name = "Delegacja", ShortName = "", Color = -12042869, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = -12799119, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = -14634326, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UM", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = -13676721, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UWY", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // UB is the only entry in the -1 group, besides NN and NU, with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 25, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = -16713062, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UB", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 26, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = -6632142, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UO", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 27, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = -5103070, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 28, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = -3308225, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 29, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = -8355840, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids 30 to 34 (N1 to N5) return to positive BeginEventIds, 6 to 10 in order.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 30, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = -657931, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "N1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 31, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = -1842205, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "N2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = -3618616, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "N3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = -9605779, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "N4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = -5526613, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "N5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Fills every field the tests rely on, including the attendance types via
        /// setupAttendanceTypes. Every list it assigns is new, so each test starts from identical
        /// data whatever earlier tests did.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight, so the tested range is the single day 3 Jan 2013.
            _fromDateTime = new DateTime(2013, 1, 3);
            _toDateTime = new DateTime(2013, 1, 3);
            // EmploymentDate and DismissDate are DateTime.MinValue. The calendar starts with an
            // empty day list that is filled just below.
            _employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Nowak",
                FirstName = "Zenrarix",
                Calendar = new TaCalendar { CalendarId = 0, CalendarName = "", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Single day definition for 3 Jan, typed WorkDay with Flexible working time and an
            // 8-hour WorkHoursNorm. DayDefBegin, DayDefEnd, StartWork and EndWork are all midnight
            // of that date, so no fixed start or end hour is given. Breaks, Overtimes, Shifts and
            // both constraint lists are empty. The first test expects a calculated time equal to
            // WorkHoursNorm.
            var casd = new TaCalendarWorkDayDef {
                WorkDayDate = new DateTime(2013, 1, 3),
                DayDefinitionId = 11395,
                Code = "ND",
                Name = "Nienormowany dzień",
                ColorCode = -16724271,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2013, 1, 3),
                DayDefEnd = new DateTime(2013, 1, 3),
                StartWork = new DateTime(2013, 1, 3),
                EndWork = new DateTime(2013, 1, 3),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8 ,0,0),
                NightTimeBegin = new DateTime(2013, 1, 3, 22, 0, 0),
                NightTimeEnd = new DateTime(2013, 1, 3, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2013, 1, 3),
                BegEndWorkHour = new DateTime(2013, 1, 3),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // After this, the calendar has one day, and only 3 Jan has a definition; 2 Jan, though
            // inside the work period, has none.
            _employee.Calendar.CalendarDays.Add(casd);

            // Called here so that each test gets a freshly built attendance type list alongside
            // the employee.
            setupAttendanceTypes();

            // Six stamps in chronological order, alternating entry (type 1, WE, control point 1)
            // and exit (type 2, WY, control point 2).
            _events = new List<TaEvent>();
            // First of four 2 Jan stamps: entry 06:54:30 and exit 12:00:40, then entry 14:54:30
            // and exit 19:00:40.
            _events.Add(new TaEvent { EventID = 12, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 6, 54, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Exit stamps use EventCode 16, whereas entries use EventCode 0.
            _events.Add(new TaEvent { EventID = 16, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 12, 0, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Second 2 Jan entry, after a gap of about 2 h 54 min since the exit at 12:00:40.
            _events.Add(new TaEvent { EventID = 27, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 14, 54, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 34, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 19, 0, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Entry on the calculated day itself: 3 Jan 11:49:50.
            _events.Add(new TaEvent { EventID = 52, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 1, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 11, 49, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // Exit on 3 Jan at 20:01:00. The raw gap from the entry at 11:49:50 is 8 h 11 min 10
            // s. The second test expects 8 h 12 min, so the engine's total is not simply that raw
            // difference.
            _events.Add(new TaEvent { EventID = 66, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 2, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 20, 1, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // Absences, holidays and type pairs are empty but non-null, so the engine receives
            // empty collections.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        
        /// <summary>
        /// Checks the calculated work time for 3 Jan.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_03_2013_01_03IsWorkTimeOK()
        {
            // SetupEmployee must come before SetupTest; see SetupTest for what fails otherwise.
            SetupEmployee();
            SetupTest();
            // Runs the calculation on the shared engine; its results are read afterwards through
            // WorkHistory.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Called only after CalculateWorkResults, so it reflects the period just built.
            var result = CalculationEngine.WorkHistory();
            var span = result.GetCalcTimePeriod();
            // Expects exactly 8 h, the same as the day's WorkHoursNorm, although the 3 Jan stamps
            // span 8 h 11 min 10 s.
            Assert.AreEqual(new TimeSpan(8, 0, 0), span);
        }

        /// <summary>
        /// Same setup and calculation as the first test; only the total read from the history
        /// differs.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_03_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            // GetTimePeriod is asserted separately from GetCalcTimePeriod, and the two are
            // expected to give different values here.
            var span = result.GetTimePeriod();
            // Expects 8 h 12 min: 12 minutes more than the calculated time, and 50 seconds more
            // than the raw 11:49:50 to 20:01:00 gap.
            Assert.AreEqual(new TimeSpan(8, 12, 0), span);
        }

        /// <summary>
        /// Checks that the calculated time is attributed to attendance code PR.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_03_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var result = CalculationEngine.WorkHistory();
            // The argument is the Code of attendance type 1, which has ToWorkTime true.
            var span = result.GetAttendanceSumCalcTimePeriod("PR");
            // Expects the whole 8 h calculated time from the first test to fall under PR.
            Assert.AreEqual(new TimeSpan(8, 0, 0), span);
        }
    }
}
