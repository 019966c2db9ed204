/*
 * Lists calendars in a grid, narrowed by the filter to one year or one calendar, or not narrowed
 * at all. It opens two editors: CalendarDetailsEdit for the name and year, and CalendarEdit for
 * the days. Adding a calendar runs both editors in turn, and saved details and deletes also
 * refresh the navigation tree.
 */
using System;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the calendars: parameters[0] the filter, parameters[1] the connection,
    /// parameters[2] the year (Year) or the calendar (OneCalendar). A calendar's name and year are
    /// set in CalendarDetailsEdit, its days in CalendarEdit; deleting a calendar deletes its days.
    /// </summary>
    public class Calendars : GridDocument
    {
        private readonly CalendarsReportFilter _filter;
        /// <summary>
        /// Stays -1 when only two parameters are passed; it is used as the query parameter and,
        /// under the Year filter, as a new calendar's year.
        /// </summary>
        private readonly int _param = -1;

        public Calendars(object[] parameters) : base((OleDbConnection)parameters[1], PermisionsConsts.View_Calendars_Add, PermisionsConsts.View_Calendars_Edit, PermisionsConsts.View_Calendars_Delete)
        {
            _filter = (CalendarsReportFilter)parameters[0];
            if (parameters.Length > 2)
                _param = (int)parameters[2];
            // The details editor is reached only through this tool item; the grid's edit action
            // opens the days instead.
            Tools.Items.Add("CalendarDetailsEdit", null, delegate { if (CurrentId >= 0) EditDetails(CurrentId); });
        }

        private int CurrentYear
        {
            // Reads the Year column of the selected row, so a current row is needed.
            get { return Convert.ToInt32(Grid.CurrentRow.Cells["Year"].Value); }
        }

        protected override OleDbCommand SelectCommand()
        {
            // The Year filter gives WHERE [Year] = ?, OneCalendar gives WHERE CalendarID = ?, and
            // any other filter lists every calendar.
            string where = _filter == CalendarsReportFilter.Year ? " WHERE [Year] = ?" : _filter == CalendarsReportFilter.OneCalendar ? " WHERE CalendarID = ?" : string.Empty;
            OleDbCommand cmd = new OleDbCommand("SELECT CalendarID, [Year], Name, Custom1, Custom2 FROM Calendars" + where + " ORDER BY [Year], Name");
            // Each filtered form has exactly one positional ?, which takes _param.
            if (where.Length > 0)
                cmd.Parameters.Add("@Param", OleDbType.Integer).Value = _param;
            return cmd;
        }

        /// <summary>
        /// A new calendar (of the document's year, when it shows one year), then its days.
        /// </summary>
        protected override void AddRow()
        {
            CalendarDetailsEdit edit = new CalendarDetailsEdit(-1, _filter == CalendarsReportFilter.Year ? _param : -1, _dbcon);
            // On cancel nothing was saved, so neither the grid nor the tree is refreshed.
            if (!EmplGroups.ShowEdit(edit))
                return;
            RefreshView();
            MainForm.RefreshNavigationTree();
            // Opens the days of the calendar just saved, using the ID and year the details editor
            // ends with rather than the grid's selection.
            EditRow(edit.CalendarID, edit.Year);
        }

        protected override void EditRow(int id)
        {
            EditRow(id, CurrentYear);
        }

        private void EditRow(int id, int year)
        {
            EmplGroups.ShowEdit(new CalendarEdit(id, year, _dbcon));
        }

        private void EditDetails(int id)
        {
            if (EmplGroups.ShowEdit(new CalendarDetailsEdit(id, CurrentYear, _dbcon)))
            {
                RefreshView();
                MainForm.RefreshNavigationTree();
            }
        }

        protected override void DeleteRow(int id)
        {
            if (!EmplGroups.ConfirmDelete(Convert.ToString(Grid.CurrentRow.Cells["Name"].Value)))
                return;
            // The days are deleted before their calendar, so no day is left pointing at a removed
            // calendar.
            EmplGroups.Execute(_dbcon, "DELETE FROM CalendarDays WHERE CalendarID = ?", id);
            EmplGroups.Execute(_dbcon, "DELETE FROM Calendars WHERE CalendarID = ?", id);
            MainForm.RefreshNavigationTree();
        }
    }
}
