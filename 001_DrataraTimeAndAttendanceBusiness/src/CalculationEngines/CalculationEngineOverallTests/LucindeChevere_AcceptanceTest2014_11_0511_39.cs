/*
 * Builds one employee's scenario for a single day, runs it through the calculation engine and
 * checks three figures from the resulting work history. SetupEmployee fills the private fields:
 * the employee with a one-day calendar holding a night shift and a break, the attendance-type
 * catalogue via setupAttendanceTypes, four entry and exit events, one UW absence, and empty
 * holiday and pair lists. SetupTest then wraps those fields in a TaWorkPeriod widened by a day on
 * each side. Each test must call SetupEmployee before SetupTest, pass the period to
 * CalculateWorkResults and only then read WorkHistory. The tests differ only in which history
 * query they assert on.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit normally creates one instance of a fixture for all of its tests, so the constructor
    /// runs once and its engine serves every test here. Each test still rebuilds all scenario data
    /// itself.
    /// </summary>
    [TestFixture]
    public class LucindeChevere_AcceptanceTest2014_11_0511_39
    {
        /// <summary>
        /// Built in SetupEmployee. The events below point back to it through AnEmployee, so it must
        /// exist before they are created.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the test range, set to midnight of the test day. SetupTest moves it one day
        /// earlier.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the test range, equal to _fromDateTime here. SetupTest moves it one day later, so
        /// the range spans the days on either side.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Stays empty in this scenario but is still handed to the work period as a list rather
        /// than null.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Punch events in time order, alternating exit and entry.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Day-level absences; holds one UW entry for the test day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue filled by setupAttendanceTypes with ids 1 to 34.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Empty in this scenario and passed through to the work period as is.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test. It is public and settable, so another ICalculationEngine
        /// implementation can be assigned before the tests run.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest rebuilds it for each test from the
        /// private fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Creates the concrete engine once per fixture instance, so all three tests call the same
        /// engine object with their own work periods.
        /// </summary>
        public LucindeChevere_AcceptanceTest2014_11_0511_39()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine(); 
        }

        /// <summary>
        /// Packs the scenario fields into a new TaWorkPeriod. It reads fields that only
        /// SetupEmployee assigns, so it must run after it. With the fields unset, _fromDateTime is
        /// DateTime.MinValue and AddDays(-1) throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops any work period left from a previous call before the new one is assigned
            // below.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the range by one day on each side. With from and to both at midnight of the
            // test day, the period runs from midnight of the previous day to midnight of the
            // following day, a 48-hour window reaching past the single calendar day.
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
        /// Fills the attendance-type catalogue with 34 entries, ids 1 to 34, in a new list each
        /// call. Every entry has the same Code and PredefinedCode, an empty ShortName, PeriodType
        /// Period, and Holiday and ToLeaveAllowance false. The entries therefore differ only in id,
        /// code, name, colour, BeginEventId and ToWorkTime. ToWorkTime is false only for PP, PO,
        /// ZP, NN, NU and UB.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list, so repeated setup never piles up duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Id 1, code PR: the code the third test sums. It counts toward work time and starts
            // on event id 1.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = -4207141,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 1,
                PredefinedCode = "PR",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = -1286,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                PredefinedCode = "PP",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = -4565549,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                PredefinedCode = "WS",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Id 4, SN: the calendar day's break below repeats these exact values as its own
            // object.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = -10496,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                PredefinedCode = "SN",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = -2448096,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                PredefinedCode = "PO",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            // From here on BeginEventId no longer equals the id. ZP uses 11, DYZ 12, US1 to US5 13
            // to 17, WSZ 18, S1 to S3 19 to 21, PNP 22, P15 23 and N1 to N5 6 to 10. Taken
            // together, the positive BeginEventIds cover 1 to 23 once each.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 6,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = -38476,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                PredefinedCode = "ZP",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 7,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = -6987,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                PredefinedCode = "DYZ",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = -4139,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                PredefinedCode = "WSZ",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 9,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = -11861886,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = -989556,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 11,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = -3851,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                PredefinedCode = "US3",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 12,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = -1015680,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                PredefinedCode = "US4",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 13,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = -329006,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 14,
                Code = "S1",
                Name = "Praca na Stanowisku 1",
                ShortName = "",
                Color = -16777077,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 19,
                PredefinedCode = "S1",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 15,
                Code = "S2",
                Name = "Praca na Stanowisku 2",
                ShortName = "",
                Color = -60269,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 20,
                PredefinedCode = "S2",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 16,
                Code = "S3",
                Name = "Praca na Stanowisku 3",
                ShortName = "",
                Color = -5374161,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 21,
                PredefinedCode = "S3",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 17,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = -5658199,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 22,
                PredefinedCode = "PNP",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 18,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = -4684277,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 23,
                PredefinedCode = "P15",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // First of the eleven entries, ids 19 to 29, whose BeginEventId is -1, so none of them
            // is tied to an event id. The scenario's only absence uses one of them, UW.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 19,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = -16777216,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "NN",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 20,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = -1468806,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 21,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = -12042869,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "DE",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Id 22, UW: the absence added in SetupEmployee carries a separate object with these
            // same field values.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = -12799119,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UW",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 23,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = -14634326,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UM",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 24,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = -13676721,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UWY",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // Besides NN and NU, UB is the only entry in the BeginEventId -1 group with ToWorkTime
            // false.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 25,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = -16713062,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UB",
                ToWorkTime = false, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 26,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = -6632142,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UO",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 27,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = -5103070,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "CH",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 28,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = -3308225,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 29,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = -8355840,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            // N1 to N5, ids 30 to 34, take event ids 6 to 10 and all count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 30,
                Code = "N1",
                Name = "Nadgodziny 1",
                ShortName = "",
                Color = -657931,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 6,
                PredefinedCode = "N1",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 31,
                Code = "N2",
                Name = "Nadgodziny 2",
                ShortName = "",
                Color = -1842205,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "N2",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 32,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = -3618616,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "N3",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = -9605779,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "N4",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 34,
                Code = "N5",
                Name = "Nadgodziny 5",
                ShortName = "",
                Color = -5526613,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "N5",
                ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
            });

        }

        /// <summary>
        /// Builds the whole scenario in a fixed order: range dates, employee and calendar, the day
        /// definition with its break, the attendance catalogue, then the events, which need
        /// _employee already set, then the absence, holidays and pairs. It assigns every field
        /// SetupTest reads. Each call creates new objects, so one test's data is never reused by
        /// another.
        /// </summary>
        private void SetupEmployee()
        {
            // From and to are the same midnight; the one-day range is widened only in SetupTest.
            _fromDateTime = new DateTime(2013, 1, 14, 0, 0, 0);
            _toDateTime = new DateTime(2013, 1, 14, 0, 0, 0);

             // EmploymentDate and DismissDate use DateTime.MinValue. The calendar starts with an
             // empty day list that receives the single day definition below.
             _employee = new TaEmployee
            {
                EmployeeId = 7,
                EmployeeTaid = "007",
                LastName = "Chevere",
                FirstName = "Lucinde",
                Calendar = new TaCalendar
                {
                    CalendarId = 0,
                    CalendarName = "",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 3,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // StartWork is 22:00 on a placeholder date and EndWork is 06:00 on the following
            // placeholder date. That is a span of exactly 8 hours, matching WorkHoursNorm and the
            // 8 hours the first two tests expect. DayDefBegin at 21:00 and DayDefEnd at 07:00 sit
            // one hour outside that span on each side, both on the same placeholder date, so the
            // end's time of day is earlier than the begin's. NightTimeBegin and NightTimeEnd
            // repeat the 22:00 and 06:00 bounds.
            var calendarDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2013, 1, 14, 0, 0, 0),
                DayDefinitionId = 1623,
                Code = "Z3",
                Name = "Zmiana 22:00 - 06:00",
                ColorCode = -2448096,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2000, 1, 1, 21, 0, 0),
                DayDefEnd = new DateTime(2000, 1, 1, 7, 0, 0),
                StartWork = new DateTime(2000, 1, 1, 22, 0, 0),
                EndWork = new DateTime(2000, 1, 2, 6, 0, 0),
                TimeForExit = 0,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2000, 1, 1, 22, 0, 0),
                NightTimeEnd = new DateTime(2000, 1, 1, 6, 0, 0),
                NumberOfShifts = 3,
                BegFirstShiftDate = new DateTime(2013, 1, 14, 0, 0, 0),
                BegEndWorkHour = new DateTime(2000, 1, 1, 0, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>()
            };
            // A 15-minute break from 01:00 to 01:15, dated on the real test day rather than the
            // placeholder dates used for the shift times. Its SN type counts toward work time, and
            // Trim is false.
            calendarDay.Breaks.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaBreak,
                BeginInterval = new DateTime(2013, 1, 14, 1, 0, 0),
                EndInterval = new DateTime(2013, 1, 14, 1, 15, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = -10496,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 4,
                    PredefinedCode = "SN",
                    ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
                },
                Trim = false
            }
                );
            // Overtimes, shifts and both constraint lists are set to empty lists rather than left
            // null, so the engine receives collections with no entries.
            calendarDay.Overtimes = new List<TaAttendanceInterval>();
            calendarDay.Shifts = new List<TaAttendanceInterval>();
            calendarDay.ListNormativeMinConstraints = new List<TaConstraint>();
            calendarDay.ListNormativeMaxConstraints = new List<TaConstraint>();

            // The only calendar day. The calendar holds no definition for the neighbouring days
            // that the widened work period also spans.
            _employee.Calendar.CalendarDays.Add(calendarDay);

            // Runs here, after the employee and calendar exist and before the events and absence
            // are built.
            setupAttendanceTypes();

            // Four events in time order. Exits use event type 2 (WY) at control point address 2;
            // entries use type 1 (WE) at address 1.
            _events = new List<TaEvent>();
            // Exit at 06:21:20, 21 minutes 20 seconds after EndWork's 06:00, with no entry before
            // it in the list.
            _events.Add(new TaEvent
            {
                EventID = 292,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 14, 6, 21, 20),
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
            // Entry at 06:58:20, 37 minutes after the first exit.
            _events.Add(new TaEvent
            {
                EventID = 300,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
                    Name = "Wejście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 14, 6, 58, 20),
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
            // Exit at 15:12:10. Paired with the 06:58:20 entry, this spans 8 hours 13 minutes 50
            // seconds, more than the 8 hours the tests expect.
            _events.Add(new TaEvent
            {
                EventID = 313,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 2,
                    Name = "Wyjście Biuro",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2013, 1, 14, 15, 12, 10),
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
            // Entry at 21:58:20, 1 minute 40 seconds before StartWork's 22:00. The list ends here,
            // with no exit after it.
            _events.Add(new TaEvent
            {
                EventID = 318,
                AnEmployee = _employee,
                EventController = new TaControlPoint
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 1,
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

            // One absence for the whole test day, typed UW with ToWorkTime true. It is stored as a
            // separate object with the same values as catalogue id 22.
            _absences = new List<TAAbsence>();
            _absences.Add(new TAAbsence
            {
                AbsenceDate = new DateTime(2013, 1, 14, 0, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 22,
                    Code = "UW",
                    Name = "Urlop wypoczynkowy",
                    ShortName = "",
                    Color = -12799119,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = -1,
                    PredefinedCode = "UW",
                    ToWorkTime = true, Holiday = false, ToLeaveAllowance = false
                },
                name = ""
            });

            // Both lists stay empty: no holidays and no attendance-type pairs apply.
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Expects the calculated work time from GetCalcTimePeriod to be 8 hours.
        /// </summary>
        [Test]
        public void LucindeChevere2013_01_14_2013_01_14IsWorkTimeOK()
        {
            // SetupEmployee must come first, because SetupTest reads the fields it assigns.
            SetupEmployee();
            SetupTest();
            // Runs the calculation on the freshly built period; WorkHistory is read only after
            // this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // The result is compared to 8 hours, the span between StartWork and EndWork, not the
            // 8:13:50 between the entry and exit punches.
            var totalTimePeriod = workHistory.GetCalcTimePeriod();


            // Eight hours also equals the day definition's WorkHoursNorm.
            Assert.AreEqual(new TimeSpan(8, 0, 0), totalTimePeriod);
        }

        /// <summary>
        /// Same setup and calculation as the first test, but asserts on GetTimePeriod, also
        /// expecting 8 hours.
        /// </summary>
        [Test]
        public void LucindeChevere2013_01_14_2013_01_14IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            var totalTimePeriod = workHistory.GetTimePeriod();


            // The total expected here equals the calculated time the first test expects.
            Assert.AreEqual(new TimeSpan(8, 0, 0), totalTimePeriod);
        }

        /// <summary>
        /// Same setup again. Expects the sum for attendance code PR to be zero, on a day that also
        /// carries the UW absence.
        /// </summary>
        [Test]
        public void LucindeChevere2013_01_14_2013_01_14IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workHistory = CalculationEngine.WorkHistory();
            // PR is the Code of catalogue entry id 1.
            var wtperiod = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // A zero-length TimeSpan, so any time booked under PR fails the assertion.
            Assert.AreEqual(new TimeSpan(0, 0, 0), wtperiod);
        }
    }
}
