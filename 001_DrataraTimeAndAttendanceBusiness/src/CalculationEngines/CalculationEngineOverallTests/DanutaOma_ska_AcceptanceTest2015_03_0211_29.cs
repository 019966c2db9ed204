/*
 * Runs one employee's sample data through the time-and-attendance calculation engine under NUnit
 * and checks the totals it reports. Each test calls SetupEmployee to fill the private fields with
 * a calendar day, its breaks, the attendance type catalogue and the clock events. It then calls
 * SetupTest to wrap those fields in a TaWorkPeriod, runs CalculateWorkResults and reads one figure
 * from WorkHistory. The engine is created once in the constructor while the data is rebuilt by
 * every test, so all five tests share the same input and differ only in the figure they assert.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Input is built inside each test rather than in an NUnit SetUp method, so a new test must
    /// call SetupEmployee and then SetupTest itself before calculating.
    /// </summary>
    [TestFixture]
    public class DanutaOmańska_AcceptanceTest2015_03_0211_29
    {

        /// <summary>
        /// Created once per fixture instance and reused by every test; each test reads WorkHistory
        /// only after calling CalculateWorkResults on this same instance.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Rebuilt by SetupTest from the private fields, so it always reflects what SetupEmployee
        /// last stored.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Owns the calendar that holds the only day definition used here; each event also points
        /// back to this instance.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the tested range; SetupTest moves it one day earlier before handing it to the
        /// engine.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// End of the tested range, 23:59 on the last of the three days; SetupTest moves it one day
        /// later.
        /// </summary>
        private DateTime _toDateTime;



        /// <summary>
        /// Holidays, absences and type pairs are all passed as empty, non-null lists.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Clock events for the employee, one of them flagged as deleted.
        /// </summary>
        private List<TaEvent> _events;

        private List<TAAbsence> _absences;

        /// <summary>
        /// Filled by setupAttendanceTypes; every code the tests query (PR, SN, PB, US3) has an
        /// entry here.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        private List<TaAttendanceTypesPair> _attendanceTypesPairs;



        /// <summary>
        /// Only the engine is created here; all test data is built per test.
        /// </summary>
        public DanutaOmańska_AcceptanceTest2015_03_0211_29()
        {

            CalculationEngine = new RmDrataraTaCalculationEngine();


        }


        /// <summary>
        /// Reads every field set by SetupEmployee, so it must run after it: called first,
        /// _fromDateTime would still be DateTime.MinValue and AddDays(-1) would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period runs from midnight of the day before the first tested day to 23:59 of the
            // day after the last, so five days are passed while events fall only on the second and
            // third tested days.
            WorkPeriod = new TaWorkPeriod()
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
        /// Each entry pairs an AttendanceTypeId and Code with a PeriodType; Period entries mostly
        /// name a BeginEventId, while every Day entry uses -1 there. ToWorkTime marks whether time
        /// of that type counts as work: of the asserted codes, PR, SN and US3 set it to true and PB
        /// to false.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // The list is replaced rather than cleared, so each call starts from an empty
            // catalogue.
            _attendancetypes = new List<TaAttendancePeriod>();
          
            // PR is the type whose summed time the work-attendance test expects to be 6 h 45 min.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // SN counts toward work time; its break in the calendar day carries a separate object
            // with the same values.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Przerwa śniadaniowa", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // PB does not count toward work time, so its 15 minutes fall outside the 8 h total
            // asserted by the first test.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PB", Name = "Przerwa bezpłatna", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 141, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 133, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 166, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 128, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // US3 counts toward work time and is copied into the third break interval; its test
            // expects one full hour.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Karmienie", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // From ID 58 on the entries carry an empty PredefinedCode, unlike those above.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 58, Code = "PZ", Name = "Praca Zdalna", ShortName = "", Color = 67, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 59, Code = "WP", Name = "Wyjście prywatne", ShortName = "", Color = 15, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 33, PredefinedCode = "", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 61, Code = "PK", Name = "Przerwa na karmienie", ShortName = "", Color = 34, PeriodType = TaAttendancePeriodType.Period, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 62, Code = "NO", Name = "Nieobecność odpracowana", ShortName = "", Color = 108, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
       
        }

        /// <summary>
        /// Fills every field the work period is built from: the tested range, the employee with a
        /// single calendar day, that day's breaks, the attendance type catalogue and the clock
        /// events. Each list is replaced on every call, so repeated calls give every test identical
        /// data.
        /// </summary>
        private void SetupEmployee()
        {
            // Three-day range from midnight of the first day to 23:59 of the third; the calendar
            // day below is the second day, and the events fall on the second and third.
            _fromDateTime = new DateTime(2015 ,2 ,8 ,0 ,0 ,0 );
            _toDateTime = new DateTime(2015, 2, 10, 23, 59, 0);
            // CalendarDays starts empty and receives one entry below; EmploymentDate and
            // DismissDate stay at DateTime.MinValue.
            _employee = new TaEmployee
           {
              
               EmployeeId = 42,
               EmployeeTaid = "135",
               LastName = "Testowa",
               FirstName = "Ewa",
               Calendar = new TaCalendar
               {
                   CalendarId = 60,
                   CalendarName = "Administracja 06:45 - 14:00",
                   CalendarYear = 2015,
                   CalendarDays = new List<TaCalendarWorkDayDef>()
               },
               Groupid = 3,
               EmploymentDate = DateTime.MinValue,
               DismissDate = DateTime.MinValue
           };


            TaCalendarWorkDayDef tempDay;



            // Day definition for the second tested day. Work runs 06:45 to 15:00, which is 8 h 15
            // min and matches WorkHoursNorm. Both precision flags are false, DelayAfterTime
            // repeats the 06:45 start and EarlierExitBeforeTime is 14:00.
            tempDay = new TaCalendarWorkDayDef
            {

                WorkDayDate = new DateTime(2015, 2, 9, 0, 0, 0),
                DayDefinitionId = 38,
                Code = "MK",
                Name = "Matka karmiąca",
                ColorCode = 41,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 1, 1, 5, 00, 0),
                DayDefEnd = new DateTime(1899, 12, 30, 0, 0, 0),
                StartWork = new DateTime(2001, 1, 1, 6, 45, 00),
                EndWork = new DateTime(2001, 1, 1, 15, 00, 00),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(08, 15, 00),
                NightTimeBegin = new DateTime(2001, 1, 1, 22, 00, 00),
                NightTimeEnd = new DateTime(2001, 1, 1, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 05, 00, 00),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(2001, 1, 1, 6, 45, 00),
                EarlierExitBeforeTime = new DateTime(2001, 1, 1, 14, 00, 00),
                SunAndHolidayCountBegin = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Breaks are listed out of time order, with PB before SN. Their interval dates differ
            // from WorkDayDate; only the clock times line up with the 06:45–15:00 schedule. Each
            // break holds its own TaAttendancePeriod with the same values as the catalogue entry
            // of that code, so changing one without the other makes them disagree. This PB break,
            // 10:15–10:30, is the 15 minutes the unpaid-break test expects.
            tempDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 3, 2, 10, 15, 0),
                EndInterval = new DateTime(2015, 3, 2, 10, 30, 0),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PB", Name = "Przerwa bezpłatna", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false },
                Trim = false
            });
            // SN break, 10:00–10:15, directly before PB, so the two together cover 10:00–10:30.
            tempDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 3, 2, 10, 0, 0),
                EndInterval = new DateTime(2015, 3, 2, 10, 15, 0),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN",Name = "Przerwa śniadaniowa", ShortName = "", Color = 76,PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4,PredefinedCode = "SN", ToWorkTime = true,Holiday = false,ToLeaveAllowance = false},
                Trim = false
            });
            // US3 break, 14:00–15:00, the last hour of the schedule. The exit on this day is at
            // 14:03:50, yet the US3 test expects the whole hour.
            tempDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2015, 3, 2, 14, 0, 0),
                EndInterval = new DateTime(2015, 3, 2, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Karmienie", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false },
                Trim = false
            });
            // Only this day is added, so the first and third tested days have no day definition in
            // the calendar.
            _employee.Calendar.CalendarDays.Add(tempDay);

            // Called here so the catalogue is rebuilt along with the rest of the data on every
            // test.
            setupAttendanceTypes();

            // On the second day there is an entry at 06:35, then a deleted entry and an exit at
            // 14:03:50. On the third day there is an entry at 06:45:30 and an exit at 14:18:30.
            // Entries use EventTypeId 1 with code WE, exits EventTypeId 2 with code WY.
            _events = new List<TaEvent>();
            // The expected PR total of 6 h 45 min matches counting from the 06:45 start, not this
            // 06:35 entry: 06:45 to 14:00 is 7 h 15 min, less the 15-minute SN and PB breaks.
            _events.Add(new TaEvent { EventID = 334711, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "59", Address = 0, Name = "PR602LCD RCP ODDZIAŁ A", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 2, 9, 6, 35, 0), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });  
            // Flagged IsDeleted and sharing its timestamp with the exit that follows, so an entry
            // and an exit record exist for the same instant.
            _events.Add(new TaEvent { EventID = 334748, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid ="59", Address = 0, Name = "PR602LCD RCP ODDZIAŁ A", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 2, 9, 14, 3, 50), IsDeleted = true, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 334749, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "59", Address = 0, Name = "PR602LCD RCP ODDZIAŁ A", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 2, 9, 14, 3, 50), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
            // EventIDs are not in time order: this entry has a higher ID than the exit after it,
            // and only EventDate gives the true sequence. The third day has no calendar
            // definition, and the expected totals are fully made up by the second day, so this
            // pair adds nothing to them.
            _events.Add(new TaEvent { EventID = 343082, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "59", Address = 0, Name = "PR602LCD RCP ODDZIAŁ A", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 2, 10, 6, 45, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 334860, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "59", Address = 0, Name = "PR602LCD RCP ODDZIAŁ A", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2015, 2, 10, 14, 18, 30), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } });
          
             
            // Absences, holidays and type pairs are empty but not null.
            _absences = new List<TAAbsence>
            {

            };

            _holidays =  new List<TaHoliday>
            {
           
            };

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>
           {
             
           };
        }
          
     

   
        /// <summary>
        /// Total calculated time. The expected 8 h equals PR 6:45 plus US3 1:00 plus SN 0:15, and
        /// leaves out the 15 minutes of PB, whose type has ToWorkTime set to false.
        /// </summary>
        [Test]
        public void DanutaOmańska2015_02_08_2015_02_10IsWorkTimeOK()
        {
            // Order matters: SetupTest reads the fields that SetupEmployee fills.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            // Read from the same engine instance, after CalculateWorkResults has run.
            var tempRes = CalculationEngine.WorkHistory();
            var x = tempRes.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(08, 00, 00), x);
          

        }



        /// <summary>
        /// Sum of PR time: 06:45 to 14:00 is 7:15, and taking off the SN and PB breaks from 10:00
        /// to 10:30 leaves the expected 6:45.
        /// </summary>
        [Test]
        public void DanutaOmańska2015_02_08_2015_02_10IsWorkAttTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var tempRes = CalculationEngine.WorkHistory();
            var x = tempRes.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(06, 45, 00), x);

        }


        /// <summary>
        /// The expected hour is the full 14:00–15:00 US3 interval on the second day.
        /// </summary>
        [Test]
        public void DanutaOmańska2015_02_08_2015_02_10IsBreakUS3OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var tempRes = CalculationEngine.WorkHistory();
            var x = tempRes.GetAttendanceSumCalcTimePeriod("US3"); 
            Assert.AreEqual(new TimeSpan(01, 00, 00), x);

        }


        /// <summary>
        /// The expected 15 minutes is the 10:00–10:15 SN break on the second day.
        /// </summary>
        [Test]
        public void DanutaOmańska2015_02_08_2015_02_10IsBreakfastOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var tempRes = CalculationEngine.WorkHistory();
            var x = tempRes.GetAttendanceSumCalcTimePeriod("SN");
            Assert.AreEqual(new TimeSpan(00, 15, 00), x);

        }



        /// <summary>
        /// Unlike the other tests, this one reads GetAttendanceSumTimePeriod rather than
        /// GetAttendanceSumCalcTimePeriod. The expected 15 minutes is the 10:15–10:30 PB break.
        /// </summary>
        [Test]
        public void DanutaOmańska2015_02_08_2015_02_10IsUnpaidBreakOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var tempRes = CalculationEngine.WorkHistory();
            var x = tempRes.GetAttendanceSumTimePeriod("PB");
            Assert.AreEqual(new TimeSpan(00, 15, 00), x);

        }





    }
}
