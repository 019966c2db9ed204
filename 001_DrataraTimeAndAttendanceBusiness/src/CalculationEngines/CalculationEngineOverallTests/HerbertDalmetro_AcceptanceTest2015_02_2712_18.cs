/*
 * Builds a fixed three-day attendance scenario for one employee and checks the time totals that
 * the calculation engine reports for it. SetupEmployee fills every private field: the date range,
 * an employee whose calendar defines only the middle day, the full list of attendance types, seven
 * clock punches and empty lists of absences, holidays and type pairs. SetupTest then wraps those
 * fields into the WorkPeriod handed to the engine, so it must run after SetupEmployee. Each test
 * rebuilds that state, runs CalculateWorkResults, reads the result through WorkHistory and
 * compares one total with a fixed TimeSpan.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

using NUnit.Framework;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests
{
    /// <summary>
    /// Zawiera testy sprawdzające obliczenia wymiaru czasu pracy dla pracownika 
    /// </summary>
    [TestFixture]
    public class HerbertDalmetro_AcceptanceTest2015_02_2712_18
    {
        /// <summary>
        /// Pracownik dla którego wykonywany jet test
        /// </summary>
        private TaEmployee _employee;

        /// <summary>
        /// Początek przedziału czasu dla którego testowane jest obliczanie wymiaru czasu pracy
        /// </summary>
        private DateTime _fromDateTime;

        /// <summary>
        /// Koniec przedziału czasu dla którego testowane jest obliczanie wymiaru czasu pracy
        /// </summary>
        private DateTime _toDateTime;

        /// <summary>
        /// Lista świąt w testowanym przedziale czasu
        /// </summary>
        private List<TaHoliday> _holidays;

        /// <summary>
        /// Lista zdarzeń pracownika w testowanym przedziale czasu
        /// </summary>
        private List<TaEvent> _events;

        /// <summary>
        /// Lista przepustek pracownika w testowanym przedziale czasu
        /// </summary>
        private List<TAAbsence> _absences;

        /// <summary>
        /// Lista stref dostępnych w systemie
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;

        /// <summary>
        /// Lista par stref obecności (Obecność/Nieobecność)
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// Silnik obliczania wymiaru czasu pracy
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set; }

        /// <summary>
        /// Określa okres pracy, na podstawie którego obliczany jest wymiar czasu pracy
        /// </summary>
        public TaWorkPeriod WorkPeriod { get; set; }

        /// <summary>
        /// Kontruktor utworzonej klasy
        /// </summary>
        public HerbertDalmetro_AcceptanceTest2015_02_2712_18()
        {
            // The engine is created once, in the constructor. NUnit builds one instance of a
            // fixture class by default, so every test in this class calls CalculateWorkResults on
            // the same engine object, while the input data is rebuilt before each call.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }

        /// <summary>
        /// Ustawia parametry testu
        /// </summary>
        private void SetupTest()
        {
            if (WorkPeriod != null)
                WorkPeriod = null;

            // The period is one day wider than the tested range on each side. With the range set
            // in SetupEmployee it starts at midnight of the day before the first day and ends at
            // 23:59 of the day after the last day. The lists are passed by reference, not copied,
            // so later changes to the private lists would show up in WorkPeriod.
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

        /// <summary>
        /// Ustawia strefy dostępu w systemie na podstawie danych odczytanych z analizowanej bazy
        /// </summary>
        private void setupAttendanceTypes()
        {
            // A new list is made on each call, so running SetupEmployee before every test never
            // adds duplicate types. The list holds 34 entries with ids 1 to 24, 32 to 36 and 66 to
            // 70. Ids are not contiguous, so code that looks a type up must match AttendanceTypeId
            // rather than use list position.
            _attendancetypes = new List<TaAttendancePeriod>();
            // BeginEventId links a period type to the event type that opens it. Here it is 1, the
            // EventTypeId of the entry punches built later. In the same way type 2 matches the
            // exit punches (event type 2) and type 3 matches the business-exit punch (event type
            // 3).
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
            // One of the six types whose ToWorkTime is false. The others are PO (5), N5 (10), ZP
            // (11), NN (12) and UB (18). All the remaining types set it to true.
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
            // Business exit, opened by event type 3. The third day's deleted punch carries that
            // event type.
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
            // The lunch break is excluded from work time, while the breakfast type just above
            // counts toward it.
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
            // N1 is the type that the 30-minute overtime interval on the calendar day uses. The N1
            // test sums time under this code.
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
            // The code N5 is reused here with a name different from the other overtime types, and
            // ToWorkTime is false. The zero-length interval on the calendar day is tagged with a
            // copy of this type.
            _attendancetypes.Add(new TaAttendancePeriod()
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
            // Day-based types (PeriodType Day) use BeginEventId -1. No punch opens them, unlike
            // the Period types above, which each name an event id.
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
            // The first Period type added after the day-based block. Its BeginEventId of 12
            // continues the event-id sequence that ends at 11 with ZP.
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
            // BeginEventId jumps to 18 here, while the following US1 to US5 types take 13 to 17.
            // Event ids therefore do not follow list order.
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
            // The ids jump from 24 to 32 here, and again from 36 to 66 at S1 below.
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
            // This type and the four below have an empty PredefinedCode, so only Code and
            // AttendanceTypeId identify them. Their BeginEventId runs from 39 to 43.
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
        /// Ustawia parametry pracownika i przedzauł czasu dla potrzeb testów obliczania wymiaru czasu pracy
        /// </summary>
        private void SetupEmployee()
        {
            #region super parameters
            // The range starts at midnight of the first of three consecutive days. Every punch
            // below falls inside it.
            _fromDateTime = new DateTime(2013, 01, 08, 00, 00, 00);
            // The end is 23:59 of the third day, not midnight of the next day. The one-day
            // widening in SetupTest is added on top of this value.
            _toDateTime = new DateTime(2013, 01, 10, 23, 59, 00);
            #endregion

            #region create calendar

                // The calendar starts with an empty CalendarDays list and is filled below.
                // EmploymentDate and DismissDate are both left at DateTime.MinValue.
                _employee = new TaEmployee()
            {
                EmployeeId = 1,
                EmployeeTaid = "002",
                LastName = "Nowak",
                FirstName = "Jan",
                Calendar = new TaCalendar()
                {
                    CalendarId = 15,
                    CalendarName = "Tygodniowy 7:00 - 15:00",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 1,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            // This is the only calendar day added, and it covers the middle day of the range. The
            // first and third days have punches but no day definition. The fixed hours are 07:00
            // to 15:00, with a day window of 05:00 to 18:00 and an 8-hour norm. The night window
            // of 22:00 to 06:00 wraps past midnight. Every time field shares one fixed date, so
            // only their times of day differ. SunAndHolidayCountBegin is the exception and uses a
            // different date.
            TaCalendarWorkDayDef calendarday = new TaCalendarWorkDayDef()
            {
                WorkDayDate = new DateTime(2013, 01, 09, 00, 00, 00),
                DayDefinitionId = 2,
                Code = "DR7",
                Name = "Dzień roboczy 7-15",
                ColorCode = 143,
                WorkDayType = TaWorkDayType.WorkDay,
                WorkingTimeType = TaWorkingTimeType.Fixed,
                DayDefBegin = new DateTime(2001, 01, 01, 05, 00, 00),
                DayDefEnd = new DateTime(2001, 01, 01, 18, 00, 00),
                StartWork = new DateTime(2001, 01, 01, 07, 00, 00),
                EndWork = new DateTime(2001, 01, 01, 15, 00, 00),
                TimeForExit = 90,
                LaterExitTime = new DateTime(2001, 01, 01, 16, 00, 00),
                EarlierEntryTime = DateTime.MinValue,
                OvertimeCalcType = 1,
                WorkHoursNorm = new TimeSpan(8, 00, 00),
                NightTimeBegin = new DateTime(2001, 01, 01, 22, 00, 00),
                NightTimeEnd = new DateTime(2001, 01, 01, 06, 00, 00),
                NumberOfShifts = 0,
                BegFirstShiftDate = DateTime.MinValue,
                BegEndWorkHour = new DateTime(2001, 01, 01, 05, 00, 00),
                BeginWorkPrecisionEnabled = true,
                EndWorkPrecisionEnabled = true,
                BeginWorkPresision = 30,
                EndWorkPrecision = 30,
                BeginWorkMargin = 5,
                EndWorkMargin = 5,
                DelayAfterTime = new DateTime(2001, 01, 01, 07, 00, 00),
                EarlierExitBeforeTime = new DateTime(2001, 01, 01, 15, 00, 00),
                SunAndHolidayCountBegin = new DateTime(2006, 11, 20, 05, 00, 00),
                Breaks = new List<TaAttendanceInterval>(),
                Overtimes = new List<TaAttendanceInterval>(),
                Shifts = new List<TaAttendanceInterval>(),
                ListNormativeMinConstraints = new List<TaConstraint>(),
                ListNormativeMaxConstraints = new List<TaConstraint>()
            };

            // The first overtime interval begins and ends at 08:00, so it spans zero minutes. It
            // uses the N5 type, whose ToWorkTime is false. The AttendanceType is a new object
            // holding the same values as list entry 10, not a reference to that entry.
            calendarday.Overtimes.Add
                (
                    new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2015, 02, 25, 8, 0, 0),
                        EndInterval = new DateTime(2015, 02, 25, 8, 0, 0),
                        AttendanceType = new TaAttendancePeriod()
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
                        },
                        Trim = false
                    }
                );
            // The second interval runs from 08:00 to 08:30, which is 30 minutes. It is typed N1,
            // the code both overtime tests read, and both expect 30 minutes.
            calendarday.Overtimes.Add
                (
                    new TaAttendanceInterval()
                    {
                        AttType = TaIntervalType.TaOvertime,
                        BeginInterval = new DateTime(2015, 02, 25, 8, 0, 0),
                        EndInterval = new DateTime(2015, 02, 25, 8, 30, 0),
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
            // The day is added after its Overtimes list is filled. Because the list holds a
            // reference to calendarday, adding it earlier would give the same result.
            _employee.Calendar.CalendarDays.Add(calendarday);
            #endregion

            // The attendance types do not depend on the employee. They only need to exist before
            // SetupTest copies _attendancetypes into WorkPeriod.
            setupAttendanceTypes();

            // Seven punches are listed in time order: an entry and an exit on each day, plus one
            // extra business-exit punch on the third day. Every event points at the same _employee
            // object.
            _events = new List<TaEvent>();
            // First day: entry at 06:58:10, about two minutes before the 07:00 start. The first
            // day has no calendar definition.
            _events.Add(new TaEvent()
            {
                EventID = 105,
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
                EventDate = new DateTime(2013, 01, 08, 06, 58, 10),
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
            // First day exit at 15:20:40, giving 8h22m30s from the entry above.
            _events.Add(new TaEvent()
            {
                EventID = 106,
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
                EventDate = new DateTime(2013, 01, 08, 15, 20, 40),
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
            // Second day, the one with a calendar definition: entry at 06:51:10. That is within
            // the 05:00 to 18:00 day window and 8m50s before the 07:00 start.
            _events.Add(new TaEvent()
            {
                EventID = 107,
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
                EventDate = new DateTime(2013, 01, 09, 06, 51, 10),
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
            // Second day exit at 15:27:10. Presence runs from 06:51:10 to 15:27:10, which is
            // 8h36m. The exit falls before the 16:00 LaterExitTime.
            _events.Add(new TaEvent()
            {
                EventID = 108,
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
                EventDate = new DateTime(2013, 01, 09, 15, 27, 10),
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
            // Third day entry at 07:00:10, ten seconds after the fixed start time.
            _events.Add(new TaEvent()
            {
                EventID = 109,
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
                EventDate = new DateTime(2013, 01, 10, 7, 00, 10),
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
            // A business-exit punch (event type 3, PredefinedCode WS) at 10:17:10 on the third
            // day. It has IsDeleted set to true but is kept in the list, and no matching return
            // punch follows it.
            _events.Add(new TaEvent()
            {
                EventID = 110,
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
                EventDate = new DateTime(2013, 01, 10, 10, 17, 10),
                IsDeleted = true,
                TaType = new TaEventType()
                {
                    EventTypeId = 3,
                    EventCode = 17,
                    EventName = "Wyjście służbowe",
                    Predefined = true,
                    PredefinedCode = "WS"
                }
            });
           // Third day exit at 15:29:00. Counting from 07:00:10, that is 8h28m50s.
           _events.Add(new TaEvent()
           {
               EventID = 825,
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
               EventDate = new DateTime(2013, 01, 10, 15, 29, 00),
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
            // Absences, holidays and type pairs are empty lists, not null, so the scenario has no
            // leave, no public holiday and no attendance pairing rules.
            _absences = new List<TAAbsence>();

            // An empty holiday list means that none of the days in the widened period is treated
            // as a holiday by input data.
            _holidays = new List<TaHoliday>();
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();

        }

        /// <summary>
        /// 2013_01_08-2013_01_10_8h39 "pakiet minimalny"
        /// </summary>
        [Test, Category("NotYet")]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeOK()
        {
            // The order matters. SetupTest reads the fields that SetupEmployee assigns, and
            // calling it first would build WorkPeriod from values left by an earlier test or from
            // nulls.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // GetCalcTimePeriod gives the calculated time for the period, as distinct from the raw
            // total read by GetTimePeriod in the next test.
            TimeSpan calcTime = workHistory.GetCalcTimePeriod();
            // The expected 8h30m equals the 8-hour WorkHoursNorm plus the 30-minute N1 interval.
            // The test is tagged NotYet, a category that a test run can filter out.
            Assert.AreEqual(new TimeSpan(8, 30, 00), calcTime);
        }
        /// <summary>
        /// 2013_01_08-2013_01_10_8h39 "pakiet minimalny"
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsTotalTimeOK()
        {
            // Same setup and calculation as the other tests. Only the total that is read and the
            // expected value differ.
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // GetTimePeriod returns the total time for the period, and the test compares it
            // without any per-type filter.
            TimeSpan totalTime = workHistory.GetTimePeriod();
            // The expected value is the fixed 8h39m that this scenario pins. It is not the sum of
            // the three days' entry-to-exit spans, which is about 25h27m.
            Assert.AreEqual(new TimeSpan(8, 39, 00), totalTime);
        }
 
        
        /// <summary>
        /// This test has no Category attribute, so it is not part of the NotYet group that runs can
        /// exclude.
        /// </summary>
        [Test]
        public void HerbertDalmetro2013_01_08_2013_01_10IsWorkTimeAttendanceOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The sum is filtered by attendance type Code. "PR" is list entry 1, the work type
            // opened by entry punches.
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("PR");
            // The expected 8 hours equals the WorkHoursNorm of the only defined calendar day.
            Assert.AreEqual(new TimeSpan(8, 00, 00), totalTime);
        }

        /// <summary>
        /// This test reads the overall overtime sum, while the next one reads time under the N1
        /// code. Both expect 30 minutes, matching the one non-empty overtime interval on the
        /// calendar day.
        /// </summary>
        [Test, Category("NotYet")]
        public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeOK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // GetOvertimesSum is not filtered by code. The zero-length N5 interval adds nothing to
            // a plain duration sum of 0 plus 30 minutes.
            TimeSpan totalTime = workHistory.GetOvertimesSum();
            Assert.AreEqual(new TimeSpan(0, 30, 00), totalTime);
        }
        /// <summary>
        /// Tagged NotYet like the other overtime test, so a run that excludes that category skips
        /// it.
        /// </summary>
        [Test, Category("NotYet")]
        public void HerbertDalmetro2013_01_08_2013_01_10IsOvertimeN1OK()
        {
            SetupEmployee();
            SetupTest();
            CalculationEngine.CalculateWorkResults(WorkPeriod);
            var workHistory = CalculationEngine.WorkHistory();
            // The code passed here, "N1", must match the Code of the attendance type on the 08:00
            // to 08:30 interval. A mismatch would sum time under a different type.
            TimeSpan totalTime = workHistory.GetAttendanceSumCalcTimePeriod("N1");
            Assert.AreEqual(new TimeSpan(0, 30, 00), totalTime);
        }
    }
}
