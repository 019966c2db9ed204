/*
 * Runs one employee's clock events over a three-day range through RmDrataraTaCalculationEngine and
 * checks what the engine reports about the maximum-duration constraint on the SN attendance type.
 * SetupEmployee fills the fields with the employee, a calendar that defines one day, the
 * attendance-type catalogue, eight clock events and empty holiday, absence and pair lists.
 * SetupTest then packs those fields into a TaWorkPeriod widened by one day on each side. Each test
 * must call SetupEmployee, then SetupTest, then CalculateWorkResults, and only then query the
 * engine's WorkHistory. One test expects exactly one max-constraint warning for SN, and the other
 * reads back the attendance name tied to that warning.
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
    /// NUnit fixture. SetupEmployee rebuilds every input field inside each test, so neither test
    /// depends on data left by the other. The engine object from the constructor is never rebuilt,
    /// and NUnit by default uses one fixture instance for all its tests.
    /// </summary>
    [TestFixture]
    public class KenSchulman_AcceptanceTest2014_12_0811_32
    {

        // field variables

        private Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects.TaEmployee _employee;
        /// <summary>
        /// Start of the range under test, midnight of its first day. SetupTest moves it one day
        /// earlier before the engine sees it.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the range, 23:59:59 on its third day, so the range covers three whole calendar
        /// days. SetupTest moves it one day later.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holidays handed to the engine. It is set to a new empty list, not null, so no holiday
        /// falls in the range.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Raw clock events for the employee. They are added in EventDate order, but their EventID
        /// values are not ascending: 796 and 826 to 829 come before 797 to 799.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences for the range. It is set to an empty list, so no absence is supplied for any
        /// day.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Attendance-type catalogue built by setupAttendanceTypes. The engine receives this same
        /// list object as WorkPeriod.AttendanceTypes.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs. This is an empty list in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;
        /// <summary>
        /// Engine under test. It is created once in the constructor and reached through
        /// CalculationEngine.
        /// </summary>
        private ICalculationEngine _calculationEngine;

        /// <summary>
        /// Input bundle that SetupTest builds and the tests pass to CalculateWorkResults. It is
        /// replaced before each calculation.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        //getters and setters

        public ICalculationEngine CalculationEngine
        {
            // Plain pass-through to _calculationEngine. The setter lets the same tests run against
            // any other ICalculationEngine implementation.
            get { return _calculationEngine; }
            // No validation: assigning null here makes the next CalculateWorkResults call throw
            // NullReferenceException in the test.
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// The period the tests hand to the engine. It holds only what SetupTest last built.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            // Plain pass-through to _workPeriod, with no copy made on read.
            get { return _workPeriod; }
            set { _workPeriod = value; }
        }

        /// <summary>
        /// Creates the concrete engine once per fixture instance. Any state the engine keeps
        /// between CalculateWorkResults calls is therefore seen by both tests.
        /// </summary>
        public KenSchulman_AcceptanceTest2014_12_0811_32()
        {
            // The assignment goes through the property, so the same object is stored in
            // _calculationEngine.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        // initialization

        private void SetupTest()
        {
            // Drops any period left over from an earlier test. The object initializer below
            // replaces it anyway, so WorkPeriod never holds a mix of old and new values.
            if (this.WorkPeriod != null)
                this.WorkPeriod = null;
            // Widens the window by one day on each side. With the values SetupEmployee sets, the
            // period runs from midnight of the day before the first day to 23:59:59 of the day
            // after the last, five days in all. The lists are assigned by reference, not copied.
            // If SetupEmployee has not run, every list here is null and both dates are
            // DateTime.MinValue, and MinValue.AddDays(-1) throws ArgumentOutOfRangeException.
            this.WorkPeriod = new TaWorkPeriod
              {
                  Employee = this._employee,
                  FromDateTime = _fromDateTime.AddDays(-1),
                  ToDateTime = _toDateTime.AddDays(1),
                  Holidays = this._holidays,
                  EventsList = this._events,
                  Absences = this._absences,
                  AttendanceTypes = this._attendancetypes,
                  AttendanceTypesPairs = this._attendanceTypesPairs,
              };
        }

        /// <summary>
        /// Builds the 34-entry attendance-type catalogue. The ids run 1 to 24, 32 to 36 and 66 to
        /// 70, so they are not contiguous and cannot serve as list indexes. Every PeriodType.Period
        /// entry has a positive BeginEventId, and every PeriodType.Day entry (ids 12 to 22) has
        /// BeginEventId -1. All entries have an empty ShortName and Holiday and ToLeaveAllowance
        /// set to false.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on every call, so calling setup twice never appends duplicate types.
            _attendancetypes = new List<TaAttendancePeriod>();
            // Type 1, PR. BeginEventId 1 equals the EventTypeId of the WE clock events in
            // SetupEmployee, and ToWorkTime is true.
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
            // Type 2, PP. BeginEventId 2 equals the EventTypeId of the WY event that ends the
            // third day. ToWorkTime is false.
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
            // Type 3, WS, a period type counted toward work time. No clock event in this scenario
            // has EventTypeId 3.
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
            // Type 4, SN, the type both tests query by code. The calendar's max constraint builds
            // its own TaAttendancePeriod with the same values field for field, so the catalogue
            // entry and the constraint's entry are separate objects with equal contents.
            // BeginEventId 4 equals the EventTypeId of the two SN clock events.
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
            // Type 5, PO, a period type with ToWorkTime false. Its PredefinedCode LN differs from
            // its Code, so a search by one string does not find it by the other.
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
            // Types 6 to 10, N1 to N5, are period types with PredefinedCode OT1 to OT5 and a
            // BeginEventId equal to their id. N1 reappears as a separate object in the first
            // overtime band of the calendar day.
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
            // N2 shares every value with the separate TaAttendancePeriod in the second overtime
            // band of the calendar day.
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
            // N3 has no overtime band in the calendar day definition; only N1 and N2 have one.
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
            // N4 also appears only in this catalogue and is not used by the calendar or the
            // events.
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
            // N5 is the last of the overtime types, with BeginEventId 10.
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
            // Type 11, ZP, has ToWorkTime false. It is the last of the run of types 1 to 11 whose
            // BeginEventId equals their own id.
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
            // Types 12 to 22 are PeriodType.Day entries with BeginEventId -1 in place of an event
            // type id. NN and NU both have ToWorkTime false.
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
            // NU differs from NN only in Code, Name, Color and PredefinedCode.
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
                                         ToWorkTime = false,
                                         Holiday = false,
                                         ToLeaveAllowance = false
                                     });
            // DE is a day type with ToWorkTime true, unlike NN and NU before it.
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
            // From UW on, the day types have ToWorkTime true, except UB at id 18.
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
            // Code UM and PredefinedCode MTL differ, so a search by one string does not find this
            // entry by the other.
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
            // The same split holds here: Code UWY, PredefinedCode PTL.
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
            // UB has ToWorkTime false, the only such entry among ids 15 to 22.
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
            // UO pairs Code UO with PredefinedCode OCL.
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
            // CH keeps the same string for Code and PredefinedCode.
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
            // ONC is a day type with ToWorkTime true and matching Code and PredefinedCode.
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
            // UWZ is the last day type; the entries after it return to PeriodType.Period.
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
            // Type 23, DYZ, is a period type again. Its BeginEventId 12 breaks the id-equals-event
            // pattern of types 1 to 11.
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
            // Type 24, WSZ. BeginEventId 18 equals the EventTypeId of the 14:21:20 clock event,
            // the last event of the middle day.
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
            // Types 32 to 36, US1 to US5, take BeginEventId 13 to 17 in step, each one its id
            // minus 19: 32 gives 13 and 36 gives 17.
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
            // US2 keeps Code and PredefinedCode US2, while its Name does not follow the pattern
            // used by US1, US3 and US4.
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
            // US3 maps to BeginEventId 15, which is 34 minus 19.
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
            // US4 maps to BeginEventId 16.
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
            // Name ends with a trailing space, so any comparison by Name must include that space
            // to match.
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
            // Types 66 to 70 have an empty PredefinedCode and BeginEventId 39 to 43, each one its
            // id minus 27: 66 gives 39 and 70 gives 43.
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
            // S2 follows the same scheme with BeginEventId 40.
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
            // S3 maps to BeginEventId 41.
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
            // PNP is a period type with ToWorkTime true and an empty PredefinedCode.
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
            // P15 is the last of the 34 entries, with BeginEventId 43.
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

        }

        /// <summary>
        /// Fills every input field for the scenario and must run before SetupTest. It sets the
        /// three-day range and an employee whose calendar defines only the middle day. It then
        /// builds the catalogue via setupAttendanceTypes, adds eight clock events and creates empty
        /// absence, holiday and pair lists. Each call allocates new objects, so a test never sees
        /// what another test built.
        /// </summary>
        private void SetupEmployee()
        {
            // Midnight of the first day of the range. No clock event falls on this day.
            _fromDateTime = new DateTime(2013, 1, 13);
            // 23:59:59 on the third day, so both clock events of that day lie inside the range.
            _toDateTime = new DateTime(2013, 1, 15, 23, 59, 59);

            // The events below store this same instance in AnEmployee, so they all refer to one
            // employee object, not copies.
            _employee = new TaEmployee
         {
             EmployeeId = 15,
             EmployeeTaid = "101",
             LastName = "Nowak",
             FirstName = "Jan",
             Calendar = new TaCalendar
                        {
                            CalendarId = 23,
                            CalendarName = "Jednozmianowy",
                            CalendarYear = 2013,
                            CalendarDays = new List<TaCalendarWorkDayDef>
                     {
                         new TaCalendarWorkDayDef
                    {
                        // The only calendar entry, for the middle day of the range. The first day
                        // has neither events nor an entry, and the third day has events but no
                        // entry. The times below share one date that is unrelated to WorkDayDate;
                        // these notes compare their times of day. StartWork 06:00 to EndWork 14:00
                        // is 8 hours, equal to WorkHoursNorm. DelayAfterTime 06:15 is 15 minutes
                        // after StartWork, and EarlierExitBeforeTime 13:45 is 15 minutes before
                        // EndWork. NightTimeBegin 22:00 is later than NightTimeEnd 06:00, so that
                        // window crosses midnight.
                        WorkDayDate = new DateTime(2013, 1, 14),
                        DayDefinitionId = 20,
                        Code = "RZ1",
                        Name = "Zmiana pierwsza",
                        ColorCode = 72,
                        WorkDayType = TaWorkDayType.WorkDay,
                        WorkingTimeType = TaWorkingTimeType.Fixed,
                        DayDefBegin = new DateTime(2001, 1, 1, 3, 0, 0),
                        DayDefEnd = new DateTime(2001, 1, 1, 17, 0, 0),
                        StartWork = new DateTime(2001, 1, 1, 6, 0, 0),
                        EndWork = new DateTime(2001, 1, 1, 14, 0, 0),
                        TimeForExit = 90,
                        LaterExitTime = new DateTime(2001, 1, 1, 18, 0, 0),
                        EarlierEntryTime = new DateTime(2001, 1, 1, 5, 0, 0),
                        OvertimeCalcType = 0,
                        WorkHoursNorm = new TimeSpan(8,0,0),
                        NightTimeBegin = new DateTime(2001, 1, 1,22,0,0),
                        NightTimeEnd = new DateTime(2001, 1, 1,6,0,0),
                        NumberOfShifts = 0,
                        BegFirstShiftDate = DateTime.MinValue,
                        BegEndWorkHour = new DateTime(2001, 1, 1,5,0,0),
                        BeginWorkPrecisionEnabled = false,
                        EndWorkPrecisionEnabled = false,
                        BeginWorkPresision = 30,
                        EndWorkPrecision = 15,
                        BeginWorkMargin = 5,
                        EndWorkMargin = 3,
                        DelayAfterTime = new DateTime(2001, 1, 1,6,15,0),
                        EarlierExitBeforeTime = new DateTime(2001, 1, 1,13,45,0),
                        Breaks = new List<TaAttendanceInterval>(),
                        Overtimes = new List<TaAttendanceInterval>
                        {
                            new TaAttendanceInterval
                            {
                                // First of two back-to-back overtime bands. N1 runs 14:15 to 16:00
                                // (1 h 45 min), then N2 runs 16:00 to 18:00 (2 h), ending at
                                // LaterExitTime 18:00. The first band starts 15 minutes after
                                // EndWork. Their date part differs from both WorkDayDate and the
                                // day definition's other times.
                                AttType = TaIntervalType.TaOvertime,
                                BeginInterval = new DateTime(2010, 3, 4, 14, 15, 0),
                                EndInterval = new DateTime(2010, 3, 4, 16, 0, 0),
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
                                Trim = false
                            },
                              new TaAttendanceInterval
                            {
                                AttType = TaIntervalType.TaOvertime,
                                BeginInterval = new DateTime(2010, 3, 4, 16, 0, 0),
                                EndInterval = new DateTime(2010, 3, 4, 18, 0, 0),
                                AttendanceType = new TaAttendancePeriod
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
                                },
                                Trim = false
                            },
                        },
                        Shifts = new List<TaAttendanceInterval>(),
                        ListNormativeMinConstraints = new List<TaConstraint>(),
                        ListNormativeMaxConstraints = new List<TaConstraint>
                                    {
                                        new TaConstraint
                                        {
                                            // The only normative constraint on the day, a maximum
                                            // on SN with TimeValue 30 minutes, ActualValue null
                                            // and Trim true; the minimum list is empty. In the
                                            // events below, the SN events at 12:15 and 14:17 are
                                            // followed by events at 12:44 and 14:21:20. That gives
                                            // gaps of 29 min and 4 min 20 s, 33 min 20 s together,
                                            // which is above 30 minutes, although the first gap
                                            // alone is below it.
                                            AttendancePeriod = new TaAttendancePeriod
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
                                                                },
                                            TimeValue = new TimeSpan(0,30,0),
                                            ActualValue = null,
                                            Trim = true
                                        },
                                    },
                    }
            }
                        },
             Groupid = 7,
             EmploymentDate = DateTime.MinValue,
             DismissDate = DateTime.MinValue
         };
            // The catalogue does not read the employee, so building it here, before the events,
            // has no ordering constraint beyond having to finish before SetupTest.
            setupAttendanceTypes();
            // Eight events in EventDate order: six on the middle day and two on the third.
            _events = new List<TaEvent>();
            // 05:54:20, a WE entry at control point 1. It comes after DayDefBegin 03:00 and
            // EarlierEntryTime 05:00, and 5 min 40 s before StartWork 06:00.
            _events.Add(new TaEvent()
                            {
                                EventID = 796,
                                AnEmployee = this._employee,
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
                                EventDate = new DateTime(2013,1,14,5,54,20),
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
            // 11:15, a second WE entry with no exit type recorded since the first, so two entry
            // events follow each other.
            _events.Add(new TaEvent()
            {
                EventID = 826,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 14, 11, 15, 00),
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

            // 12:15, event type 4 with PredefinedCode SN, the first of the two SN events. It comes
            // 60 minutes after the previous event.
            _events.Add(new TaEvent()
            {
                EventID = 827,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 14, 12, 15, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                    PredefinedCode = "SN"
                }
            });

            // 12:44, 29 minutes after the first SN event. The controller is control point 2, yet
            // the event type is WE (EventTypeId 1), the same type used at control point 1.
            _events.Add(new TaEvent()
            {
                EventID = 828,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 14, 12, 44, 00),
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

            // 14:17, the second SN event. It comes 1 h 33 min after the previous event and 17
            // minutes after EndWork 14:00.
            _events.Add(new TaEvent()
            {
                EventID = 829,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 14, 14, 17, 00),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                    PredefinedCode = "SN"
                }
            });

            // 14:21:20, WSZ with EventTypeId 18, 4 min 20 s after the second SN event and the last
            // event of the middle day. It falls 6 min 20 s into the N1 overtime band that starts
            // at 14:15.
            _events.Add(new TaEvent()
            {
                EventID = 797,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 14, 14, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = "WSZ"
                }
            });

            // 05:01:20 on the third day, a WE entry 1 min 20 s after the 05:00 EarlierEntryTime of
            // the middle day's definition. The third day has no definition of its own.
            _events.Add(new TaEvent()
            {
                EventID = 798,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 15, 5, 01, 20),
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

            // 14:51:20 on the third day, event type 2 (WY), the only event of that type and the
            // last in the list. It comes 9 h 50 min after that day's entry.
            _events.Add(new TaEvent()
            {
                EventID = 799,
                AnEmployee = this._employee,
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
                EventDate = new DateTime(2013, 1, 15, 14, 51, 20),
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

            // New empty list on every call; SetupTest passes this exact object to the period.
            _absences = new List<TAAbsence>();


            // No holidays, so no day in the five-day period is marked as one by this input.
            _holidays = new List<TaHoliday>();


            // Last field set; after this line every field SetupTest reads has a value.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        // tests

        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsNumberOfMaxConstraintsOK()
        {
            // SetupEmployee must come first because SetupTest reads the fields it fills.
            this.SetupEmployee();
            // Builds the widened period from the fields just set.
            this.SetupTest();

            // Any value this call returns is discarded; the test reads outcomes through
            // WorkHistory.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            // Queried after the calculation; the assertions rely on this order.
            var wh = this.CalculationEngine.WorkHistory();
            // Looks up warnings by the code string SN, not by attendance-type id 4.
            var numberofconstraints = wh.GetHowManyMaxAttendanceConstraintsWarningForAttendanceType("SN");
            // Exactly one warning is expected. The calendar defines a single max constraint, and
            // it is on SN.
            Assert.AreEqual(1, numberofconstraints);
        }
        /// <summary>
        /// Same setup and calculation as the count test, rebuilt from scratch so the result does
        /// not depend on which test runs first.
        /// </summary>
        [Test]
        public void KenSchulman2013_01_13_2013_01_15IsAttendanceNameOK()
        {
            // Fresh employee, catalogue and events for this test.
            this.SetupEmployee();
            // New TaWorkPeriod replacing the one from any earlier test.
            this.SetupTest();

            // The same engine object as in the other test, recalculated on the new period.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            // WorkHistory is read only after CalculateWorkResults has run.
            var wh = this.CalculationEngine.WorkHistory();
            // Reads the attendance name for code SN, with 0 as the first argument.
            var attButtonName = wh.GetMaxConstraintAttName(0, "SN");
            // Śniadanie is the Name of SN in both the catalogue and the constraint's own
            // TaAttendancePeriod, so the expected string matches whichever of the two objects
            // supplies it.
            Assert.AreEqual("Śniadanie", attButtonName);
        }
    }
}
