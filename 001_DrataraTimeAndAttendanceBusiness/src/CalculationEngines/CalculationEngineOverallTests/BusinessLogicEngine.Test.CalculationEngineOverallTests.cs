/*
 * Runs one fixed attendance scenario through the calculation engine and checks six figures from
 * the work history it returns. SetupEmployee fills the fixture fields with an employee, a calendar
 * holding one day definition, the attendance type table, eight clock events and empty absence,
 * holiday and pair lists. SetupTest then packs those fields into a TaWorkPeriod widened by one day
 * on each side. Each test must call SetupEmployee before SetupTest, and CalculateWorkResults
 * before WorkHistory, and then asserts a single TimeSpan read from the resulting TaWorkHistory.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    using System;
    using System.Collections.Generic;
    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;
    using Dratara.TimeAndAttendance.BusinessObjects;
    using NUnit.Framework;

    /// <summary>
    /// hours 5:56-14:15 8hours Break 60 min
    ///       14:30-17:00 2.5 hours => 1.5 normal working hours + 1 h of overtime
    /// total 9 hours and 5 minutes but 30 minutes not paid. so 8, 0 and 1
    /// </summary>
    [TestFixture]
    public class JanNowak_AcceptanceTest2014_12_0414_39
    {
        /// <summary>
        /// Built in SetupEmployee; the same object is set as AnEmployee on every event and as
        /// Employee on the work period, so they all share one employee instance.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario range, set to 2 December 2014 00:00 in SetupEmployee. While it
        /// still holds default(DateTime), which is DateTime.MinValue, the AddDays(-1) in SetupTest
        /// throws ArgumentOutOfRangeException, so SetupEmployee has to run first.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario range, 4 December 2014 23:59:59; SetupTest passes it on one day
        /// later, as 5 December 23:59:59.
        /// </summary>
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events kept in time order across 2 and 3 December; their EventID values do not
        /// follow that order (5, 4, 3, 6, then 7 to 10).
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table from setupAttendanceTypes; the codes PR, N1 and N2 that the tests
        /// sum are defined here.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Assigned once in the constructor. NUnit by default runs all tests of a fixture on one
        /// instance, so every test reuses this engine, and each test recalculates before it reads
        /// WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults, rebuilt by SetupTest before every calculation.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Only the engine is created here; all scenario data is left unset until a test calls
        /// SetupEmployee.
        /// </summary>
        public JanNowak_AcceptanceTest2014_12_0414_39()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        
        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod, so it must run after
        /// SetupEmployee. The range is widened by a day on each side: 2 December 00:00 to 4
        /// December 23:59:59 becomes 1 December 00:00 to 5 December 23:59:59.
        /// </summary>
        private void SetupTest()
        {
            // A period left over from an earlier call is replaced by a new object, not modified.
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
            // Every list field is handed over as it stands; none of them is null once
            // SetupEmployee has run, because the empty lists are created there too.
            WorkPeriod = new TaWorkPeriod
                                      {
                                          Employee = _employee,
                                          FromDateTime = _fromDateTime.AddDays(-1),
                                          ToDateTime = _toDateTime.AddDays(1),
                                          Holidays = _holidays,
                                          EventsList = _events,
										  Absences = _absences, 
                                          AttendanceTypes = _attendancetypes,
                                          AttendanceTypesPairs = _attendanceTypesPairs,
                                      };
               
        }

        /// <summary>
        /// Fills the attendance type table. Each PeriodType.Period type has its own positive
        /// BeginEventId, and every PeriodType.Day type uses -1. The ids run from 1 to 24 and then
        /// from 32 to 36.
        /// </summary>
        private void setupAttendanceTypes()
        {
			// A new list on each call, so repeated calls do not add the types twice.
			_attendancetypes = new List<TaAttendancePeriod>();

			// PR is the code the work-time attendance test sums; ToWorkTime is true for it.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// ToWorkTime is false here, as it is for PO and ZP among the period types.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			// N1 and N2 are the codes the two overtime tests sum. The overtime intervals in the
			// day definition carry their own TaAttendancePeriod instances with these same values.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 50%", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 100%", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
			// From here through id 22, every type is PeriodType.Day with BeginEventId -1.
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
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			// BeginEventId goes on with 12 here and jumps to 18 for WSZ, while the user types 32
			// to 36 take 13 to 17.
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
			_attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }



        /// <summary>
        /// Builds the whole scenario: the employee with a calendar, one day definition, the
        /// attendance types, the events and the empty lists. Each call overwrites every field, so
        /// the data from an earlier test does not leak into the next one.
        /// </summary>
        private void SetupEmployee()
        {
            // These bounds are the range before SetupTest widens it; only 2 and 3 December have
            // events inside them.
            _fromDateTime = new DateTime(2014, 12, 2, 00, 0, 0);
            _toDateTime = new DateTime(2014, 12, 4, 23, 59, 59);
            // EmploymentDate and DismissDate both hold DateTime.MinValue. CalendarDays starts
            // empty and receives exactly one day definition below.
            _employee = new TaEmployee
                            {
                                EmployeeId = 1,
                                EmployeeTaid = "1234",
                                LastName = "Nowak",
                                FirstName = "Jan",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 1,
                                                   CalendarName = "Jan Nowak",
                                                   CalendarYear = 2014,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 1,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            #region  Zadefiniowanie dnia pracy
            // The only calendar day is 3 December, although 2 December has events too. The
            // time-of-day fields are all set on 1 January 2000, while WorkDayDate holds the
            // calendar date. StartWork 06:00 to EndWork 14:00 is 8 hours, equal to WorkHoursNorm.
            // Both precision flags are false, though their precision and margin values are still
            // filled in.
            var day1 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2014, 12, 3, 0, 0, 0),
                DayDefinitionId = 6,       // definition id
                Code = "JJJ",          // definition code
                Name = "Jan Nowak",                // definition name
                ColorCode = 57,                  // definition color code
                WorkDayType = TaWorkDayType.WorkDay, //  ND, Z
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 03, 00, 00), // T0
                DayDefEnd = new DateTime(2000, 1, 1, 23, 59, 00), // T1
                StartWork = new DateTime(2000, 1, 1, 06, 00, 00), // normal work time start
                EndWork = new DateTime(2000, 1, 1, 14, 00, 00), // normal work time end
                TimeForExit = 90,
                LaterExitTime = new DateTime(2000, 1, 1, 18, 00, 00), // latest time of exit (T4)
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0), // planned work hours
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 00, 00),
                NumberOfShifts = 0, // ilosc zmian w dzien , jesli 0 to 1 zmiana
                BegFirstShiftDate = DateTime.MinValue, // jesli NumberOfShifts wieksze niz 1
                BegEndWorkHour = new DateTime(2000, 1, 1, 05, 00, 00), // do ktorej godziny mozna sie stawic do pracy = T5
                BeginWorkPrecisionEnabled = false,//bool - T2
                EndWorkPrecisionEnabled = false,//bool - T3
                BeginWorkPresision = 30,//int T2
                EndWorkPrecision = 15,//int T3
                BeginWorkMargin = 5,//int T2
                EndWorkMargin = 3,//int T3
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
                // ListOvertimeZones - taken from calendar
            };
            // The two overtime intervals are dated 4 December: 14:00 to 16:00 with type N1 and
            // 16:00 to 18:00 with type N2. They are attached to the 3 December definition, and
            // Trim is false on both.
            day1.Overtimes.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, 
				BeginInterval = new DateTime(2014, 12, 4, 14, 00, 00), 
				EndInterval = new DateTime(2014, 12, 4, 16, 00, 00), 
				AttendanceType = new TaAttendancePeriod 
					{ AttendanceTypeId = 6, 
					Code = "N1", 
					Name = "Nadgodziny 50%", 
					ShortName = "", 
					Color = 165, 
					PeriodType = TaAttendancePeriodType.Period, 
					BeginEventId = 6, 
					PredefinedCode = "OT1", 
					ToWorkTime = true, 
					Holiday = false, 
					ToLeaveAllowance = false },
					Trim = false,
					}); 
			// This interval begins exactly when the N1 interval ends, and its 18:00 end matches
			// LaterExitTime.
			day1.Overtimes.Add(new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, 
				BeginInterval = new DateTime(2014, 12, 4, 16, 00, 00), 
				EndInterval = new DateTime(2014, 12, 4, 18, 00, 00), 
				AttendanceType = new TaAttendancePeriod 
					{ AttendanceTypeId = 7, 
					Code = "N2", 
					Name = "Nadgodziny 100%", 
					ShortName = "", 
					Color = 8, 
					PeriodType = TaAttendancePeriodType.Period, 
					BeginEventId = 7, 
					PredefinedCode = "OT2", 
					ToWorkTime = true, 
					Holiday = false, 
					ToLeaveAllowance = false },
					Trim = false,
					});
			// Attaches the day definition to the employee's calendar, which is otherwise empty.
			_employee.Calendar.CalendarDays.Add(day1);

			#endregion
			// Called in the middle of SetupEmployee, so every test also rebuilds the attendance
			// types.
			setupAttendanceTypes();

            #region  Zdarzenia
            // Eight events alternate between type 1 (WE, EventCode 0) and type 2 (WY, EventCode
            // 16). Each one gets its own TaControlPoint holding the same values.
            _events = new List<TaEvent>();
            // The first pair on 2 December, 05:56 to 14:15, lasts 8 hours 19 minutes.
            _events.Add(new TaEvent
            {
                EventID = 5,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                            {
                                ControlPointId = 0,
                                ControlPointTaid = "1",
                                Address = 0,
                                Name = "Brama Główna",
                                IsActive = false,
                                AttypeId = 0,
                                IpAddress = "",
                                IpPort = 0
                            },
                EventDate = new DateTime(2014, 12, 2, 5, 56, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // This event closes the first 2 December pair; the next event follows 15 minutes
            // later.
            _events.Add(new TaEvent
            {
                EventID = 4,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 2, 14, 15, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // The second pair on 2 December, 14:30 to 17:00, lasts 2 hours 30 minutes.
            _events.Add(new TaEvent
            {
                EventID = 3,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 2, 14, 30, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            _events.Add(new TaEvent
            {
                EventID = 6,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 2, 17, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // The first pair on 3 December, 05:55 to 13:00, lasts 7 hours 5 minutes and begins
            // five minutes before StartWork.
            _events.Add(new TaEvent
            {
                EventID = 7,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 3, 5, 55, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            // This event closes the first 3 December pair, an hour before EndWork; the next event
            // follows two hours later.
            _events.Add(new TaEvent
            {
                EventID = 8,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 3, 13, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            // The last pair on 3 December, 15:00 to 16:00, lasts one hour and covers the same
            // clock hours as the second half of the N1 interval.
            _events.Add(new TaEvent
            {
                EventID = 9,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 3, 15, 00, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" }
            });
            _events.Add(new TaEvent
            {
                EventID = 10,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "Brama Główna",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 12, 3, 16, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" }
            });
            #endregion
            #region  Obecnosci i nieobecnosci
            // The lists here and below are empty but not null, so the period carries no absences,
            // holidays or type pairs.
            _absences = new List<TAAbsence>();
            #endregion
            #region  Dni wolne od pracy
            _holidays = new List<TaHoliday>();
            #endregion
            #region  ListAttendanceTypesPairs
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            #endregion
        }

        /// <summary>
        /// Each test repeats the same four steps: build the data, build the period, calculate, then
        /// read WorkHistory. The history is read only after CalculateWorkResults has run for the
        /// current period.
        /// </summary>
        [Test]
        public void JanNowak2014_12_02_2014_12_04IsWorkTimeOK()
        {
            SetupEmployee();
            // Must follow SetupEmployee, because the period copies the fields set there.
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Read after the calculation, so the history reflects the period that was just passed
            // in.
            TaWorkHistory res = CalculationEngine.WorkHistory();

            TimeSpan calcTime = res.GetCalcTimePeriod();
            // Expects 8 hours, which equals WorkHoursNorm and also equals PR's 7:00 plus N1's 1:00
            // from the tests below.
            Assert.AreEqual(new TimeSpan(8, 00, 0), calcTime);

        }

        [Test]
        public void JanNowak2014_12_02_2014_12_04IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory res = CalculationEngine.WorkHistory();

            TimeSpan calcTime = res.GetTimePeriod();
            // GetTimePeriod is checked separately from GetCalcTimePeriod; it expects 9:05, which
            // is 1 hour 5 minutes more than the 8:00 calculated time.
            Assert.AreEqual(new TimeSpan(9, 05, 0), calcTime);

        }

        [Test]
        public void JanNowak2014_12_02_2014_12_04IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory res = CalculationEngine.WorkHistory();

            // Sums only the entries coded PR, the code set on attendance type 1.
            TimeSpan calcTime = res.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(7, 00, 0), calcTime);

        }

        [Test]
        public void JanNowak2014_12_02_2014_12_04IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory res = CalculationEngine.WorkHistory();

            TimeSpan calcTime = res.GetOvertimesSum();
            // Expects an overtime total of one hour. With N1 at 1:00 and N2 at 0:00 below, all of
            // it is expected under N1.
            Assert.AreEqual(new TimeSpan(1,00, 0), calcTime);

        }

        [Test]
        public void JanNowak2014_12_02_2014_12_04IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory res = CalculationEngine.WorkHistory();

            // Sums the entries coded N1, the type of the 14:00 to 16:00 overtime interval.
            TimeSpan calcTime = res.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(1, 00, 0), calcTime);
        }

        [Test]
        public void JanNowak2014_12_02_2014_12_04IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory res = CalculationEngine.WorkHistory();

            // Sums the entries coded N2, the type of the 16:00 to 18:00 interval, which is
            // expected to contribute nothing.
            TimeSpan calcTime = res.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 00, 0), calcTime);
        }
    }
}
