/*
 * Runs a three-day attendance scenario for one employee through RmDrataraTaCalculationEngine and
 * checks the totals it produces. SetupEmployee fills the private fields with the date range, an
 * employee whose calendar defines only the middle day (a 14:00–22:00 shift with two overtime
 * intervals), the attendance-type list and six entry/exit punches. SetupTest then wraps those
 * fields into WorkPeriod. Each test calls the two setup methods in that order, passes WorkPeriod
 * to CalculateWorkResults, reads WorkHistory and asserts one figure: computed or raw time overall,
 * for the PR type, for overtime, or for N1. Absences, holidays and type pairs are empty lists.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Wykonanie obliczen ewidencyjnych za okres od 2014-08-11 do 2014-08-13 (3 dni) dla pracownika o id =20 zakończone sukcesem 
    /// z przyjęciem informacji o różnicach technologicznych
    /// </summary>
    [TestFixture]
    public class HenrykŁoncki_AcceptanceTest2014_09_1808_15
    {

        #region Inner classes definition


        /// <summary>
        /// Scenario inputs written by SetupEmployee and read by SetupTest; they stay null or
        /// default until SetupEmployee runs, so the setup calls must keep that order.
        /// </summary>
        private TaEmployee _employee = null;
        /// <summary>
        /// Start of the checked range, midnight of the first day; SetupTest moves the range one day
        /// earlier before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the checked range, one second before midnight of the third day; SetupTest moves
        /// it one day later.
        /// </summary>
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays = null;
        private List<TaEvent> _events = null;
        private List<TAAbsence> _absences = null;
        /// <summary>
        /// Attendance-type list built by setupAttendanceTypes; the codes the tests query ("PR",
        /// "N1") must appear here as Code values.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes = null;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs = null;
        /// <summary>
        /// Engine under test, created once in the constructor; under NUnit's default fixture
        /// lifetime the same instance serves every test in this class, and each test recomputes
        /// before it reads WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input package handed to CalculateWorkResults; SetupTest replaces it with a new object on
        /// every call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        #region Initialization

        /// <summary>
        /// Only chooses the C# engine implementation; the scenario data is built later, inside each
        /// test.
        /// </summary>
        public HenrykŁoncki_AcceptanceTest2014_09_1808_15()
        {
            // Wykorzystywanie silnika w C# 
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Copies the scenario fields into a fresh TaWorkPeriod, so it has to run after
        /// SetupEmployee. If it ran first, _fromDateTime would still be DateTime.MinValue and
        /// AddDays(-1) would throw ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period passed to the engine is one day wider on each side than the checked
            // range. With the range set in SetupEmployee it runs from midnight of the day before
            // the first day to 23:59:59 of the day after the third day. The lists are passed as
            // references, not copies.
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
        /// Fills the attendance-type list: types with PeriodType Period are tied to an event type
        /// through BeginEventId, and types with PeriodType Day use BeginEventId -1. ToWorkTime
        /// marks which types count toward working time.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1, code "PR", counts toward work time. The test that checks PR time looks up
            // this Code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 0x11, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Type 2, code "PP", is a Period type that does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 0x9A, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 0x6F, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 0x4C, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Unlike type 4 above, this break type does not count toward work time (ToWorkTime
            // false).
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 0x4D, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            // Type 6, code "N1", is the overtime type the calendar's overtime intervals refer to.
            // Two tests sum time under this Code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 0xA5, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 0x08, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 0x17, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Although this type carries an overtime-style predefined code ("OT4"), ToWorkTime is
            // false, so it is not counted as work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9, Code = "N4", Name = "Czas na wyjście", ShortName = "", Color = 0x0C, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 0x04, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 0x52, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            // From here on, most types are whole-day types (PeriodType Day) with BeginEventId -1,
            // so no punch event starts them. Types 23 and 24 are Period types again, with event
            // ids 12 and 18.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 0x0A, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 0x3C, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 0x3E, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 0x71, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 0x63, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 0x3F, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 0x73, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 0xA7, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 0x46, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 0x88, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 0x77, PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 0x79, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 0x86, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Identifiers jump from 24 to 32 here, so position in the list and AttendanceTypeId
            // are not the same number. These user types take event ids 13 to 17. Only US1 has
            // ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32, Code = "US1", Name = "Wyjście prywatne", ShortName = "", Color = 0x54, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33, Code = "US2", Name = "Użytkownika2", ShortName = "", Color = 0x56, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 0x58, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 0x5C, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 0x5E, PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
        }



        /// <summary>
        /// Builds the whole scenario: the range, the employee with a one-day calendar, the
        /// attendance types, the punches and the empty side lists. Every test calls it again before
        /// SetupTest, so each run starts from newly built objects.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2014, 8, 11, 0, 0, 0, 0);
            _toDateTime = new DateTime(2014, 8, 13, 23, 59, 59);

            // The employee starts with an empty CalendarDays list. The only day definition is
            // added below, so the first and third days of the range have no schedule entry.
            _employee = new TaEmployee
            {
                EmployeeId = 20,
                EmployeeTaid = "0476742965779",
                LastName = "Kowalczyk",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 13,
                    CalendarName = "J. Kowalczyk",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 2,
                EmploymentDate = new DateTime(2008, 06, 09, 16, 23, 30, 0),
                DismissDate = DateTime.MinValue
            };

            // Schedule for the middle day: a fixed 14:00–22:00 shift with an 8-hour norm, and
            // 30-minute begin and end precision. The date part of the DateTime fields is a
            // placeholder; the time of day carries the settings.
            TaCalendarWorkDayDef d = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2014, 8, 12, 0, 0, 0, 0),
                DayDefinitionId = 6,
                Code = "ZM2",
                Name = "2 zmiana",
                ColorCode = 42,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 5, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 5, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 14, 0, 0),
                EndWork = new DateTime(2000, 1, 1, 22, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = new DateTime(2000, 1, 1, 6, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2000, 1, 1, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 3,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // First overtime window, 06:00–14:00, right before the shift start. Its AttendanceType
            // repeats type 6 (N1) as a separate object.
            d.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 10, 6, 0, 0, 0),
                EndInterval = new DateTime(2014, 9, 10, 14, 0, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 6,
                    Code = "N1",
                    Name = "Nadgodziny 1",
                    ShortName = "",
                    Color = 0xA5,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 6,
                    PredefinedCode = "OT1",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });


        // Second overtime window, 22:00–23:30, right after the shift end. Color 165 is the same
        // value as 0xA5 in the N1 entry of the type list.
        d.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 10, 22, 0, 0, 0),
                EndInterval = new DateTime(2014, 9, 10, 23, 30, 0, 0),
                AttendanceType = new TaAttendancePeriod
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
                },
                Trim = false
            });

            // Attaches the day definition only after both overtime windows are added to it. This
            // is the only entry in the calendar.
            _employee.Calendar.CalendarDays.Add(d);


            // Fills _attendancetypes. SetupTest later passes that list into
            // WorkPeriod.AttendanceTypes.
            setupAttendanceTypes();


            // Six punches, an entry ("WE", event type 1, reader "3") and an exit ("WY", event type
            // 2, reader "1") on each of the three days. Each punch refers back to the same
            // _employee object.
            _events = new List<TaEvent>();
            // First day entry at 13:20:20. This day has no calendar definition.
            _events.Add(new TaEvent
            {
                EventID = 14220,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "Zaklad/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 11, 13, 20, 20),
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

            // First day exit at 22:10:00, closing the 13:20:20 entry.
            _events.Add(new TaEvent
            {
                EventID = 14259,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "ZAKLAD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 11, 22, 10, 00),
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



            // Middle day entry at 13:18:40. This is 41 minutes 20 seconds before the 14:00 shift
            // start, inside the 06:00–14:00 overtime window.
            _events.Add(new TaEvent
            {
                EventID = 14281,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "Zaklad/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 12, 13, 18, 40),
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


            // Middle day exit at 22:12:00. This is 12 minutes after the 22:00 shift end, inside
            // the 22:00–23:30 overtime window.
            _events.Add(new TaEvent
            {
                EventID = 14316,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "ZAKLAD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 12, 22, 12, 00),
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




            // Third day entry at 13:16:10. Like the first day, this day has no calendar
            // definition.
            _events.Add(new TaEvent
            {
                EventID = 14340,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "3",
                    Address = 0,
                    Name = "Zaklad/T1",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 13, 13, 16, 10),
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


            // Third day exit at 22:06:10, closing the 13:16:10 entry.
            _events.Add(new TaEvent
            {
                EventID = 15418,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "ZAKLAD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 08, 13, 22, 06, 10),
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



            // No absences, holidays or type pairs. The lists are empty rather than null, so the
            // WorkPeriod properties hold real lists.
            _absences = new List<TAAbsence>();


            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }
        #endregion

        #region Test Methods


        /// <summary>
        /// Checks the computed time for the range. The expected 8:30 equals the middle day's 8:00
        /// under PR plus its 0:30 under N1, as asserted in the tests below.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();
            // Must run before WorkHistory is read; the assertion depends on the results of this
            // call on the current WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan calcTimeSpan = a.GetCalcTimePeriod();
            Assert.AreEqual(new System.TimeSpan(8,30,0), calcTimeSpan);

        }


        /// <summary>
        /// Checks the raw (uncomputed) time. The expected 8:54 matches the middle day's punches
        /// taken to the minute: 13:18 to 22:12 is 8 hours 54 minutes. The first and third days add
        /// nothing to the expected figure.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan fullTimeSpan = a.GetTimePeriod();
            Assert.AreEqual(new System.TimeSpan(8, 54,0), fullTimeSpan);

        }

        /// <summary>
        /// Checks the time under code PR. The expected 8:00 equals the shift from 14:00 to 22:00,
        /// which is also the day's WorkHoursNorm.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);


            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan calcTimeSpanPR = a.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new System.TimeSpan(8, 0, 0), calcTimeSpanPR);

        }

        /// <summary>
        /// Checks the overtime total. The expected 0:30 equals the N1 figure asserted next, so N1
        /// is the only overtime type in the expected result.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);


            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan calcTimeSpanPR = a.GetOvertimesSum();
            Assert.AreEqual(new System.TimeSpan(0, 30, 0), calcTimeSpanPR);

        }

        /// <summary>
        /// Checks computed N1 time. The raw N1 time is 42 minutes before 14:00 and 12 minutes after
        /// 22:00. The expected 0:30 fits each part being taken down to the 30-minute precision set
        /// on the day: 42 becomes 30, 12 becomes 0.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);


            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan calcTimeSpanPR = a.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new System.TimeSpan(0, 30, 0), calcTimeSpanPR);
        }

        /// <summary>
        /// Checks raw N1 time. The expected 0:54 is 42 minutes (13:18 to 14:00) plus 12 minutes
        /// (22:00 to 22:12), the time the middle day's punches spend inside the two overtime
        /// windows.
        /// </summary>
        [Test]
        public void HenrykŁoncki2014_08_11_2014_08_13IsOvertimeN1TotalOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);


            TaWorkHistory a = CalculationEngine.WorkHistory();
            System.TimeSpan calcTimeSpanPR = a.GetAttendanceSumTimePeriod("N1");
            Assert.AreEqual(new System.TimeSpan(0, 54, 0), calcTimeSpanPR);
        }

        #endregion
    }
}
