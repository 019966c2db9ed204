/*
 * Builds the fixed inputs for a time-and-attendance calculation acceptance test and packs them
 * into a TaWorkPeriod for the calculation engine. The constructor creates an
 * RmDrataraTaCalculationEngine. setupAttendanceTypes fills the attendance-type catalogue, and
 * SetupTest then copies the employee, date range, holidays, events, absences and both attendance
 * lists into a new WorkPeriod whose range is widened by one day on each side. SetupTest stores the
 * list references the fields hold at that moment, so setupAttendanceTypes has to run before
 * SetupTest for WorkPeriod.AttendanceTypes to hold the catalogue.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;
using NUnit.Framework;
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class DraviVo_AcceptanceTest2015_01_2009_11
    {
        #region setup variables

        /// <summary>
        /// The fields below are the raw test inputs; they are read only by SetupTest, which hands
        /// each one to the work period unchanged.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// The calculation window before padding; SetupTest moves the start one day earlier and the
        /// end one day later instead of using these values directly.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        /// <summary>
        /// The lists go into the work period by reference, so changing their contents after
        /// SetupTest is also seen through WorkPeriod, while assigning a new list to a field is not.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// Filled only by setupAttendanceTypes; a null here at SetupTest time leaves
        /// WorkPeriod.AttendanceTypes null.
        /// </summary>
        private List <TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        #endregion

        /// <summary>
        /// The setter is public, so a test can swap in another ICalculationEngine after
        /// construction; the constructor only supplies the default.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Replaced by a new object on every SetupTest call, so a reference to the previous
        /// WorkPeriod keeps the old inputs.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

       

        /// <summary>
        /// NUnit creates this fixture through the parameterless constructor, so every test in it
        /// starts with this engine unless the property is reassigned.
        /// </summary>
        public DraviVo_AcceptanceTest2015_01_2009_11()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a new work period from the current field values, so it has to run after every
        /// field a test relies on has been assigned.
        /// </summary>
        private void SetupTest()
        {
            // Drops any work period from an earlier call before the new one is built, so nothing
            // from a previous test is carried into this one.
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range gets one extra day on each side: a test window of three days, for example,
            // becomes a work period of five days, starting the day before _fromDateTime and ending
            // the day after _toDateTime.
            WorkPeriod = new TaWorkPeriod
                             {
                                 Employee = this._employee,
                                 FromDateTime = _fromDateTime.AddDays(-1),
                                 ToDateTime = _toDateTime.AddDays(1),
                                 Holidays = this._holidays,
                                 EventsList = this._events,
                                 Absences = this._absences,
                                 AttendanceTypes = this._attendancetypes,
                                 AttendanceTypesPairs = this._attendanceTypesPairs
                             };

        }

        /// <summary>
        /// Fills the catalogue with 30 attendance types: ids 1 to 24, 32 to 36 and 59. Each
        /// AttendanceTypeId appears once. Period entries have BeginEventIds 1 to 18, each used
        /// once, and Day entries have BeginEventId -1. In every entry Holiday and ToLeaveAllowance
        /// are false and ShortName is empty, so ToWorkTime and PeriodType are the flags that differ
        /// between entries.
        /// </summary>
        private void setupAttendanceTypes()
        {

            // A new list is created on each call, so calling this method twice does not duplicate
            // entries, but a WorkPeriod built before the second call keeps the first list.
            this._attendancetypes = new List<TaAttendancePeriod>();

            // For ids 1 to 11, BeginEventId equals AttendanceTypeId, so event 1 starts type 1;
            // this match ends at id 23.
            this._attendancetypes.Add(
                new TaAttendancePeriod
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
            // Type 2 is one of five entries with ToWorkTime false (ids 2, 10, 11, 12 and 18); all
            // other entries are true.
            this._attendancetypes.Add(
                new TaAttendancePeriod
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

            // Types 3, 4 and 5 are Period types with ToWorkTime true, like type 1, but each starts
            // from its own event id.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
              {
                  AttendanceTypeId = 5,
                  Code = "PO",
                  Name = "Przerwa obiadowa",
                  ShortName = "",
                  Color = 77,
                  PeriodType = TaAttendancePeriodType.Period,
                  BeginEventId = 5,
                  PredefinedCode = "LN",
                  ToWorkTime = true,
                  Holiday = false,
                  ToLeaveAllowance = false
              });

            // Types 6 to 9 form a run of Period entries, each with ToWorkTime true and its
            // BeginEventId equal to its id.
            this._attendancetypes.Add(
              new TaAttendancePeriod
              {
                  AttendanceTypeId = 6,
                  Code = "N1",
                  Name = "Nadgodziny 50%",
                  ShortName = "",
                  Color = 160,
                  PeriodType = TaAttendancePeriodType.Period,
                  BeginEventId = 6,
                  PredefinedCode = "OT1",
                  ToWorkTime = true,
                  Holiday = false,
                  ToLeaveAllowance = false
              });

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Type 10 is in the same N-code series as types 6 to 9 but has ToWorkTime false, so a
            // case built on event 10 differs from the other four in this flag only, apart from the
            // code, name and colour.
            this._attendancetypes.Add(
              new TaAttendancePeriod
              {
                  AttendanceTypeId = 10,
                  Code = "N5",
                  Name = "Czas ponad normę 8h",
                  ShortName = "",
                  Color = 54,
                  PeriodType = TaAttendancePeriodType.Period,
                  BeginEventId = 10,
                  PredefinedCode = "OT5",
                  ToWorkTime = false,
                  Holiday = false,
                  ToLeaveAllowance = false
              });

            // Type 11 is the last Period entry whose BeginEventId equals its AttendanceTypeId, and
            // its ToWorkTime is false.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Type 12 is the first Day entry; it has BeginEventId -1, and no Period entry or event
            // id listed here uses that value.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Types 12 and 13 are both Day entries and differ in ToWorkTime (false for 12, true
            // for 13).
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Types 14 to 17 are Day entries with ToWorkTime true and BeginEventId -1.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Type 18 is the only Day entry after type 12 with ToWorkTime false.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Types 19 to 22 follow the same pattern as 14 to 17: Day, BeginEventId -1, ToWorkTime
            // true.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // From type 23 onward, BeginEventId no longer equals AttendanceTypeId: type 23 starts
            // with event 12, so a test that refers to the event and one that refers to the type
            // use different numbers here.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Type 24 uses event 18, the highest BeginEventId in the catalogue, while events 13 to
            // 17 go to types 32 to 36 below.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Ids jump from 24 to 32, and types 32 to 36 map to events 13 to 17 in order (type id
            // minus 19), all Period with ToWorkTime true.
            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            this._attendancetypes.Add(
              new TaAttendancePeriod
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

            // Type 59 is the last entry: a Day type with BeginEventId -1 and ToWorkTime true, and
            // the only one whose PredefinedCode is empty.
            this._attendancetypes.Add(
              new TaAttendancePeriod
              {
                  AttendanceTypeId = 59,
                  Code = "UT",
                  Name = "Urlop tacierzyński",
                  ShortName = "",
                  Color = 48,
                  PeriodType = TaAttendancePeriodType.Day,
                  BeginEventId = -1,
                  PredefinedCode = "",
                  ToWorkTime = true,
                  Holiday = false,
                  ToLeaveAllowance = false
              });
        }
    }
}
