/*
 * Runs the attendance calculation engine over one fixed-schedule working day and checks that the
 * rounded result equals the 8-hour norm with no overtime. Each test first calls SetupEmployee to
 * build the employee, calendar day, attendance types and two clock events. It then calls SetupTest
 * to wrap them in a work period, runs CalculateWorkResults, and reads totals from the work
 * history. The raw clock span, 14:03:30 to 21:58:30, is 7 h 55 min, so the expected 8 hours means
 * both ends are rounded to the scheduled 14:00 and 22:00. The exit falls 1.5 minutes before the N5
 * overtime interval starting at 22:00, and the tests require none of it to count.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
  
    /// <summary>
    /// Every test in this fixture repeats the same sequence: build the inputs, wrap them in a work
    /// period, calculate, then read one total from the work history.
    /// </summary>
    [TestFixture]
    public class RoundingEndWhenExitTwoMinutesBeforeStartOfFixedOvertime
    {
        /// <summary>
        /// Employee built by SetupEmployee, with one calendar day (11 August 2014) and the two
        /// clock events attached through AnEmployee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Range set in SetupEmployee to 10 August 00:00 through 12 August 23:59:59; SetupTest
        /// widens it by a day on each side before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        /// <summary>
        /// Input lists are recreated on every SetupEmployee call. Holidays, absences and attendance
        /// type pairs stay empty, so the engine has only the calendar day and the two events to
        /// work from.
        /// </summary>
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Created once in the constructor. Under NUnit's default of one fixture object per
        /// fixture, this single engine instance serves every test, which is why each test rebuilds
        /// all inputs before calculating.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Rebuilt by SetupTest in every test, so no test reuses a work period built by another.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

   
        /// <summary>
        /// The concrete engine is chosen here; every test reaches it only through the
        /// ICalculationEngine interface.
        /// </summary>
        public RoundingEndWhenExitTwoMinutesBeforeStartOfFixedOvertime()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields filled by SetupEmployee, so it must run after it. Otherwise the work
        /// period would be built from null lists and a default employee. The object initializer
        /// assigns the same list references, so the engine sees exactly the lists built in
        /// SetupEmployee.
        /// </summary>
        private void SetupTest()
        {
            // Drops any period left over from an earlier test before a new one is assigned.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the range by one day on each side: 10 Aug 00:00 minus a day gives 9 Aug
            // 00:00, and 12 Aug 23:59:59 plus a day gives 13 Aug 23:59:59.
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
        /// Builds the catalogue of attendance types the engine can assign. Period types are tied to
        /// a begin event through BeginEventId, while Day types use BeginEventId -1. ToWorkTime
        /// marks which types count toward work time. The tests later query this catalogue by code:
        /// PR (id 1) and N5 (id 10).
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR is the type the tests expect to hold all 8 hours of the day.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Praca BHP 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Praca Nadzór budowlany 1", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Czas na wyjście", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // N4 and N5 reappear below as the attendance types of the day's two overtime
            // intervals, with the same ids, codes and event ids as here.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // From here on the Day-type entries carry no begin event (BeginEventId -1), unlike the
            // Period types above.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 71, Code = "BHP", Name = "Praca BHP", ShortName = "", Color = 146, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 45, PredefinedCode = "CEN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 73, Code = "BUD", Name = "Praca Nadzór budowlany", ShortName = "", Color = 163, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 47, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Builds every input for one run and recreates all lists, so repeated calls across tests
        /// never accumulate events or days. It also calls setupAttendanceTypes, so a test needs
        /// only this method and SetupTest before calculating.
        /// </summary>
        private void SetupEmployee()
        {
            // Covers 10 to 12 August, which brackets the only defined calendar day, 11 August.
            _fromDateTime = new DateTime(2014, 8, 10, 0, 0, 0);
            _toDateTime = new DateTime(2014, 8, 12, 23, 59, 59);
            
            // The calendar starts with an empty day list and receives its single day further down.
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 22,
                EmployeeTaid = "1234",
                LastName = "Nowak",
                FirstName = "Anna",
                Calendar = new TaCalendar()
                {
                    CalendarId = 28,
                    CalendarName = "2-zmianowy abc",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };
            // The single working day, 11 August 2014, with a fixed schedule from 14:00 to 22:00
            // and an 8-hour norm. Its day window runs from 10:00 to 02:00 the next day and
            // contains both clock events.
            TaCalendarWorkDayDef cw1432;
            // Both precision switches are on, with 30-minute precision and margins of 5 minutes at
            // the start and 3 at the end. The test data stays inside those margins: the entry is 3
            // min 30 s after 14:00 (under 5) and the exit is 1 min 30 s before 22:00 (under 3).
            // The 8-hour expectations rest on this.
            cw1432 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 8, 11, 0, 0, 0),
                DayDefinitionId = 30,
                Code = "abc",
                Name = "stały +nadgodziny",
                ColorCode = 2,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2006, 11, 20, 10, 0, 0),
                DayDefEnd = new DateTime(2006, 11, 21, 2, 0, 0),
                StartWork = new DateTime(2006, 11, 20, 14, 0, 0),
                EndWork = new DateTime(2006, 11, 20, 22, 0, 0),
                TimeForExit = 10,
                LaterExitTime = new DateTime(2014, 9, 12, 1, 0, 0),
                EarlierEntryTime = new DateTime(2014, 9, 12, 6, 0, 0),
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 3,
                DelayAfterTime = new DateTime(),
                EarlierExitBeforeTime = new DateTime(),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            // N4 overtime from 06:00 to 14:00 ends exactly at the scheduled start. The entry at
            // 14:03:30 comes after it, and the overtime-sum test requires zero, which covers this
            // interval too.
            cw1432.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 11, 6, 0, 0),
                EndInterval = new DateTime(2014, 9, 11, 14, 0, 0),
                AttendanceType = new TaAttendancePeriod()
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
            });
            // N5 overtime from 22:00 to 23:30 begins exactly at the scheduled end. The exit at
            // 21:58:30 is before it, and the tests require that rounding the end to 22:00 adds no
            // N5 time.
            cw1432.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 12, 22, 0, 0),
                EndInterval = new DateTime(2014, 9, 12, 23, 30, 0),
                AttendanceType = new TaAttendancePeriod()
                {
                    AttendanceTypeId = 10,
                    Code = "N5",
                    Name = "Nadgodziny 5",
                    ShortName = "",
                    Color = 4,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 10,
                    PredefinedCode = "OT5",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            // Three consecutive 8-hour shifts cover a full 24 hours: 05:00–13:00, 13:00–21:00, and
            // 21:00 to 05:00 the next day. All three use the PR type, and NumberOfShifts on the
            // day is 0.
            cw1432.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 5, 0, 0),
                EndInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                AttendanceType = new TaAttendancePeriod()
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
            });
            cw1432.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 13, 0, 0),
                EndInterval = new DateTime(2006, 11, 20, 21, 0, 0),
                AttendanceType = new TaAttendancePeriod()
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
            });
            cw1432.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 21, 00, 0),
                EndInterval = new DateTime(2006, 11, 21, 5, 0, 0),
                AttendanceType = new TaAttendancePeriod()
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
            });
            // The day goes into the calendar before the attendance types and events are built. The
            // events refer to _employee, whose calendar is now complete.
            _employee.Calendar.CalendarDays.Add(cw1432);
            setupAttendanceTypes();
            // Exactly two events, one entry and one exit on 11 August, form a single presence
            // period for the day.
            _events = new List<TaEvent>();
            // The entry at 14:03:30 is 3 min 30 s after the scheduled 14:00 start. Its event type
            // is id 1 with predefined code WE.
            _events.Add(new TaEvent()
            {
                EventID = 856,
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
                EventDate = new DateTime(2014, 8, 11, 14, 03, 30),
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
            // The exit at 21:58:30 is 1 min 30 s before the scheduled 22:00 end and the N5
            // overtime start. Its event type is id 2 with predefined code WY and event code 16.
            _events.Add(new TaEvent()
            {
                EventID = 857,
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
                EventDate = new DateTime(2014, 8, 11, 21, 58, 30),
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
            // Empty but non-null lists, so the work period never carries nulls for absences,
            // holidays or type pairs.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Calculated work time must be 22:00 − 14:00 = 8 h. The raw 7 h 55 min span would fail
        /// this, so the test confirms both ends were rounded to the schedule.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_10_2014_08_12IsWorkTimeOK()
        {
            SetupEmployee();
            SetupTest();

            // The work history is read only after CalculateWorkResults has run on the freshly
            // built period; the same order is kept in every test.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sum = WorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), sum);
        }


        /// <summary>
        /// Total time must also be the rounded 8 hours, not the raw 7 h 55 min between the two
        /// events.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_10_2014_08_12IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sum = WorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), sum);
        }


        /// <summary>
        /// The full 8 hours must be attributed to the PR type, so no part of the day may fall under
        /// another attendance type.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_10_2014_08_12IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sum = WorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), sum);
        }


        /// <summary>
        /// No overtime may appear at all. Neither N4, which ends at 14:00 before the entry, nor N5,
        /// which starts at 22:00 after the exit, may contribute.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_10_2014_08_12IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sum = WorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), sum);
        }


        /// <summary>
        /// Pins down the case named by the fixture. The exit rounded up to 22:00 touches the N5
        /// interval start, yet N5 time must stay zero.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_10_2014_08_12IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory WorkHistory = CalculationEngine.WorkHistory();
            TimeSpan sum = WorkHistory.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0 , 0,0), sum);
        }

    }

    



}
