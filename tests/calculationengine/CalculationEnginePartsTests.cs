/*
 * Tests single pieces of the time-and-attendance calculation engine in isolation, each on a fixed
 * day. Each test builds only the business objects its piece reads and asserts the value the piece
 * returns or writes back. The pieces covered are the day-definition begin/end calculators, a
 * fixed-overtime lookup, the holiday and Sunday validator and time calculator, a duty-exit
 * work-time calculator, period-item sorting, the raw event analyzer and an array complement check.
 * No state is shared between tests. The Event helper gives each event only an ID, a time and a
 * predefined type code.
 */
using System;
using System.Collections.Generic;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.DayDefBeginEndCalculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays.Calculators;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.Overtimes.EventsDuringOvertimeHandlers;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.RawEventsAnalyzer;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.WorkTimeCalculators;
using NUnit.Framework;

namespace Dratara.Tests.CalculationEngine
{
    /// <summary>
    /// 001's calculation steps, each on a plain day of its own.
    /// </summary>
    [TestFixture]
    public class CalculationEnginePartsTests
    {
        /// <summary>
        /// Every time below is an hour offset from midnight of this day, so Day.AddHours(27) is
        /// 03:00 on the next day.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2014, 7, 15);

        private static TaEvent Event(int id, DateTime date, string code)
        {
            // Only the ID, the time and the type's predefined code are filled in, so any
            // classification by the code under test can rest only on that code.
            return new TaEvent { EventID = id, EventDate = date, TaType = new TaEventType { PredefinedCode = code } };
        }

        [Test]
        public void FixedDayKeepsAStoredBeginEarlierThanItsOvertime()
        {
            // Overtime from 06:30 before a 07:00 start; the day is stored to begin at 05:00.
            var day = new TaWorkDay
            {
                StartDateTime = Day.AddHours(7),
                WorkDayDef = new TaCalendarWorkDayDef
                {
                    OvertimeCalcType = 0,
                    DayDefBegin = Day.AddHours(5),
                    Overtimes = new List<TaAttendanceInterval>
                    {
                        new TaAttendanceInterval { BeginInterval = Day.AddHours(6.5), EndInterval = Day.AddHours(7) }
                    }
                }
            };

            // With OvertimeCalcType 0, the test expects the stored 05:00 begin to win over both
            // the 06:30 overtime start and the 07:00 start time.
            var calculator = new FixedDayDefBeginEndCalculator { WorkDayDefinition = day };
            calculator.CalculatorSetup();

            Assert.AreEqual(Day.AddHours(5), calculator.DayDefBegin());
        }

        [Test]
        public void ShiftedDaysLastExitIsTheLastWithin21HoursOfItsBegin()
        {
            // Stored begin 05:00; the exits at 03:00 and 04:00 the next day lie 22 and 23 hours after it.
            var exit = Event(2, Day.AddHours(14), "WY");
            // StartDateTime is midnight while the stored begin is 05:00. The 8-hour norm and an
            // empty Shifts list are the only shift data the calculator gets.
            var day = new TaWorkDay
            {
                StartDateTime = Day,
                WorkDayDef = new TaCalendarWorkDayDef
                {
                    WorkingTimeType = TaWorkingTimeType.Shifted, DayDefBegin = Day.AddHours(5),
                    WorkHoursNorm = new TimeSpan(8, 0, 0), Shifts = new List<TaAttendanceInterval>()
                }
            };
            // The events lie at hours 6, 14, 27 and 28. From the 05:00 begin those are 1, 9, 22
            // and 23 hours, so the 14:00 WY event is the last WY inside the 21-hour window.
            var calculator = new DayDefBeginEndCalculator
            {
                WorkDayDefinition = day,
                ProbableEvents = new List<TaEvent> { Event(1, Day.AddHours(6), "WE"), exit, Event(3, Day.AddHours(27), "WY"), Event(4, Day.AddHours(28), "WY") }
            };
            calculator.CalculatorSetup();

            // AreSame checks identity, so the calculator must hand back the very event object from
            // ProbableEvents, not a copy.
            Assert.AreSame(exit, calculator.PreviousExitBeforeLastEvent);
        }

        [Test]
        public void FixedOvertimeIsFoundForThePeriodEndingAtTheEndOfWork()
        {
            // The overtime runs 15:00 to 17:00 and ends exactly where endwork starts; lastPeriod
            // matches it at both ends.
            var overtime = new TaAttendanceInterval { BeginInterval = Day.AddHours(15), EndInterval = Day.AddHours(17) };
            var handler = new EventsDuringFixedOvertimeHandler { Overtimes = new List<TaAttendanceInterval> { overtime } };
            var begwork = new TaAttendancePeriodItem { StartDate = Day.AddHours(7) };
            var endwork = new TaAttendancePeriodItem { StartDate = Day.AddHours(17) };
            var lastPeriod = new TaAttendancePeriodItem { StartDate = Day.AddHours(15), EndDate = Day.AddHours(17) };

            Assert.AreSame(overtime, handler.GetOvertimeForAttendancePeriod(begwork, endwork, lastPeriod));
        }

        [Test]
        public void MondayBeforeAHalfHourSundayStartCountsAsSunday()
        {
            // Sunday time counts from 06:30; 05:00 on the Monday after still belongs to it.
            var validator = new HolidayAndSundayAttendancePeriodItemValidator
            {
                StartSundayOrHoliday = new DateTime(2014, 7, 20, 6, 30, 0),
                WorkPeriod = new TaWorkPeriod { Holidays = new List<TaHoliday>() }
            };

            Assert.IsTrue(validator.IsHoliday(new DateTime(2014, 7, 21, 5, 0, 0)));
        }

        [Test]
        public void HolidayTimeWithoutCalculatedTimeIsTheOverlapWithWork()
        {
            // The period 08:00-16:00 and the work 09:00-15:00 overlap from 09:00 to 15:00, which
            // gives the expected 6 hours. A null CalcTimePeriod selects this case.
            var calculator = new StartAndEndPeriodsWithinHolidayCalculator
            {
                StartPeriod = Day.AddHours(8),
                EndPeriod = Day.AddHours(16),
                StartWork = Day.AddHours(9),
                EndWork = Day.AddHours(15),
                CalcTimePeriod = null
            };

            Assert.AreEqual(new TimeSpan(6, 0, 0), calculator.CalculateHolidayAndSundayWorkTimePeriod());
        }

        [Test]
        public void DutyExitWithCloseAsTheDaysLastPeriodIsCalculated()
        {
            // The day is fixed, 07:00 to 15:00. Its last period starts at 14:00, belongs to an
            // attendance period with ToWorkTime false, and has no next period. The calculated time
            // is expected to be set to zero, not left unset.
            var calculator = new WorkTimeCalculatorDutyExitWithClose
            {
                WorkDayDef = new TaWorkDay
                {
                    StartDateTime = Day.AddHours(7),
                    WorkDayDef = new TaCalendarWorkDayDef { WorkingTimeType = TaWorkingTimeType.Fixed, EndWork = Day.AddHours(15) }
                },
                ThisAttendancePeriod = new TaAttendancePeriodItem
                {
                    StartDate = Day.AddHours(14),
                    AttendancePeriod = new TaAttendancePeriod { ToWorkTime = false }
                },
                NextAttendancePeriod = null,
                PlannedDayEnd = Day.AddHours(15)
            };

            calculator.CalculateWorkTime();

            Assert.AreEqual(TimeSpan.Zero, calculator.ThisAttendancePeriod.CalcTimePeriod);
        }

        [Test]
        public void PeriodItemsWithoutStartSortAfterThoseWithOne()
        {
            // Sort uses the items' own comparison; the item with a null StartDate is expected to
            // end up after the dated one.
            var dated = new TaAttendancePeriodItem { StartDate = Day.AddHours(8), EventId = 1 };
            var undated = new TaAttendancePeriodItem { StartDate = null, EventId = 2 };
            var items = new List<TaAttendancePeriodItem> { dated, undated };

            items.Sort();

            Assert.AreSame(dated, items[0]);
        }

        [Test]
        public void LastExitOfADayBeforeADayOffIsThatDaysExit()
        {
            var exit = Event(2, Day.AddHours(16), "WY");
            // The day in between has no events, so the analyzer must return the 16:00 WY of Day
            // rather than the last WY in the list.
            var analyzer = new RawEventAnalyzer
            {
                EventsList = new List<TaEvent>
                {
                    Event(1, Day.AddHours(8), "WE"), exit,
                    Event(3, Day.AddDays(2).AddHours(8), "WE"), Event(4, Day.AddDays(2).AddHours(16), "WY")
                }
            };

            Assert.AreSame(exit, analyzer.FindLastExitForAdate(Day));
        }

        [Test]
        public void AssignedAndNotAssignedEventArraysMakeUpTheReadings()
        {
            // The assigned pair and the single not-assigned event together hold exactly the three
            // readings, with no overlap, so the check is expected to hold.
            TaEvent entry = Event(1, Day.AddHours(8), "WE"), exit = Event(2, Day.AddHours(16), "WY"), lone = Event(3, Day.AddHours(20), "WE");

            Assert.IsTrue(new[] { entry, exit }.HasComplementaryElements(new[] { lone }, new[] { entry, exit, lone }));
        }
    }
}
