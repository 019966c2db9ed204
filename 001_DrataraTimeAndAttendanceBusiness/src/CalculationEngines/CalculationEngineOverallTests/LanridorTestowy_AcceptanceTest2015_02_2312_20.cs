/*
 * An NUnit acceptance fixture that feeds one fixed employee scenario through the
 * time-and-attendance calculation engine and checks the worked time it reports. SetupEmployee
 * fills the fixture's private fields with an employee and calendar, a list of attendance types and
 * two clock events on 2 January 2013; SetupTest then packs those fields into a TaWorkPeriod. Each
 * test calls the two setup methods in that order, then runs CalculateWorkResults, reads
 * WorkHistory and asserts on one time total. The same seven-hour expectation comes from the span
 * between the entry at 04:01 and the exit at 11:01.
 */
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using System;
using System.Collections.Generic;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default builds one instance of a fixture for all its tests, so the engine created
    /// in the constructor is shared by both tests, while the input fields are rebuilt by every
    /// test.
    /// </summary>
    [TestFixture]
    public class LanridorTestowy_AcceptanceTest2015_02_2312_20
    {
        /// <summary>
        /// The fields below are written only by SetupEmployee and read only by SetupTest, so
        /// SetupTest copies nulls into the work period unless SetupEmployee has already run.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// The requested range runs from 00:00 on 2 January to 00:00 on 4 January 2013; SetupTest
        /// widens it by a day on each side.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        /// <summary>
        /// Absences use the TAAbsence type from a different namespace than the other Ta types,
        /// which is why the name is fully qualified.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Public and settable, so the engine can be replaced before a test runs; the constructor
        /// only supplies the default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest on every call and passed to CalculateWorkResults.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public LanridorTestowy_AcceptanceTest2015_02_2312_20()
        {
            // Only this line ties the fixture to a concrete engine; the tests reach it only
            // through the ICalculationEngine interface.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee, since it copies the current field values and does not
        /// build any of them itself.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period runs one day past the requested range on each side, from 00:00 on 1
            // January to 00:00 on 5 January 2013, so both events on 2 January fall well inside it.
            // The lists are assigned by reference, not copied.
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
        /// Builds the attendance type catalogue handed to the engine in the work period. Period
        /// types name the event that opens them through BeginEventId, while Day types use -1 there.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so running the setup twice does not duplicate the
            // catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1 has BeginEventId 1, the same value as the EventTypeId of the entry event
            // built in SetupEmployee, and it is marked ToWorkTime with PredefinedCode WRK.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Type 2 has BeginEventId 2, matching the exit event's EventTypeId, and it is not
            // counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Czas na wyjście", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // Types 12 to 22 are day-long types with BeginEventId -1, so no event in this scenario
            // refers to them; NN and UB are the only ones among them not counted toward work time.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // From here the ids skip past 24 to 32 and then 66, and the BeginEventId values no
            // longer follow the id, so lookups should go by the field values, not by list
            // position.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The workstation and break types 66 to 70 have an empty PredefinedCode and are
            // matched only through their codes and BeginEventId values 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });


        }
        /// <summary>
        /// Builds every input for the scenario and must run before SetupTest. It also rebuilds the
        /// attendance types and replaces the event, absence, holiday and pair lists, so each test
        /// starts from the same data.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 2, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 4, 0, 0, 0);

            // EmploymentDate and DismissDate are both DateTime.MinValue, and the calendar starts
            // with an empty day list that gets exactly one entry below.
            _employee = new TaEmployee
                            {
                                EmployeeId = 20,
                                EmployeeTaid = "565656",
                                LastName = "Testowy",
                                FirstName = "Lanridor",
                                Calendar = new TaCalendar
                                               {
                                                   CalendarId = 26,
                                                   CalendarName = "pppp",
                                                   CalendarYear = 2013,
                                                   CalendarDays = new List<TaCalendarWorkDayDef>()
                                               },
                                Groupid = 1,
                                EmploymentDate = DateTime.MinValue,
                                DismissDate = DateTime.MinValue
                            };

            // The only calendar day, dated 3 January 2013: a flexible work day with an 8-hour
            // norm. Its time fields carry dates in 2000 and 2001, not 2013. DayDefBegin, at 04:00
            // on 31 December 2000, and DayDefEnd, at 00:00 on 2 January 2001, are 44 hours apart,
            // and StartWork to EndWork covers 24 hours. Both precision flags are off, so the
            // precision and margin values beside them are set but switched off for this day.
            var wordDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 01, 03, 0, 0, 0),
                DayDefinitionId = 17,
                Code = "NDD",
                Name = "Nienormowany dzień dodatkowy",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2000, 12, 31, 4, 0, 0),
                DayDefEnd = new DateTime(2001, 01, 02, 0, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = TimeSpan.FromHours(8),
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
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Adding the day after the employee is built puts it in the same list the work period
            // will later reach through Employee.Calendar.
            _employee.Calendar.CalendarDays.Add(wordDay);

            // Called here so that the attendance types exist before any test reaches SetupTest.
            setupAttendanceTypes();

            // The events are added in time order, entry before exit, even though their EventIDs go
            // down from 827 to 825.
            _events = new List<TaEvent>();
            // Entry event, type WE with EventTypeId 1, at 04:01 on 2 January 2013.
            _events.Add(new TaEvent()
            {
                EventID = 827,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 2, 4, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Exit event, type WY with EventTypeId 2, at 11:01 the same day, 7 hours after the
            // entry event.
            _events.Add(new TaEvent()
            {
                EventID = 825,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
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
                EventDate = new DateTime(2013, 1, 2, 11, 1, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Absences, holidays and attendance type pairs are empty lists rather than null, so
            // the period carries no leave, public holidays or type pairings.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time from GetCalcTimePeriod for the 2 to 4 January 2013
        /// range.
        /// </summary>
        [Test]
        public void LanridorTestowy2013_01_02_2013_01_04IsWorkTimeOK()
        {
            // The order matters: SetupTest reads the fields that this call fills in.
            SetupEmployee();
            SetupTest();


            // The engine keeps the results itself; nothing is returned here, and WorkHistory is
            // read on the next line.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();
            
            // The expected value is the entry-to-exit span: 11:01 minus 04:01 gives 7 hours, with
            // no breaks or overtime defined to change it.
            TimeSpan timePeriod = result.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7,0,0), timePeriod);

        }
        
        /// <summary>
        /// Same scenario as the test above, but it checks GetTimePeriod instead of
        /// GetCalcTimePeriod.
        /// </summary>
        [Test]
        public void LanridorTestowy2013_01_02_2013_01_04IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();


            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Both totals are expected to be 7 hours here, so this scenario cannot tell the
            // calculated total apart from the plain total.
            TimeSpan timePeriod = result.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7,0,0), timePeriod);

        }

    }
}
