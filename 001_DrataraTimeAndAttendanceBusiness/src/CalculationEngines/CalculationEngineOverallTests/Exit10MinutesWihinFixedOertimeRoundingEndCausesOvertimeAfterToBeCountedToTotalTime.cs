/*
 * Runs the RmDrataraTaCalculationEngine for one employee and checks the totals it reports when the
 * employee leaves ten minutes after a fixed 14:00–22:00 shift on 12 August 2014. That day is the
 * only one in the employee's calendar, and it has an overtime window on each side of the shift.
 * Each test calls SetupEmployee to rebuild the employee, calendar, attendance types and clock
 * events, then SetupTest to wrap those fields into a TaWorkPeriod, then CalculateWorkResults, and
 * only then reads WorkHistory. SetupTest reads the fields that SetupEmployee fills, so that order
 * must hold. The assertions expect 8 hours of calculated work and 8 hours 13 minutes of total
 * time. They also expect 10 minutes in the N5 total and no calculated overtime.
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
    /// NUnit creates one instance of a fixture by default, so the engine built in the constructor
    /// is shared by every test here. Each test therefore calls CalculateWorkResults itself before
    /// reading WorkHistory, instead of relying on a run made by another test.
    /// </summary>
    [TestFixture]
    public class Exit10MinutesWihinFixedOertimeRoundingEndCausesOvertimeAfterToBeCountedToTotalTime
    {
        /// <summary>
        /// Employee under test, rebuilt by each SetupEmployee call together with its calendar and
        /// its single scheduled day.
        /// </summary>
        TaEmployee _employee;

        /// <summary>
        /// Requested range, set by SetupEmployee to 11 August 00:00; SetupTest moves it one day
        /// earlier before handing it to the engine.
        /// </summary>
        DateTime _fromDateTime;
        /// <summary>
        /// Set to 13 August 23:59:59; SetupTest moves it one day later, so the period passed on
        /// ends at 14 August 23:59:59.
        /// </summary>
        DateTime _toDateTime;

        /// <summary>
        /// Engine inputs created by SetupEmployee; on a fresh fixture they are null until it runs,
        /// so SetupTest must come after it.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Engine under test, assigned once in the constructor; the tests reach it only through
        /// this property, so replacing it swaps the engine for every later test.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for CalculateWorkResults, replaced by SetupTest on each call so every test hands
        /// the engine a period built from freshly set fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public Exit10MinutesWihinFixedOertimeRoundingEndCausesOvertimeAfterToBeCountedToTotalTime()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a new TaWorkPeriod from the current field values. The range is one day wider on
        /// each side than the requested one: 10 August 00:00 to 14 August 23:59:59. The four events
        /// fall on 11 and 12 August, well inside it.
        /// </summary>
        void SetupTest()
        {
            if (WorkPeriod != null) WorkPeriod = null;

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
        /// Fills the attendance type catalogue handed to the engine with the work period. Period
        /// types name the event that starts them in BeginEventId, and Day types carry -1 there. PR,
        /// N4 and N5, the codes the tests query, come from this list.
        /// </summary>
        void setupAttendanceTypes()
        {
            // A new list on each call, so calling SetupEmployee once per test does not pile up
            // duplicate types in the shared fixture.
            _attendancetypes = new List<TaAttendancePeriod>();

            // PR counts towards work time (ToWorkTime is true).
            // ZenveZa2014_08_11_2014_08_13IsWorkTimeAttendanceOK expects all 8 calculated hours
            // under this code.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 6, Code = "N1", Name = "Praca BHP 1", ShortName = "", Color = 165, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 7, Code = "N2", Name = "Praca Nadzór budowlany 1", ShortName = "", Color = 8, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 8, Code = "N3", Name = "Czas na wyjście", ShortName = "", Color = 23, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            // N4, id 9, starting on event 9. The morning overtime interval of the calendar day
            // carries its own TaAttendancePeriod with these same values rather than this instance.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            // N5, id 10, starting on event 10. It is matched likewise by a separate instance in
            // the evening overtime interval, which is the one the tests expect to receive 10
            // minutes.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            // From here through UWZ the types are whole-day types (PeriodType.Day), so none is
            // opened by an event and each carries BeginEventId -1.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, 
                PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            // Period types resume here. From this point BeginEventId no longer equals
            // AttendanceTypeId (DYZ is type 23 but starts on event 12), so the two numbers must
            // not be confused when adding types.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            // The types from here on have an empty PredefinedCode and are told apart only by Code,
            // AttendanceTypeId and BeginEventId.
            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 71, Code = "BHP", Name = "Praca BHP", ShortName = "", Color = 146, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 45, PredefinedCode = "CEN", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});

            _attendancetypes.Add(new TaAttendancePeriod { AttendanceTypeId = 73, Code = "BUD", Name = "Praca Nadzór budowlany", ShortName = "", Color = 163, 
                PeriodType = TaAttendancePeriodType.Period, BeginEventId = 47, PredefinedCode = "", ToWorkTime = true, Holiday = false, 
                ToLeaveAllowance = false});
        }

        /// <summary>
        /// Builds the whole scenario: the requested range, the employee and its one calendar day
        /// with two overtime windows, the attendance types, four clock events, and empty absences,
        /// holidays and type pairs. It must run before SetupTest, which only copies these fields
        /// into the work period.
        /// </summary>
        void SetupEmployee()
        {
            _fromDateTime = new DateTime(2014, 8, 11, 0, 0, 0);
            _toDateTime = new DateTime(2014, 8, 13, 23, 59, 59);

            // The calendar's day list starts empty and only the 12 August day is added below, so
            // 11 and 13 August have no day definition. EmploymentDate and DismissDate are left at
            // DateTime.MinValue.
            _employee = new TaEmployee { EmployeeId = 22, EmployeeTaid = "1234", LastName = "Testowa", FirstName = "Ewa", Calendar = new TaCalendar
            {
                CalendarId = 28, CalendarName = "2-zmianowy abc", CalendarYear = 2014, 
                CalendarDays = new List<TaCalendarWorkDayDef>()
            }, Groupid = 1, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue};

            // The single scheduled day uses fixed working time from 14:00 to 22:00, and its 8-hour
            // norm equals that span. The day definition runs from 10:00 to 02:00 on the following
            // date. The DateTime values inside the definition carry 2006 and 2014-09 dates rather
            // than 12 August, and only their clock times line up with the events. Begin and end
            // precision are both 30 minutes, with margins of 5 minutes at the start and 3 at the
            // end.
            var calDay = new TaCalendarWorkDayDef
            {
                WorkDayDate = new DateTime(2014, 8, 12, 0, 0, 0), 
                DayDefinitionId = 30, Code = "abc", Name = "stały +nadgodziny", ColorCode = 2, 
                WorkDayType = TaWorkDayType.WorkDay, WorkingTimeType = TaWorkingTimeType.Fixed, 
                DayDefBegin = new DateTime(2006, 11, 20, 10, 0, 0), DayDefEnd = new DateTime(2006, 11, 21, 2, 0, 0), 
                StartWork = new DateTime(2006, 11, 20, 14, 0, 0), EndWork = new DateTime(2006, 11, 20, 22, 0, 0), 
                TimeForExit = 10, LaterExitTime = new DateTime(2014, 9, 12, 1, 0, 0), EarlierEntryTime = new DateTime(2014, 9, 12, 6, 0, 0), 
                OvertimeCalcType = 0, WorkHoursNorm = new TimeSpan(8, 0, 0), 
                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0), NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0), NumberOfShifts = 0, 
                BegFirstShiftDate = DateTime.MinValue, BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0), 
                BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, 
                BeginWorkPresision = 30, EndWorkPrecision = 30, 
                BeginWorkMargin = 5, EndWorkMargin = 3, DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue, 
                Breaks = new List<TaAttendanceInterval>(), Overtimes = new List<TaAttendanceInterval>(), Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(), ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // Morning overtime window N4, 06:00–14:00 by clock time, ending exactly at StartWork.
            // The 12 August entry at 13:57 falls 3 minutes inside it, yet the tests expect both N4
            // sums to stay at zero.
            calDay.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 11, 6, 0, 0), EndInterval = new DateTime(2014, 9, 11, 14, 0, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12,
                    PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });

            // Evening overtime window N5, 22:00–23:30 by clock time, starting exactly at EndWork.
            // The 22:10 exit puts 10 minutes inside it. The tests expect those minutes in N5's
            // total time, but none in its calculated time or in the overtime sum.
            calDay.Overtimes.Add(new TaAttendanceInterval
            {
                AttType = TaIntervalType.TaOvertime,
                BeginInterval = new DateTime(2014, 9, 12, 22, 0, 0), EndInterval = new DateTime(2014, 9, 12, 23, 30, 0),
                AttendanceType = new TaAttendancePeriod
                {
                    AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4,
                    PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true,
                    Holiday = false,
                    ToLeaveAllowance = false
                },
                Trim = false
            });
            _employee.Calendar.CalendarDays.Add(calDay);

            // Built here so the attendance types exist before SetupTest copies _attendancetypes
            // into the work period.
            setupAttendanceTypes();

            // Four events, an entry and an exit on each of 11 and 12 August and none on 13 August.
            // Entries use event type 1 (code WE) through control point 1, and exits use type 2
            // (code WY) through control point 2.
            _events = new List<TaEvent>();
            // The 11 August pair runs from 14:03:30 to 21:58:30, that is 7 h 55 min 30 s. That
            // date has no calendar day, and the 8 h 13 min total expected below covers only the 12
            // August pair.
            _events.Add(new TaEvent
            {
                EventID = 856, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"1", Address = 0, Name = @"Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2014, 8, 11, 14, 3, 30), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }
            });
            _events.Add(new TaEvent
            {
                EventID = 857, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"2", Address = 0, Name = @"Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2014, 8, 11, 21, 58, 30), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }
            });
            // Entry on 12 August at 13:57, three minutes before StartWork, within the 5-minute
            // BeginWorkMargin and inside the N4 window.
            _events.Add(new TaEvent
            {
                EventID = 858,
                AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"1", Address = 0, Name = @"Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2014, 8, 12, 13, 57, 0), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 1, EventCode = 0, EventName = "Wejście", Predefined = true, PredefinedCode = "WE", }
            });
            // Exit on 12 August at 22:10, ten minutes after EndWork and inside the N5 window. From
            // 13:57 to 22:10 is 8 h 13 min, exactly the total time expected below.
            _events.Add(new TaEvent
            {
                EventID = 859, AnEmployee = _employee,
                EventController = new TaControlPoint { ControlPointId = 0, ControlPointTaid = @"2", Address = 0, Name = @"Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0 },
                EventDate = new DateTime(2014, 8, 12, 22, 10, 0), IsDeleted = false,
                TaType = new TaEventType { EventTypeId = 2, EventCode = 16, EventName = "Wyjście", Predefined = true, PredefinedCode = "WY", }
            });
            

            // Left empty but not null, so the scenario has no absences, holidays or type pairs to
            // shift any of the expected totals.
            _absences = new List<TAAbsence>();
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }
        /// <summary>
        /// The work time period calculated should be 8 hours.
        /// </summary>
        [Test] public void ZenveZa2014_08_11_2014_08_13IsWorkTimeOK()
        {
            // Each test repeats the same three steps in order: build the fields, wrap them in a
            // period, calculate. Only then is WorkHistory read.
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // Calculated work time. The expected 8 hours equal the 14:00–22:00 shift, so neither
            // the 3 minutes before it nor the 10 minutes after it are expected to count.
            var workTimePeriod = wh.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), workTimePeriod);
        }
        /// <summary>
        /// For the given calendar the total time should be 8 hours and 13 minutes.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsTotalTimeOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // Total time. The expected 8 h 13 min is the raw 12 August span from 13:57 to 22:10: 3
            // minutes before the shift, 8 hours in it and 10 minutes after it.
            var workTimePeriod = wh.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 13, 0), workTimePeriod);
        }
        /// <summary>
        /// The work time period PR calculated should be 8 hours.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsWorkTimeAttendanceOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // All 8 calculated hours are expected under PR, the attendance type with code PR
            // defined in setupAttendanceTypes.
            var workTimePeriod = wh.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(8, 0, 0), workTimePeriod);
        }


        /// <summary>
        /// Overtime sum should be equal to 0h.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsOvertimeOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // The overtime sum is expected to be zero, even though the raw events overlap both
            // overtime windows by 3 and 10 minutes.
            var overTimePeriod = wh.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(00, 00, 0), overTimePeriod);
        }

        /// <summary>
        /// Overtime N4 working time should be equal to 0h.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsOvertimeN4OK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // N4 calculated time is expected to be zero despite the 13:57–14:00 overlap with its
            // window.
            var overTimePeriod = wh.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 0), overTimePeriod);
        }

        /// <summary>
        /// Overtime N4 total time should be equal to 0h.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsOvertimeN4TotalOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // N4 total time is zero as well, so the 3 early minutes are not expected under N4 even
            // in total time, unlike the late minutes under N5.
            var overTimePeriod = wh.GetAttendanceSumTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(00, 00, 0), overTimePeriod);
        }


        /// <summary>
        /// Overtime N5 working time should be equal to 0h.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsOvertimeN5OK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // N5 calculated time is expected to be zero, so the 10 late minutes give no calculated
            // overtime.
            var overTimePeriod = wh.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(00, 00, 0), overTimePeriod);
        }

        /// <summary>
        /// Overtime N5 total should be equal to 10 minutes.
        /// </summary>
        [Test]
        public void ZenveZa2014_08_11_2014_08_13IsOvertimeN5TotalOK()
        {
            SetupEmployee();

            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var wh = CalculationEngine.WorkHistory();
            // The 10 minutes from 22:00 to 22:10 are expected in N5's total. With PR at 8 hours,
            // the 8 h 13 min total then splits into 8:00 under PR, 0:10 under N5 and 0:03 that
            // appears in neither overtime sum.
            var overTimePeriod = wh.GetAttendanceSumTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 10, 0), overTimePeriod);
        }
    }
}
