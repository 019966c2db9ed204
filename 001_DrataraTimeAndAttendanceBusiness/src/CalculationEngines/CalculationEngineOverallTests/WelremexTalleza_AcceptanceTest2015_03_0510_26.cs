/*
 * An NUnit acceptance fixture that feeds one employee's punch history over three days into the
 * calculation engine built in the constructor, then checks the durations it reports for one night
 * shift. SetupEmployee fills the shared fields: the date range, the employee and a calendar with a
 * single work day, the attendance type table (through setupAttendanceTypes), the punch events, and
 * empty absence, holiday and pair lists. SetupTest then packs those fields into a new
 * TaWorkPeriod. Each test runs the two setups in that order, calls CalculateWorkResults, and reads
 * one total from the TaWorkHistory returned by WorkHistory. The expected values match the
 * arithmetic of the 22:00 to 06:00 shift and its two breaks.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_03_0510_26
    {
        /// <summary>
        /// Built in SetupEmployee. The same instance is also set as AnEmployee on every event, so
        /// the events and the work period point at one object.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// Midnight at the start of the first tested day. SetupTest moves it back one day when it
        /// builds the work period.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// 23:59 on the third tested day. SetupTest moves it forward one day, so the work period
        /// reaches past the range.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Assigned an empty list at the end of SetupEmployee, so no holiday takes part in any
        /// result asserted here.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Six punches in time order, alternating exit and entry except for the deleted entry.
        /// Rebuilt on every SetupEmployee call.
        /// </summary>
        List<TaEvent> _events;
        /// <summary>
        /// Empty in this fixture. Only the calendar and the events shape the results.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Filled by setupAttendanceTypes with 34 entries. The ids are not contiguous: 1 to 24, 32
        /// to 36, and 66 to 70.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned an empty list in SetupEmployee and passed through unchanged by SetupTest.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Created once in the constructor. NUnit by default runs all tests of a fixture on one
        /// instance, so the tests share this engine. Each test calls CalculateWorkResults before it
        /// reads WorkHistory.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }
        /// <summary>
        /// Replaced by SetupTest on every test, so no test reads a period built from another test's
        /// fields.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public WelremexTalleza_AcceptanceTest2015_03_0510_26()
        {
            // Only the engine is built here. All data comes from SetupEmployee, which each test
            // calls itself, because the fixture has no SetUp method.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Reads the fields that SetupEmployee fills, so it must run after it. If it runs first,
        /// _fromDateTime is still DateTime.MinValue and AddDays(-1) throws
        /// ArgumentOutOfRangeException. The lists are assigned by reference, not copied, so the
        /// period and the fields share the same list objects.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;
            // The period is one day wider on each side than the tested range. Midnight of the
            // first day moves back to midnight of the previous day, and 23:59 on the third day
            // moves to 23:59 of the day after it. The period therefore spans five calendar days
            // around the three tested days.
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
        /// Builds the attendance type table the engine receives as AttendanceTypes. Period entries
        /// carry a positive BeginEventId; the eleven Day entries (ids 12 to 22) use -1 instead.
        /// Only PR, SN and PO are looked up by code in the asserts. Calling it again discards the
        /// previous list and builds a new one.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // Code "PR" is the code the work-time attendance test sums under. ToWorkTime is true,
            // and BeginEventId equals the id here, as it does for ids 1 to 11.
            var taAttendance01 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance01);
            // One of the five types in the table with ToWorkTime false. The others are ids 5, 11,
            // 12 and 18.
            var taAttendance02 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance02);
            var taAttendance03 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance03);
            // The same values appear again as a new object inside the calendar's second break.
            // Changing a field here does not change that copy.
            var taAttendance04 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance04);
            // "PO" with ToWorkTime false. A separate copy of this type is attached to the
            // calendar's 02:00 to 03:00 break. The lunch test reads its sum through
            // GetAttendanceSumTimePeriod, not the Calc variant the PR and SN tests use.
            var taAttendance05 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance05);
            var taAttendance06 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance06);
            var taAttendance07 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance07);
            var taAttendance08 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance08);
            var taAttendance09 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance09);
            var taAttendance10 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance10);
            var taAttendance11 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance11);
            // First of the Day-type entries. These have BeginEventId -1 where Period entries carry
            // a positive event id.
            var taAttendance12 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance12);
            // Day types differ in ToWorkTime. Here it is true, while the previous entry and id 18
            // have it false.
            var taAttendance13 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance13);
            var taAttendance14 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance14);
            var taAttendance15 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance15);
            var taAttendance16 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance16);
            var taAttendance17 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance17);
            var taAttendance18 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance18);
            var taAttendance19 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance19);
            var taAttendance20 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance20);
            var taAttendance21 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance21);
            var taAttendance22 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance22);
            // From this entry on, BeginEventId no longer equals AttendanceTypeId. Id 23 begins on
            // event 12.
            var taAttendance23 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance23);
            // Begins on event 18, which falls after the events 13 to 17 used by ids 32 to 36.
            var taAttendance24 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance24);
            // Ids 32 to 36 begin on events 13 to 17 in order.
            var taAttendance32 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance32);
            var taAttendance33 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance33);
            var taAttendance34 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance34);
            var taAttendance35 = new TaAttendancePeriod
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
            };
            _attendancetypes.Add(taAttendance35);
            var taAttendance36 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance36);
            // Ids 66 to 70 have an empty PredefinedCode and begin on events 39 to 43. They are
            // told apart only by Code and id.
            var taAttendance66 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance66);
            var taAttendance67 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance67);
            var taAttendance68 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance68);
            var taAttendance69 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance69);
            var taAttendance70 = new TaAttendancePeriod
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
                ToLeaveAllowance = false,
            };
            _attendancetypes.Add(taAttendance70);
        }
        


        
        /// <summary>
        /// Fills every field SetupTest reads, and also calls setupAttendanceTypes. Each test calls
        /// it first, so every test starts from newly built objects.
        /// </summary>
        private void SetupEmployee()
        {
          // The tested range covers three days. The only calendar day and the shift it defines
          // fall inside it.
          _fromDateTime = new DateTime(2013, 1, 17, 0, 0, 0);
          _toDateTime = new DateTime(2013, 1, 19, 23, 59, 00);

           
           // The employee's calendar lists one day definition only, for the middle day of the
           // range. The first and third days have no entry.
           _employee = new TaEmployee
           {
              EmployeeId = 5,
               EmployeeTaid = "006",
                LastName = "Nowak",
                 FirstName = "Jan",
                  Calendar = new TaCalendar {
CalendarId=16,
CalendarName="Produkcja II",
CalendarYear=2013,
CalendarDays = new List<TaCalendarWorkDayDef>() { 
new TaCalendarWorkDayDef {
// The day window runs from 21:00 to 07:00 the next day, 10 hours. DayDefEnd and EndWork carry the
// following day to show that they cross midnight. The work span is 22:00 to 06:00, which is 8
// hours and matches WorkHoursNorm. The break intervals below are counted within this span.
WorkDayDate = new DateTime(2013,1,18,0,0,0),
DayDefinitionId = 13,
Code = "Z3",
Name = "Zmiana 22:00 - 06:00",
ColorCode = 77,
WorkDayType = TaWorkDayType.WorkDay,
WorkingTimeType = TaWorkingTimeType.Fixed,
DayDefBegin = new DateTime(2001,1,1,21,0,0),
DayDefEnd = new DateTime(2001,1,2,7,0,0),
StartWork = new DateTime(2001,1,1,22,0,0),
EndWork = new DateTime(2001,1,2,6,0,0),
TimeForExit = 90,
LaterExitTime = DateTime.MinValue,
EarlierEntryTime = DateTime.MinValue,
OvertimeCalcType=0,
WorkHoursNorm = new TimeSpan(8,0,0),
NightTimeBegin = new DateTime(2001,1,1,22,0,0),
NightTimeEnd = new DateTime(2001,1,1,6,0,0),
NumberOfShifts = 0,
BegFirstShiftDate = DateTime.MinValue,
BegEndWorkHour = new DateTime(2001,1,1,5,0,0),
BeginWorkPrecisionEnabled = false,
EndWorkPrecisionEnabled = false,
BeginWorkPresision = 30,
EndWorkPrecision = 15,
BeginWorkMargin = 5,
EndWorkMargin = 3,
DelayAfterTime = DateTime.MinValue,
EarlierExitBeforeTime = DateTime.MinValue,
SunAndHolidayCountBegin = new DateTime(2006,11,20,5,0,0),
Breaks = new List<TaAttendanceInterval>() { 
new TaAttendanceInterval {
// Two breaks inside the shift. PO runs 02:00 to 03:00, 60 minutes, with ToWorkTime false. SN runs
// 23:35 to 00:15 across midnight: 25 minutes before 00:00 plus 15 after makes 40 minutes, with
// ToWorkTime true. Each break holds its own new TaAttendancePeriod, not the instance from
// _attendancetypes. That table is built only afterwards, so edits must be kept in step by hand.
AttType = TaIntervalType.TaBreak,
BeginInterval = new DateTime(2015,3,5,2,0,0),
EndInterval = new DateTime(2015,3,5,3,0,0),
AttendanceType = 
new TaAttendancePeriod {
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
},
Trim = false
}, 
new TaAttendanceInterval {
AttType = TaIntervalType.TaBreak,
BeginInterval = new DateTime(2015,3,5,23,35,0),
EndInterval = new DateTime(2015,3,5,0,15,0),
AttendanceType = 
new TaAttendancePeriod {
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
},
Trim = false
}
},
Overtimes = new List<TaAttendanceInterval>() { 
},
Shifts = new List<TaAttendanceInterval>() { 
},
ListNormativeMinConstraints = new List<TaConstraint>() { 
},
ListNormativeMaxConstraints = new List<TaConstraint>() { 
}
}
}
},
                  Groupid = 3,
                  EmploymentDate = DateTime.MinValue,
                  DismissDate = DateTime.MinValue,
                 
                   
               
               
           };
            // Runs here so that the attendance types are ready by the time SetupTest reads the
            // fields.
            setupAttendanceTypes();

                  // Punch pairs in time order: an exit at 06:19 on the first day; an entry at
                  // 21:59:50 on the first day; an entry at 22:00:50 marked IsDeleted; an exit at
                  // 06:19 on the second day; an entry at 22:00:50 on the second day; and an exit
                  // at 06:00 on the third day. The last pair lies within the calendar day's 21:00
                  // to 07:00 window. Event ids are not in time order.
                  _events = new List<TaEvent>
                  {
                      new TaEvent
                      {
  // Exits use event type id 2, code 16 and predefined "WY". Entries use type id 1, code 0 and
  // predefined "WE". The control point is given only by its Taid, "2" for exit and "1" for entry.
  EventID=256,
  AnEmployee= _employee,
  EventController = new TaControlPoint { ControlPointId=0, ControlPointTaid="2", Address=0, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
  EventDate= new DateTime(2013,1,17,6,19,0),
  IsDeleted= false,
  TaType= new TaEventType{ EventTypeId=2,EventCode=16, EventName="Wyjście", Predefined=true, PredefinedCode="WY" }
},

                new TaEvent
                {
  EventID=837,
  AnEmployee= _employee,
  EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "1", Address = 0, Name = "Wejście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
  EventDate=  new DateTime(2013,1,17,21,59,50),
  IsDeleted= false,
  TaType= new TaEventType{ EventTypeId=1,EventCode=0,EventName="Wejście", Predefined=true, PredefinedCode="WE" }
},

                new TaEvent
                {
  EventID=255,
  AnEmployee= _employee,
  EventController = new TaControlPoint { ControlPointId=0, ControlPointTaid="1", Address=0, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
  EventDate=  new DateTime(2013,1,17,22,0,50),
  IsDeleted= true,
  TaType= new TaEventType{ EventTypeId=1,EventCode=0,EventName="Wejście", Predefined=true, PredefinedCode="WE" }
},

                new TaEvent
                {
  EventID=258,
  AnEmployee= _employee,
  EventController = new TaControlPoint { ControlPointId=0, ControlPointTaid="2", Address=0, Name="Wyjście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
  EventDate=   new DateTime(2013,1,18,6,19,0),
  IsDeleted= false,
  TaType= new TaEventType{ EventTypeId=2,EventCode=16, EventName="Wyjście", Predefined=true, PredefinedCode="WY" }
},

                new TaEvent
                {
  EventID=257,
  AnEmployee= _employee,
  EventController = new TaControlPoint { ControlPointId=0, ControlPointTaid="1", Address=0, Name="Wejście Biuro", IsActive=false, AttypeId=0, IpAddress="", IpPort=0},
  EventDate= new DateTime(2013,1,18,22,0,50),
  IsDeleted= false,
  TaType= new TaEventType{ EventTypeId=1,EventCode=0,EventName="Wejście", Predefined=true, PredefinedCode="WE" }
},

                new TaEvent
                {
  EventID=277,
  AnEmployee= _employee,
  EventController = new TaControlPoint {ControlPointId = 0, ControlPointTaid = "2", Address = 0, Name = "Wyjście Biuro", IsActive = false, AttypeId = 0, IpAddress = "", IpPort = 0},
  EventDate = new DateTime(2013,1,19,6,0,0) ,
  IsDeleted= false,
  TaType= new TaEventType{ EventTypeId=2,EventCode=16, EventName="Wyjście", Predefined=true, PredefinedCode="WY" }
}

};


                  // These three lists are empty rather than null, so the work period hands the
                  // engine real lists with nothing in them.
                  _absences = new List<TAAbsence> { };
                  _holidays = new List<TaHoliday> { };
                  _attendanceTypesPairs = new List<TaAttendanceTypesPair> { };




        }
        #region IsWorkTime
        /// <summary>
        /// Checks the counted time of the whole calculation.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsWorkTimeOK()
        {
          // Setup order matters: SetupTest copies the fields that SetupEmployee has just set.
          SetupEmployee();
             // Builds the widened TaWorkPeriod from the fields just filled.
             SetupTest();

            // Must run before WorkHistory is read. Every test repeats it, so results come from
            // this test's own period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //------------------------------------------------------------------------
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            
            

            // The counted time, as opposed to the plain time read in the total-time test.
            var calcTimePeriod=taWorkHistory.GetCalcTimePeriod();
          
            // 7 h is the 8 h span from 22:00 to 06:00 less the 60-minute PO break, whose type has
            // ToWorkTime false. The 40-minute SN break, with ToWorkTime true, is not taken off.
            Assert.AreEqual(new TimeSpan(7,0,0), calcTimePeriod);
        }
       
        #endregion

        #region IsTotalTime
        /// <summary>
        /// TestAttribute is the full name of the NUnit Test attribute. C# lets the "Attribute"
        /// suffix be left off, so this marks a test just as [Test] does.
        /// </summary>
        [TestAttribute]
        public void WelremexTalleza2013_01_17_2013_01_19IsTotalTimeOK()
        {
            //------------------------------------------------------------------------
            SetupEmployee();
              // Same setup sequence as the other tests: the employee and fields first, then the
              // work period.
              SetupTest();
            // Recomputes on the shared engine before the history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //------------------------------------------------------------------------
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            
            
            // The plain time, read without the counted-time rules.
            var timePeriod = taWorkHistory.GetTimePeriod();
         
            // 8 h is the full span from 22:00 to 06:00, equal to WorkHoursNorm. No break is taken
            // off in this total.
            Assert.AreEqual(new TimeSpan(8, 0, 0), timePeriod);
        }
       
        #endregion

        #region IsWorkTime Attendance
        /// <summary>
        /// Checks the time credited to the "PR" attendance type.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsWorkTimeAttendanceOK()
        {
            //------------------------------------------------------------------------
            SetupEmployee();
              // Same two-step setup before the engine runs.
              SetupTest();
            // The history read below reflects only this call's period.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //------------------------------------------------------------------------
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
         
            // Sums the counted time recorded under Code "PR".
            var calcTimePeriod = taWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
           
            // 6 h 20 min is the 8 h shift less both breaks: 8:00 minus 1:00 for PO minus 0:40 for
            // SN.
            Assert.AreEqual(new TimeSpan(6, 20, 0),calcTimePeriod);
        }
        #endregion
        #region IsBreakfast Attendance
        /// <summary>
        /// Checks the time credited to the "SN" break type.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsBreakfastAttendanceOK()
        {
            //------------------------------------------------------------------------
            SetupEmployee();
              // Same setup sequence.
              SetupTest();
            // Recomputes before the history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //------------------------------------------------------------------------
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            
            // Uses the counted sum, as the PR test does.
            var calcTimePeriod = taWorkHistory.GetAttendanceSumCalcTimePeriod("SN");

            
         
            // 40 minutes is the SN break from 23:35 to 00:15 across midnight: 25 minutes plus 15
            // minutes.
            Assert.AreEqual(new TimeSpan(0,40,0), calcTimePeriod);
        }
        #endregion
        #region IsLunch Attendance
        /// <summary>
        /// Checks the time recorded under the "PO" break type.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsLunchAttendanceOK()
        {
            //------------------------------------------------------------------------
            SetupEmployee();
              // Same setup sequence.
              SetupTest();
            // Recomputes before the history is read.
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            //------------------------------------------------------------------------
            TaWorkHistory taWorkHistory = CalculationEngine.WorkHistory();
            // PO's type has ToWorkTime false, and this call reads the plain time sum, not the Calc
            // variant the PR and SN tests use.
            var timePeriod = taWorkHistory.GetAttendanceSumTimePeriod("PO");
          
            // 1 h is the PO break from 02:00 to 03:00 in the calendar day's Breaks list.
            Assert.AreEqual(new TimeSpan(1,0,0), timePeriod);
        }
        #endregion
    }
}
