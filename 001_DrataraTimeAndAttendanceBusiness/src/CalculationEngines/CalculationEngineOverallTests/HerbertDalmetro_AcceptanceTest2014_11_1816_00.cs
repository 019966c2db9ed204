/*
 * Acceptance test that feeds one employee's clock data for a three-day range through an
 * ICalculationEngine and checks six summed durations from the resulting work history.
 * SetupEmployee rebuilds every input in private fields: the employee with a one-day calendar, the
 * attendance-type catalogue (via setupAttendanceTypes), nine clock events, one holiday, and empty
 * absence and pair lists. SetupTest then packs those fields into a TaWorkPeriod. Every test runs
 * the same sequence: SetupEmployee, SetupTest, CalculateWorkResults, WorkHistory. Each then
 * asserts one total. The expected totals fit together, since 7:40 PR plus 0:20 SN plus 4:20 N1
 * overtime gives the 12:20 calculated time.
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
    public class HerbertDalmetro_AcceptanceTest2014_11_1816_00
    {
        /// <summary>
        /// Employee built in SetupEmployee. Every event in _events points back to this same object
        /// through AnEmployee, and SetupTest hands it to the work period.
        /// </summary>
        private TaEmployee _employee;
        #region Wprowadznie przypadku testowego
        /// <summary>
        /// Start of the tested range, midnight of the first day. SetupTest moves it one day earlier
        /// before passing it on.
        /// </summary>
        private DateTime _fromDateTime;
        /// <summary>
        /// End of the tested range, 23:59:59 of the third day. SetupTest moves it one day later
        /// before passing it on.
        /// </summary>
        private DateTime _toDateTime;
        /// <summary>
        /// Holiday list, which holds only the first day of the range. That day has no calendar day
        /// definition and no events.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Clock events, added in time order across the second and third day, including one marked
        /// IsDeleted.
        /// </summary>
        private List<TaEvent> _events;
        /// <summary>
        /// Absences, set to an empty list so the case carries no leave or sickness input.
        /// </summary>
        private List<TAAbsence> _absences;
        /// <summary>
        /// Catalogue filled by setupAttendanceTypes. It contains the PR, SN and N1 codes that the
        /// assertions query.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Attendance type pairs, an empty list in this case.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// The constructor sets RmDrataraTaCalculationEngine; the public setter lets another
        /// ICalculationEngine run the same case.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        #endregion
        #region Powtarzajacy sie kod testow - raczej nie ingerowac

        /// <summary>
        /// Input handed to CalculateWorkResults. SetupTest replaces it from the private fields on
        /// every call, so it reflects whatever SetupEmployee last stored.
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Runs once per fixture instance. The engine object created here is therefore the one
        /// every test in the instance calls CalculateWorkResults and WorkHistory on.
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2014_11_1816_00()
        {
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Needs SetupEmployee first. Otherwise the employee and lists are null and both dates are
        /// DateTime.MinValue, and AddDays(-1) on MinValue throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // Widens the window by one day on each side. Midnight of day 1 becomes midnight of the
            // day before, and 23:59:59 of day 3 becomes 23:59:59 of day 4. The lists are
            // reference-type objects, so the period holds the same list instances as the fields.
            WorkPeriod = new TaWorkPeriod()
                             {
                                 Employee = _employee,
                                 FromDateTime = _fromDateTime.AddDays(-1),
                                 ToDateTime = _toDateTime.AddDays(1),
                                 Holidays = _holidays,
                                 EventsList = _events,
                                 Absences = _absences,
                                 AttendanceTypes = _attendancetypes,
                                 AttendanceTypesPairs = _attendanceTypesPairs,
                             };
        }

        #endregion
        #region Tworzenie danych do sprawdzenia

        /// <summary>
        /// Replaces _attendancetypes with a new list of 34 entries on each call, so repeated setup
        /// never accumulates duplicates. Period entries each have their own distinct BeginEventId.
        /// Day entries (ids 12 to 22) all use BeginEventId -1. ToWorkTime is false only for PP, PO,
        /// ZP, NN, NU and UB, and Holiday and ToLeaveAllowance are false for every entry.
        /// </summary>
        private void setupAttendanceTypes()
        {
            _attendancetypes = new List<TaAttendancePeriod>();
            // PR: its BeginEventId 1 equals the EventTypeId of the WE entry events built in
            // SetupEmployee. PR is the code the work-time assertion sums.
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
            // PP: its BeginEventId 2 equals the EventTypeId of the WY exit events. ToWorkTime is
            // false for it.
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
            // SN: its BeginEventId 4 equals the EventTypeId of the two breakfast-break events. The
            // calendar day's max constraint and the breakfast assertion both refer to code SN.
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
            // PO is a Period type with ToWorkTime false. No event in this case uses EventTypeId 5,
            // its BeginEventId.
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
            // N1 starts the run N1 to N5, with ids 6 to 10 and BeginEventIds 6 to 10. N1 is also
            // the type attached to the calendar day's overtime interval and the code of the last
            // assertion.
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
            // First Day-period type. This entry and the Day entries after it, through id 22, all
            // carry BeginEventId -1 instead of an event id.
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
            // Period types resume here. From this point event ids are not in id order: WSZ takes
            // 18, while US1 to US5 take 13 to 17.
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
            // Ids jump from 24 to 32 here and from 36 to 66 at S1. Lookups by AttendanceTypeId
            // must use these values, not positions in the list.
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
            // S1 through P15 have an empty PredefinedCode and BeginEventIds 39 to 43. None of the
            // events here uses those ids.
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
        }

        /// <summary>
        /// Rebuilds every input field from literals, so each test starts from identical data
        /// whatever ran before it. It sets the dates and employee, adds an overtime interval and a
        /// constraint to CalendarDays[0], then builds the catalogue, events, absences, holidays and
        /// pairs. The events must come after _employee because each one stores that reference.
        /// </summary>
        private void SetupEmployee()
        {
            _fromDateTime = new DateTime(2013, 1, 1, 0, 0, 0);
            // Ends one second before midnight so the range closes inside the third day.
            _toDateTime = new DateTime(2013, 1, 3, 23, 59, 59);

            // Calendar with exactly one day definition, for the second day of the range. The first
            // day is listed as a holiday, and the third day has events but no definition.
            _employee = new TaEmployee
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>
			{
				// WorkDayDate 2013-01-02 00:00:00,0
				new TaCalendarWorkDayDef{
					  // WorkDayDate carries the real day, while every DateTime below that is not
					  // MinValue uses a 2000-01-01 date, so only their times differ. The shift
					  // runs 7:00 to 15:00 with an 8-hour norm. The day window is 6:00 to 23:00,
					  // later exit is allowed until 23:59, and night time runs 22:00 to 6:00
					  // across midnight. Precision rounding is off for both ends.
					  WorkDayDate    = new DateTime(2013, 1, 2, 0, 0, 0),
						DayDefinitionId  = 2,
						Code             = "DR7",
						Name             = "Dzień roboczy 7-15",
						ColorCode        = 143,
						WorkDayType      = TaWorkDayType.WorkDay,
						WorkingTimeType  = TaWorkingTimeType.Fixed,
						DayDefBegin      = new DateTime(2000, 1, 1, 6, 0, 0),
						DayDefEnd        = new DateTime(2000, 1, 1, 23, 0, 0),
						StartWork        = new DateTime(2000, 1, 1, 7, 0, 0),
						EndWork          = new DateTime(2000, 1, 1, 15, 0, 0),
						TimeForExit      = 90,
						LaterExitTime    = new DateTime(2000, 1, 1, 23, 59, 0),
						EarlierEntryTime = DateTime.MinValue,
						OvertimeCalcType = 1,
						WorkHoursNorm    = new TimeSpan(8,0,0),
						NightTimeBegin   = new DateTime(2000, 1, 1, 22, 0, 0),
						NightTimeEnd     = new DateTime(2000, 1, 1, 6, 0, 0),
						NumberOfShifts   = 0,
						BegFirstShiftDate = DateTime.MinValue,
						BegEndWorkHour   = new DateTime(2000, 1, 1, 5, 0, 0),
            BeginWorkPrecisionEnabled = false, 
            EndWorkPrecisionEnabled = false, 
            BeginWorkPresision = 30, 
            EndWorkPrecision = 30, 
            BeginWorkMargin = 5, 
            EndWorkMargin = 3, 
            DelayAfterTime = DateTime.MinValue,
            EarlierExitBeforeTime = DateTime.MinValue,
						Breaks           = new List<TaAttendanceInterval>(),
						Overtimes        = new List<TaAttendanceInterval>(),
						Shifts           = new List<TaAttendanceInterval>(),
            ListNormativeMinConstraints = new List<TaConstraint>(),
            ListNormativeMaxConstraints = new List<TaConstraint>()
					},
				}
			},
			Groupid = 1,
			EmploymentDate = DateTime.MinValue, 
			DismissDate = DateTime.MinValue,			
		};
            
            // Indexes CalendarDays[0], the only day definition created above. The interval carries
            // its own N1 instance whose fields match the catalogue's N1 entry; keep the two in
            // step when editing either. Both overtime assertions expect 4:20, so all overtime in
            // this case is expected under N1.
            _employee.Calendar.CalendarDays[0].Overtimes.Add(
                    new TaAttendanceInterval
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2014, 11, 18, 8, 0, 0),
                        EndInterval = new DateTime(2014, 11, 18, 8, 0, 0),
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
                    }
                );
            // Caps SN at 20 minutes with Trim set, and ActualValue starts null. The events give
            // two 30-minute breakfast breaks, 9:00:30 to 9:30:30 and 10:30:30 to 11:00:30, 60
            // minutes in all. The breakfast assertion expects 0:20, which is this TimeValue. The
            // SN instance here is separate from the catalogue entry but has the same fields.
            _employee.Calendar.CalendarDays[0].ListNormativeMaxConstraints.Add(
                    new TaConstraint
                    {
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
                        TimeValue= new TimeSpan(0,20,0),
                        ActualValue = null,
                        Trim = true
                    }
                );

            // Built after the calendar. The calendar's N1 and SN instances are independent objects
            // and do not come from this list.
            setupAttendanceTypes();

            // Nine events. Each holds the same _employee, and a type whose EventTypeId is 1 for
            // WE, 2 for WY or 4 for SN. These ids match the BeginEventId of PR, PP and SN in the
            // catalogue.
            _events = new List<TaEvent>();
            // Entry at 6:51:30, 8.5 minutes before StartWork 7:00. From here to the 20:00 exit is
            // 13:08:30, half a minute short of the 13:09 that the total-time test expects.
            _events.Add(new TaEvent()
            {
                EventID = 97,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 2, 6, 51, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }
            );
            // First breakfast break starts at 9:00:30. The WE event at 9:30:30 closes it after 30
            // minutes.
            _events.Add(new TaEvent()
            {
                EventID = 826,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 2, 9, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                    PredefinedCode = "SN"
                }
            }
            );
            // Return from the first break. The day continues as work until the second SN event.
            _events.Add(new TaEvent()
            {
                EventID = 827,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 2, 9, 30, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }
            );
            // Second breakfast break at 10:30:30, again 30 minutes before the next WE event.
            // Together with the first break this makes 60 raw minutes against the 20-minute cap.
            _events.Add(new TaEvent()
            {
                EventID = 828,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 2, 10, 30, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 4,
                    EventCode = 18,
                    EventName = "Przerwa śniadaniowa",
                    Predefined = true,
                    PredefinedCode = "SN"
                }
            }
            );
            // Return from the second break at 11:00:30. The next event that is not deleted is the
            // 20:00 exit.
            _events.Add(new TaEvent()
                            {
                                EventID = 829,
                                AnEmployee = _employee,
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
                                EventDate = new DateTime(2013, 1, 2, 11, 0, 30),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }
            );
            // Exit at 15:20:40, marked IsDeleted. The expected 12:20 calculated time and 4:20
            // overtime match a day ending at the 20:00 exit, not at this one.
            _events.Add(new TaEvent()
            {
                EventID = 98,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 2, 15, 20, 40),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            }
            );
            // WY exit at 20:00. This is five hours past the 15:00 EndWork and before the 23:59
            // LaterExitTime.
            _events.Add(new TaEvent()
                            {
                                EventID = 825,
                                AnEmployee = _employee,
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
                                EventDate = new DateTime(2013, 1, 2, 20, 0, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            }
            );
            // Third-day entry at 6:59:50. With the 15:11 exit this pair spans 8:11:10, yet the
            // expected totals already add up from the second day's events alone. The third day has
            // no calendar definition in this case.
            _events.Add(new TaEvent()
                            {
                                EventID = 99,
                                AnEmployee = _employee,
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
                                EventDate = new DateTime(2013, 1, 3, 6, 59, 50),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 1,
                    EventCode = 0,
                    EventName = "Wejście",
                    Predefined = true,
                    PredefinedCode = "WE"
                }
            }
            );
            // Third-day exit at 15:11, of type WY, not deleted.
            _events.Add(new TaEvent()
            {
                EventID = 100,
                AnEmployee = _employee,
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
                EventDate = new DateTime(2013, 1, 3, 15, 11, 0),
                IsDeleted = false,
                TaType = new TaEventType()
                {
                    EventTypeId = 2,
                    EventCode = 16,
                    EventName = "Wyjście",
                    Predefined = true,
                    PredefinedCode = "WY"
                }
            }
            );

            // Absences and, below, pairs are empty lists rather than null.
            _absences = new List<TAAbsence>();
            
            _holidays = new List<TaHoliday>();
            // The only holiday is the first day of the range at midnight, with an empty name. No
            // event falls on that day.
            _holidays.Add( new TaHoliday {
  			    HolidayName = "",
	            HolidayDate = new DateTime(2013, 1, 1, 0, 0, 0),
            });
            
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
            
        }

        #endregion

        /// <summary>
        /// Expects 12:20 of calculated time. This equals 7:00 to 20:00 (13:00) minus 40 minutes,
        /// the breakfast time above the 20-minute SN cap (60 − 20). It also equals 7:40 PR + 0:20
        /// SN + 4:20 N1.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeOK()
        {
            // Order matters: SetupEmployee fills the fields SetupTest reads, and WorkHistory is
            // read only after CalculateWorkResults has run on the new period.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            // The history comes from the engine, not from WorkPeriod, so the assertions read only
            // the engine's results.
            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan calctime= workhistory.GetCalcTimePeriod();

            Assert.AreEqual(new TimeSpan(12, 20, 0), calctime);
        }

        /// <summary>
        /// Expects 13:09 of total time, 49 minutes more than the 12:20 calculated time. The gap is
        /// the 40 capped breakfast minutes plus about 8.5 minutes between the 6:51:30 entry and the
        /// 7:00 start.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsTotalTimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan totaltime = workhistory.GetTimePeriod();

            Assert.AreEqual(new TimeSpan(13, 9, 0), totaltime);
        }

        /// <summary>
        /// Expects 7:40 under PR. Together with the 20 allowed breakfast minutes this fills the
        /// 8-hour WorkHoursNorm exactly.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan worktimesum = workhistory.GetAttendanceSumCalcTimePeriod("PR");

            Assert.AreEqual(new TimeSpan(7,40,0), worktimesum);
        }

        /// <summary>
        /// Expects 0:20 under SN. This equals the TimeValue of the day's SN max constraint, not the
        /// 60 raw minutes between the SN and WE events.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsBreakfastTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan breakfasttimesum = workhistory.GetAttendanceSumCalcTimePeriod("SN");

            Assert.AreEqual(new TimeSpan(0,20,0), breakfasttimesum);
        }

        /// <summary>
        /// Sum across all overtime types. The expected 4:20 is the 12:20 calculated time minus the
        /// 8:00 norm.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan breakfasttimesum = workhistory.GetOvertimesSum();

            Assert.AreEqual(new TimeSpan(4,20,0), breakfasttimesum);
        }

        /// <summary>
        /// Same 4:20 under N1 alone. Matching the overall sum means no other overtime code is
        /// expected to receive time.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_01_2013_01_03IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);

            var workhistory = CalculationEngine.WorkHistory();

            TimeSpan breakfasttimesum = workhistory.GetAttendanceSumCalcTimePeriod("N1");

            Assert.AreEqual(new TimeSpan(4,20,0), breakfasttimesum);
        }
    }
}
