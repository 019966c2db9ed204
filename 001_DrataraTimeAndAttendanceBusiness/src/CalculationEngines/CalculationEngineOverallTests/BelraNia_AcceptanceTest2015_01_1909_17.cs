/*
 * NUnit test fixture that assembles the inputs for a time-and-attendance calculation engine: an
 * employee, a date range, holidays, events, absences, attendance types and attendance type pairs.
 * The constructor picks the engine and exposes it through CalculationEngine. setupAttendanceTypes
 * fills the catalogue of attendance types. SetupTest then reads every input field and packs them
 * into a new TaWorkPeriod that covers one extra day on each side of the range. Because SetupTest
 * reads the fields at the moment it runs, setupAttendanceTypes and any other assignment of the
 * input fields must happen before it.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.Interfaces;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class BelraNia_AcceptanceTest2015_01_1909_17
    {

        /// <summary>
        /// Each of these input fields is read by SetupTest when it builds WorkPeriod. Reassigning
        /// one of them after SetupTest does not change which reference that WorkPeriod already
        /// received.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// The start of the requested range. SetupTest moves it back one day with AddDays(-1). If
        /// the field still holds its default value, DateTime.MinValue, that call throws
        /// ArgumentOutOfRangeException, so it must be set before SetupTest runs.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// The end of the requested range. SetupTest moves it forward one day. The
        /// DateTime.MaxValue case is the mirror of the MinValue case and also throws.
        /// </summary>
        private DateTime _toDateTime;
        private List<TaHoliday> _holidays;
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance type catalogue. setupAttendanceTypes replaces it with a new list each
        /// time it is called, so earlier additions are dropped.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Typed as the interface, so any ICalculationEngine can be swapped in through the property
        /// setter.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        private TaWorkPeriod _WorkPeriod;
        public TaWorkPeriod WorkPeriod
        {
            get { return _WorkPeriod; }
            set { _WorkPeriod = value; }
        }

        /// <summary>
        /// Every fixture instance starts with an RmDrataraTaCalculationEngine. Code that needs a
        /// different engine has to assign CalculationEngine after construction.
        /// </summary>
        public BelraNia_AcceptanceTest2015_01_1909_17()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Builds a fresh WorkPeriod from the current field values, replacing any earlier one, so
        /// each call gives the engine a period that reflects the fields as they stand at that
        /// moment.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period handed on is wider than the requested range by one day at each end. For
            // example, a range of three days becomes five. AddDays returns new DateTime values, so
            // _fromDateTime and _toDateTime themselves keep their original values.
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
        /// Creates the list from scratch and adds 34 entries. It must run before SetupTest, or
        /// WorkPeriod.AttendanceTypes receives whatever _attendancetypes held earlier, possibly
        /// null.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();

            // Each entry pairs an AttendanceTypeId with a Code, a PeriodType and flags. The 23
            // Period entries each have a positive BeginEventId, and no two of them share one. The
            // 11 Day entries all use -1 there. Holiday and ToLeaveAllowance are false in every
            // entry.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // One of six entries with ToWorkTime false. The others are ids 5, 11, 12, 13 and 18.
            // All remaining entries are flagged as counting toward work time.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // A Period type whose ToWorkTime is false. Time booked under it is the only break-like
            // Period here not flagged as work time, unlike ids 4, 33, 36, 69 and 70.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false });
            // The first of the Day-typed entries, ids 12 to 22, each with BeginEventId -1. They
            // form a contiguous block, so tests that look them up by id range depend on this
            // ordering of ids.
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
            // Ids jump here: 23 and 24 follow the Day block, then 32 to 36 and 66 to 70.
            // AttendanceTypeId is therefore not a list index, so lookups must match on the id
            // rather than on position.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // BeginEventId 18 is out of sequence with its neighbours: id 23 uses 12, while ids 32
            // to 36 use 13 to 17. The mapping from type to event is kept only by these literal
            // values.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // These five entries, ids 66 to 70, have an empty PredefinedCode. They are
            // distinguished only by Code, AttendanceTypeId and their BeginEventIds, 39 to 43.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // The final entry. The list is left in insertion order, with ids ascending from 1 to
            // 70, and nothing here sorts or deduplicates it.
            _attendancetypes.Add(new TaAttendancePeriod() { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
        }

    }
}
