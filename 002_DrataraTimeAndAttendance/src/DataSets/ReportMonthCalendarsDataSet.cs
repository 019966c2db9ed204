// Typed DataSet ReportMonthCalendarsDataSet: the calendars of a calendar report, the pictures of their months and the legends of their day definitions.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ReportMonthCalendarsDataSet : DataSet
    {
        /// <summary>
        /// Holds the two tables that FillDataSet fills; CalendarsDataSet is a separate DataSet and
        /// not one of these tables.
        /// </summary>
        public ReportMonthCalendarsDataSet()
        {
            DataSetName = "ReportMonthCalendarsDataSet";
            Tables.Add(new CalendarMonthsDataTable());
            Tables.Add(new DayTypesDataTable());
        }

        public CalendarMonthsDataTable CalendarMonths => (CalendarMonthsDataTable)Tables["CalendarMonths"];
        public DayTypesDataTable DayTypes => (DayTypesDataTable)Tables["DayTypes"];

        /// <summary>The calendars of the report.</summary>
        public CalendarsDataSet CalendarsDataSet { get; } = new CalendarsDataSet();

        /// <summary>The calendars the filter selects (a year, one calendar, or the employee's calendar), in place of the last fill's,
        /// each with the pictures of its months as the calendar control draws them and one legend row per day definition its days use.</summary>
        public void FillDataSet(CalendarsReportFilter filter, int objectID, int employeeID, OleDbConnection dbcon)
        {
            // Clear empties CalendarMonths and DayTypes, so rows from an earlier fill do not
            // remain beside the new ones.
            Clear();
            CalendarsDataSet.FillViewDataSet(dbcon);
            // Queried only for the employee filter, and takes the CalendarID of the first row
            // returned; as int? yields null when that field is DBNull, and FirstOrDefault yields
            // null when no employee has that ID.
            int? employeeCalendar = filter == CalendarsReportFilter.EmployeeCalendar
                ? EmplViewDataSet.GetEmployeesTableAdapter(dbcon).GetDataByEmployeeID(employeeID).Select().Select(r => r["CalendarID"] as int?).FirstOrDefault() : null;
            // Select() returns an array, so rows can be deleted while looping. Year keeps the
            // calendars whose Year equals objectID, and OneCalendar keeps the one whose CalendarID
            // equals it. With a null employeeCalendar the comparison is always unequal, so every
            // calendar is deleted and the report is empty. Any other filter value deletes nothing.
            foreach (CalendarsDataSet.CalendarsRow c in CalendarsDataSet.Calendars.Select())
                if ((filter == CalendarsReportFilter.Year && c.Year != objectID) || (filter == CalendarsReportFilter.OneCalendar && c.CalendarID != objectID)
                    || (filter == CalendarsReportFilter.EmployeeCalendar && c.CalendarID != employeeCalendar))
                    c.Delete();
            // Removes the deleted rows for good; without this they would stay in Calendars, and
            // reading CalendarID from them in the next loop would throw.
            CalendarsDataSet.Calendars.AcceptChanges();
            var days = new CalendarDaysDataSet();
            // One control and one CalendarDaysDataSet serve every calendar, and each pass fills
            // them again for the current calendar.
            var control = new Forms.CalendarDayDefAttendancesControl();
            foreach (CalendarsDataSet.CalendarsRow c in CalendarsDataSet.Calendars)
            {
                var r = CalendarMonths.NewCalendarMonthsRow();
                r.CalendarID = c.CalendarID;
                control.FillCalendarView(c.CalendarID, c.Year, false);
                // Months are counted from 1, so the first month drawn goes to Month1; YearCalendar
                // must yield at most twelve, because Month13 names no column and the row indexer
                // would throw.
                int month = 1;
                foreach (Dratara.Windows.Forms.MonthCalendar mon in control.CalendarControl.YearCalendar)
                    using (var mem = new System.IO.MemoryStream())
                    {
                        // Each month's snapshot is stored as PNG bytes in its byte[] Month column.
                        mon.Snapshot().Save(mem, System.Drawing.Imaging.ImageFormat.Png);
                        r["Month" + month++] = mem.ToArray();
                    }
                CalendarMonths.AddCalendarMonthsRow(r);
                days.FillEditDataSet(c.CalendarID, dbcon);
                // Distinct gives one legend row per day definition used in this calendar, however
                // many of its days use it.
                foreach (var id in days.CalendarDays.Select().Select(d => (int)d["DayDefinitionID"]).Distinct())
                {
                    var dd = days.DayDefinitions.FindByDayDefinitionID(id);
                    // A definition that the days name but DayDefinitions lacks is skipped and gets
                    // no legend row.
                    if (dd == null) continue;
                    // The stored Color number is read as a KnownColor, and its R, G and B bytes go
                    // into three separate byte columns.
                    var color = System.Drawing.Color.FromKnownColor((System.Drawing.KnownColor)dd.Color);
                    var t = DayTypes.NewDayTypesRow();
                    t.CalendarID = c.CalendarID;
                    t.Name = dd.Name;
                    t.ColorR = color.R;
                    t.ColorG = color.G;
                    t.ColorB = color.B;
                    DayTypes.AddDayTypesRow(t);
                }
            }
            // Disposed once, after every calendar has been drawn.
            control.Dispose();
        }


        public partial class CalendarMonthsDataTable : DsTable<CalendarMonthsRow>
        {
            /// <summary>
            /// Keyed on CalendarID: one row per calendar, with twelve image columns.
            /// </summary>
            public CalendarMonthsDataTable() : base("CalendarMonths", "CalendarID",
                "CalendarID:int Month1:byte[] Month2:byte[] Month3:byte[] Month4:byte[] Month5:byte[] Month6:byte[] Month7:byte[] Month8:byte[] Month9:byte[] Month10:byte[] Month11:byte[] Month12:byte[]") { }
            public DataColumn CalendarIDColumn => Col();
            public CalendarMonthsRow NewCalendarMonthsRow() => NewTypedRow();
            public void AddCalendarMonthsRow(CalendarMonthsRow row) => Rows.Add(row);
        }

        public partial class CalendarMonthsRow : DsRow
        {
            internal CalendarMonthsRow(DataRowBuilder rb) : base(rb) { }
            public int CalendarID { get => G<int>(); set => S(value); }
            public byte[] Month1 { get => G<byte[]>(); set => S(value); }
            public byte[] Month2 { get => G<byte[]>(); set => S(value); }
            public byte[] Month3 { get => G<byte[]>(); set => S(value); }
            public byte[] Month4 { get => G<byte[]>(); set => S(value); }
            public byte[] Month5 { get => G<byte[]>(); set => S(value); }
            public byte[] Month6 { get => G<byte[]>(); set => S(value); }
            public byte[] Month7 { get => G<byte[]>(); set => S(value); }
            public byte[] Month8 { get => G<byte[]>(); set => S(value); }
            public byte[] Month9 { get => G<byte[]>(); set => S(value); }
            public byte[] Month10 { get => G<byte[]>(); set => S(value); }
            public byte[] Month11 { get => G<byte[]>(); set => S(value); }
            public byte[] Month12 { get => G<byte[]>(); set => S(value); }
        }

        public partial class DayTypesDataTable : DsTable<DayTypesRow>
        {
            /// <summary>
            /// No key column (null), so a calendar has as many legend rows as the distinct day
            /// definitions it uses.
            /// </summary>
            public DayTypesDataTable() : base("DayTypes", null,
                "CalendarID:int Name:string ColorR:byte ColorG:byte ColorB:byte") { }
            public DataColumn CalendarIDColumn => Col();
            public DayTypesRow NewDayTypesRow() => NewTypedRow();
            public void AddDayTypesRow(DayTypesRow row) => Rows.Add(row);
        }

        public partial class DayTypesRow : DsRow
        {
            internal DayTypesRow(DataRowBuilder rb) : base(rb) { }
            public int CalendarID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public byte ColorR { get => G<byte>(); set => S(value); }
            public byte ColorG { get => G<byte>(); set => S(value); }
            public byte ColorB { get => G<byte>(); set => S(value); }
        }

    }
}
