/*
 * Runs one NUnit scenario through RmDrataraTaCalculationEngine: one employee's clock events over a
 * three-day range are turned into worked time, overtime and early-exit totals, and each total is
 * checked against a fixed TimeSpan. SetupEmployee fills the private fields with the employee, a
 * calendar holding a single day definition, the attendance-type catalogue and the events.
 * SetupTest then wraps those fields in a new TaWorkPeriod. Every test calls the two setups in that
 * order, runs CalculateWorkResults, reads WorkHistory and asserts one value. The fields and the
 * single engine instance are the only state the tests share.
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
    /// NUnit creates one instance of this fixture by default and runs every test on it. Each test
    /// therefore rebuilds all input fields itself rather than relying on what an earlier test left
    /// behind.
    /// </summary>
    [TestFixture]
    public class ZenveZa_AcceptanceTest2014_09_1808_49
    {
        #region Period2014_08_07_2014_08_09

        /// <summary>
        /// Built by SetupEmployee and later read by SetupTest and by every TaEvent, which all point
        /// at this same employee object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the tested range, midnight of the first day. SetupTest moves it back one day
        /// before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, 23:59:59 of the third day. SetupTest moves it forward one day.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays passed to the engine; this scenario leaves the list empty.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events in the order they are added. SetupEmployee adds them in time order, but
        /// their EventIDs are not in that order.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences passed to the engine; this scenario leaves the list empty.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type catalogue filled by setupAttendanceTypes. It is assigned to
        /// WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Pairs of attendance types passed to the engine; this scenario leaves the list empty.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test. It is created once in the constructor and reused by every test in the
        /// fixture, because only the fixture instance is shared.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults. SetupTest replaces it with a fresh object on every call.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Only the engine is set here. All scenario data is built later by SetupEmployee, so a
        /// test that skips SetupEmployee passes empty fields to SetupTest.
        /// </summary>
        public ZenveZa_AcceptanceTest2014_09_1808_49()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee. Otherwise _fromDateTime is still DateTime.MinValue, and
        /// AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The window is one day wider on each side than the tested range. With the values from
            // SetupEmployee, FromDateTime becomes midnight of the day before the first day, and
            // ToDateTime becomes 23:59:59 of the day after the third day.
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
        /// Builds the catalogue of attendance types, with 36 entries whose ids are not contiguous.
        /// It holds ids 1 to 24, 32 to 36, 66 to 71 and 73. The codes PR, N4 and N5 that the tests
        /// query all appear here. The same codes also appear on the copies built inline inside the
        /// calendar intervals.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is made on every call, so a repeated SetupEmployee does not add duplicate
            // entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR, id 1, is the same attendance type that the three calendar shifts carry inline.
            // The test that reads "PR" expects a zero total for it.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Of all the entries, only PP, PO, N3, ZP, NN, NU and UB have ToWorkTime set to false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Praca BHP 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Praca Nadzór budowlany 1", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Czas na wyjście", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // N4 (id 9) and the next entry N5 (id 10) match the attendance types on the two
            // overtime intervals of the calendar day. The N4 and N5 tests sum time by these codes.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here to UWZ, every entry is PeriodType.Day with BeginEventId -1. Every Period
            // entry instead carries a positive BeginEventId.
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
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Up to here, BeginEventId equals AttendanceTypeId. From DYZ on the two differ: for
            // example, id 23 has event 12 and id 24 has event 18.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 71, Code = "BHP", Name = "Praca BHP", ShortName = "", Color = 146, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 45, PredefinedCode = "CEN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 73, Code = "BUD", Name = "Praca Nadzór budowlany", ShortName = "", Color = 163, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 47, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Fills every input field: the tested range, the employee with its calendar, the
        /// attendance catalogue, the events, and the empty absence, holiday and pair lists. Call it
        /// before SetupTest, which only reads these fields.
        /// </summary>
        private void SetupEmployee()
        {
            // First day of the tested range. No calendar day is defined for it, so events on this
            // day have no day definition in the calendar.
            _fromDateTime = new DateTime(2014, 08, 07);
            // Ends one second before midnight of the third day. For that day, too, the calendar
            // holds no definition and no events.
            _toDateTime = new DateTime(2014, 08, 09, 23, 59, 59);
            // The employee carries the calendar directly. The engine gets the day rules through
            // WorkPeriod.Employee rather than through a separate argument.
            _employee = new TaEmployee
            {
                EmployeeId = 22,
                EmployeeTaid = "1234",
                LastName = "Nowicka",
                FirstName = "Ewa",
                Calendar = new TaCalendar
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>(new[]
                    {
                        new TaCalendarWorkDayDef
                        {
                            // The only day definition, set on the second day of the range. Work
                            // runs 14:00 to 22:00, which gives exactly the 8-hour WorkHoursNorm.
                            // The night window 22:00 to 06:00 wraps past midnight.
                            // EarlierEntryTime is 06:00, and EarlierExitBeforeTime equals EndWork
                            // at 22:00. Precision is 30 on both ends, with margins 5 at the start
                            // and 3 at the end.
                            WorkDayDate = new DateTime(2014,08,08),
                            DayDefinitionId = 30,
                            Code = "abc",
                            Name = "stały +nadgodziny",
                            ColorCode = 2,
                            WorkDayType = TaWorkDayType.WorkDay,
                            WorkingTimeType = TaWorkingTimeType.Fixed,
                            DayDefBegin = new DateTime(2000,1,1,5,0,0),
                            DayDefEnd = new DateTime(2000,1,1,5,0,0),
                            StartWork = new DateTime(2000,1,1,14,00,00),
                            EndWork = new DateTime(2000,1,1,22,00,00),
                            TimeForExit = 10,
                            LaterExitTime = DateTime.MinValue,
                            EarlierEntryTime = new DateTime(2000,01,01,6,0,0),
                            OvertimeCalcType = 0,
                            WorkHoursNorm = new TimeSpan(8,0,0),
                            NightTimeBegin = new DateTime(2000,01,01,22,0,0),
                            NightTimeEnd = new DateTime(2000,01,01,06,0,0),
                            NumberOfShifts = 0,
                            BegFirstShiftDate = DateTime.MinValue,
                            BegEndWorkHour = new DateTime(2000,01,01,05,0,0),
                            BeginWorkPrecisionEnabled = true,
                            EndWorkPrecisionEnabled = true,
                            BeginWorkPresision = 30,
                            EndWorkPrecision = 30,
                            BeginWorkMargin = 5,
                            EndWorkMargin = 3,
                            DelayAfterTime = DateTime.MinValue,
                            EarlierExitBeforeTime = new DateTime(2000,01,01,22,0,0),
                            
                            //intervals
                            Breaks = new List<TaAttendanceInterval>(),
                            Overtimes = new List<TaAttendanceInterval>(new[]
                            {
                                new TaAttendanceInterval
                                {
                                    // First overtime interval, N4, running 06:00 to 14:00. That
                                    // ends at StartWork and is 8 hours long. Its date differs from
                                    // WorkDayDate, so only its time of day lines up with the day
                                    // definition. The second interval, N5, runs 22:00 to 23:30
                                    // (1.5 hours) and starts at EndWork.
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2014,09,11,06,00,00),
                                    EndInterval = new DateTime(2014,09,11,14,00,00),
                                    AttendanceType = new TaAttendancePeriod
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
                                    },
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaOvertime,
                                    BeginInterval = new DateTime(2014,09,12,22,00,00),
                                    EndInterval = new DateTime(2014,09,12,23,30,00),
                                    AttendanceType = new TaAttendancePeriod
                                    {
                                        AttendanceTypeId = 10,
                                        Code = "N5",
                                        Name = "Nadgodziny 5",
                                        ShortName = "",
                                        Color = 4,
                                        PeriodType = TaAttendancePeriodType.Period,
                                        BeginEventId =10,
                                        PredefinedCode = "OT5",
                                        ToWorkTime = true,
                                        Holiday = false,
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
                                }
                            }),
                            Shifts = new List<TaAttendanceInterval>(new[]
                            {
                                new TaAttendanceInterval
                                {
                                    // Three back-to-back 8-hour PR shifts cover a full day:
                                    // 05:00–13:00, 13:00–21:00 and 21:00–05:00 on the next date.
                                    // NumberOfShifts on the same day definition is 0.
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006,11,20,5,0,0),
                                    EndInterval = new DateTime(2006,11,20,13,0,0),
                                    AttendanceType = new TaAttendancePeriod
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
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false    
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006,11,20,13,0,0),
                                    EndInterval = new DateTime(2006,11,20,21,0,0),
                                    AttendanceType = new TaAttendancePeriod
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
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
                                },
                                new TaAttendanceInterval
                                {
                                    AttType = TaIntervalType.TaShift,
                                    BeginInterval = new DateTime(2006,11,20,21,0,0),
                                    EndInterval = new DateTime(2006,11,21,5,0,0),
                                    AttendanceType = new TaAttendancePeriod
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
                                        ToLeaveAllowance = false
                                    },
                                    Trim = false
                                }
                                
                            }),
                            ListNormativeMinConstraints = new List<TaConstraint>(),
                            ListNormativeMaxConstraints = new List<TaConstraint>()
                        }
                    })
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // Runs after the employee is built because the order does not matter to it. The
            // catalogue does not refer to the employee.
            setupAttendanceTypes();
            
            // New list on each call; the earlier list is dropped rather than added to.
            _events = new List<TaEvent>();
            // First day, entry at 06:03 (EventTypeId 1, "WE"). The next event is an exit at 12:05.
            _events.Add(new TaEvent { EventID = 848, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0, }, EventDate = new DateTime(2014, 08, 07, 06, 03, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 849, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 07, 12, 05, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } } );
            // Two entries follow each other, at 13:58 and at 14:01, with no exit between them. The
            // next exit comes at 22:55.
            _events.Add(new TaEvent { EventID = 852, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 07, 13, 58, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            _events.Add(new TaEvent { EventID = 854, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 07, 14, 01, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } });
            // EventID 853 is added after 854 because the list follows EventDate, not EventID.
            _events.Add(new TaEvent { EventID = 853, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 07, 22, 55, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } } );
            // Second day, the only day with a calendar definition. Entry at 06:05 and exit at
            // 13:00 give a raw span of 6 h 55 min. That span lies inside the N4 window
            // (06:00–14:00) and wholly before StartWork (14:00).
            _events.Add(new TaEvent { EventID = 850, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 08, 06, 05, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE" } } );
            _events.Add(new TaEvent { EventID = 851, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 08, 13, 00, 00), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } } );
            // Second exit on the same day, at 22:58:01, with no entry between it and the 13:00
            // exit. It is the last event, and nothing is recorded for the third day.
            _events.Add(new TaEvent { EventID =855, AnEmployee = _employee, EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 }, EventDate = new DateTime(2014, 08, 08, 22, 58, 01), IsDeleted = false, TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY" } } );

            // No absences, so no Day-type attendance such as leave or sick time enters the
            // calculation.
            _absences = new List<TAAbsence>();


            // No holidays, so the calendar day keeps its WorkDayType.WorkDay setting.
            _holidays = new List<TaHoliday>();

            // No attendance type pairs are supplied.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        /// <summary>
        /// Checks the calculated worked time for the whole window against 7 hours. This is five
        /// minutes more than the 6 h 55 min raw span of the second day's 06:05–13:00 presence.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsWorkTimeOK()
        {
            // The setup order matters: SetupTest reads the fields that SetupEmployee assigns.
            SetupEmployee();
            SetupTest();
            // CalculateWorkResults is called before WorkHistory in every test, and each test's
            // assertion reads only what WorkHistory returns afterwards.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            var work = result.GetCalcTimePeriod();
            // Expected to match the N4 total and the overtime total below. This scenario's worked
            // time is all counted against the single day definition.
            Assert.AreEqual(new TimeSpan(7, 0, 0), work);
        }

        /// <summary>
        /// Same setup, but reads GetTimePeriod instead of GetCalcTimePeriod. Both are expected to
        /// give 7 hours for this data.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            var work = result.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 0, 0), work);
        }

        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            var work = result.GetAttendanceSumCalcTimePeriod("PR");
            
            // No time is expected under PR. None of the second day's presence falls inside the
            // 14:00–22:00 work hours.
            Assert.AreEqual(new TimeSpan(0, 0, 0), work);
        }

        /// <summary>
        /// The overall overtime sum is expected to equal the N4 total alone. The N5 interval starts
        /// at 22:00, and no presence on the second day reaches it.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            var work = result.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(7, 0, 0), work);
        }

        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            // N4 is the 06:00–14:00 overtime interval. The expected 7 hours matches the total
            // worked time asserted in the first two tests.
            var work = result.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(7, 0, 0), work);
        }

        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            // N5 (22:00–23:30) is expected to be empty. The second day's presence ends at 13:00,
            // and the 22:58:01 event is a second exit, not an entry.
            var work = result.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), work);
        }

        [Test]
        public void ZenveZa2014_08_07_2014_08_09IsEarlierExitsOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var result = CalculationEngine.WorkHistory();
            // Expected value is 9 hours. This is one hour more than the 8-hour WorkHoursNorm, and
            // it is checked as a single total for the whole window.
            var work = result.GetEarlierExits();
            Assert.AreEqual(new TimeSpan(9, 0, 0), work);
        }
        #endregion
    }
}
