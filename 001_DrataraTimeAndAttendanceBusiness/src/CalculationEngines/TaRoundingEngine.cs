/*
 * Snaps a work start or end time down to a grid of precision minutes within its hour, or up to the
 * next grid point. Margin sets how near a grid point a time must be to snap to it.
 */
using System;

namespace Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines
{
  public class TaRoundingEngine
  {
    /// <summary>
    /// round end of work time 
    /// </summary>
    /// <param name="workDateTime">date and time (end of work time) for rounding</param>
    /// <param name="precision">precision of rounding</param>
    public static DateTime RoundEndWorkDateTime(DateTime workDateTime, int precision, int margin)
    {
      // Only the minute is used, so seconds are dropped. Precision must be positive, because zero
      // makes the % step throw.
      var minutes = workDateTime.TimeOfDay.Minutes;
      var interval = (int)(Math.Floor((double)minutes / precision));
      var roundedMinutes = interval * precision;
      // m is the distance up to the next grid point. With precision 15 and margin 5, 8:56 gives
      // m=4 and becomes 9:00, because AddMinutes carries into the next hour. 8:52 gives m=8 and
      // becomes 8:45.
      var m = precision - (minutes % precision);
      DateTime datetime;
      if (m <= margin)
      {
        datetime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, roundedMinutes, 0);
        datetime = datetime.AddMinutes(precision); 
      }
      else
      {
        datetime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, roundedMinutes, 0);
      }
      return datetime;
    }

    public static DateTime RoundBeginWorkDateTime(DateTime workDateTime, int precision, int margin)
    {
      var minutes = workDateTime.TimeOfDay.Minutes;
      var interval = (int)(Math.Floor((double)minutes / precision));
      var roundedMinutes = interval * precision;
      // m is the distance past the previous grid point. With precision 15 and margin 5, 8:03
      // becomes 8:00 and 8:07 becomes 8:15, while an on-grid time gives m=0 and stays.
      var m = minutes % precision;
      DateTime datetime;
      if (m <= margin)
      {
        datetime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, roundedMinutes, 0);
      }
      else
      {
        datetime = new DateTime(workDateTime.Year, workDateTime.Month, workDateTime.Day, workDateTime.Hour, roundedMinutes, 0);
        datetime = datetime.AddMinutes(precision);
      }
      return datetime;
    }
  }
}
