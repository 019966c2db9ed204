/*
 * Turns one employee's time-tracking items into semicolon-separated text with one line per
 * calendar day. Items are grouped by date, and any day holding a non-delegation absence item is
 * dropped. For each remaining day, minute totals are derived from the day's items and written
 * after the employee's id and names. The helpers share no fields, and Export calls them in a fixed
 * order: group and filter days first, then compute each day's values.
 */
using RCPDataExporter.DTO;
using System;
using System.Collections.Generic;
using System.Text;

namespace RCPDataExporter.Export.Impl
{
    public class ExportPlatnikImpl : IExportStrategy
    {
        public String Export(Employee employee, IList<Item> items)
        {

            //set the employee info
            StringBuilder builder = new StringBuilder();
            // Built once and repeated at the start of every day's line.
            string employeetInfo = GetEmployeeInfo(employee);

            string date;
            double normalMinutes, additionalNormalMinutes, fullPaidOverTime, halfPaidOverTime, nightHours;
            // Lines come out in the dictionary's enumeration order, since nothing here sorts the
            // dates.
            foreach (KeyValuePair<DateTime, IList<Item>> entry in GetItemsGroupByDate(items))
            {
                date = entry.Key.ToString("dd-MM-yyyy");
                normalMinutes = GetNormalMinutes(entry.Value);
                halfPaidOverTime = GetAdditionalHalfPaidMinutes(entry.Value);
                fullPaidOverTime = GetAdditionalFullPaidMinutes(entry.Value);
                // Summary minutes minus both overtime kinds. For example, a 08:30 summary (510)
                // with 00:30 of N1 and no N2 gives 480.
                additionalNormalMinutes = (normalMinutes - halfPaidOverTime - fullPaidOverTime);
                nightHours = GetNightHours(entry.Value);

                builder.Append(employeetInfo).Append(";")
                       .Append(date).Append(";")
                       .Append("2").Append(";")
                       .Append(additionalNormalMinutes).Append(";")
                       .Append(normalMinutes).Append(";")
                       .Append(halfPaidOverTime).Append(";")
                       .Append(fullPaidOverTime).Append(";")
                       .Append(nightHours).Append(";")
                       .Append(0).Append(";")
                       .Append(0).Append(";")
                       .Append(0).Append(";")
                       .Append(Environment.NewLine);
            }
            return builder.ToString();
        }
        private string GetEmployeeInfo(Employee employee)
        {
                                   //id;lastname;firstname
            return String.Format("{0};{1};{2}", employee.EmployeeTaid, employee.LastName, employee.FirstName);
        }
        /// <summary>
        /// Keys are the date part only, so all items from one day share a list regardless of time.
        /// </summary>
        private Dictionary<DateTime, IList<Item>> GetItemsGroupByDate(IList<Item> items)
        {
            Dictionary<DateTime, IList<Item>> delegationDict = new Dictionary<DateTime, IList<Item>>();

            foreach (Item item in items)
            {
                // Skips items whose date is the default DateTime value (0001-01-01).
                if (item.DateTime.Date != DateTime.Parse("0001-01-01"))
                {
                    if (!delegationDict.ContainsKey(item.DateTime.Date))
                    {
                        List<Item> itemList = new List<Item>();
                        itemList.Add(item);
                        delegationDict.Add(item.DateTime.Date, itemList);
                    }
                    else
                    {
                        delegationDict[item.DateTime.Date].Add(item);
                    }
                }
            }
            // Days removed here produce no output line at all.
            DeleteHolidayItems(ref delegationDict);
            return delegationDict;
        }

        private void DeleteHolidayItems(ref Dictionary<DateTime, IList<Item>> itemDict)
        {
            IEnumerable<DateTime> holidayDays = GetHolidayDays(itemDict);

            foreach (DateTime day in holidayDays)
            {
                itemDict.Remove(day);
            }
        }
        /// <summary>
        /// Collects a day once for each qualifying item, so a date can appear twice. Removing an
        /// already removed key in DeleteHolidayItems just returns false.
        /// </summary>
        private IEnumerable<DateTime> GetHolidayDays(Dictionary<DateTime, IList<Item>> itemDict)
        {
            IList<DateTime> holidayDays = new List<DateTime>();

            foreach (KeyValuePair<DateTime, IList<Item>> entry in itemDict)
            {
                foreach (Item item in entry.Value)
                {
                    // An item coded "DE" never marks its day as a holiday, even if it is flagged
                    // as an absence. Other items on the same day still can.
                    if (IsDelegation(item))
                    { }
                    else
                    {
                        if (IsHoliday(item))
                            holidayDays.Add(item.DateTime.Date);
                    }
                }
            }
            return holidayDays;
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
        /// Uses only "DaySumRow" items and overwrites rather than adds. With several such rows, the
        /// last one wins. With none, the result is 0. A TimeAccountedFor that TimeSpan.Parse
        /// rejects throws out of Export.
        /// </summary>
        private double GetNormalMinutes(IList<Item> groupedItems)
        {
            double normalMinutes = 0;
            foreach (Item item in groupedItems)
            {
                if (IsSummaryItem(item))
                {
                    if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                        normalMinutes = TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                }
            }
            return normalMinutes;
        }
        private Boolean IsSummaryItem(Item item)
        {
            return "DaySumRow".Equals(item.Flags);
        }
        /// <summary>
        /// Sums every "N1" item's TimeAccountedFor as total minutes, so "01:15" adds 75. Empty
        /// values are skipped.
        /// </summary>
        private double GetAdditionalHalfPaidMinutes(IList<Item> groupedItems)
        {
            double overTime = 0;
            foreach (Item item in groupedItems)
            {
                if (IsHalfPaidOverTime(item))
                {
                    if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                        overTime += TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                }
            }
            return overTime;
        }
        private Boolean IsHalfPaidOverTime(Item item)
        {
            return item.AttendanceTypeCode == "N1";
        }
        /// <summary>
        /// Same summing as the half-paid total, but for items coded "N2".
        /// </summary>
        private double GetAdditionalFullPaidMinutes(IList<Item> groupedItems)
        {
            double overTime = 0;
            foreach (Item item in groupedItems)
            {
                if (IsFullPaidOverTime(item))
                {
                    if (!String.IsNullOrEmpty(item.TimeAccountedFor))
                        overTime += TimeSpan.Parse(item.TimeAccountedFor).TotalMinutes;
                }
            }
            return overTime;
        }
        private Boolean IsFullPaidOverTime(Item item)
        {
            return item.AttendanceTypeCode == "N2";
        }
        /// <summary>
        /// Sums NightHours from "DaySumRow" items.
        /// </summary>
        private double GetNightHours(IList<Item> groupedItems)
        {
            double overTime = 0;
            // If a value fails to parse, the empty catch keeps whatever minutes were summed before
            // the failure and returns that instead of throwing.
            try
            {
                foreach (Item item in groupedItems)
                {
                    if (IsSummaryItem(item))
                    {
                        if (!String.IsNullOrEmpty(item.NightHours))
                            overTime += TimeSpan.Parse(item.NightHours).TotalMinutes;
                    }
                }
            }
            catch { }
            return overTime;
        }
    }
}
