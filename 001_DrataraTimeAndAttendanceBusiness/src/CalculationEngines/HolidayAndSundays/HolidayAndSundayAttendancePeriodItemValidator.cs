/*
 * Decides whether an attendance item's start or end falls inside a Sunday or holiday window. The
 * window opens at the time of day in StartSundayOrHoliday and runs past midnight until that time
 * the next day. The caller sets StartSundayOrHoliday, WorkPeriod and AttendancePeriodItem first.
 * The validity check may move StartSundayOrHoliday onto the end date, and later reads see that
 * change. IsHoliday tests one instant against Sundays and WorkPeriod.Holidays, and the getters
 * return the bounds with seconds trimmed.
 */
using System;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.SmallFactorCalculators.SecondsTrimmer;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines.HolidayAndSundays
{
    public class HolidayAndSundayAttendancePeriodItemValidator : IHolidayAndSundayAttendancePeriodItemValidator
    {
		
        #region Properties
        /// <summary>
        /// Stel hier in vanaf hoevele uur het sundayUltimer tot aan middennacht ingaat
        /// </summary>
        public DateTime StartSundayOrHoliday { get; set; }

        public TaWorkPeriod WorkPeriod { get; set; }

        public TaAttendancePeriodItem AttendancePeriodItem { get; set; }

        public bool IsAttendancePeriodValidInTermsOfHolidayAndSundays()
        {
            //Als Attendance Period null is, dan is hij niet valid in terms of Holiday
            if (AttendancePeriodItem == null) return false;
            //Als Workperiod null is,dan ook false omdat je dan geen starttime kunt bepalen van het Sunday en of het Holiday is
            if (WorkPeriod == null) return false;
            if (AttendancePeriodItem.StartDate == null) return false;
            if (AttendancePeriodItem.EndDate == null) return false;
            if (AttendancePeriodItem.EndDate == DateTime.MinValue) return false;
            if (AttendancePeriodItem.AttendancePeriod == null || !AttendancePeriodItem.AttendancePeriod.ToWorkTime) return false;
            // Only items that have both bounds, an end other than MinValue and an attendance
            // period counted as work time get this far.
            var startdate = AttendancePeriodItem.StartDate.Value;
            var enddate = AttendancePeriodItem.EndDate.Value;
            
            if (!IsHoliday(startdate) && !IsHoliday(enddate))  return false;
            // When only the end is inside the window, the window start moves to the end's date,
            // keeping hour and minute. For example, with 05:00, a Saturday 22:00 to Sunday 06:00
            // item moves it to Sunday 05:00.
            if (!IsHoliday(startdate) && IsHoliday(enddate))
            {
                StartSundayOrHoliday = new DateTime(enddate.Year, enddate.Month, enddate.Day, StartSundayOrHoliday.Hour,
                                                    StartSundayOrHoliday.Minute, 0);
            }

            return true;
        }

        public bool IsHoliday(DateTime startdate)
        {
            var sundayOutSideTimer = false;
            if (startdate.DayOfWeek == DayOfWeek.Sunday)
            {
                // On a Sunday before the start time, the method returns false at once and never
                // consults the holiday list.
                if (startdate.TimeOfDay >= StartSundayOrHoliday.TimeOfDay)
                {
                    sundayOutSideTimer = true;
                }
                else return false;
            }
            //Als het maandag is kijken we omgekeerd, namelijk kijken of hij onder de starttijd zakt. Want na middernacht.
            else if (startdate.DayOfWeek == DayOfWeek.Monday && StartSundayOrHoliday.TimeOfDay != TimeSpan.Zero)
            {
                // A zero start time gives no carry-over into Monday; with 05:00, Monday 03:00
                // still counts as Sunday.
                if (startdate.TimeOfDay < StartSundayOrHoliday.TimeOfDay)
                {
                    sundayOutSideTimer = true;
                }
            }
            //Als hij gaat toepassen op het holiday gedeelte.
            var holidayOutSideTimer = false;
            if (WorkPeriod == null || !WorkPeriod.Holidays.Any()) holidayOutSideTimer = false;
            else
            {
                // A holiday on the same date wins; otherwise the fallback can only match the
                // previous day, since a same-date match was already ruled out.
                var holiday = WorkPeriod.Holidays.FirstOrDefault(hd1 => hd1.HolidayDate == startdate.Date) ??
                              WorkPeriod.Holidays.FirstOrDefault(
                                hd1 =>
                                hd1.HolidayDate == startdate.Date || hd1.HolidayDate == startdate.Date.AddDays(-1));
                if (holiday == null)
                {
                    holidayOutSideTimer = false;
                }
                else
                {
                    if (holiday.HolidayDate == startdate.Date)
                    {
                        holidayOutSideTimer = startdate.TimeOfDay >= StartSundayOrHoliday.TimeOfDay;
                    }
                    else
                    {
                        // The holiday was the previous day, so only the hours before the start
                        // time on this day count.
                        holidayOutSideTimer = startdate.TimeOfDay < StartSundayOrHoliday.TimeOfDay;
                    }
                }

            }

            return (sundayOutSideTimer) || (holidayOutSideTimer);
        }

        public DateTime? GetStartPeriod()
        {
            // A missing bound yields DateTime.MinValue rather than null, here and in GetEndPeriod.
            if (AttendancePeriodItem.StartDate.HasValue)
                return SecondsTrimmer.TrimSeconds(AttendancePeriodItem.StartDate.Value);
            else return DateTime.MinValue;
        }

        public DateTime? GetEndPeriod()
        {
            if (AttendancePeriodItem.EndDate.HasValue)
                return SecondsTrimmer.TrimSeconds(AttendancePeriodItem.EndDate.Value);
            else return DateTime.MinValue;
        }
        #endregion

    }
}
