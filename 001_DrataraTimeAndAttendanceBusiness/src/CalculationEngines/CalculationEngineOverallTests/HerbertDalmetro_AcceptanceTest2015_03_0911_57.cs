/*
 * Acceptance tests that run one fixed employee data set through the calculation engine and check
 * the figures it reports. SetupEmployee builds the employee, one calendar work day with a
 * 20-minute maximum constraint on attendance type P15, the attendance type list, six clock events
 * and one holiday. SetupTest then copies all of that into a new WorkPeriod. Each test calls the
 * two setups in that order, runs CalculateWorkResults, reads WorkHistory and asserts one figure:
 * calculated work time, total time, the PR and P15 sums, or the count of max-constraint warnings.
 */
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Each test rebuilds all input and reruns the calculation before it reads the history, so no
    /// assertion depends on the order in which NUnit runs the tests.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_03_0911_57

    {
        /// <summary>
        /// The input data is held in fields between the two setup steps. SetupEmployee fills these
        /// fields, and SetupTest reads them when it builds WorkPeriod. If SetupTest runs first, the
        /// period gets nulls and default dates.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// These fields hold the bounds of the tested range. SetupTest widens them by one day on
        /// each side before it hands them to the engine.
        /// </summary>
        private DateTime _fromDateTime, _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// This list is created empty in SetupEmployee, so the engine gets no attendance type pairs
        /// for this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The engine is created in the constructor and reused by every test in the same fixture
        /// instance. Its results are read through WorkHistory only after CalculateWorkResults has
        /// run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// This property is replaced on every SetupTest call, and each test passes it to
        /// CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public HerbertDalmetro_AcceptanceTest2015_03_0911_57()
        {

            // Only the constructor assigns the engine. The property has a public setter, so a
            // caller could swap in another ICalculationEngine before the tests run.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// This method builds the WorkPeriod handed to the engine from the fields set by
        /// SetupEmployee, so SetupEmployee must be called first. The period is widened by one day
        /// on each side of the tested range. With the range used here, it starts at 00:00 the day
        /// before the first day and ends at 23:59 the day after the last day.
        /// </summary>
        private void SetupTest()
        {
            // Any period from an earlier call on this instance is dropped, so the engine never
            // sees a leftover period.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The lists are passed by reference, not copied. Changes the engine makes to them show
            // up in the fields as well.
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
        /// This method builds the attendance type catalogue that the engine gets through
        /// WorkPeriod.AttendanceTypes. It starts a new list on each call, so repeated setups do not
        /// pile up duplicates.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // For the Period types, BeginEventId is the link to an event type. PR has begin event
            // 1, and the entry events below use EventTypeId 1.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PP has begin event 2, which matches the EventTypeId of the two exit events below.
            // Like PO, ZP, NN and UB, it has ToWorkTime set to false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
                                        
            // From here through UWZ, the types are Day types with BeginEventId -1. No event in
            // this data set refers to them, and no absences are supplied.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The Period types resume here with begin events 12 and 18. The ids are not
            // contiguous: after 24 the list jumps to 32.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

            // S1 to S3 have an empty PredefinedCode and begin events 39 to 41. No event in this
            // scenario uses them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });


            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // P15 is the type under test. Its begin event 43 matches the first event of the middle
            // day, and its code is the one the P15 tests and the max constraint look up.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Pobyt w szatni", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            
        }

        /// <summary>
        /// This method builds the whole scenario. The range covers three days: the first is a
        /// holiday, the second has the only calendar work day definition, and the second and third
        /// both have clock events.
        /// </summary>
        private void SetupEmployee()
        {
            // The start is midnight of the first day and the end is 23:59 of the third day.
            // SetupTest widens both by one day.
            _fromDateTime = new DateTime(2013,1,1,0,0,0);
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 0);

            // The calendar starts with an empty CalendarDays list, and the single work day is
            // added to it below.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar { CalendarId = 15, CalendarName = "Tygodniowy 7:00 - 15:00", CalendarYear = 2013, CalendarDays = new List<TaCalendarWorkDayDef>() },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue,

            };

            // The work day definition sits on the middle day through WorkDayDate. Its other
            // DateTime fields give the clock times: a 05:00–17:00 day window, 07:00–15:00 work and
            // an 8-hour norm. Work from 07:00 to 15:00 equals the 8:00 that the work-time tests
            // expect.
            TaCalendarWorkDayDef _workDay = new TaCalendarWorkDayDef
            {

                WorkDayDate = new DateTime(2013, 1, 2, 0, 0, 0),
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
                BegEndWorkHour = new DateTime(2001, 1, 1,5, 0, 0),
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
                ListNormativeMaxConstraints = new List<TaConstraint>(),
            };

            // This adds a maximum of 20 minutes for P15, with Trim set to true. The
            // AttendancePeriod here is a separate object carrying the same values as the P15 entry
            // in the catalogue. The tests read back both the P15 sums and the number of
            // max-constraint warnings.
            _workDay.ListNormativeMaxConstraints.Add(new TaConstraint
            {
                AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Pobyt w szatni", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                TimeValue = new TimeSpan(0, 20, 0),
                ActualValue = null,
                Trim = true
            });               
        
            // The work day must be attached before SetupTest copies _employee into the period.
            // _employee is passed by reference, so the day also appears there.
            _employee.Calendar.CalendarDays.Add(_workDay);

            // This call rebuilds _attendancetypes, so the catalogue is fresh for every test that
            // calls SetupEmployee.
            setupAttendanceTypes();
            
            // events 
            _events = new List<TaEvent>();

            // The middle day opens with a P15 event at 06:30:30, type 43. The next event is an
            // entry at 06:51:30, which is 21:00 later. That gap matches the 0:21 P15 total
            // expected by IsBreakTotalOK, one minute over the 20-minute maximum.
            _events.Add(new TaEvent { EventID = 825, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 6, 30, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 43, EventCode = 37, EventName = "Przerwa", Predefined = false, PredefinedCode = "" } });
            _events.Add(new TaEvent { EventID = 97, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 6, 51, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // A second entry comes at 07:20:30 with no exit before it, so two entries in a row
            // reach the engine.
            _events.Add(new TaEvent { EventID = 826, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 7, 20, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // The middle day's only exit is at 15:20:40 through control point 2. Its type 2
            // matches the begin event of PP.
            _events.Add(new TaEvent { EventID = 98, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 2, 15, 20, 40), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // The third day has an entry at 06:59:50 and an exit at 15:11:00. No calendar work day
            // definition was added for that day.
            _events.Add(new TaEvent { EventID = 99, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 6, 59, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 100, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2013, 1, 3, 15, 11, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });

            // absences
            _absences = new List<TAAbsence>();
            
            
            // holidays
            _holidays = new List<TaHoliday>();
            // The only holiday falls on the first day of the range, which has no events.
            _holidays.Add(new TaHoliday { HolidayName = "Nowy Rok", HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0) });
            
            // attendance types pairs
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }



        /// <summary>
        /// This test checks that the calculated work time for the whole period is exactly 8:00.
        /// That equals the work day's 07:00–15:00 span and its 8-hour norm, even though the
        /// employee is clocked in on two days.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            TimeSpan _calcByCodeShort = _history.GetCalcTimePeriod();
            
            // Assert.AreEqual compares TimeSpan values exactly, so any seconds left over from
            // events such as 15:20:40 would make this fail.
            Assert.AreEqual(new TimeSpan(8,0,0), _calcByCodeShort);
        }

        /// <summary>
        /// This test checks the total time from GetTimePeriod, which is expected to be 8:50. That
        /// is more than the 8:00 calculated work time asserted above.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            TimeSpan _sum9633 = _history.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(8, 50, 0), _sum9633);
        }

        /// <summary>
        /// This test checks the calculated sum for attendance code PR alone. It is expected to
        /// match the overall calculated work time of 8:00.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            TimeSpan _sum71 = _history.GetAttendanceSumCalcTimePeriod("PR");


            Assert.AreEqual(new TimeSpan(8, 0, 0), _sum71);
        }

        /// <summary>
        /// This test checks the total P15 time before any calculation: 0:21, from the 06:30:30 P15
        /// event to the 06:51:30 entry.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsBreakTotalOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            TimeSpan _sum71 = _history.GetAttendanceSumTimePeriod("P15");


            Assert.AreEqual(new TimeSpan(0, 21, 0), _sum71);
        }

        /// <summary>
        /// This test checks the calculated P15 time, which is expected to be zero. The 0:21 total
        /// read by the test above therefore does not appear in the calculated figure.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsBreakCalcOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            TimeSpan _sum71 = _history.GetAttendanceSumCalcTimePeriod("P15");


            Assert.AreEqual(new TimeSpan(0, 0, 0), _sum71);
        }


        /// <summary>
        /// This test checks that no max-constraint warning is reported for P15, although the 0:21
        /// total is one minute over the 20-minute maximum set with Trim true.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsConstrMaxOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory _history = CalculationEngine.WorkHistory();
            // The lookup takes the attendance code as a string. A code missing from the data would
            // still return a count that this assertion compares against zero.
            int _sum71 = _history.GetHowManyMaxAttendanceConstraintsWarningForAttendanceType("P15");


            Assert.AreEqual(0, _sum71);
        }
    }
}
