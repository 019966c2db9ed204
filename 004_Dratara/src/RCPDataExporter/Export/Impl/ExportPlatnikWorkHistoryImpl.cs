/*
 * Turns an employee's time-and-attendance items into semicolon-separated text, one line per
 * calendar day. Items are grouped by date, and dates holding a non-delegation absence are dropped.
 * For each remaining day, four minute counts and a night-minute sum are computed. The four counts
 * come from the matching TaWorkHistory when WorkHistoryList has been set before Export is called,
 * and otherwise from the items' own TimeAccountedFor values. Night minutes come from the items in
 * both cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RCPDataExporter.DTO;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Employee = RCPDataExporter.DTO.Employee;

namespace RCPDataExporter.Export.Impl
{
    /// <summary>
    /// WorkHistoryList is the only state, so the same instance exports from work history or from
    /// items depending on whether the list has been assigned.
    /// </summary>
    public class ExportPlatnikWorkHistoryImpl : IExportStrategy
    {
        private List<TaWorkHistory> workHistoryList;


        /// <summary>
        /// When non-null, the nominal, normal, N1 and N2 getters read only from the first entry
        /// whose employee EmployeeTaid matches, and return 0 for an employee with no entry; when
        /// null they fall back to the items.
        /// </summary>
        public List<TaWorkHistory> WorkHistoryList
        {
            get => workHistoryList;
            set => workHistoryList = value;
        }

        /// <summary>
        /// Returns an empty string when no dated, non-absence items remain. Days are written in the
        /// grouping dictionary's enumeration order, and nothing sorts them by date.
        /// </summary>
        public string Export(Employee employee, IList<Item> items)
        {
            var sb = new StringBuilder();
            var employeeInfo = GetEmployeeInfo(employee);
            foreach (KeyValuePair<DateTime, IList<Item>> groupedItems in GetItemsGroupByDate(items))
            {
                
                var dateString = groupedItems.Key.ToString("dd-MM-yyyy");
                var dt = groupedItems.Key;

                var nominalMinutes = GetNominalMinutes(groupedItems.Value, dt, employee);
                var normalMinutes = GetNormalMinutes(groupedItems.Value, dt, employee);
                var additionalHalfPaidMinutes = GetAdditionalHalfPaidMinutes(groupedItems.Value, dt, employee);
                var additionalFullPaidMinutes = GetAdditionalFullPaidMinutes(groupedItems.Value, dt, employee);
                // The additional column sums normal and both overtime counts. Example from items
                // only: a DaySumRow of "08:00", an N1 item of "01:30" and an N2 item of "00:30"
                // give normal 480, half 90 and full 30, so additional is 600.
                var additionalMinutes = normalMinutes + additionalHalfPaidMinutes + additionalFullPaidMinutes;
                // Despite the name this holds minutes, summed from the items whether or not
                // WorkHistoryList is set.
                var nightHours = GetNightHours(groupedItems.Value);

                // Each line is EmployeeTaid;LastName;FirstName;date;literal
                // 2;nominal;additional;N1;N2;night;0;0;0 with a trailing separator before the
                // newline. Doubles are appended in the current culture's number format, so a
                // fractional value may use a comma or a point.
                sb.Append(employeeInfo)
                  .Append(";")
                  .Append(dateString)
                  .Append(";")
                  .Append("2")
                  .Append(";")
                  .Append(nominalMinutes)
                  .Append(";")
                  .Append(additionalMinutes)
                  .Append(";")
                  .Append(additionalHalfPaidMinutes)
                  .Append(";")
                  .Append(additionalFullPaidMinutes)
                  .Append(";")
                  .Append(nightHours)
                  .Append(";")
                  .Append(0)
                  .Append(";")
                  .Append(0)
                  .Append(";")
                  .Append(0)
                  .Append(";")
                  .Append(Environment.NewLine)
                  ;
            }
            return sb.ToString();
        }


        private String GetEmployeeInfo(Employee employee)
        {
            // No escaping is applied, so a semicolon inside a name shifts every later column of
            // the line.
            return string.Format("{0};{1};{2}", employee.EmployeeTaid, employee.LastName, employee.FirstName);
        }

        /// <summary>
        /// Keys are date-only values, so items at different times of the same day share one list.
        /// </summary>
        private Dictionary<DateTime, IList<Item>> GetItemsGroupByDate(IList<Item> items)
        {
            var itemDict = new Dictionary<DateTime, IList<Item>>();
            foreach (var item in items)
            {
                // Items whose date is 0001-01-01, the DateTime default, are left out of every day.
                if (item.DateTime.Date != DateTime.Parse("0001-01-01"))
                {
                    if (!itemDict.ContainsKey(item.DateTime.Date))
                    {
                        List<Item> list = new List<Item>();
                        list.Add(item);
                        itemDict.Add(item.DateTime.Date, list);
                    }
                    else
                    {
                        itemDict[item.DateTime.Date].Add(item);
                    }
                }
            }
            // Removal runs after grouping so that one absence item drops every item on its date,
            // including summary and overtime rows.
            DeleteHolidayItems(ref itemDict);
            return itemDict;
        }

        private void DeleteHolidayItems(ref Dictionary<DateTime, IList<Item>> itemDict)
        {
            var holidayKeys = GetHolidayDays(itemDict);
            foreach (var key in holidayKeys)
            {
                itemDict.Remove(key);
            }
        }

        private Boolean IsHalfPaidOverTime(Item item)
        {
            return (item.AttendanceTypeCode == "N1");
        }

        private Boolean IsFullPaidOverTime(Item item)
        {
            return (item.AttendanceTypeCode == "N2");
        }

        /// <summary>
        /// A date is added once per qualifying item, so it can appear several times; Remove on an
        /// already removed key returns false without throwing.
        /// </summary>
        private IEnumerable<DateTime> GetHolidayDays(Dictionary<DateTime, IList<Item>> itemDict)
        {
            IList<DateTime> result = new List<DateTime>();
            foreach (KeyValuePair<DateTime, IList<Item>> numberDeLista in itemDict)
            {
                foreach (Item item in numberDeLista.Value)
                {
                    // A delegation item never marks its day as a holiday, but another absence item
                    // on the same date still does.
                    if (IsDelegation(item))
                    {
                        continue;
                    }
                    if (IsHoliday(item))
                        result.Add(item.DateTime.Date);
                }
            }
            return result;
        }

        private Boolean IsDelegation(Item item)
        {
            return "DE".Equals(item.AttendanceTypeCode);
        }

        private Boolean IsHoliday(Item item)
        {
            return "EmployeeAbsence".Equals(item.Flags);

        }

        /// <summary>
        /// With work history, this is the day's WorkHoursNorm in minutes.
        /// </summary>
        private double GetNominalMinutes(IList<Item> groupedItems, DateTime dt, Employee employee)
        {

            if (WorkHistoryList != null)
            {
                // Only the first matching work history is used, and any later entry with the same
                // EmployeeTaid is ignored.
                var wh = WorkHistoryList.FirstOrDefault(w => w.WorkPeriod.Employee.EmployeeTaid == employee.EmployeeTaid);
                if(wh != null)
                {
                    // FirstOrDefault on a dictionary yields a default pair with a null Key when no
                    // work day matches dt; such a date gets 0 planned minutes.
                    var wd = wh.WorkDaysEventsAssigneDictionary.FirstOrDefault(k => k.Key.WorkDayDef.WorkDayDate == dt);
                    var minCount = wd.Key == null ? 0.0 : wd.Key.WorkDayDef.WorkHoursNorm.TotalMinutes;
                    return minCount;
                }
                else
                {
                    return 0.0;
                }

            }

            // Without work history, the last DaySumRow item with a non-empty TimeAccountedFor
            // wins. A value TimeSpan.Parse cannot read throws out of Export, since nothing here
            // catches it.
            var nominalMinutes = 0.0;
            foreach (var item in groupedItems)
            {
                if (IsSummaryItem(item))
                {
                    if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                        nominalMinutes = TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                }
            }
            return nominalMinutes;
        }

        /// <summary>
        /// Without work history this reads the same DaySumRow value as GetNominalMinutes, so the
        /// nominal and normal figures are equal.
        /// </summary>
        private double GetNormalMinutes(IList<Item> groupedItems, DateTime dt, Employee employee)
        {
            if (WorkHistoryList != null)
            {
                var wh = WorkHistoryList.FirstOrDefault(w => w.WorkPeriod.Employee.EmployeeTaid == employee.EmployeeTaid);
                if (wh != null)
                {
                    var wd = wh.WorkDaysEventsAssigneDictionary.FirstOrDefault(k => k.Key.WorkDayDef.WorkDayDate == dt);
                    // With work history, this uses the period calculated for the date rather than
                    // the planned norm.
                    var minCount = wh.GetCalcTimePeriodForDate(dt).TotalMinutes;
                    return minCount;
                }
                else
                {
                    return 0.0;
                }

            }

            var normalMinutes = 0.0;
            foreach (var item in groupedItems)
            {
                if (IsSummaryItem(item))
                {
                    if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                        normalMinutes = TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                }
            }
            return normalMinutes;
        }

        /// <summary>
        /// Summary rows carry the day total and are skipped by the overtime and night sums.
        /// </summary>
        private Boolean IsSummaryItem(Item item)
        {
            return "DaySumRow".Equals(item.Flags);
        }

        
        /// <summary>
        /// With work history, this is the N1 sum calculated for the date; otherwise it adds up the
        /// TimeAccountedFor values of the N1 items.
        /// </summary>
        private double GetAdditionalHalfPaidMinutes(IList<Item> groupedItems, DateTime dt, Employee employee)
        {
            if (WorkHistoryList != null)
            {
                var wh = WorkHistoryList.FirstOrDefault(w => w.WorkPeriod.Employee.EmployeeTaid == employee.EmployeeTaid);
                if (wh != null)
                {
                    var wd = wh.WorkDaysEventsAssigneDictionary.FirstOrDefault(k => k.Key.WorkDayDef.WorkDayDate == dt);
                    var minCount = wh.GetAttendanceSumCalcTimePeriodForDate("N1", dt).TotalMinutes;
                    return minCount;
                }
                else
                {
                    return 0.0;
                }

            }

            var additionalHalfPaidMinutes = 0.0;
            foreach (var item in groupedItems)
            {
                if (!IsSummaryItem(item))
                {
                    if (IsHalfPaidOverTime(item))
                    {
                        // An N1 item with an empty TimeAccountedFor adds nothing.
                        if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                            additionalHalfPaidMinutes += TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                    }
                }
            }
            return additionalHalfPaidMinutes;
        }

        /// <summary>
        /// Same as GetAdditionalHalfPaidMinutes, but for attendance code N2.
        /// </summary>
        private double GetAdditionalFullPaidMinutes(IList<Item> groupedItems, DateTime dt, Employee employee)
        {
            if (WorkHistoryList != null)
            {
                var wh = WorkHistoryList.FirstOrDefault(w => w.WorkPeriod.Employee.EmployeeTaid == employee.EmployeeTaid);
                if (wh != null)
                {
                    var wd = wh.WorkDaysEventsAssigneDictionary.FirstOrDefault(k => k.Key.WorkDayDef.WorkDayDate == dt);
                    var minCount = wh.GetAttendanceSumCalcTimePeriodForDate("N2", dt).TotalMinutes;
                    return minCount;
                }
                else
                {
                    return 0.0;
                }

            }

            var additionalFullPaidMinutes = 0.0;
            foreach (var item in groupedItems)
            {
                if (!IsSummaryItem(item))
                {
                    if (IsFullPaidOverTime(item))
                    {
                        if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                            additionalFullPaidMinutes += TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                    }
                }
            }
            return additionalFullPaidMinutes;
        }

        /// <summary>
        /// Parses each non-summary item's NightHours as a TimeSpan and adds its minutes, so "02:15"
        /// adds 135.
        /// </summary>
        private double GetNightHours(IList<Item> groupedItems)
        {
            var nightMinutes = 0.0;
            // Any exception ends the loop and the minutes summed so far are returned, so an
            // unreadable value drops itself and every later item of that day.
            try
            {
                foreach (var item in groupedItems)
                {
                    if (!IsSummaryItem(item))
                    {
                        if (!String.IsNullOrEmpty(item.NightHours))
                            nightMinutes += TimeSpan.Parse(item.NightHours).TotalMinutes;
                    }
                }
            }
            catch
            {

            }

            return nightMinutes;
        }
    }
}
