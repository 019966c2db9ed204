/*
 * Builds an employee report with calendar subreports. The constructor takes a filter, a date range
 * and, unless the filter is All, an integer used as a group or employee ID.
 * ConfigureCrystalReports fills employees according to that filter and collects the distinct
 * calendars they use. For each of those calendars it renders every month of a
 * CalendarDayDefAttendancesControl to PNG bytes and lists the calendar's day types with RGB
 * colors. Both subreports read that dataset before the localized report goes to the viewer.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Dratara.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportEmployees : UserControl
    {
        private DateTime _minDateTime, _maxDateTime;
        private EventsReportFilter _filter;
        private int _param;
        private OleDbConnection con = null;

        public ReportEmployees()
        {
            InitializeComponent();
        }

        public ReportEmployees(object[] parameters)
        {
            InitializeComponent();
            _filter = (EventsReportFilter)parameters[0];
            _minDateTime = (DateTime)parameters[1];
            _maxDateTime = (DateTime)parameters[2];
            // Index 3 is read only when the filter is not All, so a caller passing All need supply
            // only three elements.
            if (_filter != EventsReportFilter.All)
                _param = (int)parameters[3];
        }
        
        void ConfigureCrystalReports(OleDbConnection dbcon)
        {
            if (DesignMode || !Program.ApplicationStarted) return;      
            // Group passes _param to FillViewDataSet, while Employee passes it to
            // FillDetailsViewDataSet. A filter value with no case here fills nothing, but the
            // dataset is still bound.
            switch (_filter)
            { 
                case EventsReportFilter.All:
                     emplViewDataSet1.FillViewDataSet(dbcon);
                     break;
                case EventsReportFilter.Group:
                     emplViewDataSet1.FillViewDataSet(_param, dbcon);
                     break;
                case EventsReportFilter.Employee:
                     emplViewDataSet1.FillDetailsViewDataSet(_param, dbcon);
                    break;
            }
            employeesReport1.SetDataSource(emplViewDataSet1);
            // Fill monthCalendars
            System.Collections.Generic.List<int> lstCalendars = new System.Collections.Generic.List<int>();
            // Collects each distinct non-null CalendarID; for example, employees with calendars 3,
            // 3, null and 5 give the list [3, 5].
            foreach (EmplViewDataSet.EmployeesRow dr in emplViewDataSet1.Employees)
            {
                if (!dr.IsCalendarIDNull() &&
                    lstCalendars.IndexOf(dr.CalendarID) == -1)
                {
                    lstCalendars.Add(dr.CalendarID);
                }
            }
            calendarsDataSet.FillViewDataSet(dbcon);
            CalendarDayDefAttendancesControl control = new CalendarDayDefAttendancesControl();
            foreach (CalendarsDataSet.CalendarsRow c in calendarsDataSet.Calendars)
            {
                // Calendars not used by any listed employee get no rows.
                if (lstCalendars.IndexOf(c.CalendarID) == -1) continue;
                control.FillCalendarView(c.CalendarID, c.Year, false);
                ReportMonthCalendarsDataSet.CalendarMonthsRow r = reportMonthCalendarsDataSet.CalendarMonths.NewCalendarMonthsRow();
                r.CalendarID = c.CalendarID;
                // Columns are named Month1, Month2 and so on, in the order YearCalendar yields its
                // months, so the dataset needs a column for each month produced.
                int cnt = 1;
                foreach (Dratara.Windows.Forms.MonthCalendar mon in control.CalendarControl.YearCalendar)
                {
                    System.Drawing.Bitmap bmp = mon.Snapshot();
                    System.IO.MemoryStream mem = new System.IO.MemoryStream();
                    bmp.Save(mem, System.Drawing.Imaging.ImageFormat.Png);
                    mem.Position = 0;
                    ( r as DataRow)[ "Month" + (cnt++).ToString()] = mem.ToArray();
                }
                reportMonthCalendarsDataSet.CalendarMonths.AddCalendarMonthsRow(r);
                foreach (Dratara.TimeAndAttendance.DataSets.CalendarDaysDataSet.DayDefinitionsRow dr in control.CalendarDaysDataSet.DayDefinitions)
                {
                    ReportMonthCalendarsDataSet.DayTypesRow r1 = this.reportMonthCalendarsDataSet.DayTypes.NewDayTypesRow();
                    r1.CalendarID = c.CalendarID;
                    r1.Name = dr.Name;
                    // Color holds a KnownColor value, which is turned into a Color and stored as
                    // separate R, G and B components.
                    System.Drawing.KnownColor knownColor = (System.Drawing.KnownColor)dr.Color;
                    System.Drawing.Color color = System.Drawing.Color.FromKnownColor(knownColor);
                    r1.ColorR = color.R;
                    r1.ColorG = color.G;
                    r1.ColorB = color.B;
                    this.reportMonthCalendarsDataSet.DayTypes.AddDayTypesRow(r1);
                }
            }
            // One control serves every calendar and is disposed only after all of them have been
            // rendered.
            control.Dispose();
            employeesReport1.Subreports["CalendarDaysReport.rpt"].SetDataSource(reportMonthCalendarsDataSet);
            employeesReport1.Subreports["CalendarDayTypesReport.rpt"].SetDataSource(reportMonthCalendarsDataSet);
            // The title comes from the parent, which must be a TabbedDocsItem.
            EmployeesReportLocalize.SetLocalizedStrings(this.employeesReport1, ((TabbedDocsItem)Parent).Title,MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
            this.crystalReportViewer1.ReportSource = employeesReport1;
        }
    }
}
