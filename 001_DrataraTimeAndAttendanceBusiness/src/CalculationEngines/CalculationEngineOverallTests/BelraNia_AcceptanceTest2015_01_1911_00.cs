/*
 * Holds the state and source data for an NUnit acceptance test fixture built around an
 * ICalculationEngine. The constructor picks the engine, setupAttendanceTypes fills the
 * attendance-type catalogue, and SetupTest packs the employee, date range, holidays, events,
 * absences and attendance data from the private fields into a fresh TaWorkPeriod. Those fields are
 * shared state. They must already hold their values when SetupTest runs, because it reads them
 * once and hands their current references to the new work period. SetupTest also widens the range
 * by one day on each side before storing it.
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
    public partial class BelraNia_AcceptanceTest2015_01_1911_00
    {
        /// <summary>
        /// _employee and the two DateTime fields start unassigned (null and DateTime.MinValue).
        /// SetupTest passes them to the work period as they stand. A _fromDateTime still at
        /// MinValue makes AddDays(-1) throw ArgumentOutOfRangeException, and a _toDateTime at
        /// MaxValue does the same with AddDays(+1).
        /// </summary>
        TaEmployee _employee;
        DateTime _fromDateTime;
        DateTime _toDateTime;

        /// <summary>
        /// These are the input lists for the work period. SetupTest hands over whatever reference
        /// each field holds at that moment, so a list left null reaches TaWorkPeriod as null.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// setupAttendanceTypes replaces this field with a brand-new list on every call rather than
        /// clearing it. Call it before SetupTest, or the work period keeps the earlier reference,
        /// which is null on first use.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// It is assigned once per fixture instance in the constructor. Under NUnit's default of
        /// one instance per fixture, the same engine object serves every test unless a test sets
        /// another ICalculationEngine through this setter.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Each SetupTest call rebuilds this from the private fields. The previous instance is
        /// replaced, not updated, so any reference a test still holds to it goes stale.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        public BelraNia_AcceptanceTest2015_01_1911_00()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Run this only after every field it reads has been filled, since the initializer captures
        /// their current values. Calling it again produces a new TaWorkPeriod from the same fields.
        /// Later changes to a list's contents are visible through the new period, but reassigning a
        /// field is not.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The range is padded by one day on each side with AddDays, which keeps the time of
            // day. For example, with _fromDateTime at 06:00 on a Monday and _toDateTime at 14:00
            // on a Wednesday, the period runs from 06:00 Sunday to 14:00 Thursday, turning a
            // two-day-eight-hour span into four days eight hours.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = _employee,
                FromDateTime = _fromDateTime.AddDays(-1),
                ToDateTime = _toDateTime.AddDays(+1),
                Holidays = _holidays,
                EventsList = _events,
                Absences = _absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = _attendanceTypesPairs
            };
        }
        #region WorwPeriodsSourceData

        /// <summary>
        /// Builds the attendance-type catalogue of 34 entries: 23 with PeriodType.Period and 11
        /// with PeriodType.Day. Each Period type carries a distinct positive BeginEventId, while
        /// every Day type uses -1 there. Holiday and ToLeaveAllowance are false and ShortName is
        /// empty on every entry, so no test data here exercises those flags.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list, not a cleared one, so a work period built earlier still points at the
            // old list and will not see these entries.
            _attendancetypes = new List<TaAttendancePeriod>();

            // For ids 1 to 11 the BeginEventId equals the AttendanceTypeId. That one-to-one
            // pairing stops at id 23, so it is not a rule the rest of the data keeps.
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

            // This is one of the six entries with ToWorkTime false: ids 2, 5, 11, 12, 13 and 18.
            // The other 28 entries count toward work time.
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

            // This is a Period type counted toward work time, while id 5, the next entry, is a
            // Period type that is not. The two differ only in that flag, their ids, codes, names
            // and colour values.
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

            // ToWorkTime is false here, so this is the second Period type in the catalogue kept
            // out of work time, after id 2.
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

            // Ids 6 to 10 form a run of five Period types with consecutive events 6 to 10, all
            // counted toward work time. Only their codes, names and colour values differ.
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

            // This is the last entry in the contiguous 1 to 11 run where each Period type's
            // BeginEventId matches its id. It is also the third Period type with ToWorkTime false.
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

            // This is the first Day type; ids 12 to 22 form the Day block. None is tied to a begin
            // event, which BeginEventId -1 marks, and this entry and id 13 are both kept out of
            // work time.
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

            // This is a Day type that still counts toward work time, as do ids 15 to 17 and 19 to
            // 22. Among the Day types only 12, 13 and 18 have ToWorkTime false.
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

            // This is the only Day type after id 13 with ToWorkTime false, sitting between entries
            // that do count toward work time.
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

            // The catalogue returns to PeriodType.Period after the Day block. From here on
            // AttendanceTypeId and BeginEventId differ (id 23 uses event 12), so lookups must
            // match on the fields themselves, not on arithmetic between the two numbers.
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

            // Id 24 takes event 18, out of sequence with its neighbours, because events 13 to 17
            // go to ids 32 to 36 below. The BeginEventId values in the whole list stay unique.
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

            // AttendanceTypeId jumps from 24 to 32, so list position no longer tracks id. This
            // entry sits at index 24, and an index computed as id minus one would reach past the
            // end of the list.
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

            // The Name here ends with a trailing space, so any exact comparison or display of Name
            // includes that space.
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

            // Ids 66 to 70 use events 39 to 43 and, unlike all earlier entries, leave
            // PredefinedCode empty. These five can only be told apart by AttendanceTypeId, Code,
            // Name or BeginEventId, not by PredefinedCode.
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

            // This is the last entry, at index 33, bringing the catalogue to 34 attendance types.
            // Its BeginEventId of 43 is the highest in the list.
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
        #endregion
    }
}
