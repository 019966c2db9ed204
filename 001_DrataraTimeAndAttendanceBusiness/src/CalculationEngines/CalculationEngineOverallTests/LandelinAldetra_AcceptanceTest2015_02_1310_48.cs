/*
 * Acceptance test fixture that builds one employee's calendar, attendance-type catalogue and clock
 * events by hand, runs them through RmDrataraTaCalculationEngine, and checks three sums from the
 * resulting work history. Each test first calls SetupEmployee, which fills the private fields: the
 * date range, an employee with a single calendar day, the attendance types, four events, and empty
 * absence, holiday and pair lists. It then calls SetupTest, which copies those fields into a new
 * TaWorkPeriod widened by one day on each side. Finally it passes WorkPeriod to
 * CalculateWorkResults, reads WorkHistory() and compares one figure against a fixed TimeSpan.
 * Every input placed in the work period is built in this class.
 */
#region

using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

#endregion

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit fixture whose three tests share the same data builders and differ only in which
    /// TaWorkHistory figure they assert.
    /// </summary>
    [TestFixture]
    public class LandelinAldetra_AcceptanceTest2015_02_1310_48
    {

        /// <summary>
        /// NUnit by default creates one instance per fixture, so the engine made here is the one
        /// every test in this class calls; the tests rebuild WorkPeriod each time but do not create
        /// a new engine.
        /// </summary>
        public LandelinAldetra_AcceptanceTest2015_02_1310_48()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// The setter allows a different ICalculationEngine to be assigned; the tests here only use
        /// the instance set in the constructor.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Null until SetupTest runs; each test replaces it with a freshly built period before
        /// calling the engine.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// The fields below are written by SetupEmployee and setupAttendanceTypes and read by
        /// SetupTest; _employee is also read by the events built in SetupEmployee. They hold the
        /// raw inputs before they are bundled into WorkPeriod.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Together with _toDateTime this bounds the tested range: midnight of the first day to
        /// 23:59:59 of the last, three calendar days in all.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Kept empty in this test, so the work period receives an empty list rather than null.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Packs the fields into a fresh TaWorkPeriod. It must run after SetupEmployee. Before
        /// that, _fromDateTime and _toDateTime still hold default(DateTime), which is
        /// DateTime.MinValue, and MinValue.AddDays(-1) throws ArgumentOutOfRangeException. The list
        /// fields would also still be null.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period starts one day before _fromDateTime and ends one day after _toDateTime.
            // With the range from SetupEmployee, it runs from midnight of the day before the first
            // tested day to 23:59:59 of the day after the last. The lists are assigned by
            // reference, so the period and the fields share the same list objects.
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
        /// Builds the catalogue of 35 attendance types. Every entry has an empty ShortName, and
        /// Holiday and ToLeaveAllowance are false throughout. Entries differ in Code, PeriodType,
        /// BeginEventId, PredefinedCode and ToWorkTime. A new list replaces any earlier one, so
        /// calling this twice does not duplicate entries.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Ids 1 to 11 are Period types whose BeginEventId equals their own AttendanceTypeId.
            // In this group ToWorkTime is false for ids 2, 5, 10 and 11 and true for the rest.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 2,
                Code = "PP",
                Name = "Poza pracą",
                ShortName = "",
                Color = 154,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 2,
                PredefinedCode = "OWR",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 4,
                Code = "SN",
                Name = "Śniadanie",
                ShortName = "",
                Color = 76,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 4,
                PredefinedCode = "SN",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 8,
                Code = "N3",
                Name = "Odrabianie wyjść prywatnych",
                ShortName = "",
                Color = 23,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 8,
                PredefinedCode = "OT3",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 10,
                Code = "N5",
                Name = "Pobyt nie zaliczane do czasu pracy",
                ShortName = "",
                Color = 4,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 10,
                PredefinedCode = "OT5",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            // From here to id 22 every entry is a Day type with BeginEventId -1. ToWorkTime is
            // false for ids 12, 13 and 18 and true for 14 to 17 and 19 to 22. Across the whole
            // list, every Day type has BeginEventId -1 and every Period type has a positive one.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 22,
                Code = "UWZ",
                Name = "Urlop na żądanie",
                ShortName = "",
                Color = 125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            // Ids 23 and 24 return to Period types, but their BeginEventId values (12 and 18) no
            // longer equal their type ids.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            // Ids jump from 24 to 32 here. Since ids are not contiguous, an entry's position in
            // the list does not equal its AttendanceTypeId.
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            });
            // From here to the end PredefinedCode is an empty string, unlike every earlier entry,
            // which carries a non-empty code.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 66,
                Code = "BL",
                Name = "Badania lekarskie",
                ShortName = "",
                Color = 13,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 67,
                Code = "BHP",
                Name = "SZKOLENIE OKRESOWE",
                ShortName = "",
                Color = 30,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 68,
                Code = "szn",
                Name = "Szkolenie pracownika",
                ShortName = "",
                Color = 163,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            // Ids 70 and 71 are Period types whose BeginEventId values run 41 then 40, the reverse
            // of their id order.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 70,
                Code = "SCP",
                Name = "Skrócenie czasu pracy ",
                ShortName = "",
                Color = 73,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 41,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 71,
                Code = "OWP",
                Name = "Odrabianie wyjśc prywat",
                ShortName = "",
                Color = 45,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 40,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 72,
                Code = "OPD",
                Name = "Zwolnienie lekarskie  na dziecko",
                ShortName = "",
                Color = 51,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false,
            });
        }

        /// <summary>
        /// Sets the tested range and builds the employee, its one calendar day, the attendance
        /// types and four clock events. Absences, holidays and type pairs are left as empty lists.
        /// It calls setupAttendanceTypes itself, so this is the only call SetupTest needs before
        /// it.
        /// </summary>
        private void SetupEmployee()
        {

            _fromDateTime = new DateTime(2015, 01, 11, 00, 00, 00);
            // Ending at 23:59:59 rather than at midnight of the following day keeps the end inside
            // the last tested day.
            _toDateTime = new DateTime(2015, 01, 13, 23, 59, 59);
            // The calendar starts with an empty CalendarDays list and receives exactly one day
            // below, so only the middle day of the range has a day definition. EmploymentDate and
            // DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 13,
                EmployeeTaid = "14",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar =
                    new TaCalendar
                    {
                        CalendarId = 3,
                        CalendarName = "Ruchomy czas pracy ",
                        CalendarYear = 2015,
                        CalendarDays = new List<TaCalendarWorkDayDef>()
                    },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // Day definition for the middle day: a WorkDay with Fixed working time. StartWork is
            // 07:00 and EndWork is 15:00, an 8-hour span equal to WorkHoursNorm. Begin and end
            // precision are both enabled at 15, with margins of 5. Night time runs from 22:00 to
            // 06:00, crossing midnight. Most clock fields share one date that differs from
            // WorkDayDate. SunAndHolidayCountBegin uses another date, and DelayAfterTime,
            // EarlierExitBeforeTime and BegFirstShiftDate are DateTime.MinValue.
            TaCalendarWorkDayDef workday29 = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2015, 01, 12, 00, 00, 00),
                DayDefinitionId = 20,
                Code = "RCZ",
                Name = "Dzień roboczy 8h",
                ColorCode = 48,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 01, 01, 04, 00, 00),
                DayDefEnd = new DateTime(2001, 01, 01, 21, 00, 00),
                StartWork = new DateTime(2001, 01, 01, 07, 00, 00),
                EndWork = new DateTime(2001, 01, 01, 15, 00, 00),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 01, 01, 16, 00, 00),
                EarlierEntryTime = new DateTime(2001, 01, 01, 06, 30, 00),
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 00, 00),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 00, 00),
                NightTimeEnd = new DateTime(2001, 01, 01, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 06, 00, 00),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 15,
                EndWorkPrecision = 15,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = DateTime.MinValue,
                EarlierExitBeforeTime = DateTime.MinValue,
                SunAndHolidayCountBegin = new DateTime(2000, 01, 01, 06, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // Adds one overtime interval whose BeginInterval equals its EndInterval, so it has
            // zero length. Its AttendanceType is a separate object built with the same field
            // values as catalogue id 10, not a reference to that catalogue entry.
            workday29.Overtimes.Add(
                new TaAttendanceInterval
                {
                    AttType = TaIntervalType.TaOvertime,
                    BeginInterval = new DateTime(2015, 01, 29, 08, 00, 00),
                    EndInterval = new DateTime(2015, 01, 29, 08, 00, 00),
                    AttendanceType =
                        new TaAttendancePeriod
                        {
                            AttendanceTypeId = 10,
                            Code = "N5",
                            Name = "Pobyt nie zaliczane do czasu pracy",
                            ShortName = "",
                            Color = 4,
                            PeriodType = TaAttendancePeriodType.Period,
                            BeginEventId = 10,
                            PredefinedCode = "OT5",
                            ToWorkTime = false,
                            Holiday = false,
                            ToLeaveAllowance = false
                        },
                    Trim = false
                });

            // Registers the only calendar day the employee has in this data.
            _employee.Calendar.CalendarDays.Add(workday29);
           

            // Called here so _attendancetypes is filled before SetupTest copies it into the work
            // period.
            setupAttendanceTypes();

            // Four events, all for _employee and all from control points with identical values.
            // There is an entry (type id 1, code 0) and an exit (type id 2, code 0x10) on the
            // middle day, and again on the last day; the first day has none. They are added in
            // time order.
            _events = new List<TaEvent>();

            // Middle-day entry at 06:49:10. This is 10 min 50 s before StartWork 07:00 and 19 min
            // 10 s after EarlierEntryTime 06:30.
            _events.Add(new TaEvent
            {
                EventID = 9395,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "PR602LCDv2.16.1665_1/0099/T1",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                EventDate = new DateTime(2015, 01, 12, 06, 49, 10),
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
            // Middle-day exit at 14:58:40, 1 min 20 s before EndWork 15:00. The raw span from the
            // entry above is 8 h 9 min 30 s.
            _events.Add(new TaEvent
            {
                EventID = 9412,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "PR602LCDv2.16.1665_1/0099/T1",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                EventDate = new DateTime(2015, 01, 12, 14, 58, 40),
                IsDeleted = false,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 0x10,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });
            // Last-day entry at 06:47:20; this day has no calendar definition in the data.
            _events.Add(new TaEvent
            {
                EventID = 9432,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "PR602LCDv2.16.1665_1/0099/T1",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                EventDate = new DateTime(2015, 01, 13, 06, 47, 20),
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
            // Last-day exit at 15:02:50, 8 h 15 min 30 s after the entry. Across both days the raw
            // presence is 8:09:30 + 8:15:30 = 16 h 25 min, a reference point for the sums asserted
            // below.
            _events.Add(new TaEvent
            {
                EventID = 9455,
                AnEmployee = _employee,
                EventController =
                    new TaControlPoint
                    {
                        ControlPointId = 0,
                        ControlPointTaid = "1",
                        Address = 0,
                        Name = "PR602LCDv2.16.1665_1/0099/T1",
                        IsActive = false,
                        AttypeId = 0,
                        IpAddress = "",
                        IpPort = 0
                    },
                EventDate = new DateTime(2015, 01, 13, 15, 02, 50),
                IsDeleted = false,
                TaType =
                    new TaEventType
                    {
                        EventTypeId = 2,
                        EventCode = 0x10,
                        EventName = "Wyjście",
                        Predefined = true,
                        PredefinedCode = "WY"
                    }
            });
            // Absences, holidays and type pairs are set to empty lists rather than null, so none
            // take part and the work period receives empty collections.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();
            
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Asserts that GetCalcTimePeriod over the whole period is exactly 8 h. Each test rebuilds
        /// all inputs itself, so the tests do not depend on the order NUnit runs them in.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_11_2015_01_13IsWorkTimeOK()
        {
            // Order matters: SetupTest reads the fields that SetupEmployee writes.
            SetupEmployee();
            SetupTest();

            // In every test here, results are read only after CalculateWorkResults has run on the
            // freshly built WorkPeriod.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistBruttoList = CalculationEngine.WorkHistory();
            TimeSpan workList = workhistBruttoList.GetCalcTimePeriod();
            // The expected 8 h equals WorkHoursNorm of the one defined day and is shorter than
            // either raw presence span computed from the events.
            Assert.AreEqual(new TimeSpan(8, 00, 00), workList);
        }

        /// <summary>
        /// Asserts that GetTimePeriod is 8 h 15 min for the same inputs, 15 min more than the
        /// GetCalcTimePeriod figure expected in the previous test.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_11_2015_01_13IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistBruttoList = CalculationEngine.WorkHistory();
            TimeSpan workList = workhistBruttoList.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 15, 00), workList);
        }


        /// <summary>
        /// Asserts that GetOvertimesSum is zero. The only overtime interval defined on the calendar
        /// day has equal begin and end times, so it has zero length.
        /// </summary>
        [Test]
        public void LandelinAldetra2015_01_11_2015_01_13IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory workhistBruttoList = CalculationEngine.WorkHistory();
            TimeSpan workList = workhistBruttoList.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 00), workList);
        }
    }
}
