/*
 * Acceptance test that feeds one employee's two shifted workdays and four gate events into
 * RmDrataraTaCalculationEngine, then checks three totals read back from the engine's work history.
 * SetupEmployee fills every shared field: the range bounds, the employee and its calendar, the
 * attendance type table, the events, and empty absence, holiday and pair lists. SetupTest wraps
 * those fields in a TaWorkPeriod that is widened by one day on each side. Each test runs
 * CalculateWorkResults on that period and then reads WorkHistory, so the calls must come in the
 * order SetupEmployee, SetupTest, calculate, read. The expected values set 16h24m of raw presence
 * against 16h of calculated work, all of it booked under the PR code.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public class AndrzejBasiura_AcceptanceTest2014_08_0511_12
    {
        /// <summary>
        /// Built by SetupEmployee. The same object is passed to WorkPeriod.Employee and to every
        /// event's AnEmployee, so all inputs point at one employee instance.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, set to 2014-06-30 00:00 by SetupEmployee. SetupTest moves it
        /// one day earlier before handing it to the engine.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, set to 2014-07-03 23:59:59 by SetupEmployee. SetupTest moves it
        /// one day later.
        /// </summary>
        DateTime _toDateTime;
        /// <summary>
        /// Holidays for the period. In this scenario it is always an empty list, never null.
        /// </summary>
        List<TaHoliday> _holidays;
        /// <summary>
        /// The four gate events, an entry and an exit on July 1 and on July 2. They are the only
        /// input that differs between the two calendar days.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Absences for the period. In this scenario it is an empty list, so no Day-type attendance
        /// is supplied.
        /// </summary>
        List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type table built by setupAttendanceTypes. BeginEventId links event types to
        /// these entries: for example, EventTypeId 25 on the entry events matches the PR entry.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Type pairs for the period. In this scenario it is an empty list.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test, held through the interface. The public setter lets another
        /// ICalculationEngine be assigned before a test runs. Each test calls CalculateWorkResults
        /// and then WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine
         {get;
         set;}
        /// <summary>
        /// Input for the engine, rebuilt by SetupTest on every test. It stays null until SetupTest
        /// first runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod
         {get;
         set;}
        public AndrzejBasiura_AcceptanceTest2014_08_0511_12()
        {
            // By default NUnit creates one instance of this fixture for all its tests, so the
            // three tests share this engine object. Each test still rebuilds every input and
            // recalculates before reading any result.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a fresh TaWorkPeriod from the fields SetupEmployee filled. If SetupEmployee has
        /// not run, _fromDateTime is still DateTime.MinValue, and AddDays(-1) on it throws
        /// ArgumentOutOfRangeException before any calculation starts.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left from an earlier call, so a second call replaces the object
            // instead of changing it. The lists assigned below are references to the fields, not
            // copies.
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window becomes 2014-06-29 00:00 to 2014-07-04 23:59:59, one day past each end of
            // the tested range. The calendar days and events all fall on July 1 and 2, well inside
            // it.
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
        /// Replaces _attendancetypes with a new list of 30 attendance types, with ids 1 to 24 and
        /// then 32 to 37. Period entries name the event type that opens them through BeginEventId.
        /// Day entries carry -1 there, so no event opens them. ToWorkTime marks which types count
        /// toward work time.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR is opened by event type 25, which is the type of both 06:53 entry events. It
            // counts as work, and the third test sums calculated time under this code.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 1,
                Code = "PR",
                Name = "Praca",
                ShortName = "",
                Color = 17,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 25,
                PredefinedCode = "WRK",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // PP is opened by event type 26, which is the type of both exit events. Its ToWorkTime
            // is false, so each exit switches the employee to a type that does not count as work.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 26,
                PredefinedCode = "OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // WS is opened by event type 3 and counts as work. No event in this scenario has that
            // type.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 3,
                Code = "WS",
                Name = "Wyjście służbowe",
                ShortName = "",
                Color = 111,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 3,
                PredefinedCode = "WS",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // SN is the type the 17-minute max constraint on each calendar day points to, through
            // AttendanceTypeId 4. Its opening event type 28 never occurs here.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 28,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // PO is one of only four Period types with ToWorkTime false; the others are PP, N5 and
            // ZP.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 5,
                Code = "PO",
                Name = "Przerwa obiadowa",
                ShortName = "",
                Color = 77,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 5,
                PredefinedCode = "LN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // N1, with AttendanceTypeId 6 and event type 6, is the type attached to each calendar
            // day's overtime interval. N2 to N4 follow on event types 7 to 9.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 7,
                Code = "N2",
                Name = "Nadgodziny 2",
                ShortName = "",
                Color = 8,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 7,
                PredefinedCode = "OT2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 8,
                Code = "N3",
                Name = "Nadgodziny 3",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 9,
                Code = "N4",
                Name = "Nadgodziny 4",
                ShortName = "",
                Color = 12,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 9,
                PredefinedCode = "OT4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // N5 is opened by event type 10 and does not count toward work time, unlike the N1 to
            // N4 entries before it.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Czas na wyjście",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 11,
                Code = "ZP",
                Name = "Zwolnienie się pracownika",
                ShortName = "",
                Color = 82,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 11,
                PredefinedCode = "ODL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // From here through UWZ every entry is a Day type with BeginEventId -1. With no
            // absences supplied, nothing in this scenario produces these types.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 12,
                Code = "NN",
                Name = "Nieobecność nieusprawiedliwiona",
                ShortName = "",
                Color = 10,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NN",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 13,
                Code = "NU",
                Name = "Nieobecność usprawiedliwiona",
                ShortName = "",
                Color = 60,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "NU",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 14,
                Code = "DE",
                Name = "Delegacja",
                ShortName = "",
                Color = 62,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "DE",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 15,
                Code = "UW",
                Name = "Urlop wypoczynkowy",
                ShortName = "",
                Color = 113,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UW",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 16,
                Code = "UM",
                Name = "Urlop macierzyński",
                ShortName = "",
                Color = 99,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "MTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 17,
                Code = "UWY",
                Name = "Urlop wychowawczy",
                ShortName = "",
                Color = 63,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "PTL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 18,
                Code = "UB",
                Name = "Urlop bezpłatny",
                ShortName = "",
                Color = 115,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UPL",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 19,
                Code = "UO",
                Name = "Urlop okolicznościowy",
                ShortName = "",
                Color = 167,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "OCL",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 20,
                Code = "CH",
                Name = "Zwolnienie chorobowe",
                ShortName = "",
                Color = 70,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "CH",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 21,
                Code = "ONC",
                Name = "Opieka nad członkiem rodziny",
                ShortName = "",
                Color = 136,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "ONC",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // DYZ and WSZ go back to Period types, opened by event types 12 and 18, and both count
            // as work.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 23,
                Code = "DYZ",
                Name = "Dyżur",
                ShortName = "",
                Color = 121,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 12,
                PredefinedCode = "DUT",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 24,
                Code = "WSZ",
                Name = "Wyjście służbowe z automatycznym zamknięciem",
                ShortName = "",
                Color = 134,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 18,
                PredefinedCode = "WSZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // US1 to US5 take ids 32 to 36 and event types 13 to 17, after the gap in ids that
            // follows 24.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 32,
                Code = "US1",
                Name = "Użytkownika1",
                ShortName = "",
                Color = 84,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 13,
                PredefinedCode = "US1",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Użytkownika2",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 34,
                Code = "US3",
                Name = "Użytkownika3",
                ShortName = "",
                Color = 88,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 15,
                PredefinedCode = "US3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 35,
                Code = "US4",
                Name = "Użytkownika4",
                ShortName = "",
                Color = 92,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 16,
                PredefinedCode = "US4",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Użytkownika5",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // PPP is opened by event type 29 and counts as work. Neither of the event types used
            // in this scenario, 25 and 26, matches it.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 37,
                Code = "PPP",
                Name = "praca po przerwie",
                ShortName = "",
                Color = 15,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 29,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }

        /// <summary>
        /// Fills every field SetupTest reads: the range, the employee with a two-day calendar, the
        /// attendance types, four events and three empty lists. Each call builds new objects, so no
        /// test sees input left by another test, even though the tests share the engine.
        /// </summary>
        private void SetupEmployee()
        {
            // The range runs for four days, June 30 to July 3. Only July 1 and July 2 get a
            // calendar day and events, so the other two days contribute nothing to the expected
            // totals.
            _fromDateTime = new DateTime(2014, 6, 30, 0, 0, 0);
            _toDateTime = new DateTime(2014, 7, 3, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list. The two day definitions built
            // below are added to it, so June 30 and July 3 have no day definition.
            _employee = new TaEmployee()
            {
                EmployeeId = 362,
                EmployeeTaid = "1353",
                LastName = "Testowy",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 4,
                    CalendarName = "Produkcja",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()

                },
                Groupid = 0,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Day definition for 2014-07-01: a shifted workday with an 8h WorkHoursNorm. Begin and
            // end precision are enabled with value 15 and margin 1. Clock-time fields such as
            // BegEndWorkHour carry dates other than WorkDayDate, and only their times line up with
            // the shifts.
            TaCalendarWorkDayDef workday = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 1, 0, 0, 0),
                DayDefinitionId = 6,
                Code = "3Z",
                Name = "3-zmianowy roboczy",
                ColorCode = 39,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 7, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 7, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Single overtime interval typed N1, with AttendanceTypeId 6. As on every interval
            // built in this file, Trim is false.
            workday.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 1, 30, 8, 0, 0),
                EndInterval = new DateTime(2014, 1, 30, 0, 30, 0),
                AttendanceType = new TaAttendancePeriod()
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
            // Three 8h shifts, 07–15, 15–23 and 23–07 the next day, cover the whole 24h. The 06:53
            // entries and the 15:03 and 15:07 exits sit around the first shift, whose 8h equals
            // WorkHoursNorm.
            workday.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 7, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            workday.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // This shift ends on 2001-01-02 rather than 2001-01-01, so its span from 23:00 to
            // 07:00 is a positive 8h. It shares its clock times with the NightTimeBegin and
            // NightTimeEnd fields.
            workday.Shifts.Add(new TaAttendanceInterval()
            {

                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                EndInterval = new DateTime(2001, 1, 2, 7, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // Caps SN at 17 minutes through TimeValue. Because no event opens SN, the limit is
            // carried in the calendar but not exercised by these events.
            workday.ListNormativeMaxConstraints.Add(new TaConstraint()
            {
                AttendancePeriod = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = 76,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 28,
                    PredefinedCode = "SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                TimeValue = new TimeSpan(0, 17, 0)
            });
            // This Add must come before workday is reassigned. The list already holds the July 1
            // object, so the next assignment only rebinds the local variable.
            _employee.Calendar.CalendarDays.Add(workday);
            // Second day, 2014-07-02. It repeats the first day's settings field for field, so the
            // events are the only input that differs between the two days.
            workday = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 2, 0, 0, 0),
                DayDefinitionId = 6,
                Code = "3Z",
                Name = "3-zmianowy roboczy",
                ColorCode = 39,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 7, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 1, 1, 7, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 1,
                EndWorkMargin = 1,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Same N1 overtime interval as on July 1, built as a new object.
            workday.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 1, 30, 8, 0, 0),
                EndInterval = new DateTime(2014, 1, 30, 0, 30, 0),
                AttendanceType = new TaAttendancePeriod()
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
            // Same three shifts as on July 1. They are new objects, so changing one day's shifts
            // leaves the other day's shifts as they are.
            workday.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 7, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            workday.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 15, 0, 0),
                EndInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            workday.Shifts.Add(new TaAttendanceInterval()
            {

                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2001, 1, 1, 23, 0, 0),
                EndInterval = new DateTime(2001, 1, 2, 7, 0, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 1,
                    Code = "PR",
                    Name = "Praca",
                    ShortName = "",
                    Color = 17,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 25,
                    PredefinedCode = "WRK",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // Same 17-minute SN cap as on July 1.
            workday.ListNormativeMaxConstraints.Add(new TaConstraint()
            {
                AttendancePeriod = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 4,
                    Code = "SN",
                    Name = "Śniadanie",
                    ShortName = "",
                    Color = 76,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 28,
                    PredefinedCode = "SN",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                TimeValue = new TimeSpan(0, 17, 0)
            });
            // After this Add the calendar holds exactly two days, July 1 and July 2.
            _employee.Calendar.CalendarDays.Add(workday);
            // Attendance types are built here, so a single SetupEmployee call prepares every list
            // SetupTest reads.
            setupAttendanceTypes();

            // Four gate events, none deleted, all on control point RCP_Brama. Each event gets its
            // own TaControlPoint and TaEventType objects with identical values, not shared
            // instances.
            _events = new List<TaEvent>();
            // Entry at 06:53:10 on July 1 with event type 25 (CEN), the type that opens PR. This
            // is seven minutes before the 07:00 shift start.
            _events.Add(new TaEvent()
            {
                EventID = 145172,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Brama",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 6, 53, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,
                    EventCode = 50,
                    EventName = "RCP - Poczatek pracy",
                    Predefined = true,
                    PredefinedCode = "CEN"
                }
            });
            // Exit at 15:03:30 on July 1 with event type 26 (CEX), the type that opens PP. Raw
            // presence that day, from 06:53:10 to 15:03:30, is 8h10m20s.
            _events.Add(new TaEvent()
            {
                EventID = 152736,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Brama",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 15, 3, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,
                    EventCode = 51,
                    EventName = "RCP - Koniec pracy",
                    Predefined = true,
                    PredefinedCode = "CEX"
                }
            });
            // Entry at 06:53:20 on July 2, again event type 25, ten seconds later than the July 1
            // entry.
            _events.Add(new TaEvent()
            {
                EventID = 152915,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Brama",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 2, 6, 53, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,
                    EventCode = 50,
                    EventName = "RCP - Poczatek pracy",
                    Predefined = true,
                    PredefinedCode = "CEN"
                }
            });
            // Exit at 15:07:00 on July 2 with event type 26. Raw presence that day, from 06:53:20
            // to 15:07:00, is 8h13m40s.
            _events.Add(new TaEvent()
            {
                EventID = 153078,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "7",
                    Address = 0,
                    Name = "RCP_Brama",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 2, 15, 7, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,
                    EventCode = 51,
                    EventName = "RCP - Koniec pracy",
                    Predefined = true,
                    PredefinedCode = "CEX"
                }
            });
            // Empty lists rather than null, so the engine receives collections it can iterate
            // while the scenario contains no absences, holidays or type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated work time over the whole range against two 8h days, even though
        /// the gate times span more than that.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_06_30_2014_07_03IsWorkTimeOK()
        {

            SetupEmployee();
            SetupTest();
            // Runs the calculation on the freshly built period. WorkHistory is read only
            // afterwards, so it reflects this period and not an earlier test's.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod gives the calculated figure. The next test reads GetTimePeriod
            // from the same kind of history to compare the two.
            TimeSpan span = history.GetCalcTimePeriod();
            // 16h is 8h on July 1 plus 8h on July 2, each equal to the 07:00–15:00 shift and to
            // WorkHoursNorm. The seven minutes before 07:00 and the minutes after 15:00 are not
            // part of this expected value.
            Assert.AreEqual(new TimeSpan(16, 0, 0), span);
        }

        /// <summary>
        /// Checks the total time over the range, which for this data equals the raw gate-to-gate
        /// presence.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_06_30_2014_07_03IsTotalTimeOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            TimeSpan span = history.GetTimePeriod();
            // 16h24m is the raw sum: 8h10m20s plus 8h13m40s gives 16h23m60s, which is 16h24m00s
            // with the seconds cancelling exactly.
            Assert.AreEqual(new TimeSpan(16, 24, 0), span);
        }

        /// <summary>
        /// Checks that calculated work is booked under the PR attendance code.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_06_30_2014_07_03IsWorkTimeAttendanceOK()
        {

            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory history = CalculationEngine.WorkHistory();
            // PR is the code opened by event type 25, the type of both entry events in this
            // scenario.
            TimeSpan span = history.GetAttendanceSumCalcTimePeriod("PR");
            // This is the same 16h as the first test, so every calculated hour in this scenario is
            // expected under PR and none under any other code.
            Assert.AreEqual(new TimeSpan(16, 0, 0), span);
        }
    }
}
