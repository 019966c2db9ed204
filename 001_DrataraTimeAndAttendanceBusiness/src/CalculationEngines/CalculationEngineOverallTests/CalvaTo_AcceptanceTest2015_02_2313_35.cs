/*
 * Acceptance test for one work day on a flexible calendar: an employee who enters and then leaves
 * through a business-exit event type. SetupEmployee fills the private fields with a calendar day,
 * the attendance-type catalogue, two events, one holiday and empty absence and pair lists.
 * SetupTest then wraps those fields in a TaWorkPeriod that is widened by a day on each side. Each
 * test runs these two steps in that order, passes the period to the calculation engine, reads the
 * resulting TaWorkHistory, and checks one total against a fixed TimeSpan.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogicEngine;
using Dratara.TimeAndAttendance.BusinessObjects;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.CalculationEngineOverallTests {


    /// <summary>
    /// Both tests share one engine instance, because NUnit by default creates one fixture object
    /// for all its tests. Each test rebuilds every input before it calculates.
    /// </summary>
    [TestFixture]
    public class CalvaTo_AcceptanceTest2015_02_2313_35
    {
        /// <summary>
        /// Filled by SetupEmployee. The same object is set as AnEmployee on every event, so the
        /// events and the work period point to one employee.
        /// </summary>
        private TaEmployee _employee;
        /// <summary>
        /// The range runs from 2013-01-13 to 2013-01-15. SetupTest widens it, so these fields are
        /// never used directly as the calculation bounds.
        /// </summary>
        private DateTime _fromDateTime;
        private DateTime _toDateTime;
        /// <summary>
        /// Holds one entry, 2013-01-15, the day after the only defined calendar day.
        /// </summary>
        private List<TaHoliday> _holidays;
        /// <summary>
        /// Holds two events, in time order: an entry at 05:54:20 and a WSZ exit at 12:21:20 on
        /// 2013-01-14.
        /// </summary>
        private List<TaEvent> _events;
        private List<TAAbsence> _absences;
        /// <summary>
        /// The attendance-type catalogue built by setupAttendanceTypes. SetupEmployee calls it, so
        /// it is ready before SetupTest reads it.
        /// </summary>
        private List<TaAttendancePeriod> _attendancetypes;
        /// <summary>
        /// Left empty in this scenario.
        /// </summary>
        private List<TaAttendanceTypesPair> _attendanceTypesPairs;

        /// <summary>
        /// A public setter lets another ICalculationEngine be swapped in. The tests only call
        /// CalculateWorkResults and then WorkHistory on it.
        /// </summary>
        public ICalculationEngine CalculationEngine { get; set;}
        public TaWorkPeriod WorkPeriod { get; set; }

        public CalvaTo_AcceptanceTest2015_02_2313_35()
        {
            // The concrete engine is picked here, once per fixture instance, not per test.
            CalculationEngine = new RmDrataraTaCalculationEngine();
        }


        /// <summary>
        /// Reads the fields that SetupEmployee fills, so it must run after SetupEmployee. Called
        /// first, it would copy nulls and default dates into the period.
        /// </summary>
        private void SetupTest()
        {
            if(WorkPeriod != null) WorkPeriod = null;
            // The period runs one day before _fromDateTime and one day after _toDateTime. With the
            // values here that is 2013-01-12 00:00 to 2013-01-16 00:00. The lists are assigned by
            // reference, not copied.
            WorkPeriod = new TaWorkPeriod
            {
                Employee = this._employee,
                FromDateTime = this._fromDateTime.AddDays(-1),
                ToDateTime = this._toDateTime.AddDays(1),
                Holidays = this._holidays,
                EventsList = this._events,
                Absences = this._absences,
                AttendanceTypes = _attendancetypes,
                AttendanceTypesPairs = this._attendanceTypesPairs
            };
        }


        /// <summary>
        /// Setup typów obecności. 
        /// </summary>
        private void setupAttendanceTypes()
        {
            // Builds a new list on every call, so repeated setups do not add duplicate types.
            this._attendancetypes = new List<TaAttendancePeriod>();
            // For Period types, BeginEventId matches an event type id. PR uses 1, the EventTypeId
            // of the entry event in this test. Day types below use -1 instead.
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 1, Code = "PR", Name = "Praca", ShortName = "", Color = 17, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 1, PredefinedCode = "WRK", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            // Among all 34 types, ToWorkTime is false only for PP, PO, ZP, NN and UB. Holiday and
            // ToLeaveAllowance are false for every type.
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 2, Code = "PP", Name = "Poza pracą", ShortName = "", Color = 154, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 2, PredefinedCode = "OWR", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 3, Code = "WS", Name = "Wyjście służbowe", ShortName = "", Color = 111, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 3, PredefinedCode = "WS", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 4, Code = "SN", Name = "Śniadanie", ShortName = "", Color = 76, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 4, PredefinedCode = "SN", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 5, Code = "PO", Name = "Przerwa obiadowa", ShortName = "", Color = 77, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 5, PredefinedCode = "LN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 6, Code = "N1", Name = "Nadgodziny 1", ShortName = "", Color = 165, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 6, PredefinedCode = "OT1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
               {AttendanceTypeId = 7, Code = "N2", Name = "Nadgodziny 2", ShortName = "", Color = 8, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 7, PredefinedCode = "OT2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 8, Code = "N3", Name = "Nadgodziny 3", ShortName = "", Color = 23, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 8, PredefinedCode = "OT3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 9, Code = "N4", Name = "Nadgodziny 4", ShortName = "", Color = 12, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 9, PredefinedCode = "OT4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 10, Code = "N5", Name = "Nadgodziny 5", ShortName = "", Color = 4, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 10, PredefinedCode = "OT5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 11, Code = "ZP", Name = "Zwolnienie się pracownika", ShortName = "", Color = 82, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 11, PredefinedCode = "ODL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            // From here to UWZ every type uses PeriodType Day and BeginEventId -1. Period types
            // start again at DYZ.
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 12, Code = "NN", Name = "Nieobecność nieusprawiedliwiona", ShortName = "", Color = 10, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NN", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 13, Code = "NU", Name = "Nieobecność usprawiedliwiona", ShortName = "", Color = 60, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "NU", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 14, Code = "DE", Name = "Delegacja", ShortName = "", Color = 62, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "DE", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 15, Code = "UW", Name = "Urlop wypoczynkowy", ShortName = "", Color = 113, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UW", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 16, Code = "UM", Name = "Urlop macierzyński", ShortName = "", Color = 99, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "MTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 17, Code = "UWY", Name = "Urlop wychowawczy", ShortName = "", Color = 63, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "PTL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 18, Code = "UB", Name = "Urlop bezpłatny", ShortName = "", Color = 115, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UPL", ToWorkTime = false, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 19, Code = "UO", Name = "Urlop okolicznościowy", ShortName = "", Color = 167, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "OCL", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 20, Code = "CH", Name = "Zwolnienie chorobowe", ShortName = "", Color = 70, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "CH", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 21, Code = "ONC", Name = "Opieka nad członkiem rodziny", ShortName = "", Color = 136, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "ONC", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 22, Code = "UWZ", Name = "Urlop na żądanie", ShortName = "", Color = 125, PeriodType = TaAttendancePeriodType.Day, BeginEventId = -1, PredefinedCode = "UWZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            this._attendancetypes.Add(new TaAttendancePeriod
                {AttendanceTypeId = 23, Code = "DYZ", Name = "Dyżur", ShortName = "", Color = 121, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 12, PredefinedCode = "DUT", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false});
            // The type this test is about. Its BeginEventId 18 equals the EventTypeId of the
            // second event, and its PredefinedCode "WSZ" is the key the second test sums by.
            this._attendancetypes.Add(new TaAttendancePeriod
                 { AttendanceTypeId = 24, Code = "WSZ", Name = "Wyjście służbowe z automatycznym zamknięciem", ShortName = "", Color = 134, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 18, PredefinedCode = "WSZ", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // Ids jump from 24 to 32 and then to 66. The ids are taken as given and do not need to
            // be contiguous.
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 32, Code = "US1", Name = "Użytkownika1", ShortName = "", Color = 84, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 13, PredefinedCode = "US1", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 33, Code = "US2", Name = "Przerwa na karmienie", ShortName = "", Color = 86, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 14, PredefinedCode = "US2", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 34, Code = "US3", Name = "Użytkownika3", ShortName = "", Color = 88, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 15, PredefinedCode = "US3", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 35, Code = "US4", Name = "Użytkownika4", ShortName = "", Color = 92, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 16, PredefinedCode = "US4", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 36, Code = "US5", Name = "Przerwa ", ShortName = "", Color = 94, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 17, PredefinedCode = "US5", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            // These last five types have an empty PredefinedCode, unlike every type above them.
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 66, Code = "S1", Name = "Praca na Stanowisku 1", ShortName = "", Color = 49, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 39, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 67, Code = "S2", Name = "Praca na Stanowisku 2", ShortName = "", Color = 66, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 40, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 68, Code = "S3", Name = "Praca na Stanowisku 3", ShortName = "", Color = 80, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 41, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 69, Code = "PNP", Name = "Przerwa na papierosa", ShortName = "", Color = 52, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 42, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });
            this._attendancetypes.Add(new TaAttendancePeriod
                { AttendanceTypeId = 70, Code = "P15", Name = "Przerwa do 15 min", ShortName = "", Color = 51, PeriodType = TaAttendancePeriodType.Period, BeginEventId = 43, PredefinedCode = "", ToWorkTime = true, Holiday = false, ToLeaveAllowance = false });

        }


        /// <summary>
        /// Setup pracownika z kalendarzem. 
        /// </summary>
        private void SetupEmployee()
        {
            // Both bounds are midnight. Only the middle day, 2013-01-14, gets a calendar
            // definition below.
            this._fromDateTime = new DateTime(2013, 1, 13, 0, 0, 0);
            this._toDateTime = new DateTime(2013, 1, 15, 0, 0, 0);
            // The calendar starts with an empty day list and is filled after this initializer.
            // EmploymentDate and DismissDate are both DateTime.MinValue.
            this._employee = new TaEmployee
            {
                EmployeeId = 10,
                EmployeeTaid = "001",
                LastName = "Kowalski",
                FirstName = "Jan",
                Calendar = new TaCalendar
                {
                    CalendarId = 13,
                    CalendarName = "Nienormowany",
                    CalendarYear = 2013,
                    CalendarDays = new List<TaCalendarWorkDayDef>()
                },
                Groupid = 6,
                EmploymentDate = DateTime.MinValue,
                DismissDate = DateTime.MinValue
            };

            //setup dni dla kalendarza

            TaCalendarWorkDayDef dayOne = new TaCalendarWorkDayDef()
                                            {
                                                WorkDayDate = new DateTime (2013,1,14,0,0,0),
                                                DayDefinitionId = 16,
                                                Code = "ND",
                                                Name = "Nienormowany dzień",
                                                ColorCode = 64,
                                                WorkDayType = TaWorkDayType.WorkDay,
                                                WorkingTimeType = TaWorkingTimeType.Flexible,
                                                DayDefBegin = new DateTime(2001,1,1,4,0,0),
                                                DayDefEnd = new DateTime(2001,1,1,23,0,0),
                                                StartWork = new DateTime(2001,1,1,0,0,0),
                                                EndWork = new DateTime(2001,1,2,0,0,0),
                                                TimeForExit = 90,
                                                LaterExitTime = DateTime.MinValue,
                                                EarlierEntryTime = DateTime.MinValue,
                                                OvertimeCalcType = 0,
                                                WorkHoursNorm = new TimeSpan(8,0,0),
                                                NightTimeBegin = new DateTime(2001,1,1,22,0,0),
                                                NightTimeEnd = new DateTime(2001,1,1,6,0,0),
                                                NumberOfShifts = 0,
                                                BegFirstShiftDate = DateTime.MinValue,
                                                BegEndWorkHour = new DateTime(2001,1,1,5,0,0),
                                                BeginWorkPrecisionEnabled = true,
                                                EndWorkPrecisionEnabled = true,
                                                BeginWorkPresision = 30,
                                                EndWorkPrecision = 30,
                                                BeginWorkMargin = 5,
                                                EndWorkMargin = 5,
                                                DelayAfterTime = DateTime.MinValue,
                                                EarlierExitBeforeTime = DateTime.MinValue,
                                                SunAndHolidayCountBegin = new DateTime(2006,11,20,5,0,0),
                                                Breaks = new List<TaAttendanceInterval>(),
                                                Overtimes = new List<TaAttendanceInterval>(),
                                                Shifts = new List<TaAttendanceInterval>(),
                                                ListNormativeMinConstraints = new List<TaConstraint>(),
                                                ListNormativeMaxConstraints = new List<TaConstraint>()
                                            };

            // This is the only entry added. 2013-01-13 and the holiday 2013-01-15 have no day
            // definition in this calendar.
            this._employee.Calendar.CalendarDays.Add(dayOne);


            // Called here so the types exist before SetupTest copies the field into the period.
            this.setupAttendanceTypes();

            #region zdarzenia
            //zdarzenia 
            _events = new List<TaEvent>();
            // Entry event of type 1 ("WE") at 05:54:20, through control point "1".
            _events.Add(new TaEvent
            {
                EventID = 21,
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
                EventDate = new DateTime(2013, 1, 14, 5, 54, 20),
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

            // Exit of type 18 ("WSZ") at 12:21:20, exactly 6 h 27 min after the entry. No later
            // event follows it in the list.
            _events.Add(new TaEvent
            {
                EventID = 22,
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
                EventDate = new DateTime(2013, 1, 14, 12, 21, 20),
                IsDeleted = false,
                TaType = new TaEventType
                {
                    EventTypeId = 18,
                    EventCode = 150,
                    EventName = "Wyjście służbowe z automatycznym zamknięciem",
                    Predefined = true,
                    PredefinedCode = "WSZ"
                }
            });






            #endregion

            // No absences, so only the two events and the calendar drive the result.
            _absences = new List<TAAbsence>();

            //święta

            _holidays = new List<TaHoliday>();
            // The holiday falls on 2013-01-15, inside the widened period but outside the defined
            // work day.
            _holidays.Add(new TaHoliday
            {
                HolidayName = "",
                HolidayDate = new DateTime(2013, 1, 15, 0, 0, 0)

            });

            // Empty as well. Like the other lists, it is rebuilt on every call to SetupEmployee.
            _attendanceTypesPairs = new List<TaAttendanceTypesPair>();
       
        }




        /// <summary>
        /// Checks the total calculated work time for the period.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_13_2013_01_15IsWorkTimeOK()
        {
            // Setup order matters: SetupEmployee fills the fields that SetupTest reads.
            this.SetupEmployee();
            this.SetupTest();
            // Computes results for the period. WorkHistory is read only after this call.
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory  res = this.CalculationEngine.WorkHistory();
            var x = (res.GetCalcTimePeriod());

            // Expects exactly 8 h. The raw gap between the two events is only 6 h 27 min, so this
            // 8 h is a figure the engine produces, not the raw gap.
            Assert.AreEqual(new TimeSpan(8, 0, 0), x);

        }


        /// <summary>
        /// Checks the time booked to the WSZ attendance type in the same scenario.
        /// </summary>
        [Test]
        public void CalvaTo2013_01_13_2013_01_15IsWorkTimeAttendanceOK()
        {
            this.SetupEmployee();
            this.SetupTest();
            this.CalculationEngine.CalculateWorkResults(WorkPeriod);

            TaWorkHistory res = this.CalculationEngine.WorkHistory();
            // The key "WSZ" matches the PredefinedCode and Code of attendance type 24.
            var x = (res.GetAttendanceSumCalcTimePeriod("WSZ"));

            // Expects 1 h 39 min of WSZ time. That is the exact difference between the 8 h checked
            // in the first test and the 6 h 21 min from 06:00 to 12:21.
            Assert.AreEqual(new TimeSpan(1,39,0), x);

        }

    }
}
