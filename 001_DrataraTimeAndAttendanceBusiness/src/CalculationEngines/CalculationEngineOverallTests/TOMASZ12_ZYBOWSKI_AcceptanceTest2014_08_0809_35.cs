/*
 * Runs one employee's card events through the calculation engine and checks how many unmatched
 * entries and exits it reports. SetupEmployee builds every input in fields: the range dates, a
 * calendar with two three-shift days, the attendance type catalogue, eight events on 1 July 2014,
 * empty absences and holidays, and one attendance type pair. SetupTest then packs those fields
 * into a TaWorkPeriod. Each test passes that period to CalculateWorkResults and reads a count from
 * WorkHistory. The two tests take the same steps in the same order and differ only in which count
 * they assert.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;

using Dratara.TimeAndAttendance.BusinessLogicEngine;

using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// NUnit by default makes one instance of a fixture and runs all its tests on it, so both tests
    /// use the engine object made in the constructor. Every input list is rebuilt at the start of
    /// each test, so neither test sees data left by the other.
    /// </summary>
    [TestFixture]
    public class TOMASZ12_ZYBOWSKI_AcceptanceTest2014_08_0809_35
    {
        /// <summary>
        /// Built in SetupEmployee; every event below points at this same object through AnEmployee,
        /// so the events and the period's Employee are one identity.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the range before widening, 30 June 2014 at 00:00:00; SetupTest moves it one day
        /// earlier before the engine sees it.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range before widening, 3 July 2014 at 23:59:59; SetupTest moves it one day
        /// later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Left empty by SetupEmployee, so no day of the range is marked as a holiday.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The eight card events in time order; the work period holds this same list object, so any
        /// change made after SetupTest also reaches the period's EventsList.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Left empty by SetupEmployee, so the engine is given no absences.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance type catalogue of 32 entries, filled by setupAttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Holds a single begin/end pair, added at the end of SetupEmployee.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Backing field for CalculationEngine, set once in the constructor.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        /// <summary>
        /// Backing field for WorkPeriod; SetupTest replaces it on every call.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Engine under test; the public setter lets another ICalculationEngine be put in place
        /// before a test runs.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return this._calculationEngine; }
            set { this._calculationEngine = value; }
        }

        /// <summary>
        /// Input for CalculateWorkResults; it stays null until SetupTest has run once.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get { return this._workPeriod; }
            set { this._workPeriod = value; }
        }

        /// <summary>
        /// Creates the engine only here, so it is not rebuilt between tests that run on the same
        /// fixture instance.
        /// </summary>
        public TOMASZ12_ZYBOWSKI_AcceptanceTest2014_08_0809_35()
        {
            this.CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds the period from the fields that SetupEmployee fills, so it must run after
        /// SetupEmployee. If the fields still hold their defaults, _fromDateTime is
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            // Drops the period from an earlier test before the new one is assigned.
            if (this.WorkPeriod != null) this.WorkPeriod = null;

            // Widens the range by one day on each side: 30 June 00:00:00 becomes 29 June 00:00:00
            // and 3 July 23:59:59 becomes 4 July 23:59:59. The lists are reference types, so the
            // period shares them with the fields rather than holding copies.
            this.WorkPeriod = new TaWorkPeriod()
            {
                Employee = this._employee,
                FromDateTime = this._fromDateTime.AddDays(-1),
                ToDateTime = this._toDateTime.AddDays(1),
                Holidays = this._holidays,
                EventsList = this._events,
                Absences = this._absences,
                AttendanceTypes = this._attendancetypes,
                AttendanceTypesPairs = this._attendanceTypesPairs
            };
        }

        /// <summary>
        /// Fills the catalogue with 20 Period entries, each with its own BeginEventId, and 12 Day
        /// entries, all with BeginEventId -1. Ids run 1 to 24 and then 32 to 39, with none from 25
        /// to 31. Every entry has an empty ShortName, Holiday false and ToLeaveAllowance false.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so running SetupEmployee again does not pile up duplicate
            // types.
            _attendancetypes = new List<TaAttendancePeriod>();

            // BeginEventId 1 equals the EventTypeId of the WE events below. Its values also match
            // the AttendanceType given to every shift, but the shifts get their own objects.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 2 equals the EventTypeId of the WY events below. This is one of only
            // three Period entries with ToWorkTime false, with ids 2, 5 and 11.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // ToWorkTime false; every other Period entry except 2 and 11 counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Last Period entry in the run where BeginEventId equals AttendanceTypeId (ids 1 to
            // 11).
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // First Day entry. Day entries are ids 12 to 22 and 37, and only 12, 13 and 18 among
            // them have ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // One of the three Day entries with ToWorkTime false.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 119, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // From here BeginEventId no longer equals the id: 23 starts on event type 12, 24 on
            // 18, and 32 to 36 on 13 to 17.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 14 equals the EventTypeId of the event at 01:00:20, which also has the
            // PredefinedCode US2.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Użytkownika5", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // One of three entries with an empty PredefinedCode (37, 38 and 39); it is a Day entry
            // that counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 37, Code = "PS", Name = "Problemy z systemem", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Entries 38 and 39 are the two halves of the only attendance type pair. Their
            // BeginEventId values 26 and 27 match no event in this data.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 38, Code = "PH", Name = "Pobyt na hali", ShortName = "", Color = 2, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 26, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 39, Code = "WH", Name = "Poza halą", ShortName = "", Color = 15, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 27, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

        /// <summary>
        /// Builds every input for one run: range dates, employee and calendar, catalogue, events,
        /// absences, holidays and pairs. Each list is made new, so both tests start from identical
        /// data whichever runs first.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight at the start of 30 June 2014; SetupTest turns it into 29 June.
            _fromDateTime = new DateTime(2014, 6, 30, 0, 0, 0);
            // One second before midnight at the end of 3 July 2014; SetupTest turns it into 4 July
            // 23:59:59.
            _toDateTime = new DateTime(2014, 7, 3, 23, 59, 59);
            // The calendar's day list starts empty and gets its two days below. EmploymentDate and
            // DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee
            {
                EmployeeId = 13,
                EmployeeTaid = "111",
                LastName = "12 NOWICKI",
                FirstName = "JAN",
                Calendar = new TaCalendar
                {
                    CalendarId = 2,
                    CalendarName = "SITE 2014",
                    CalendarYear = 2014,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 0,
                EmploymentDate = System.DateTime.MinValue,
                DismissDate = System.DateTime.MinValue
            };

            // Day definition for 1 July 2014 with three consecutive eight-hour shifts that
            // together span 24 hours from 05:00. The shift, night and BegEndWorkHour times carry
            // the fixed date 20 November 2006, which is unrelated to WorkDayDate. EndWork is
            // DateTime.MinValue plus one day. WorkHoursNorm of 8 hours equals the length of each
            // shift. NightTimeEnd 06:00 lies before NightTimeBegin 22:00 on the same date. The
            // precision values are set although both precision flags are false.
            TaCalendarWorkDayDef calendarWorkDayDef = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 1, 0, 0, 0),
                DayDefinitionId = 6,
                Code = "A1",
                Name = "3 zmiany",
                ColorCode = 73,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(0001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 00, 00),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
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
            // First shift, 05:00 to 13:00, starting at the BegEndWorkHour time. Its AttendanceType
            // is a new object with the same values as catalogue entry 1, not that entry itself.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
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
            // Second shift, 13:00 to 21:00, starting exactly where the first ends.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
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
            // Third shift, 21:00 to 05:00. Its end is dated 21 November 2006, one day after its
            // begin, so it crosses midnight and ends at the hour the first shift starts.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 21, 0, 0),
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
            // The day is added before the variable is reassigned below, so the object already in
            // the list keeps its 1 July values.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
           
            // Day definition for 2 July 2014 with the same settings and three shifts as 1 July;
            // only WorkDayDate differs. No event falls on this day.
            calendarWorkDayDef = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 2, 0, 0, 0),
                DayDefinitionId = 6,
                Code = "A1",
                Name = "3 zmiany",
                ColorCode = 73,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Shifted,
                DayDefBegin = DateTime.MinValue,
                DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,
                EndWork = new DateTime(0001, 1, 2, 0, 0, 0),
                TimeForExit = 90,
                LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 0,
                WorkHoursNorm = new TimeSpan(8, 0, 0),
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 00, 00),
                NightTimeEnd = new DateTime(2006, 11, 20, 6, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                BeginWorkPrecisionEnabled = false,
                EndWorkPrecisionEnabled = false,
                BeginWorkPresision = 30,
                EndWorkPrecision = 15,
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
            // First shift of 2 July, 05:00 to 13:00, with its own copy of the work attendance
            // type.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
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
            // Second shift of 2 July, 13:00 to 21:00.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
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
            // Third shift of 2 July, 21:00 to 05:00 on the following template day.
            calendarWorkDayDef.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift,
                BeginInterval = new DateTime(2006, 11, 20, 21, 0, 0),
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
            // After this the calendar holds exactly two days, 1 and 2 July. 30 June and 3 July lie
            // inside the range but get no definition.
            _employee.Calendar.CalendarDays.Add(calendarWorkDayDef);
            
            // Rebuilds _attendancetypes so SetupTest always sees a catalogue made for this run.
            setupAttendanceTypes();

            // Eight events, all on 1 July 2014, added in time order with ascending EventIDs: exit
            // 01:00:10, US2 event 01:00:20, entry 01:19:00, exit 03:28:00, entry 03:31:30, exit
            // 05:45:30, entry 05:45:40, exit 05:56:50. The list opens with an exit that has no
            // entry before it. The first five events come before the 05:00 start of that day's
            // first shift.
            _events = new List<TaEvent>();
            // Exit (EventTypeId 2, WY) on the controller with TaId 2. Every exit here is read on
            // that controller and every other event on TaId 1.
            _events.Add(new TaEvent()
            {
                EventID = 1914519,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "SITE LED",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 1, 0, 10),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Comes ten seconds after the first exit; its EventTypeId 14 is the BeginEventId of
            // catalogue entry 33.
            _events.Add(new TaEvent()
            {
                EventID = 1914521,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "SITE LCD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 1, 0, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 14,
                    EventCode = 102,
                    EventName = "Sniadanie",
                    Predefined = true,
                    PredefinedCode = "US2"
                }
            });
            // Entry (EventTypeId 1, WE) 18 minutes 40 seconds after the US2 event.
            _events.Add(new TaEvent()
            {
                EventID = 1914523,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "SITE LCD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 1, 19, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "WEJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Exit at 03:28:00, 2 hours 9 minutes after the preceding entry.
            _events.Add(new TaEvent()
            {
                EventID = 1914547,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "SITE LED",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 3, 28, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Entry 3 minutes 30 seconds after the preceding exit.
            _events.Add(new TaEvent()
            {
                EventID = 1914548,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "SITE LCD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 3, 31, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "WEJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });

            // Exit at 05:45:30, after the 05:00 shift start and 2 hours 14 minutes after the
            // preceding entry.
            _events.Add(new TaEvent()
            {
                EventID = 1914583,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "SITE LED",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 5, 45, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });
            // Entry only ten seconds after the preceding exit.
            _events.Add(new TaEvent()
            {
                EventID = 1914584,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "1",
                    Address = 0,
                    Name = "SITE LCD",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 5, 45, 40),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "WEJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            });
            // Last event, an exit 11 minutes 10 seconds after the preceding entry, so the list
            // ends on an exit.
            _events.Add(new TaEvent()
            {
                EventID = 1914597,
                AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,
                    ControlPointTaid = "2",
                    Address = 0,
                    Name = "SITE LED",
                    IsActive = false,
                    AttypeId = 0,
                    IpAddress = "",
                    IpPort = 0
                },
                EventDate = new DateTime(2014, 7, 1, 5, 56, 50),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "WYJŚCIE",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            });


            // Empty, so no absence covers any day of the range.
            this._absences = new List<TAAbsence>();

            // Empty, so no day in the range is a holiday.
            this._holidays = new List<TaHoliday>();

            // A new list on each run, so repeated calls do not collect duplicate pairs.
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();

            // The only pair, with type 38 as its begin and type 39 as its end. Each half is a
            // separate object with the same values as its catalogue entry.
            this._attendanceTypesPairs.Add(new TaAttendanceTypesPair()
            {
                BeginAttendancePeriod = new TaAttendancePeriod
                {
                    AttendanceTypeId = 38,
                    Code = "PH",
                    Name = "Pobyt na hali",
                    ShortName = "",
                    Color = 2,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 26,
                    PredefinedCode = "",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                EndAttendancePeriod = new TaAttendancePeriod
                {
                    AttendanceTypeId = 39,
                    Code = "WH",
                    Name = "Poza halą",
                    ShortName = "",
                    Color = 15,
                    PeriodType = TaAttendancePeriodType.Period,
                    BeginEventId = 27,
                    PredefinedCode = "",
                    ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                }
            });
        }

        /// <summary>
        /// Runs setup, calculation and readback in that order and expects exactly one missing entry
        /// for these events.
        /// </summary>
        [Test]
        public void TomaszZybowski20144_07_01_HasMissingEntry()
        {
            // Must run first, because SetupTest reads the fields it fills.
            this.SetupEmployee();

            // Builds the widened work period from those fields.
            this.SetupTest();

            // Runs on the engine made in the constructor. Any return value is ignored, and the
            // results are read through WorkHistory.
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            // Read only after CalculateWorkResults has processed the period built just before.
            var workHistory = this.CalculationEngine.WorkHistory();

            // Number of missing entries reported for the whole period.
            int howmanymissingentries = workHistory.GetHowManyMissingEntries();

            // Exactly one; a count of zero or two fails the test.
            Assert.AreEqual(1, howmanymissingentries);

        }

        /// <summary>
        /// Same setup and calculation as the test above, but it asserts the count of missing exits
        /// instead.
        /// </summary>
        [Test]
        public void TomaszZybowski2014_07_01_HasMissingExit()
        {
            // Rebuilds all inputs, so this test does not depend on the other test having run.
            this.SetupEmployee();

            this.SetupTest();

            // Same call on the same engine object the other test may already have used.
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workHistory = this.CalculationEngine.WorkHistory();

            // Number of missing exits reported for the whole period.
            int howmanymissingentries = workHistory.GetHowManyMissingExits();

            // Exactly one missing exit is expected for this event list.
            Assert.AreEqual(1, howmanymissingentries);
        }

    }
}
