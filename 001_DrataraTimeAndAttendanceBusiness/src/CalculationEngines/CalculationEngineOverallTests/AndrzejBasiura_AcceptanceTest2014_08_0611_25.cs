/*
 * Builds one acceptance scenario for the time-and-attendance calculation engine and checks how
 * many missing entries and missing exits it reports. SetupEmployee creates an employee with a
 * three-shift calendar for the two middle days of a four-day range. It calls setupAttendanceTypes
 * to fill the attendance-type catalog and records one entry/exit event pair per day, with the
 * entry of the second day flagged as deleted. SetupTest then wraps all of these fields into a
 * TaWorkPeriod widened by one day on each side. Each test runs both setups in that order,
 * calculates on the engine, and asserts on a count read from the engine's work history.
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
    /// Each test in this fixture rebuilds its whole input from scratch before calculating, so
    /// neither test depends on the other having run first or on the order NUnit picks.
    /// </summary>
    [TestFixture]
    public class AndrzejBasiura_AcceptanceTest2014_08_0611_25
    {
        /// <summary>
        /// The engine is created once per fixture instance rather than per test, so the tests share
        /// the same engine object and only see fresh results because each calls
        /// CalculateWorkResults again before reading WorkHistory.
        /// </summary>
        public AndrzejBasiura_AcceptanceTest2014_08_0611_25() : base()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }
        /// <summary>
        /// Typed as the interface, so any ICalculationEngine can be assigned here in place of the
        /// one created in the constructor, as long as it offers CalculateWorkResults and
        /// WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Filled only by SetupTest; it stays null until then, and passing it to the engine before
        /// SetupTest has run would hand over no period at all.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// These fields are the raw inputs of the scenario: SetupEmployee (and setupAttendanceTypes
        /// through it) fills them, and SetupTest copies them into WorkPeriod, so they must be set
        /// before SetupTest reads them.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Bounds of the range under test: midnight of the first day through 23:59:59 of the fourth
        /// day, as set in SetupEmployee.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// Holidays, absences and attendance-type pairs are all set to empty lists rather than
        /// null, so this scenario depends only on events, calendar days and attendance types.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Catalog of attendance types; its BeginEventId values tie each period type to an event
        /// type id, for example type 1 to the entry event type 25.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        
        /// <summary>
        /// Must run after SetupEmployee: with unset fields _fromDateTime would be
        /// DateTime.MinValue, and AddDays(-1) on it throws ArgumentOutOfRangeException. The range
        /// is widened by one day on each side, so the period runs from midnight of the day before
        /// the first day to 23:59:59 of the day after the fourth, roughly six days.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period holds references to the same employee and list objects as the fields, not
            // copies, so anything added to those lists afterwards is also seen through WorkPeriod.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = this._employee,
                                 FromDateTime = this._fromDateTime.AddDays(-1),
                                 ToDateTime = this._toDateTime.AddDays(1),
                                 Holidays = this._holidays,
                                 EventsList = this._events,
                                 Absences = this._absences,
                                 AttendanceTypes = this._attendancetypes,
                                 AttendanceTypesPairs = this._attendanceTypesPairs,
                             };
        }

        /// <summary>
        /// Fills the catalog with 30 attendance types: ids 1 to 24 and then 32 to 37. Period types
        /// carry the id of the event type that opens them, while whole-day types use -1 because no
        /// event opens them.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is created on every call, so running the setup again for each test
            // replaces the catalog instead of appending duplicate entries.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Work type: its BeginEventId 25 is the EventTypeId of every entry event in the
            // scenario, and it counts toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );
            // Counterpart of type 1: BeginEventId 26 equals the EventTypeId of every exit event,
            // and this period does not count toward work time.
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );
            // Business outing, opened by event 3 and counted as work time.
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
            }
            );

            // The same breakfast type, with id 4, event 28 and code SN, is repeated inside the
            // normative minimum constraint of each calendar day below.
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );

            // Lunch break opened by event 5; unlike breakfast, it is not counted toward work time.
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
            }
            );

            // Overtime level 1; the overtime intervals of both calendar days use this same type,
            // with id 6 and code OT1.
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
            }
            );

            // Overtime levels 2 to 4 follow the same pattern: event id equals type id, and each
            // counts as work time.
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
            }
            );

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
            }
            );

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
            }
            );

            // Code N5 with predefined code OT5, yet unlike N1 to N4 it is not counted toward work
            // time.
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );

            // Opened by event 11 and not counted toward work time.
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
            }
            );

            // The first whole-day type: PeriodType Day with BeginEventId -1, so no clock event
            // opens it. The remaining day types up to id 22 follow the same shape and differ only
            // in code and the ToWorkTime flag.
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
            }
            );

            // Day-type absence that, like type 12, is not counted toward work time.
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
            }
            );

            // Day type counted toward work time, unlike the two absence types before it.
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
            }
            );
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
            }
            );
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
            }
            );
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
            }
            );
            // The only day-type leave in this catalog not counted toward work time besides the two
            // absence types 12 and 13.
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
            }
            );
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
            }
            );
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
            }
            );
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
            }
            );
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );

            // Back to period types: opened by event 12 and counted as work time.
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
            }
            );

            // Opened by event 18; it shares its code and predefined code WSZ.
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
            }
            );

            // Ids jump from 24 to 32 here. Types 32 to 36 are opened by events 13 to 17 in order,
            // and all count as work time.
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
            }
            );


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
                ToLeaveAllowance = false
            }
            );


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
            }
            );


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
            }
            );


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
                ToLeaveAllowance = false
            }
            );

            // The last type, opened by event 29, is the only one whose PredefinedCode is empty.
            _attendancetypes.Add(new TaAttendancePeriod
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
            }
            );
        }
        
        /// <summary>
        /// Builds every input except WorkPeriod: the date range, the employee with two calendar
        /// days, the attendance-type catalog, eight clock events and empty absence, holiday and
        /// pair lists. It must be called before SetupTest.
        /// </summary>
        private void SetupEmployee()
        {
            // The range covers four whole days; 23:59:59 instead of the next midnight keeps the
            // fourth day's end inside the same day.
            _fromDateTime = new DateTime(2014,6,30,0,0,0);
            _toDateTime = new DateTime(2014,7,3,23,59,59);
            // The calendar's CalendarDays list starts empty and receives only the two day
            // definitions built below, so the first and fourth days of the range have no day
            // definition. EmploymentDate and DismissDate are left at DateTime.MinValue.
            _employee = new TaEmployee()
            {
                EmployeeId = 362,EmployeeTaid = "1353",LastName = "Nowicki",FirstName = "Tomasz",
                Calendar = new TaCalendar()
                {
                    CalendarId = 4,CalendarName = "Produkcja",CalendarYear = 2014,CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 24,EmploymentDate = DateTime.MinValue,DismissDate = DateTime.MinValue
            };
            // Shifted working day with an eight-hour norm. StartWork is DateTime.MinValue and
            // EndWork is one day after it, so the pair spans exactly 24 hours. Begin and end
            // precision are 15 with margins of 1, TimeForExit is 90, and the night-time end time
            // of 07:00 is earlier than its 23:00 begin on the same date.
            var calDate1 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 1),DayDefinitionId = 6,Code = "3Z",Name = "3-zmianowy roboczy",ColorCode = 39,
                WorkDayType = TaWorkDayType.WorkDay,WorkingTimeType = TaWorkingTimeType.Shifted,DayDefBegin = DateTime.MinValue,DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,EndWork = new DateTime(1,1,2,0,0,0),TimeForExit = 90,LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,OvertimeCalcType = 1,WorkHoursNorm = new TimeSpan(8, 0, 0),NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
                 NightTimeEnd =  new DateTime(2006, 11, 20, 7, 0, 0), NumberOfShifts = 0,BegFirstShiftDate = DateTime.MinValue,
                 BegEndWorkHour = new DateTime(2001,1,1,7,0,0), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, BeginWorkPresision = 15,
                 EndWorkPrecision = 15,BeginWorkMargin = 1,EndWorkMargin = 1,DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),Overtimes = new List<TaAttendanceInterval>(),Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            
            // One overtime interval using type N1, id 6, matching catalog entry 6.
            calDate1.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime ,BeginInterval = new DateTime(2014,1,30,8,0,0), EndInterval = new DateTime(2014,1,30,0,30,0),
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
            }
            );

            // First shift, 07:00 to 15:00, which starts at the BegEndWorkHour of 07:00. The clock
            // events below, entries near 06:53 and exits just after 15:00, fall around this shift.
            calDate1.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,7,0,0), EndInterval =  new DateTime(2001,1,1,15,0,0),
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
            }
            );

            // Second shift, 15:00 to 23:00.
            calDate1.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,15,0,0), EndInterval =  new DateTime(2001,1,1,23,0,0),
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
            }
            );

            // Third shift, whose EndInterval falls on the next date, so it runs 8 hours across
            // midnight from 23:00 to 07:00. Together the three shifts cover a full 24 hours.
            calDate1.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,23,0,0), EndInterval =  new DateTime(2001,1,2,7,0,0),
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
            }
            );

            // Normative minimum for breakfast of 17 minutes; ActualValue starts as null.
            calDate1.ListNormativeMinConstraints.Add(
                new TaConstraint()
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
                    TimeValue = new TimeSpan(0,17,0),
                    ActualValue =  null,
                    Trim = false
                }
                );

            // First calendar day registered; it covers the second day of the range, the day whose
            // entry event is deleted below.
            _employee.Calendar.CalendarDays.Add(calDate1);



            // Second calendar day, identical to the first except for its WorkDayDate, which is the
            // third day of the range.
            var calDate2 = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2014, 7, 2),DayDefinitionId = 6,Code = "3Z",Name = "3-zmianowy roboczy",ColorCode = 39,
                WorkDayType = TaWorkDayType.WorkDay,WorkingTimeType = TaWorkingTimeType.Shifted,DayDefBegin = DateTime.MinValue,DayDefEnd = DateTime.MinValue,
                StartWork = DateTime.MinValue,EndWork = new DateTime(1,1,2,0,0,0),TimeForExit = 90,LaterExitTime = DateTime.MinValue,
                EarlierEntryTime = DateTime.MinValue,OvertimeCalcType = 1,WorkHoursNorm = new TimeSpan(8, 0, 0),NightTimeBegin = new DateTime(2006, 11, 20, 23, 0, 0),
                 NightTimeEnd =  new DateTime(2006, 11, 20, 7, 0, 0), NumberOfShifts = 0,BegFirstShiftDate = DateTime.MinValue,
                 BegEndWorkHour = new DateTime(2001,1,1,7,0,0), BeginWorkPrecisionEnabled = true, EndWorkPrecisionEnabled = true, BeginWorkPresision = 15,
                 EndWorkPrecision = 15,BeginWorkMargin = 1,EndWorkMargin = 1,DelayAfterTime = DateTime.MinValue, EarlierExitBeforeTime = DateTime.MinValue,
                Breaks = new List<TaAttendanceInterval>(),Overtimes = new List<TaAttendanceInterval>(),Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),ListNormativeMaxConstraints = new List<TaConstraint>()
            };
            
            // Same N1 overtime interval as on the first calendar day.
            calDate2.Overtimes.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaOvertime ,BeginInterval = new DateTime(2014,1,30,8,0,0), EndInterval = new DateTime(2014,1,30,0,30,0),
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
            }
            );

            // The same three 8-hour shifts, 07:00 to 15:00, 15:00 to 23:00 and 23:00 to 07:00 next
            // day, follow for this day.
            calDate2.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,7,0,0), EndInterval =  new DateTime(2001,1,1,15,0,0),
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
            }
            );

            calDate2.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,15,0,0), EndInterval =  new DateTime(2001,1,1,23,0,0),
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
            }
            );

            calDate2.Shifts.Add(new TaAttendanceInterval()
            {
                AttType = TaIntervalType.TaShift ,BeginInterval = new DateTime(2001,1,1,23,0,0), EndInterval =  new DateTime(2001,1,2,7,0,0),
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
            }
            );

            // Same 17-minute breakfast minimum as the first calendar day.
            calDate2.ListNormativeMinConstraints.Add(
                new TaConstraint()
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
                    TimeValue = new TimeSpan(0,17,0),
                    ActualValue =  null,
                    Trim = false
                }
                );

            _employee.Calendar.CalendarDays.Add(calDate2);

            // Called inside SetupEmployee so the catalog is in place before SetupTest copies
            // _attendancetypes into the period.
            setupAttendanceTypes();
                        
            // Eight events, one entry (type 25, CEN) and one exit (type 26, CEX) per day over the
            // four days. All come from the same control point and reference the same _employee
            // object.
            _events = new List<TaEvent>();
            // First day, which has no calendar day definition: entry at 06:53:20 paired with the
            // exit at 15:02:20 below.
            _events.Add(new TaEvent()
            {
                EventID = 144863,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,6,30,6,53,20),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,EventCode = 50,EventName = "RCP - Poczatek pracy",Predefined = true,PredefinedCode = "CEN"
                }
            }
            );
            _events.Add(new TaEvent()
            {
                EventID = 144991,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,6,30,15,2,20),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,EventCode = 51,EventName = "RCP - Koniec pracy",Predefined = true,PredefinedCode = "CEX"
                }
            }
            );
            // Second day's entry at 06:53:10 is the only event with IsDeleted = true. Its exit at
            // 15:03:30 below is not deleted, so that day has a live exit but no live entry, which
            // is the case both tests check.
            _events.Add(new TaEvent()
            {
                EventID = 145172,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,1,6,53,10),IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,EventCode = 50,EventName = "RCP - Poczatek pracy",Predefined = true,PredefinedCode = "CEN"
                }
            }
            );
            // The live exit that remains on the day whose entry is deleted.
            _events.Add(new TaEvent()
            {
                EventID = 152736,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,1,15,3,30),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,EventCode = 51,EventName = "RCP - Koniec pracy",Predefined = true,PredefinedCode = "CEX"
                }
            }
            );
            // Third day, the second calendar day: entry at 06:53:20 and exit at 15:07:00, both
            // live.
            _events.Add(new TaEvent()
            {
                EventID = 152915,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,2,6,53,20),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,EventCode = 50,EventName = "RCP - Poczatek pracy",Predefined = true,PredefinedCode = "CEN"
                }
            }
            );
            _events.Add(new TaEvent()
            {
                EventID = 153078,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,2,15,7,0),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,EventCode = 51,EventName = "RCP - Koniec pracy",Predefined = true,PredefinedCode = "CEX"
                }
            }
            );
            // Fourth day, again without a calendar day definition: entry at 06:55:50 and exit at
            // 15:02:20.
            _events.Add(new TaEvent()
            {
                EventID = 153266,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,3,6,55,50),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 25,EventCode = 50,EventName = "RCP - Poczatek pracy",Predefined = true,PredefinedCode = "CEN"
                }
            }
            );
            _events.Add(new TaEvent()
            {
                EventID = 153416,AnEmployee = _employee,
                EventController = new TaControlPoint()
                {
                    ControlPointId = 0,ControlPointTaid = "7",Address = 0,Name = "RCP_Lorrovex",IsActive = false,AttypeId = 0,IpAddress = "",IpPort = 0
                },
                EventDate = new DateTime(2014,7,3,15,2,20),IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 26,EventCode = 51,EventName = "RCP - Koniec pracy",Predefined = true,PredefinedCode = "CEX"
                }
            }
            );

            // Empty rather than null, so any iteration over absences, holidays or pairs finds
            // nothing instead of hitting a null list.
            _absences = new List<TAAbsence>();
            
            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }


        /// <summary>
        /// The only deleted event in the input is an entry, so the expected count of missing
        /// entries is exactly 1; any other live entry the engine treated as missing would raise it.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_07_01_HasMissingEntry()
        {
            // SetupEmployee has to come first because SetupTest reads the fields it fills.
            this.SetupEmployee();
            this.SetupTest();
            // Results must be calculated before WorkHistory is read, since the history is taken
            // from the engine after this call.
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            int mySum = history.GetHowManyMissingEntries();
            Assert.AreEqual(1, mySum);
        }
        /// <summary>
        /// Every exit event is live, including the one on the day whose entry is deleted, so no day
        /// should be reported as missing an exit.
        /// </summary>
        [Test]
        public void AndrzejBasiura2014_07_01_DoesNotHaveMissingExit()
        {
            this.SetupEmployee();
            this.SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var history = CalculationEngine.WorkHistory();
            // Expected 0: the deleted entry must count only as a missing entry and must not make
            // the matching exit count as missing as well.
            int mySum = history.GetHowManyMissingExits();
            Assert.AreEqual(0, mySum);
        }
    }
}
