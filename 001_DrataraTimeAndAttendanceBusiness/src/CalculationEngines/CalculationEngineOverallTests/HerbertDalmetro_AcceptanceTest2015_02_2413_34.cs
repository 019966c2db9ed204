/*
 * Builds one employee's attendance data in memory, runs the calculation engine over it and checks
 * that the computed work time is exactly eight hours. SetupEmployee fills the private fields with
 * the employee, a calendar holding one fixed 7:00–15:00 work day, the catalogue of attendance
 * types and four punch events. SetupTest then packs those fields into a TaWorkPeriod. The test
 * calls the two in that order, passes the period to the engine created in the constructor, and
 * reads the total back from the engine's work history. Holidays, absences and attendance-type
 * pairs are passed as empty lists.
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
    /// NUnit fixture with a single test; all of its input is built in code, with no external data
    /// source.
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2413_34
    {
        #region private members

        /// <summary>
        /// Working state filled by SetupEmployee and read by SetupTest; each field stays null, or
        /// DateTime.MinValue for the dates, until SetupEmployee has run.
        /// </summary>
        TaEmployee _employee;
        /// <summary>
        /// Start and end of the analysed range as set in SetupEmployee; SetupTest widens both by
        /// one day before handing them to the engine.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;
        /// <summary>
        /// The holiday, absence and pair lists are created empty in SetupEmployee, so the engine
        /// gets empty collections rather than nulls.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue built by setupAttendanceTypes; it is only filled when SetupEmployee runs,
        /// because that method is its only caller.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        
        #endregion

        #region public properties

        /// <summary>
        /// Engine under test; the test feeds it a period through CalculateWorkResults and then
        /// reads the result through WorkHistory, so both calls hit the same instance.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Input for the engine, rebuilt by each SetupTest call from the private fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        #endregion

        /// <summary>
        /// Creates the concrete engine once per fixture instance, so the test relies on that
        /// instance and its WorkHistory after the calculation.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2413_34()
        {            
           CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Must run after SetupEmployee: with the date fields still at DateTime.MinValue,
        /// AddDays(-1) throws ArgumentOutOfRangeException, and the list fields would still be null.
        /// </summary>
        private void SetupTest()
        {
            // this test setups:
            // - employee
            // - Calendar 15
            // - events - wejście, wyjście, ...
            // - attendancetypes
            // - result of test - 8 hours
            
            if(WorkPeriod != null) 
                WorkPeriod = null;

            // The period runs from one day before _fromDateTime to one day after _toDateTime, four
            // days in all, so the two punched days and the calendar's only defined day lie well
            // inside it.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,

                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),

                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs,
            };
        }

        /// <summary>
        /// Fills the catalogue with 35 attendance types: each Period type names a positive
        /// BeginEventId, each Day type uses -1 there, and Holiday and ToLeaveAllowance are false
        /// for every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calling the method twice leaves only one copy of the
            // catalogue instead of duplicate entries.
            _attendancetypes= new List<TaAttendancePeriod>();

            // Type 1 has BeginEventId 1 and ToWorkTime true; the punch events below use event type
            // ids 1 and 2, which match the BeginEventId of the first two types.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Type 2 is one of the six entries with ToWorkTime false; the others are ids 5, 11,
            // 12, 18 and 71.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Code PO is a Period type that is not counted as work time, unlike the SN type just
            // above it.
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
            // Ids 6 to 10 are the five overtime types OT1 to OT5, each with BeginEventId equal to
            // its own id; the calendar day's overtime interval reuses the values of type 6.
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Type 11 is the last entry whose BeginEventId equals its AttendanceTypeId; from type
            // 23 on, the two numbers differ.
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
            // First of the Day-typed entries (ids 12 to 22 and 71); none of them has a start
            // event, so BeginEventId is -1.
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
                ToWorkTime = true,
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
                Color = 125,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false
            });
            // Type 23 takes BeginEventId 12 and type 24 takes 18, while ids 32 to 36 take 13 to
            // 17, so event ids do not follow the order of the type ids.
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
            // The type ids jump from 24 to 32 and later from 36 to 66; code should look types up
            // by id, not by position in the list.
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
            // Ids 66 to 71 have an empty PredefinedCode, unlike every earlier entry.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // The last entry is a Day type that is not counted as work time, like the other Day
            // type NN.
            _attendancetypes.Add(new TaAttendancePeriod()
            {
                AttendanceTypeId = 71,
                Code = "UNN",
                Name = "Urlop nowy qwa",
                ShortName = "",
                Color = 6,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "",
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false
            });
           
             
        }

         /// <summary>
         /// Builds all input except the TaWorkPeriod and ends by calling setupAttendanceTypes, so
         /// it must run before SetupTest.
         /// </summary>
         private void SetupEmployee()
         {

             // A two-day range before SetupTest widens it; punches fall on the first two days and
             // the calendar defines only the middle day.
             _fromDateTime = new DateTime(2013, 1, 14);
             _toDateTime = new DateTime(2013, 1, 16);

             // Calendar 15 starts with an empty CalendarDays list, which gets its single day
             // definition below.
             _employee = new TaEmployee
             {
                 EmployeeId = 1,
                 EmployeeTaid = "002",
                 LastName = "Testowy",
                 FirstName = "Adam",
                 Calendar = new TaCalendar
                 {
                     CalendarId = 15,
                     CalendarName = "Tygodniowy 7:00 - 15:00",
                     CalendarYear = 2013,
                     CalendarDays = new List<Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaCalendarWorkDayDef>()
                 },
                 Groupid = 1,
                 EmploymentDate = DateTime.MinValue,
                 DismissDate = DateTime.MinValue
             }

             // Closes the employee initializer; the day definition has to be created separately
             // because it is added to the already built calendar.
             ;


             // The only day definition: DayDefBegin 5:00 and DayDefEnd 17:00 enclose StartWork
             // 7:00 and EndWork 15:00, whose 8-hour span equals WorkHoursNorm, the value the test
             // asserts. Its times are built on one shared base day, and NightTimeEnd 6:00 is
             // earlier in that day than NightTimeBegin 22:00.
             var calendar = new TaCalendarWorkDayDef
             {
                 WorkDayDate = new DateTime(2013, 1, 15),
                 DayDefinitionId = 2,
                 Code = "DR7",
                 Name = "Dzień roboczy 7-15",
                 ColorCode = 143,
                 WorkDayType = TaWorkDayType.WorkDay,
                 WorkingTimeType = TaWorkingTimeType.Fixed,
                 DayDefBegin = new DateTime(2001, 1, 1, 5, 0, 0),
                 DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                 StartWork = new DateTime(2001, 1, 1, 7, 0, 0),
                 EndWork = new DateTime(2001, 1, 1, 15, 0, 0),
                 TimeForExit = 90,
                 LaterExitTime = DateTime.MinValue,
                 EarlierEntryTime = DateTime.MinValue,
                 OvertimeCalcType = 1,
                 WorkHoursNorm = new TimeSpan(8, 0, 0),
                 NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0),
                 NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0),
                 NumberOfShifts = 0,
                 BegFirstShiftDate = DateTime.MinValue,
                 BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0),
                 BeginWorkPrecisionEnabled = false,
                 EndWorkPrecisionEnabled = false,
                 BeginWorkPresision = 30,
                 EndWorkPrecision = 30,
                 BeginWorkMargin = 5,
                 EndWorkMargin = 3,
                 DelayAfterTime = new DateTime(2001, 1, 1, 7, 0, 0),
                 EarlierExitBeforeTime = new DateTime(2001, 1, 1, 15, 0, 0),
                 SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0),
                 Breaks = new List<TaAttendanceInterval>(),
                 Overtimes = new List<TaAttendanceInterval>(),
                 Shifts = new List<TaAttendanceInterval>(),
                 ListNormativeMinConstraints = new List<TaConstraint>(),
                 ListNormativeMaxConstraints = new List<TaConstraint>(),
             };


         
             // BeginInterval and EndInterval are the same instant, so this overtime interval has
             // zero length; its AttendanceType is a separate object with the same values as
             // catalogue type 6, not the catalogue instance.
             calendar.Overtimes.Add(new TaAttendanceInterval()
             {
                 AttType = TaIntervalType.TaOvertime,
                 BeginInterval = new DateTime(2015, 2, 24, 8, 0, 0),
                 EndInterval = new DateTime(2015, 2, 24, 8, 0, 0),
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
                 Trim = false,

             });

             // Attaches the day to the calendar that the employee already references, so the
             // WorkPeriod built later reaches it through Employee.Calendar.
             _employee.Calendar.CalendarDays.Add(calendar);

            // Builds the catalogue here, so one SetupEmployee call prepares every field that
            // SetupTest reads.
            setupAttendanceTypes();

            // Four punches, two per day, each pairing event type 1 (WE) with event type 2 (WY);
            // all reference the same _employee instance.
            _events = new List<TaEvent>();

            // First day, 6:58:20; with the exit at 15:21:20 below, the raw span is 8:23:00, on a
            // day the calendar does not define.
            _events.Add(new TaEvent
            {
                EventID = 113,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
            // Exit through a different control point, ControlPointTaid 2, with event type 2.
            _events.Add(new TaEvent
            {
                EventID = 114,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 14, 15, 21, 20),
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
            // Second day, 6:55:20, about five minutes before StartWork 7:00, on the day that the
            // calendar defines.
            _events.Add(new TaEvent
            {
                EventID = 115,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 15, 6, 55, 20),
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
            // Exit at 15:31:20, so the raw span that day is 15:31:20 − 6:55:20 = 8:36:00; the
            // asserted 8:00:00 matches the 7:00–15:00 norm, not this span.
            _events.Add(new TaEvent
            {
                EventID = 116,
                AnEmployee = _employee,
                EventController = new TaControlPoint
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
                EventDate = new DateTime(2013, 1, 15, 15, 31, 20),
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

            // Empty rather than null lists, so the period carries no absences, holidays or
            // attendance-type pairs.
            _absences = new List<TAAbsence>();

            _holidays = new List<TaHoliday>();

            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

         }

        /// <summary>
        /// Arrange–act–assert: build the input, run the engine, then compare the calculated total
        /// with an exact TimeSpan.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_14_2013_01_16IsWorkTimeOK()
        {
            // The order matters: SetupTest reads every field this call sets.
            SetupEmployee();

            // Wraps the prepared fields in WorkPeriod for the engine.
            SetupTest();

            //when
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //then
            TaWorkHistory result = CalculationEngine.WorkHistory();

            // Takes the calculated total from the history that the engine returned after
            // CalculateWorkResults.
            TimeSpan timeResult = result.GetCalcTimePeriod();

            // Exact equality: any extra seconds, such as the 36 minutes of raw punch time beyond
            // the norm, would fail the test.
            Assert.AreEqual(new TimeSpan(8, 0, 0), timeResult);

        }

 
       

    }
}
