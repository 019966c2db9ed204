/*
 * Test fixture for the time-and-attendance calculation engine; as a partial class it holds the
 * shared inputs an acceptance test feeds to that engine. The constructor creates a
 * RmDrataraTaCalculationEngine. SetupTest packs the employee, the date range, the holidays, the
 * events, the absences and the attendance-type lists into a new TaWorkPeriod, widening the range
 * by one day on each side. setupAttendanceTypes fills the catalogue of 29 attendance types that
 * the work period carries. The input fields must be filled, and setupAttendanceTypes run, before
 * SetupTest, because SetupTest only reads what the fields hold when it is called.
 */
using System;
using System.Collections.Generic;
using NUnit;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    [TestFixture]
    public partial class GarvoVex_AcceptanceTest2015_01_2309_47
    {
        #region Test variables
        /// <summary>
        /// Employee copied into the work period by SetupTest; it stays null until something assigns
        /// it, and SetupTest passes it on as is.
        /// </summary>
        TaEmployee _employee;

        /// <summary>
        /// Bounds of the range under test; SetupTest shifts them by one day outward rather than
        /// using them directly.
        /// </summary>
        DateTime _fromDateTime;
        DateTime _toDateTime;

        /// <summary>
        /// Input lists handed to the work period by SetupTest; each one defaults to null, and
        /// SetupTest passes null along for any list not yet filled.
        /// </summary>
        List<TaHoliday> _holidays;
        List<TaEvent> _events;
        List<TAAbsence> _absences;
        /// <summary>
        /// Filled only by setupAttendanceTypes, which replaces the whole list on each call instead
        /// of appending to it.
        /// </summary>
        List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Assigned to AttendanceTypesPairs in SetupTest; nothing in this part of the class fills
        /// it.
        /// </summary>
        List<TaAttendanceTypesPair> _attendanceTypesPairs;
        
        /// <summary>
        /// Engine under test; set once in the constructor and open to replacement through the
        /// CalculationEngine property.
        /// </summary>
        private ICalculationEngine _calculationEngine;
        private TaWorkPeriod _workPeriod;

        /// <summary>
        /// Plain accessor over _calculationEngine, so a test can swap in another ICalculationEngine
        /// after construction.
        /// </summary>
        public ICalculationEngine CalculationEngine
        {
            get { return _calculationEngine; }
            set { _calculationEngine = value; }
        }

        /// <summary>
        /// Plain accessor over _workPeriod; SetupTest writes it through this property, and it stays
        /// null until SetupTest runs.
        /// </summary>
        public TaWorkPeriod WorkPeriod
        {
            get
            {
                return _workPeriod;
            }
            set
            {
                _workPeriod = value;
            }
        }
        #endregion

        /// <summary>
        /// NUnit builds the fixture instance before running its tests, so every test in this class
        /// starts with the engine created here unless one replaces it.
        /// </summary>
        public GarvoVex_AcceptanceTest2015_01_2309_47()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #region Input data
        /// <summary>
        /// Builds a fresh TaWorkPeriod from the current field values; call it only after the
        /// employee, the dates and the lists are set, since later changes to those fields do not
        /// reach the work period already built.
        /// </summary>
        private void SetupTest()
        {
            // Any previous work period is dropped before the new one is assigned, so no state from
            // an earlier test call remains in WorkPeriod.
            if(WorkPeriod!=null)
                WorkPeriod = null;
            // The range handed over is one day wider at each end than the test range: a from value
            // of 08:00 on day 10 becomes 08:00 on day 9, and a to value of 16:00 on day 12 becomes
            // 16:00 on day 13, so a three-day span turns into five.
            WorkPeriod = new TaWorkPeriod()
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

        #region Ustawienie rodzaji przerw

        /// <summary>
        /// Creates the 29 attendance types: ids 1 to 24 and 32 to 36, with 25 to 31 left out.
        /// Period types carry a positive BeginEventId, and day types carry -1.
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list on each call, so calling this method twice leaves 29 entries, not 58.
            _attendancetypes = new List<TaAttendancePeriod>();

            // Id 1 pairs with BeginEventId 1. Ids 1 to 11 all follow this id-equals-event pattern,
            // which later entries do not keep.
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
            // Id 2 is one of six types flagged ToWorkTime false, along with 5, 11, 12, 13 and 18;
            // all other entries set it true.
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
            // Id 5 is a period type that does not count toward work time, unlike ids 3 and 4
            // around it, which are period types flagged ToWorkTime true.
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

            // Ids 6 to 10 form a run of period types with codes N1 to N5 and PredefinedCode OT1 to
            // OT5, each bound to the matching BeginEventId 6 to 10.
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

            // Id 11 is the last entry where the attendance type id equals the BeginEventId; it is
            // also flagged ToWorkTime false.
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

            // Ids 12 to 22 are all Day types with BeginEventId -1, so none of them can be started
            // by an event id; ids 12 and 13 also set ToWorkTime false.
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
                ToWorkTime = false,
                Holiday = false,
                ToLeaveAllowance = false

            });
            // Id 14 is the first Day type flagged ToWorkTime true; ids 14 to 17 and 19 to 22 set
            // the same flag, while id 18 does not.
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
            // Every entry in this list sets Holiday and ToLeaveAllowance to false and ShortName to
            // an empty string, so no type here sets either flag.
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
            // Id 18 is the only Day type after id 13 that sets ToWorkTime false.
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
                Color = 119,
                PeriodType = TaAttendancePeriodType.Day,
                BeginEventId = -1,
                PredefinedCode = "UWZ",
                ToWorkTime = true,
                Holiday = false,
                ToLeaveAllowance = false

            });
            // Id 23 resumes the period types but starts on BeginEventId 12, so from here on the
            // type id and the event id no longer match.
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
            // Id 24 uses BeginEventId 18, past the 13 to 17 used by ids 32 to 36 below, so event
            // ids are not assigned in type-id order.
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

            // Ids 32 to 36 (codes US1 to US5) take BeginEventId 13 to 17 in order, each with a
            // PredefinedCode equal to its Code.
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
            // Last entry, bringing the total to 29: 18 Period types and 11 Day types, with
            // BeginEventId values 1 to 18 each used once by a Period type.
            _attendancetypes.Add(new TaAttendancePeriod()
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
        }
        #endregion
        #endregion
    }
}
