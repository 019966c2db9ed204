/*
 * Builds one employee's scenario and checks the totals the calculation engine produces for it. The
 * scenario has one calendar day split into two 12-hour shifts, one entry and one exit event on
 * that day, the full attendance-type catalogue, and empty absence, holiday and type-pair lists.
 * Each test must call SetupEmployee before SetupTest, because SetupTest only copies the fields
 * that SetupEmployee fills. Each test then runs CalculateWorkResults and reads WorkHistory from
 * the same engine.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default creates one instance of this fixture for all its tests, so the fields and
    /// the engine below are shared by every test. Each test therefore rebuilds the scenario and
    /// reruns the calculation before it asserts anything.
    /// </summary>
    [TestFixture]
    public class TomMarley_AcceptanceTest2015_01_2015_17
    {
        #region Properties

        /// <summary>
        /// Employee under test. It owns the calendar that holds the single day definition, and both
        /// events point back to it through AnEmployee.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the requested range. SetupTest moves it one day earlier before handing it to
        /// the engine.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the requested range, set to 23:59:59 and not midnight, so the last day is covered
        /// to its final second.
        /// </summary>
        DateTime _toDateTime;
        List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events from the control points. The engine receives this list by reference through
        /// WorkPeriod.EventsList.
        /// </summary>
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes. Its ids are not contiguous, so
        /// code must look an entry up by AttendanceTypeId, never by list position.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Typed as the interface, so another ICalculationEngine implementation can be assigned
        /// before the tests run without changing the test bodies.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest replaces it on every call, so a test never
        /// sees the WorkPeriod built for an earlier test.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion


        #region Constructors

        /// <summary>
        /// Creates the engine once per fixture instance. The scenario data is not built here; each
        /// test builds it.
        /// </summary>
        public TomMarley_AcceptanceTest2015_01_2015_17()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion


        #region Setup

        /// <summary>
        /// Must run after SetupEmployee. Run first, it would copy null for every list and a default
        /// DateTime for both range ends.
        /// </summary>
        void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the range by one day on each side, so the period runs from 00:00 on the day
            // before the start to 23:59:59 on the day after the end. Only one day in it has a
            // calendar definition. The four lists are passed as references, not copies.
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
        /// Rebuilds the catalogue from scratch on each call, so repeated setups do not add the same
        /// types twice.
        /// </summary>
        void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type id 1, code "PR", is a Period type opened by event 1 and counted as work time.
            // The shift intervals use a copy of it, and the third test sums it by its code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 145, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Czas na wyjście", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // Day-type entries such as this one use BeginEventId -1, so no event opens them.
            // Period-type entries each name the event id that opens them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The ids jump here from 24 to 32. They jump again from 36 to 66 further down.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Entries from here to the end have an empty PredefinedCode, so only their Code
            // identifies them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

        }


        /// <summary>
        /// Fills every field that SetupTest reads, in a fixed order. The calendar day must be added
        /// before the events that refer to the employee are built, and setupAttendanceTypes is
        /// called partway through.
        /// </summary>
        void SetupEmployee()
        {
            // The range spans three days. Only the middle day has a calendar definition, and both
            // events fall on that day.
            _fromDateTime = new DateTime(2013, 01, 3, 0, 0, 0);
            _toDateTime = new DateTime(2013, 01, 5, 23, 59, 59);

          
            // The calendar starts with an empty day list and gets its single day at the Add call
            // below. Employment and dismissal dates are left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 14,
                EmployeeTaid = "567",
                LastName = "Nowak",
                FirstName = "Adam",
                Calendar = new TaCalendar
                {
                    CalendarId = 19,
                    CalendarName = "Dwuzmianowy",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 5,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Shifted working-time day with a 12-hour norm and two shifts. The shifts run
            // 05:00–17:00 and 17:00–05:00 the next morning, so together they cover 24 hours. Begin
            // and end precision are both 30 with a margin of 5, and TimeForExit is 90. The shift,
            // StartWork and night-time values carry dates other than the calculated day.
            var cal2013_01_04 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 04, 0, 0, 0),
                DayDefinitionId = 26,
                Code = "2Z",
                Name = "Dwuzmianowy",
                ColorCode = 67,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.Parse("2001-01-01 00:00:00"),
                EndWork = DateTime.Parse("2001-01-02 00:00:00"),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(12, 0, 0),
                NightTimeBegin = DateTime.Parse("2001-01-01 22:00:00"),
                NightTimeEnd = DateTime.Parse("2001-01-01 06:00:00"),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = DateTime.Parse("2001-01-01 05:00:00"),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),

                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
      
            // First shift, 05:00 to 17:00. Its AttendanceType is a separate object with the same
            // values as catalogue entry id 1, so any change to one has to be copied to the other
            // to keep them matching.
            cal2013_01_04.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = DateTime.Parse("2006-11-20 05:00:00.000"),
                EndInterval = DateTime.Parse("2006-11-20 17:00:00.000"),
                AttendanceType = new TaAttendancePeriod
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

            // Second shift, 17:00 to 05:00 on the following date. It crosses midnight, so its end
            // date is one day after its begin date.
            cal2013_01_04.Shifts.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = DateTime.Parse("2006-11-20 17:00:00.000"),
                EndInterval = DateTime.Parse("2006-11-21 05:00:00.000"),
                AttendanceType = new TaAttendancePeriod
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
            // This is the only day in the calendar. The days before and after it in the range have
            // no definition.
            _employee.Calendar.CalendarDays.Add(cal2013_01_04);

            // Fills _attendancetypes here so the catalogue is ready before SetupTest reads the
            // field.
            setupAttendanceTypes();

            // Exactly two events follow, entry and exit on the same day. Together they form the
            // only presence in the scenario.
            _events = new List<TaEvent>();

            // Entry event, type "WE", at 06:00. That is one hour after the first shift starts at
            // 05:00.
            _events.Add(new TaEvent
            {
                EventID = 501, 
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

                EventDate = DateTime.Parse("2013-01-04 06:00:00.000"), 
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

            // Exit event, type "WY", at 18:59:10. Counted from the 06:00 entry, raw presence is
            // 12:59:10, which is 50 seconds short of the 13:00:00 the tests expect. The assertions
            // therefore also fix how the engine adjusts this exit time.
            _events.Add(new TaEvent
            {
                EventID = 502, 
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
                            
                EventDate = DateTime.Parse("2013-01-04 18:59:10.000"), 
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

            #region absences 

            // Empty list rather than null, so the scenario has no absences to merge.
            _absences = new List<TAAbsence>();

            #endregion 

            // No holidays, so the calculated day stays a plain WorkDay.
            _holidays = new List<TaHoliday>();
           
            // Empty list of type pairs, also passed to the engine as-is.
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
       }

        #endregion

        #region Tests

        /// <summary>
        /// Checks the calculated time period for the scenario.
        /// </summary>
        [Test]
        public void TomMarley2013_01_03_2013_01_05IsWorkTimeOK()
        {
            // Called in this order on every test, because SetupTest depends on the fields set
            // here.
            SetupEmployee();
            // Replaces any WorkPeriod left by an earlier test on the shared fixture instance.
            SetupTest();

            // The result is not returned. The engine keeps it, and WorkHistory reads it on the
            // next line.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Reads the history of the calculation just run, so it must come after
            // CalculateWorkResults.
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            TimeSpan timepPeriod = taWorkHistory.GetCalcTimePeriod();
            // Expects exactly 13 hours, with no seconds.
            Assert.AreEqual(new TimeSpan(13,0,0), timepPeriod);
        }

        [Test]
        public void TomMarley2013_01_03_2013_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // Uses GetTimePeriod instead of GetCalcTimePeriod and expects the same 13 hours as the
            // first test.
            TimeSpan timepPeriod = taWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(13, 0, 0), timepPeriod);
        }

        [Test]
        public void TomMarley2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // Sums only the "PR" attendance type, which is the type both shifts carry.
            TimeSpan timepPeriod = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            // The full 13 hours land under "PR". No break, overtime or other type takes any share
            // of the presence.
            Assert.AreEqual(new TimeSpan(13, 0, 0), timepPeriod);
        }

        #endregion 
    }
}
