/*
 * Builds a three-day clock-in scenario for one employee and checks three totals that the time and
 * attendance calculation engine reports for it, using NUnit. SetupEmployee fills the private
 * fields with the date range, an employee whose calendar defines only 4 January 2013, a table of
 * 34 attendance types and four entry/exit events. SetupTest then copies those fields into a
 * TaWorkPeriod that is widened by one day on each side. Each test calls SetupEmployee, SetupTest,
 * CalculateWorkResults and WorkHistory in that order, then compares one TimeSpan from the history.
 * All of this state lives in fields of the fixture, so every test rebuilds it before it runs.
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
    /// NUnit by default creates one instance of a fixture and runs all its tests on it. The fields
    /// and the engine set in the constructor are therefore shared by the three tests, which is why
    /// each test rebuilds the input data first.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2014_10_2414_31
    {
        #region Fields
        /// <summary>
        /// Scenario inputs that SetupEmployee fills and SetupTest reads. Until SetupEmployee runs,
        /// the lists are null and the two dates hold DateTime.MinValue.
        /// </summary>
        private TaEmployee _employee;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        #endregion
        #region Properties
        /// <summary>
        /// Created once in the constructor and reused by every test. It is publicly settable, so
        /// another ICalculationEngine can be swapped in before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest before each calculation and passed to CalculateWorkResults. It
        /// holds references to the field lists, not copies of them.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }
        #endregion Properties
        /// <summary>
        /// The engine is built here rather than in a setup method, so its instance outlives a
        /// single test.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2014_10_2414_31()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Needs SetupEmployee to run first. If it runs before that, _fromDateTime is
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException. The period
        /// runs one day past the scenario on each side: from 2013-01-02 00:00:00 to 2013-01-06
        /// 23:59:59. The lists are assigned by reference, so changes made to them after this call
        /// still reach the engine.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
            {
                WorkPeriod = null;
            }
           

            //Assign all variables so that the Worker period can be run for the test data.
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
        /// Replaces _attendancetypes with a new list on each call, so repeated setups do not pile
        /// up entries. Period entries tie to a begin event id, while Day entries use -1 because no
        /// event starts them. ToWorkTime is false only for ids 2, 5, 11, 12, 13 and 18.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();


            // Id 1 with code "PR" is the type the PR attendance sum test queries. It is also the
            // type that the normative maximum constraint on the 4 January day definition refers
            // to.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            // From here through id 22 the entries are whole-day types, each with BeginEventId -1
            // instead of a begin event.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            // Ids jump from 24 to 32 and later to 66. Nothing here requires the ids to be
            // contiguous, only unique.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});


            // Ids 66 to 70 carry no predefined code and start from event ids 39 to 43. No event in
            // this scenario has those ids.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });


        }
        /// <summary>
        /// Must run before SetupTest. It resets every scenario field, including calling
        /// setupAttendanceTypes, so each test starts from the same data however the earlier tests
        /// left the fixture.
        /// </summary>
        private void SetupEmployee()
        {
            // The scenario covers 3, 4 and 5 January 2013, ending one second before midnight on
            // the 5th. SetupTest then widens this range by a day on each side.
            _fromDateTime = new DateTime(2013, 01, 3, 0, 0, 0);
            _toDateTime = new DateTime(2013, 01, 5, 23, 59, 59);

            // The calendar starts with an empty CalendarDays list and gets a single day below.
            // Because of that, 3 and 5 January have no day definition in this scenario.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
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
            // Defines 4 January 2013 as a fixed working day, 7:00 to 15:00, with an 8 hour norm.
            // Every clock value here uses the date 2000-01-01, while WorkDayDate holds the real
            // day. The accepted entry and exit window is 6:30 to 15:30, inside the day bounds of
            // 6:00 to 16:00. Night time runs from 22:00 to 6:00, so its end is earlier than its
            // begin. The precision values are set, but both precision flags are false.
            var dayDef = new TaCalendarWorkDayDef
                                  {
                                      WorkDayDate = new DateTime(2013, 1, 4, 0, 0, 0),
                                      DayDefinitionId = 2,
                                      Code = "DR7",
                                      Name = "Dzień roboczy 7-15",
                                      ColorCode = 143,
                                      WorkDayType = TaWorkDayType.WorkDay,
                                      WorkingTimeType = TaWorkingTimeType.Fixed,
                                      DayDefBegin = new DateTime(2000, 1, 1, 6, 0, 0),
                                      DayDefEnd = new DateTime(2000, 1, 1, 16, 0, 0),
                                      StartWork = new DateTime(2000, 1, 1, 7, 0, 0),
                                      EndWork = new DateTime(2000, 1, 1, 15, 0, 0),
                                      TimeForExit = 90,
                                      LaterExitTime = new DateTime(2000, 1, 1, 15, 30, 0),
                                      EarlierEntryTime = new DateTime(2000, 1, 1, 6, 30, 0),
                                      OvertimeCalcType = 0,
                                      WorkHoursNorm = new TimeSpan(8, 0, 0),
                                      NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                                      NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                                      NumberOfShifts = 0,
                                      BegFirstShiftDate = DateTime.MinValue,
                                      BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                                      BeginWorkPrecisionEnabled = false,
                                      EndWorkPrecisionEnabled = false,
                                      BeginWorkPresision = 30,
                                      EndWorkPrecision = 30,
                                      BeginWorkMargin = 5,
                                      EndWorkMargin = 3,
                                      DelayAfterTime = DateTime.MinValue,
                                      EarlierExitBeforeTime = DateTime.MinValue,
                                      Breaks = new List<TaAttendanceInterval>(),
                                      Overtimes = new List<TaAttendanceInterval>(),
                                      Shifts = new List<TaAttendanceInterval>(),
                                      ListNormativeMinConstraints = new List<TaConstraint>(),
                                      ListNormativeMaxConstraints = new List<TaConstraint>()

                                  };
            // Caps PR attendance at 8 hours with Trim set to true. The attendance period here is a
            // new object whose field values match id 1 in the type table, not the same instance as
            // that entry.
            dayDef.ListNormativeMaxConstraints.Add(
                new TaConstraint
                    {
                        AttendancePeriod = new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                        TimeValue = new TimeSpan(8, 0, 0),
                        ActualValue = null,
                        Trim = true
                    });
            // Adds the day after the constraint is attached, so the calendar gets the complete
            // definition.
            _employee.Calendar.CalendarDays.Add(dayDef);

            // Builds the type table here, so the scenario fields are complete after SetupEmployee
            // alone.
            setupAttendanceTypes();
            // Four events in two entry/exit pairs, one pair for 3 January and one for 4 January.
            // Entries use event type 1 ("WE", event code 0) at control point "1", and exits use
            // type 2 ("WY", event code 16) at control point "2".
            _events = new List<TaEvent>();

            // Entry on 3 January at 06:59:50. No calendar day is defined for that date.
            _events.Add(
                new TaEvent
                    {
                        EventID = 99,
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
                        EventDate =  new DateTime(2013,1,3, 6, 59, 50),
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


            // Exit on 3 January at 15:11:00. The pair spans 06:59:50 to 15:11:00, which is
            // 8:11:10.
            _events.Add(new TaEvent
                            {
                                EventID = 100,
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
                                EventDate = new DateTime(2013, 1, 3, 15, 11, 0),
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
            
             
            // Entry on 4 January at 06:31:00, one minute after the 6:30 EarlierEntryTime of that
            // day's definition.
            _events.Add(new TaEvent
                            {
                                EventID = 101,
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
                                EventDate = new DateTime(2013, 1, 4, 6, 31, 0),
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
            

            // Exit on 4 January at 15:51:10, after the 15:30 LaterExitTime. The pair spans
            // 06:31:00 to 15:51:10, which is 9:20:10.
            _events.Add(new TaEvent
                            {
                                EventID = 102,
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
                                EventDate = new DateTime(2013, 1, 4, 15, 51, 10),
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
            
            

            // No absences, holidays or attendance type pairs are used. They are set to empty lists
            // rather than left null, so the work period never carries null collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();


        }

        /// <summary>
        /// Checks the calculated work time for the scenario.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeOK()
        {
            // Order matters: SetupEmployee fills the fields that SetupTest reads, and the work
            // period must exist before the engine is called.
            SetupEmployee();
            SetupTest();


            //call calculation engine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            //get work history from engine
            TaWorkHistory history = CalculationEngine.WorkHistory();

            // Reads the history only after CalculateWorkResults has run on this work period.
            TimeSpan result = history.GetCalcTimePeriod();
            // 8 hours equals both the WorkHoursNorm and the PR maximum constraint of the 4 January
            // day, although that day's events span 9:20:10.
            Assert.AreEqual(new TimeSpan(8, 0, 0), result);
        }
        /// <summary>
        /// Checks the total time for the scenario. It uses the same setup and engine call order as
        /// the other tests.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();


            //call calculation engine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            //get work history from engine
            TaWorkHistory history = CalculationEngine.WorkHistory();

            // GetTimePeriod is compared instead of GetCalcTimePeriod, so this test checks the
            // total time rather than the calculated work time.
            TimeSpan result = history.GetTimePeriod();
            // 9:20:00 is the 4 January span of 9:20:10 without its seconds. The expectation
            // therefore leaves out the 3 January pair (8:11:10), which falls on a date with no
            // calendar day definition.
            Assert.AreEqual(new TimeSpan(9, 20, 0), result);
        }
        /// <summary>
        /// Checks the summed time of the attendance type with code "PR" for the scenario.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_03_2013_01_05IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();


            //call calculation engine
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            //get work history from engine
            TaWorkHistory history = CalculationEngine.WorkHistory();

            // The lookup uses the type code "PR" rather than its id 1.
            TimeSpan result = history.GetAttendanceSumCalcTimePeriod("PR");
            // Expected to match the 8 hour cap set by the PR maximum constraint with Trim enabled.
            Assert.AreEqual(new TimeSpan(8, 0, 0), result);
        }
    }
}
