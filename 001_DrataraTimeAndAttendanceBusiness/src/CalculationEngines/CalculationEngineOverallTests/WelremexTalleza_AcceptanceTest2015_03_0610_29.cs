/*
 * Checks the totals the calculation engine reports for one employee over three consecutive days of
 * gate events. SetupEmployee fills the private fields with the employee, a calendar holding one
 * overnight day definition, the attendance type list and the events. SetupTest then wraps those
 * same list references in a TaWorkPeriod that is widened by one day on each side. Each test runs
 * SetupEmployee, SetupTest, CalculateWorkResults and WorkHistory in that order, then compares one
 * TimeSpan from the history. The expected values agree with each other: PR, SN, N1 and N2 add up
 * to the work time, and the work time plus the PO hour gives the total time.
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
    /// NUnit creates one instance of this fixture by default, so the state below is reused by every
    /// test. Each test rebuilds all of its inputs before it calculates.
    /// </summary>
    [TestFixture]
	public class WelremexTalleza_AcceptanceTest2015_03_0610_29
	{
		#region getters and setters
		/// <summary>
		/// Input fields. SetupEmployee fills them and SetupTest copies them into WorkPeriod, so
		/// SetupEmployee must run first or WorkPeriod is built from nulls or from a previous test's
		/// data.
		/// </summary>
		private TaEmployee _employee;		
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no day in the range is treated as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Gate events in time order. The list is passed to the engine by reference, not copied.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Master list of attendance types. The Code values here are the strings the tests later
        /// pass to the history sum methods.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
		/// <summary>
		/// Created once in the constructor and reused by every test. Each test calls
		/// CalculateWorkResults again before it reads WorkHistory.
		/// </summary>
		public ICalculationEngine CalculationEngine { get; set; }
		/// <summary>
		/// Rebuilt by SetupTest for each test, so no period carries over from an earlier test.
		/// </summary>
		public TaWorkPeriod WorkPeriod { get; set; }
		#endregion
		#region test setups
		/// <summary>
		/// Builds the engine that all tests in this fixture share.
		/// </summary>
		public WelremexTalleza_AcceptanceTest2015_03_0610_29()
		{
			CalculationEngine = new RmDrataraTaCalculationEngine();
		}
		/// <summary>
		/// Builds the period to calculate from the fields SetupEmployee filled. The range runs from
		/// midnight one day before the first day to 23:59 one day after the last day. Events near
		/// the edges, such as the last night's entry, therefore still fall inside the period.
		/// </summary>
		void SetupTest()
		{
			if(WorkPeriod != null)
				WorkPeriod = null;
			// Holidays, events, absences and type lists are the same list objects held by the
			// fields, not copies.
			WorkPeriod =  new TaWorkPeriod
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
        /// Fills the master type list. Types with PeriodType.Day have BeginEventId -1, while each
        /// Period type has its own positive BeginEventId. The ToWorkTime flag separates types that
        /// count toward work time from those that do not (PP, PO, ZP, NN and UB are false).
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is made on each call, so repeated setup does not pile up duplicate
            // entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is the type the work-time test sums with GetAttendanceSumCalcTimePeriod. With
            // 5:39 of PR, 0:30 of SN and 0:30 each of N1 and N2, the total is 7:09, which matches
            // the overall work time test.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PO is the only break type here with ToWorkTime false. Its one hour is the gap
            // between the expected total time (8:09) and work time (7:09).
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // Day types such as this one are not tied to a start event, which is why BeginEventId
            // is -1. No absences are supplied, so none of these appear in the results.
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
            // Type ids skip from 24 to 32 and from 36 to 66. Entries are matched by the id values
            // stored in them, not by their position in the list.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // These last entries have an empty PredefinedCode, unlike the types above them.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }
        /// <summary>
        /// Builds the whole scenario: the test range, an employee whose calendar holds one day
        /// definition, the attendance types and six gate events. It must run before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // Covers three days, from midnight on the first day to 23:59 on the third. SetupTest
            // widens this by one day on each side.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 16, 23, 59, 0);
            // EmploymentDate and DismissDate are DateTime.MinValue, so the employee has no
            // employment start or end date set.
            _employee = new TaEmployee
            {
                EmployeeId = 5,
                EmployeeTaid = "006",
                LastName = "Talleza",
                FirstName = "Welremex",
                Calendar = new TaCalendar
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
            #region Day Definitions
            #region ZM1 15.01.2013, 16.01.2013
            // The only day definition, set on the middle day. DayDefBegin and DayDefEnd use
            // placeholder dates, and only their times and the one-day step between them matter:
            // the window runs from 21:00 to 07:00 the next morning. The entry at 21:55:20 and the
            // exit at 06:04:40 fall inside it and give 8h 9m 20s. That matches the expected total
            // of 8:09 at minute precision. NightTimeEnd has an earlier clock time than
            // NightTimeBegin, which describes a night span crossing midnight. Both break and
            // overtime intervals carry dates that differ from the work day. SN runs from 23:45 to
            // 00:15 with the same date on both ends. The expected values match their clock-time
            // lengths: 30 minutes for SN, 60 for PO, and 30 each for N1 and N2. Each interval
            // builds its own attendance type object with the same values as the master list entry
            // of that id.
            TaCalendarWorkDayDef zm115012013 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 15, 0, 0, 0),
                DayDefinitionId = 13,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = 77,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Flexible,
                DayDefBegin = new DateTime(2001, 1, 1, 21, 0, 0),
                DayDefEnd = new DateTime(2001, 1, 2, 7, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 0, 0, 0),
                EndWork = new DateTime(2001, 1, 2, 0, 0, 0),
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
                BeginWorkMargin=5,
                EndWorkMargin=3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                Breaks = new List<TaAttendanceInterval>{
                    new TaAttendanceInterval { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 3, 6, 23, 45, 0), EndInterval = new DateTime(2015, 3, 6, 0, 15, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false },
                    new TaAttendanceInterval { AttType = TaIntervalType.TaBreak, BeginInterval = new DateTime(2015, 3, 6, 1, 0, 0), EndInterval = new DateTime(2015, 3, 6, 2, 0, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false }, Trim = false },
                },
                Overtimes=new List<TaAttendanceInterval>{
                    new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2015, 3, 6, 3, 0, 0), EndInterval = new DateTime(2015, 3, 6, 3, 30, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false },
                    new TaAttendanceInterval { AttType = TaIntervalType.TaOvertime, BeginInterval = new DateTime(2015, 3, 6, 4, 0, 0), EndInterval = new DateTime(2015, 3, 6, 4, 30, 0), AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false }, Trim = false } 
                },
                Shifts=new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints=new List<TaConstraint>(),
                ListNormativeMaxConstraints=new List<TaConstraint>()
            };
            #endregion
            #endregion
            // Only the middle day gets a definition, so the first and last days have no calendar
            // entry.
            _employee.Calendar.CalendarDays.Add(zm115012013);
            // The attendance types must exist before SetupTest copies _attendancetypes into the
            // work period.
            setupAttendanceTypes();
            // Six events are added in time order, alternating exits (type 2, WY) and entries (type
            // 1, WE). Their EventID values alternate between odd and even and are not ascending,
            // so the time order comes from EventDate, not from the ids.
            _events = new List<TaEvent>();

            // The first exit, in the early morning of the first day, has IsDeleted set to true. It
            // is the only deleted event, so the first day has no live event before the evening
            // entry.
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
            });

            // First evening entry. It pairs with the 06:31:20 exit the next morning, 8h 33m later.
            // That span lies before the 21:00 start of the middle day's window.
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
            });

            // The exit that closes the first night's stay.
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
                EventDate = new DateTime(2013, 1, 15, 6, 31, 20),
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

            // The entry inside the middle day's window (starting 21:00) that begins the stay the
            // totals are expected to come from.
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

            // Exit at 06:04:40, before the 07:00 end of the window. Measured from 21:55:20 the
            // previous evening, this gives 8h 9m 20s of presence.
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
                EventDate = new DateTime(2013, 1, 16, 6, 4, 40),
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

            // The last entry, on the final evening, has no matching exit in the list. It also
            // falls on a day with no calendar definition.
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
            });

            // No absences, holidays or attendance type pairs are supplied. Empty lists are used
            // rather than nulls, so the engine receives empty collections.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
				
		}
		#endregion
		#region tests
		/// <summary>
		/// Work time is expected to be 7:09, one hour less than the 8:09 total. That one hour is
		/// the PO break, whose type does not count toward work time.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_14_2013_01_16IsWorkTimeOK()
		{
            // Setup order matters: SetupEmployee fills the fields that SetupTest reads.
            SetupEmployee();
			SetupTest();
			// WorkHistory is read only after CalculateWorkResults, and it reflects the period just
			// calculated.
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			var actual = workHistory.GetCalcTimePeriod();
            // 5:39 of PR + 0:30 of SN + 0:30 of N1 + 0:30 of N2 = 7:09.
            var expected = new TimeSpan(7, 9, 0);
			Assert.AreEqual(expected, actual);
		}
		/// <summary>
		/// Total time uses GetTimePeriod rather than GetCalcTimePeriod, and is expected to match
		/// the full presence from 21:55:20 to 06:04:40.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_14_2013_01_16IsTotalTimeOK()
		{
            SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
			var actual = workHistory.GetTimePeriod();
            // 8h 9m 20s of presence, compared at whole minutes, gives 8:09.
            var expected = new TimeSpan(8, 9, 0);
			Assert.AreEqual(expected, actual);
		}
		/// <summary>
		/// Sums the time recorded under the PR code alone. The breaks and overtime intervals are
		/// excluded from it.
		/// </summary>
		[Test]
		public void WelremexTalleza2013_01_14_2013_01_16IsWorkTimeAttendanceOK()
		{
            SetupEmployee();
			SetupTest();
			CalculationEngine.CalculateWorkResults(WorkPeriod);
			var workHistory = CalculationEngine.WorkHistory();
            var sCode = "PR";
            var actual = workHistory.GetAttendanceSumCalcTimePeriod(sCode);
            // The 7:09 work time minus 0:30 of SN and 1:00 of N1 plus N2 leaves 5:39 of PR.
            var expected = new TimeSpan(5, 39, 0);
			Assert.AreEqual(expected, actual);
		}
        /// <summary>
        /// SN counts toward work time, and its break interval runs from 23:45 to 00:15.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsBreakfastTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sCode = "SN";
            var actual = workHistory.GetAttendanceSumCalcTimePeriod(sCode);
            // From 23:45 to midnight is 15 minutes, and from midnight to 00:15 is 15 more, giving
            // 30 minutes.
            var expected = new TimeSpan(0, 30, 0);
            Assert.AreEqual(expected, actual);
        }
        /// <summary>
        /// PO is read with GetAttendanceSumTimePeriod rather than the Calc variant used for the
        /// other codes. This matches the total time test, which also uses the non-Calc figure.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsLunchTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sCode = "PO";
            // The PO break runs from 01:00 to 02:00, one hour.
            var actual = workHistory.GetAttendanceSumTimePeriod(sCode);
            var expected = new TimeSpan(1, 0, 0);
            Assert.AreEqual(expected, actual);
        }
        /// <summary>
        /// Sums all overtime in the history rather than a single code.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var actual = workHistory.GetOvertimesSum();
            // N1 (03:00 to 03:30) plus N2 (04:00 to 04:30) gives 30 + 30 = 60 minutes.
            var expected = new TimeSpan(1, 0, 0);
            Assert.AreEqual(expected, actual);
        }
        /// <summary>
        /// N1 is the first of the day definition's two overtime intervals, from 03:00 to 03:30.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sCode = "N1";
            var actual = workHistory.GetAttendanceSumCalcTimePeriod(sCode);
            var expected = new TimeSpan(0, 30, 0);
            Assert.AreEqual(expected, actual);
        }
        /// <summary>
        /// N2 is the second overtime interval, from 04:00 to 04:30. Together with N1 it makes up
        /// the one-hour overtime total.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_14_2013_01_16IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            var sCode = "N2";
            var actual = workHistory.GetAttendanceSumCalcTimePeriod(sCode);
            var expected = new TimeSpan(0, 30, 0);
            Assert.AreEqual(expected, actual);
        }
		#endregion
    }
}
