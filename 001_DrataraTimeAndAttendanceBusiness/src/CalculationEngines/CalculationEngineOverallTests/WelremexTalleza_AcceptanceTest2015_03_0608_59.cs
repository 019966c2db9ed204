/*
 * Runs an NUnit acceptance test of the calculation engine over one employee's night shifts from 17
 * to 19 January 2013. SetupEmployee fills the fixture's fields with a calendar holding a single
 * 22:00–06:00 shift day on 18 January, its overtime and break intervals, 34 attendance types and
 * six clock events. SetupTest then wraps those fields into a TaWorkPeriod widened by one day on
 * each side. Each test runs both setups in that order, calls CalculateWorkResults on the engine,
 * reads WorkHistory and checks one total. The expected totals fit together: PR 5:20, SN 0:40 and
 * N1 1:00 make the 7:00 calculated work time, and the 1:00 PO break brings the overall time to
 * 8:00.
 */
namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {
    using System;
    using System.Collections.Generic;

    using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
    using Dratara.TimeAndAttendance.BusinessLogicEngine;
    using Dratara.TimeAndAttendance.BusinessObjects;

    using NUnit.Framework;

    /// <summary>
    /// Holds the engine and the inputs of one work period. SetupEmployee rebuilds every input field
    /// on each test, so the engine object created in the constructor is the only state kept from
    /// one test to the next on a fixture instance.
    /// </summary>
    [TestFixture]
    public class WelremexTalleza_AcceptanceTest2015_03_0608_59 {
        #region Fields

        /// <summary>
        /// The single employee whose calendar, and through it the only shift definition, the engine
        /// evaluates; every event below points back to this same object through AnEmployee.
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Start of the tested range, midnight on 17 January 2013; SetupTest moves it back one day
        /// before handing it to the engine.
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// End of the tested range, 19 January 2013 at 23:59; SetupTest moves it forward one day,
        /// to 20 January at 23:59.
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Holiday list passed to the work period; SetupEmployee leaves it empty, so this scenario
        /// has no holiday days.
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Raw clock events, entries (WE) and exits (WY), added in date order although their
        /// EventID values are not ascending (256, 837, 255, 258, 257, 277); one of them is flagged
        /// deleted.
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Absence list passed to the work period; left empty, so none of the Day-type attendance
        /// codes is used in this scenario.
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Every attendance type the engine can assign time to; the strings the tests pass (PR, SN,
        /// PO, N1) equal the Code values stored here, not the PredefinedCode values.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Attendance type pairs passed to the work period; left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Backing field for CalculationEngine, assigned once in the constructor and never cleared
        /// by the setups.
        /// </summary>
        private ICalculationEngine _calculationEngine;

        /// <summary>
        /// Backing field for WorkPeriod; SetupTest replaces it on every test.
        /// </summary>
        private TaWorkPeriod _workPeriod;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Creates the concrete engine once for the fixture instance. The tests reach it only
        /// through the ICalculationEngine interface, so assigning another implementation to
        /// CalculationEngine would run the same scenarios and expectations against it.
        /// </summary>
        public WelremexTalleza_AcceptanceTest2015_03_0608_59() {
            this.CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Engine under test; each test calls CalculateWorkResults on it first and only then
        /// WorkHistory, and asserts on what that history reports.
        /// </summary>
        public ICalculationEngine CalculationEngine {
            get {
                return this._calculationEngine;
            }
            set {
                this._calculationEngine = value;
            }
        }

        /// <summary>
        /// Input handed to the engine; it stays null until SetupTest runs, so CalculateWorkResults
        /// must not be called before SetupTest.
        /// </summary>
        public TaWorkPeriod WorkPeriod {
            get {
                return this._workPeriod;
            }
            set {
                this._workPeriod = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the work period from the fields filled by SetupEmployee, which must run first:
        /// with the fields still at their defaults the dates are DateTime.MinValue, and AddDays(-1)
        /// on that value throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest() {
            // Drops any work period left from an earlier call; the assignment that follows
            // replaces it in either case.
            if (this.WorkPeriod != null) {
                this.WorkPeriod = null;
            }

            // Widens the range by one day on each side, so 17 January 00:00 to 19 January 23:59
            // becomes 16 January 00:00 to 20 January 23:59, leaving at least a full day of margin
            // around every event, from the 06:19 exit on 17 January to the 06:00 exit on 19
            // January.
            this.WorkPeriod = new TaWorkPeriod {
                Employee = this._employee, 
                FromDateTime = this._fromDateTime.AddDays(-1), 
                ToDateTime = this._toDateTime.AddDays(1), 
                Holidays = this._holidays, 
                EventsList = this._events, 
                Absences = this._absences, 
                AttendanceTypes = this._attendancetypes, 
                AttendanceTypesPairs = this._attendanceTypesPairs

            };
        }

        /// <summary>
        /// Fills _attendancetypes with 34 types. The Period types (ids 1–11, 23, 24, 32–36 and
        /// 66–70) each start on a positive BeginEventId. The Day types (ids 12–22) use BeginEventId
        /// -1 instead. SetupEmployee calls it after the employee and calendar are built.
        /// </summary>
        private void setupAttendanceTypes() {
            // Starts a new list on every call, so a second call does not add the types twice.
            this._attendancetypes = new List<TaAttendancePeriod>();
            { _attendancetypes.Add( new TaAttendancePeriod { AttendanceTypeId=1, Code="PR", Name="Praca", ShortName="", Color=17, PeriodType=TaAttendancePeriodType.Period, BeginEventId=1, PredefinedCode="WRK", ToWorkTime=true, Holiday=false, ToLeaveAllowance=false}); }

            {
                // PP is one of five types with ToWorkTime false, together with PO, ZP, NN and UB;
                // every other type in the list has it true.
                _attendancetypes.Add(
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
            }

            {
                _attendancetypes.Add(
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
            }

            {
                // SN (id 4) is the breakfast type used by the 23:35–00:15 break on the shift day.
                // It has ToWorkTime true, and its expected 0:40 is one of the parts that add up to
                // the 7:00 calculated work time.
                _attendancetypes.Add(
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
            }

            {
                // PO (id 5) is the lunch type used by the 02:00–03:00 break. With ToWorkTime
                // false, its hour is the gap between the 7:00 calculated work time and the 8:00
                // total in the tests. Its PredefinedCode is LN, while the lunch test passes the
                // Code PO.
                _attendancetypes.Add(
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
                            ToWorkTime = false, 
                            Holiday = false, 
                            ToLeaveAllowance = false
                        });
            }

            {
                // N1 (id 6) is the overtime type of the 05:00–06:00 interval on the shift day. The
                // overtime tests expect that hour both in the overall overtime sum and under the
                // code N1.
                _attendancetypes.Add(
                    new TaAttendancePeriod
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
            }

            {
                // N2 to N5 (ids 7–10) follow N1 with BeginEventId values 7 to 10. No interval,
                // event or test in this fixture refers to them.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // ZP has ToWorkTime false, as PP and PO do, making it the third Period type
                // excluded that way.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // From NN on, ids 12–22 are Day types. Each carries BeginEventId -1 instead of an
                // event id, unlike every Period type in the list.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // NU matches NN in every field except id, the two codes, name, color and
                // ToWorkTime, which is true here and false for NN.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // UW and the Day types after it, apart from UB, count with ToWorkTime true. None
                // of them appears in this scenario's data, because the absence list stays empty.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // UB is the only Day type besides NN with ToWorkTime false.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // DYZ returns to Period types and takes BeginEventId 12, the next number after
                // ZP's 11. Event ids and AttendanceTypeId values follow separate numbering, here
                // 12 against 23.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // WSZ comes before US1–US5 in the list but takes BeginEventId 18, after their
                // 13–17.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // AttendanceTypeId jumps from 24 to 32 here, so the ids are not contiguous; the
                // fixture itself never looks types up by id or position.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                // S1 to S3 and the two break types after them (ids 66–70) have an empty
                // PredefinedCode, unlike every type above, and use BeginEventId 39 to 43.
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
            }

            {
                this._attendancetypes.Add(
                    new TaAttendancePeriod {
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
        }

        /// <summary>
        /// Rebuilds every input of the scenario: the dates, the employee and calendar, the
        /// attendance types, the events, and the empty holiday, absence and pair lists. SetupTest
        /// reads all of these fields, so this method must run before it in every test.
        /// </summary>
        private void SetupEmployee() {
            // 17 January 00:00 to 19 January 23:59 covers three calendar days less one minute,
            // taking in both evening entries and all three morning exits.
            this._fromDateTime = new DateTime(2013, 1, 17, 0, 0, 0);
            this._toDateTime = new DateTime(2013, 1, 19, 23, 59, 0);

            // Employee 5 gets the calendar Produkcja II for 2013, with an empty CalendarDays list.
            // Only the block below adds a day to it, so 18 January is the only date in the range
            // with a shift definition. The employment and dismissal dates are left at
            // DateTime.MinValue.
            this._employee = new TaEmployee { EmployeeId = 5, EmployeeTaid = "006", LastName = "Nowak", FirstName = "Jan", Calendar = new TaCalendar {
                    CalendarId = 16, 
                    CalendarName = "Produkcja II", 
                    CalendarYear = 2013, 
                    CalendarDays = new List<TaCalendarWorkDayDef>()

                }, Groupid = 3, EmploymentDate = DateTime.MinValue, DismissDate = DateTime.MinValue};

            {
                // Only this one day definition is built; 17 and 19 January are covered by the
                // range and have events, but they have no entry in CalendarDays.
                TaCalendarWorkDayDef workDay;
                // The definition's clock times are set on 1 and 2 January 2001. DayDefBegin 21:00
                // to DayDefEnd 07:00 the next day is a 10-hour window. StartWork 22:00 to EndWork
                // 06:00 the next day is 8 hours, the same as WorkHoursNorm and the 8:00 total
                // asserted below.
                workDay = new TaCalendarWorkDayDef {
                    WorkDayDate = new DateTime(2013, 1, 18, 0, 0, 0), 
                    DayDefinitionId = 13, 
                    Code = "Z3", 
                    Name = "Zmiana 22:00 - 06:00", 
                    ColorCode = 77, 
                    WorkDayType = TaWorkDayType.WorkDay, 
                    WorkingTimeType = TaWorkingTimeType.Fixed, 
                    DayDefBegin = new DateTime(2001, 1, 1, 21, 0, 0), 
                    DayDefEnd = new DateTime(2001, 1, 2, 7, 0, 0), 
                    StartWork = new DateTime(2001, 1, 1, 22, 0, 0), 
                    EndWork = new DateTime(2001, 1, 2, 6, 0, 0), 
                    TimeForExit = 90, 
                    LaterExitTime = DateTime.MinValue, 
                    EarlierEntryTime = DateTime.MinValue, 
                    OvertimeCalcType = 0, 
                    WorkHoursNorm = new TimeSpan(8, 0, 0), 
                    NightTimeBegin = new DateTime(2001, 1, 1, 22, 0, 0), 
                    NightTimeEnd = new DateTime(2001, 1, 1, 6, 0, 0), 
                    NumberOfShifts = 0, 
                    BegFirstShiftDate = DateTime.MinValue, 
                    BegEndWorkHour = new DateTime(2001, 1, 1, 5, 0, 0), 
                    BeginWorkPrecisionEnabled = false, 
                    EndWorkPrecisionEnabled = false, 
                    BeginWorkPresision = 30, 
                    EndWorkPrecision = 15, 
                    BeginWorkMargin = 5, 
                    EndWorkMargin = 3, 
                    DelayAfterTime = DateTime.MinValue, 
                    EarlierExitBeforeTime = DateTime.MinValue, 
                    SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 5, 0, 0), 
                    Breaks = new List<TaAttendanceInterval>(), 
                    Overtimes = new List<TaAttendanceInterval>(), 
                    Shifts = new List<TaAttendanceInterval>(), 
                    ListNormativeMinConstraints = new List<TaConstraint>(), 
                    ListNormativeMaxConstraints = new List<TaConstraint>()
                };
                // One hour of N1 overtime, 05:00 to 06:00, ending at the EndWork clock time of the
                // shift. The embedded attendance type is a separate object with the same values as
                // id 6 in _attendancetypes, so a change to one has to be repeated in the other to
                // keep them alike.
                workDay.Overtimes.Add(
                    new TaAttendanceInterval {
                        AttType = TaIntervalType.TaOvertime, 
                        BeginInterval = new DateTime(2015, 3, 6, 5, 0, 0), 
                        EndInterval = new DateTime(2015, 3, 6, 6, 0, 0), 
                        AttendanceType =
                            new TaAttendancePeriod {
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
                    });
                // Lunch break from 02:00 to 03:00, the one hour the lunch test expects for PO. Its
                // type is another separate copy of id 5, with ToWorkTime false.
                workDay.Breaks.Add(
                    new TaAttendanceInterval {
                        AttType = TaIntervalType.TaBreak, 
                        BeginInterval = new DateTime(2015, 3, 5, 2, 0, 0), 
                        EndInterval = new DateTime(2015, 3, 5, 3, 0, 0), 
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
                    });
                // Breakfast break from 23:35 to 00:15. Read as clock times, that is 25 minutes
                // before midnight plus 15 after, which gives the 40 minutes the breakfast test
                // expects. Its type copies id 4.
                workDay.Breaks.Add(
                    new TaAttendanceInterval {
                        AttType = TaIntervalType.TaBreak, 
                        BeginInterval = new DateTime(2015, 3, 5, 23, 35, 0), 
                        EndInterval = new DateTime(2015, 3, 5, 0, 15, 0), 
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
                    });
                // Registers the finished definition as the calendar's only day, for 18 January.
                this._employee.Calendar.CalendarDays.Add(workDay);
            }

            // Builds the 34 attendance types. Neither the calendar nor the events refer to this
            // list, so it only has to exist before SetupTest wraps it into the work period.
            this.setupAttendanceTypes();

            // Six clock events in date order: exits at 06:19 on 17 January, 06:19 on 18 January
            // and 06:00 on 19 January; entries at 21:59:50 on 17 January and 22:00:50 on 18
            // January; and a deleted entry at 22:00:50 on 17 January.
            this._events = new List<TaEvent>();
            {
                // Exit 256 (event type 2, WY) at 06:19 on 17 January, with no earlier entry
                // anywhere in the list to pair with it.
                this._events.Add(
                    new TaEvent {
                        EventID = 256, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "2", 
                                Address = 0, 
                                Name = "Wyjście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 17, 6, 19, 0), 
                        IsDeleted = false, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 2, 
                                EventCode = 16, 
                                EventName = "Wyjście", 
                                Predefined = true, 
                                PredefinedCode = "WY"
                            }
                    });
            }

            {
                // Entry 837 at 21:59:50 on 17 January, ten seconds before the 22:00 StartWork
                // clock time. With the exit at 06:19 on 18 January it spans 8 hours 19 minutes 10
                // seconds.
                this._events.Add(
                    new TaEvent {
                        EventID = 837, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "1", 
                                Address = 0, 
                                Name = "Wejście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 17, 21, 59, 50), 
                        IsDeleted = false, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 1, 
                                EventCode = 0, 
                                EventName = "Wejście", 
                                Predefined = true, 
                                PredefinedCode = "WE"
                            }
                    });
            }

            {
                // Entry 255, one minute after entry 837 and flagged IsDeleted true. The list
                // therefore holds two entries in a row on the evening of 17 January, one of them
                // deleted.
                this._events.Add(
                    new TaEvent {
                        EventID = 255, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "1", 
                                Address = 0, 
                                Name = "Wejście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 17, 22, 0, 50), 
                        IsDeleted = true, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 1, 
                                EventCode = 0, 
                                EventName = "Wejście", 
                                Predefined = true, 
                                PredefinedCode = "WE"
                            }
                    });
            }

            {
                // Exit 258 at 06:19 on 18 January, the morning of the only defined shift day and
                // 19 minutes past the EndWork clock time of 06:00.
                this._events.Add(
                    new TaEvent {
                        EventID = 258, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "2", 
                                Address = 0, 
                                Name = "Wyjście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 18, 6, 19, 0), 
                        IsDeleted = false, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 2, 
                                EventCode = 16, 
                                EventName = "Wyjście", 
                                Predefined = true, 
                                PredefinedCode = "WY"
                            }
                    });
            }

            {
                // Entry 257 at 22:00:50 on 18 January, 50 seconds after StartWork on the defined
                // shift day. With the 06:00 exit on 19 January it spans 7 hours 59 minutes 10
                // seconds.
                this._events.Add(
                    new TaEvent {
                        EventID = 257, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "1", 
                                Address = 0, 
                                Name = "Wejście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 18, 22, 0, 50), 
                        IsDeleted = false, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 1, 
                                EventCode = 0, 
                                EventName = "Wejście", 
                                Predefined = true, 
                                PredefinedCode = "WE"
                            }
                    });
            }

            {
                // Exit 277 at exactly 06:00 on 19 January, the same clock time as EndWork and as
                // the end of the N1 overtime hour.
                this._events.Add(
                    new TaEvent {
                        EventID = 277, 
                        AnEmployee = this._employee, 
                        EventController =
                            new TaControlPoint {
                                ControlPointId = 0, 
                                ControlPointTaid = "2", 
                                Address = 0, 
                                Name = "Wyjście Biuro", 
                                IsActive = false, 
                                AttypeId = 0, 
                                IpAddress = "", 
                                IpPort = 0
                            }, 
                        EventDate = new DateTime(2013, 1, 19, 6, 0, 0), 
                        IsDeleted = false, 
                        TaType =
                            new TaEventType {
                                EventTypeId = 2, 
                                EventCode = 16, 
                                EventName = "Wyjście", 
                                Predefined = true, 
                                PredefinedCode = "WY"
                            }
                    });
            }

            // Absences, holidays and type pairs are set to empty lists rather than left null, so
            // the work period receives collections with no entries.
            this._absences = new List<TAAbsence>();
            this._holidays = new List<TaHoliday>();
            this._attendanceTypesPairs = new List<TaAttendanceTypesPair>();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Calculated work time is expected to be 7:00, which equals PR 5:20 plus SN 0:40 plus N1
        /// 1:00, the three asserted types that have ToWorkTime true.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsWorkTimeOK() {
            // Both setups run at the start of every test, so each assertion starts from freshly
            // built inputs and not from data left by an earlier test.
            this.SetupEmployee();
            this.SetupTest();
            // The tests read results only through WorkHistory afterwards, not from this call.
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aCalcTimePeriod = aWorkHistory.GetCalcTimePeriod();
            Assert.AreEqual(new TimeSpan(7, 0, 0), aCalcTimePeriod);
        }

        /// <summary>
        /// Total time is expected to be 8:00, one hour more than the calculated time. That hour
        /// equals the PO lunch break, whose type has ToWorkTime false, and 8:00 is also the length
        /// of the 22:00–06:00 shift.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsTotalTimeOK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aTimePeriod = aWorkHistory.GetTimePeriod();
            Assert.AreEqual(new TimeSpan(8, 0, 0), aTimePeriod);
        }


        /// <summary>
        /// PR is expected at 5:20, the remainder left when SN 0:40 and N1 1:00 are taken from the
        /// 7:00 calculated work time.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsWorkTimeAttendanceOK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aCalcAttendanceSumTimePeriod = aWorkHistory.GetAttendanceSumCalcTimePeriod("PR");
            Assert.AreEqual(new TimeSpan(5, 20, 0), aCalcAttendanceSumTimePeriod);
        }

        /// <summary>
        /// SN is expected at 0:40, the length of the 23:35–00:15 breakfast break read as clock
        /// times.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsBreakfastTimeAttendanceOK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aCalcAttendanceSumTimePeriod = aWorkHistory.GetAttendanceSumCalcTimePeriod("SN");
            Assert.AreEqual(new TimeSpan(0, 40, 0), aCalcAttendanceSumTimePeriod);
        }

        /// <summary>
        /// Unlike the other per-type tests, this one reads GetAttendanceSumTimePeriod rather than
        /// the Calc variant, and expects the full 02:00–03:00 lunch hour for PO.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsLunchTimeAttendanceOK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aSumTimePeriod = aWorkHistory.GetAttendanceSumTimePeriod("PO");
            Assert.AreEqual(new TimeSpan(1, 0, 0), aSumTimePeriod);
        }

        /// <summary>
        /// GetOvertimesSum takes no code. With N1 the only overtime interval defined, the expected
        /// 1:00 equals the 05:00–06:00 overtime hour.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsOvertimeOK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aSumTimePeriod = aWorkHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(1, 0, 0), aSumTimePeriod);
        }

        /// <summary>
        /// The same overtime hour is read per type under N1, so in this data it must agree with the
        /// overall overtime sum checked by the test above.
        /// </summary>
        [Test]
        public void WelremexTalleza2013_01_17_2013_01_19IsOvertimeN1OK() {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(this.WorkPeriod);
            var aWorkHistory = this.CalculationEngine.WorkHistory();
            var aCalcAttendanceSumTimePeriod = aWorkHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(1, 0, 0), aCalcAttendanceSumTimePeriod);
        }

        #endregion
    }
}
