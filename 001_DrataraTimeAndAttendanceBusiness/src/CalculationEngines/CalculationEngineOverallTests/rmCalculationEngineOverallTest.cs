/*
 * Runs the RmDrataraTaCalculationEngine end to end over one fixed two-day scenario and checks the
 * totals it reports. Each test first calls SetupEmployee, which fills the fields with an employee,
 * a two-day calendar, the attendance-type table, four clock events, a holiday list and empty
 * absence and pair lists. It then calls SetupTest, which packs those fields into a TaWorkPeriod
 * widened by a day on each side. The test passes that period to CalculateWorkResults, reads the
 * TaWorkHistory back through WorkHistory and compares one summed TimeSpan with a fixed expected
 * value, so the setup calls must run in that order.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Every test in this fixture rebuilds the same input from scratch and differs only in which
    /// total it reads from the history, so a change to the shared setup data affects all seven
    /// assertions at once.
    /// </summary>
    [TestFixture] 
    public class rmCalculationEngineOverallTest
    {
        /// <summary>
        /// Employee built in SetupEmployee; it is also assigned to every event's AnEmployee, so the
        /// events and the work period point at the same object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Start of the scenario at midnight of the first day; SetupTest moves it one day earlier
        /// before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the scenario at 23:59:59 of the second day; SetupTest moves it one day later
        /// before handing it to the engine.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday dates; only entries inside the widened period can touch the results, see the
        /// list built in SetupEmployee.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events in time order, two per day, that the engine turns into attendance
        /// intervals.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Always an empty list in this scenario, so no absence is involved in any expected value.
        /// </summary>
        private List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence> _absences;
        /// <summary>
        /// Attendance-type table filled by setupAttendanceTypes; each entry is tied to an event
        /// type through BeginEventId.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Always an empty list in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test, created once in the constructor; every test recalculates before
        /// reading results, so results from an earlier test in the same instance are not relied on.
        /// </summary>
        private ICalculationEngine _calculationEngine;

        /// <summary>
        /// Exposes the engine so the tests call it through this property rather than through the
        /// field.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }
        /// <summary>
        /// Input built by SetupTest; it is null until SetupTest has run at least once.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        public TaWorkPeriod WorkPeriod
        {
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }


        /// <summary>
        /// Only the engine is created here; all scenario data is built per test by SetupEmployee
        /// and SetupTest.
        /// </summary>
        public rmCalculationEngineOverallTest()
        {

            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Packs the current field values into a new TaWorkPeriod, so it must run after
        /// SetupEmployee; called first, it would pass a null employee and null lists to the engine.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range handed to the engine runs from midnight the day before the first day to
            // 23:59:59 the day after the second day. Of the six holiday dates, only the second
            // calendar day falls inside this widened range.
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
        /// Builds the attendance-type table. Period entries carry the id of the event type that
        /// opens them in BeginEventId; whole-day entries use PeriodType Day with BeginEventId -1,
        /// which matches none of the event types used here.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A fresh list on every call, so repeated setup never accumulates duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Its BeginEventId 1 matches the EventTypeId of the two entry events, and its code
            // "PR" is the one the work-time test sums; it counts toward work time.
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
                ToLeaveAllowance = false
            });
            // Its BeginEventId 2 matches the plain exit event on the second day; it does not count
            // toward work time.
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
            });
            // The five entries from "N1" to "N5" link to event types 6 to 10 and carry predefined
            // codes from "OT1" to "OT5"; their codes are the ones the overtime tests sum.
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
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
            });
            // Entries up to this one link type id and event type id one to one (ids 1 to 11).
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
                ToLeaveAllowance = false
            });
            // From here to "UWZ" every entry is a whole-day type with BeginEventId -1, so none of
            // them is opened by the scenario's events.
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
            });
            // Period entries resume here, and the mapping stops being one to one: type 23 is
            // opened by event type 12.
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
                ToLeaveAllowance = false
            });
            // BeginEventId 18 matches the exit event of the first day, so that clock record opens
            // a "WSZ" period instead of a "PP" period; it counts toward work time.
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
                ToLeaveAllowance = false
            });
            // The five "US" entries, type ids 32 to 36, are opened by event types 13 to 17.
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 33,
                Code = "US2",
                Name = "Przerwa na karmienie",
                ShortName = "",
                Color = 86,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 14,
                PredefinedCode = "US2",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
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
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 36,
                Code = "US5",
                Name = "Przerwa ",
                ShortName = "",
                Color = 94,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 17,
                PredefinedCode = "US5",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // The last five entries, type ids 66 to 70, are opened by event types 39 to 43 and
            // have an empty PredefinedCode. None of them is opened by this scenario's events.
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 66,
                Code = "S1",
                Name = "Praca na Stanowisku 1",
                ShortName = "",
                Color = 49,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 39,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 67,
                Code = "S2",
                Name = "Praca na Stanowisku 2",
                ShortName = "",
                Color = 66,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 40,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 68,
                Code = "S3",
                Name = "Praca na Stanowisku 3",
                ShortName = "",
                Color = 80,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 41,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 69,
                Code = "PNP",
                Name = "Przerwa na papierosa",
                ShortName = "",
                Color = 52,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 42,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            _attendancetypes.Add(new TaAttendancePeriod
            {
                AttendanceTypeId = 70,
                Code = "P15",
                Name = "Przerwa do 15 min",
                ShortName = "",
                Color = 51,
                PeriodType = TaAttendancePeriodType.Period,
                BeginEventId = 43,
                PredefinedCode = "",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
        }
        /// <summary>
        /// Builds every input except the TaWorkPeriod itself and also calls setupAttendanceTypes,
        /// so a test needs only this and SetupTest before calculating.
        /// </summary>
        private void SetupEmployee()
        {
            // Together with the next line this spans exactly the two calendar days defined below.
            _fromDateTime = new DateTime(2013, 1, 14, 00, 0, 0);
            _toDateTime = new DateTime(2013, 1, 15, 23, 59, 59);

            // EmploymentDate and DismissDate are both set to midnight of year 1, month 1, day 1,
            // which equals DateTime.MinValue.
            _employee = new TaEmployee
                {
                    EmployeeId = 10,
                    EmployeeTaid = "001",
                    LastName = "Testowy",
                    FirstName = "Jan",
                    Calendar = new TaCalendar
                    {
                        CalendarId = 13,
                        CalendarName = "Nienormowany",
                        CalendarYear = 2013,
                        CalendarDays = new List<TaCalendarWorkDayDef>
                        {
                            new TaCalendarWorkDayDef
                            {
                                // Both day definitions hold the same values (only the field order
                                // differs): type Flexible, an 8-hour norm, margins of 5 and
                                // precision of 30 at both start and end, and TimeForExit of 90.
                                // StartWork and EndWork are exactly one day apart, giving a
                                // 24-hour window, and NightTimeEnd's clock time, 06:00, is earlier
                                // than NightTimeBegin's, 22:00. Breaks, overtimes, shifts and
                                // constraint lists are all empty.
                                WorkDayDate = new DateTime(2013, 01, 14, 0, 0, 00),
                                ColorCode = 64,
                                Code = "ND",
                                DayDefinitionId = 16,
                                DayDefBegin = new DateTime(2007, 6, 5, 0, 0, 0),
                                DayDefEnd = new DateTime(2007, 6, 5, 23, 59, 0),
                                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),

                                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                                EndWorkMargin = 5,
                                EndWorkPrecision = 30,
                                EndWorkPrecisionEnabled = true,

                                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                                Name = "Nienormowany dzień",
                                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                                NumberOfShifts = 0,
                                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                                WorkHoursNorm = new TimeSpan(8, 0, 0),
                                WorkingTimeType = TaWorkingTimeType.Flexible,
                                Breaks = new List<TaAttendanceInterval>(),
                                Overtimes = new List<TaAttendanceInterval>(),
                                Shifts = new List<TaAttendanceInterval>(),
                                SunAndHolidayCountBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                                TimeForExit = 90,
                                BeginWorkMargin = 5,
                                BeginWorkPresision = 30,
                                BeginWorkPrecisionEnabled = true,
                                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                                OvertimeCalcType = 0,
                                WorkDayType = TaWorkDayType.WorkDay,
                                ListNormativeMinConstraints = new List<TaConstraint>(),
                                ListNormativeMaxConstraints = new List<TaConstraint>()
                            },
                            new TaCalendarWorkDayDef
                            {
                                WorkDayDate = new DateTime(2013, 01, 15, 0, 0, 00),
                                ColorCode = 64,
                                Code = "ND",
                                DayDefinitionId = 16,
                                DayDefBegin = new DateTime(2007, 6, 5, 0, 0, 0),
                                DayDefEnd = new DateTime(2007, 6, 5, 23, 59, 0),
                                EarlierEntryTime = new DateTime(1, 1, 1, 0, 0, 0),
                                EarlierExitBeforeTime = new DateTime(1, 1, 1, 0, 0, 0),
                                EndWork = new DateTime(1, 1, 2, 0, 0, 0),
                                EndWorkMargin = 5,
                                EndWorkPrecision = 30,
                                EndWorkPrecisionEnabled = true,
                                StartWork = new DateTime(1, 1, 1, 0, 0, 0),
                                LaterExitTime = new DateTime(1, 1, 1, 0, 0, 0),
                                ListNormativeMaxConstraints = new List<TaConstraint>(),
                                ListNormativeMinConstraints = new List<TaConstraint>(),
                                Name = "Nienormowany dzień",
                                NightTimeBegin = new DateTime(2006, 11, 20, 22, 0, 0),
                                NightTimeEnd = new DateTime(2006, 11, 20, 6, 0, 0),
                                NumberOfShifts = 0,
                                Breaks = new List<TaAttendanceInterval>(),
                                Overtimes = new List<TaAttendanceInterval>(),
                                Shifts = new List<TaAttendanceInterval>(),
                                SunAndHolidayCountBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                                DelayAfterTime = new DateTime(1, 1, 1, 0, 0, 0),
                                TimeForExit = 90,
                                BeginWorkMargin = 5,
                                BeginWorkPresision = 30,
                                BeginWorkPrecisionEnabled = true,
                                BegEndWorkHour = new DateTime(2006, 11, 20, 5, 0, 0),
                                BegFirstShiftDate = new DateTime(1, 1, 1, 0, 0, 0),
                                OvertimeCalcType = 0,
                                WorkDayType = TaWorkDayType.WorkDay,
                                WorkHoursNorm = new TimeSpan(8, 0, 0),
                                WorkingTimeType = TaWorkingTimeType.Flexible
                            },
                        }
                    },
                    Groupid = 6,
                    EmploymentDate = new DateTime(1, 1, 1, 0, 0, 0),
                    DismissDate = new DateTime(1, 1, 1, 0, 0, 0)

                };

                // Fills _attendancetypes here so the table exists before SetupTest reads the
                // field.
                setupAttendanceTypes();
            // Four events, all with IsDeleted false. Entry events use control point "1" and exit
            // events control point "2"; the first day closes with event type 18 and the second
            // with event type 2.
            _events = new List<TaEvent>
                  {
                  new TaEvent
                  {
                      // First day: entry at 05:54:20, then a type-18 exit at 12:21:20, a raw span
                      // of 6 h 27 min. Second day: entry at 06:01:20, then a plain exit at
                      // 14:51:20, a raw span of 8 h 50 min.
                      EventID = 21,
                      AnEmployee = _employee,
            EventController = new TaControlPoint{ControlPointId=0,ControlPointTaid="1", Address=0, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
                      EventDate = new DateTime(2013, 01, 14, 5, 54, 20), IsDeleted=false, TaType=new TaEventType{EventTypeId = 1, EventCode=0, EventName="Wejście", Predefined=true,PredefinedCode= "WE"}},
                  
                 new TaEvent
                 {
                      EventID = 22,
                      AnEmployee = _employee,
            EventController = new TaControlPoint{ControlPointId=0,ControlPointTaid="2", Address=0, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
                      EventDate = new DateTime(2013, 01, 14, 12, 21, 20), IsDeleted=false, TaType=new TaEventType{EventTypeId = 18, EventCode=150, EventName="Wyjście służbowe z automatycznym zamknięciem", Predefined=true,PredefinedCode= "WSZ"}},

                  new TaEvent
                 {
                      EventID = 23,
                      AnEmployee = _employee,
            EventController = new TaControlPoint{ControlPointId=0,ControlPointTaid="1", Address=0, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
                      EventDate = new DateTime(2013, 01, 15, 6, 1, 20), IsDeleted=false, TaType=new TaEventType{EventTypeId = 1, EventCode=0, EventName="Wejście", Predefined=true,PredefinedCode= "WE"}},

                  new TaEvent
                 {
                      EventID = 24,
                      AnEmployee = _employee,
            EventController = new TaControlPoint{ControlPointId=0,ControlPointTaid="2", Address=0, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
                      EventDate = new DateTime(2013, 01, 15, 14, 51, 20), IsDeleted=false, TaType=new TaEventType{EventTypeId = 2, EventCode=16, EventName="Wyjście", Predefined=true,PredefinedCode= "WY"}},
                  

                  
                  };
            // No absences, so every expected value comes from events, calendar and holidays alone.
            _absences = new List<Dratara.TimeAndAttendance.BusinessObjects.TAAbsence>();
            // Six holiday dates with empty names. Of these, only the second calendar day of the
            // scenario lies inside the range SetupTest passes on.
            _holidays = new List<TaHoliday>
            {
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 01, 0, 0, 0)},
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 06, 0, 0, 0)},
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 07, 0, 0, 0)},
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 15, 0, 0, 0)},
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 25, 0, 0, 0)},
                new TaHoliday{ HolidayName ="", HolidayDate= new DateTime(2013, 01, 28, 0, 0, 0)}
            };
            // Empty, so no attendance-type pairs take part in the calculation.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// Checks the summed time for code "PR" over both days. The raw spans add up to 6 h 27 min
        /// plus 8 h 50 min, which is 15 h 17 min, while the test requires exactly 14 h 51 min, so
        /// it pins the engine's adjustment of the raw clock times.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsWorkTimeAttendance_14_51()
        {
            // Rebuilds every input first, so the test does not depend on what an earlier test left
            // in the fields.
            SetupEmployee();
            SetupTest();

            // The history has to be computed from the period before WorkHistory is read; the
            // assertions read only that history.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Sums by the type's Code, "PR", not by its PredefinedCode.
            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("PR");
            // The expected value has a seconds part of zero, although every event time ends at 20
            // seconds.
            Assert.AreEqual(new TimeSpan(14, 51, 0), result);
        }
        /// <summary>
        /// Checks the Sunday-and-holiday total. Only the second day is a listed holiday; its raw
        /// span is 8 h 50 min, but the test requires 8 h 30 min.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsSunAndHolidayOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Reads a total the history computes, not a per-type sum.
            TimeSpan result = hist.GetSunAndHolidays();
            // Any change to the holiday list, to SunAndHolidayCountBegin or to the second day's
            // events moves this value.
            Assert.AreEqual(new TimeSpan(8, 30, 0), result);
        }
        /// <summary>
        /// Checks that the overall overtime total is zero, even though the second day's raw span
        /// exceeds the 8-hour norm by 50 minutes.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // Overall sum; the tests below check each overtime code separately.
            TimeSpan result = hist.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// The five per-code tests below share setup and calculation and differ only in the code
        /// read, "N1" to "N5".
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            // No event in the scenario has event type 6, the BeginEventId of type "N1".
            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Same check as the test above, for code "N2", which links to event type 7.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeN2OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("N2");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }
        /// <summary>
        /// Same check for code "N3", which links to event type 8.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeN3OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("N3");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Same check for code "N4", which links to event type 9.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeN4OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("N4");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

        /// <summary>
        /// Same check for code "N5", which links to event type 10; with this test all five overtime
        /// codes are covered.
        /// </summary>
        [Test]
        public void ArabMuhammad_14_15_01_2013_IsOvertimeN5OK()
        {
            SetupEmployee();
            SetupTest();

            CalculationEngine.CalculateWorkResults(WorkPeriod);
            TaWorkHistory hist = CalculationEngine.WorkHistory();

            TimeSpan result = hist.GetAttendanceSumCalcTimePeriod("N5");
            Assert.AreEqual(new TimeSpan(0, 0, 0), result);
        }

    }

}
