/*
 * Lists employees joined to their group and calendar, limited to groups the operator has a
 * privilege for and optionally to one group or one employee. Every Current* member reads the
 * current grid row through Cell, so the toolbar actions and edits act on the selected employee.
 * Adding and editing share EditEmployee, which validates the fields, inserts or updates through
 * the table adapter, and carries a changed TA id over to the employee's cards. Deleting removes
 * the dependent rows by employee id, the cards by TA id and the Employees row last.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.Security;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Document of the employees of the groups the operator may see: parameters[0] the filter,
    /// parameters[1] the connection, parameters[2] the group (OneGroup) or the employee
    /// (OneEmployee). An employee's data is entered here; from here open the employee's card
    /// (EmployeeTranspondersDetailsEditControl), absences (EmplAttendancesEdit), leave entitlement
    /// (EmplHolidaysEdit), the vacation leave types (VacationLeaveEdit) and the corrections of the
    /// employee's calendar (CalendarEdit).
    /// </summary>
    public class Employees : GridDocument
    {
        private readonly EmployeesReportFilter _filter;
        /// <summary>
        /// Stays -1 when no third parameter is passed.
        /// </summary>
        private readonly int _param = -1;

        public Employees(object[] parameters) : base((OleDbConnection)parameters[1], PermisionsConsts.View_Employees_Add, PermisionsConsts.View_Employees_Edit, PermisionsConsts.View_Employees_Delete)
        {
            // Convert.ToInt32 accepts the filter whether it arrives as the enum or as an int.
            _filter = (EmployeesReportFilter)Convert.ToInt32(parameters[0]);
            if (parameters.Length > 2)
                _param = (int)parameters[2];
            Tools.Items.Add("EmployeeTranspondersDetailsEditControl", null, delegate { if (CurrentId >= 0) EditTransponder(); });
            // The absences, entitlement and calendar edits need a current employee; the calendar
            // edit also needs a calendar.
            Tools.Items.Add("EmplAttendancesEdit", null, delegate { if (CurrentId >= 0) EmplGroups.ShowEdit(new EmplAttendancesEdit(CurrentId, CurrentYear, CurrentCalendarID, null, null, _dbcon)); });
            Tools.Items.Add("EmplHolidaysEdit", null, delegate { if (CurrentId >= 0) EmplGroups.ShowEdit(new EmplHolidaysEdit(CurrentId, CurrentYear, CurrentEntitlementType(), _dbcon)); });
            // The vacation leave types are not per employee, so this action does not check for a
            // current row.
            Tools.Items.Add("VacationLeaveEdit", null, delegate { EditVacationLeave(); });
            Tools.Items.Add("CalendarEdit", null, delegate { if (CurrentId >= 0 && CurrentCalendarID >= 0) EmplGroups.ShowEdit(new CalendarEdit(CurrentCalendarID, CurrentYear, CurrentId, _dbcon)); });
        }

        /// <summary>
        /// Reads a cell of the grid's current row, so every value derived from it describes the
        /// selected employee.
        /// </summary>
        private object Cell(string column)
        {
            return Grid.CurrentRow.Cells[column].Value;
        }

        private int CurrentCalendarID
        {
            // The calendar comes from a LEFT JOIN, so an employee without one has DBNull here,
            // which becomes -1.
            get { return Cell("CalendarID") is DBNull ? -1 : Convert.ToInt32(Cell("CalendarID")); }
        }

        /// <summary>
        /// The year of the employee's calendar; the current year without one.
        /// </summary>
        private int CurrentYear
        {
            // The year belongs to the left-joined calendar, so it is DBNull when the employee has
            // no calendar.
            get { return Cell("Year") is DBNull ? DateTime.Today.Year : Convert.ToInt32(Cell("Year")); }
        }

        /// <summary>
        /// The vacation leave type (chosen in VacationLeaveEdit) where the employee has an
        /// entitlement of it in the year, which is then changed; otherwise -1, a new entitlement.
        /// </summary>
        private int CurrentEntitlementType()
        {
            using (OleDbCommand cmd = new OleDbCommand("SELECT h.AttendanceTypeID FROM EmployeeHolidays AS h INNER JOIN VacationLeave AS v ON h.AttendanceTypeID = v.AttendanceTypeId WHERE h.EmployeeID = ? AND h.[Year] = ?", _dbcon))
            {
                cmd.Parameters.Add("@ID", OleDbType.Integer).Value = CurrentId;
                cmd.Parameters.Add("@Year", OleDbType.Integer).Value = CurrentYear;
                // ExecuteScalar returns the first row's first column, or null when no row matches,
                // which gives -1.
                object type = cmd.ExecuteScalar();
                return type == null ? -1 : Convert.ToInt32(type);
            }
        }

        protected override OleDbCommand SelectCommand()
        {
            // OneGroup with _param 3 appends " AND e.EmployeeGroupID = ?" and binds 3; any other
            // filter adds no condition.
            string where = _filter == EmployeesReportFilter.OneGroup ? " AND e.EmployeeGroupID = ?" : _filter == EmployeesReportFilter.OneEmployee ? " AND e.EmployeeID = ?" : string.Empty;
            // The INNER JOIN drops employees whose group row is missing; the LEFT JOIN keeps
            // employees without a calendar, with a null CalendarID and Year.
            OleDbCommand cmd = new OleDbCommand("SELECT e.EmployeeID, e.EmployeeTAID, e.LastName, e.FirstName, g.Name AS GroupName, e.CalendarID, c.Name AS CalendarName, c.[Year], e.Email, e.EmploymentDate, e.DismissedDate " +
                "FROM (Employees AS e INNER JOIN EmployeeGroups AS g ON e.EmployeeGroupID = g.EmployeeGroupID) LEFT JOIN Calendars AS c ON e.CalendarID = c.CalendarID " +
                "WHERE e.EmployeeGroupID IN (SELECT GroupID FROM OperatorsGroupsPrivileges WHERE OperatorID = ?)" + where + " ORDER BY e.LastName, e.FirstName");
            cmd.Parameters.Add("@OperatorID", OleDbType.Integer).Value = MainForm.OperatorID;
            // The operator id is added before _param because the placeholders are positional and
            // the operator subquery comes first.
            if (where.Length > 0)
                cmd.Parameters.Add("@Param", OleDbType.Integer).Value = _param;
            return cmd;
        }

        protected override void AddRow()
        {
            if (EditEmployee(null))
            {
                RefreshView();
                MainForm.RefreshNavigationTree();
            }
        }

        protected override void EditRow(int id)
        {
            if (EditEmployee(Grid.CurrentRow))
            {
                RefreshView();
                MainForm.RefreshNavigationTree();
            }
        }

        /// <summary>
        /// Asks for the employee's data and stores it when it is complete, with a TA id no other
        /// employee has; otherwise says what is wrong. row is null for a new employee.
        /// </summary>
        private bool EditEmployee(DataGridViewRow row)
        {
            // Gives null for a new employee or a DBNull cell, so the casts below yield null and
            // the fields start empty.
            Func<string, object> value = c => row == null || row.Cells[c].Value is DBNull ? null : row.Cells[c].Value;
            // The original TA id is kept to tell whether it changed, to select the row that
            // UpdateEmployee changes, and to find the employee's cards.
            string originalTAID = (string)value("EmployeeTAID");
            TextBox taid = new TextBox { Name = "taidTextBox", Text = originalTAID };
            TextBox firstName = new TextBox { Name = "firstNameTextBox", Text = (string)value("FirstName") };
            TextBox lastName = new TextBox { Name = "lastNameTextBox", Text = (string)value("LastName") };
            object groupID = null;
            // The grid shows only the group's name, so the group id is read from Employees to
            // preselect it.
            if (row != null)
                using (OleDbCommand cmd = new OleDbCommand("SELECT EmployeeGroupID FROM Employees WHERE EmployeeID = ?", _dbcon))
                {
                    cmd.Parameters.Add("@ID", OleDbType.Integer).Value = CurrentId;
                    groupID = cmd.ExecuteScalar();
                }
            ComboBox group = LookupCombo("SELECT EmployeeGroupID, Name FROM EmployeeGroups ORDER BY Name", groupID);
            group.Name = "groupComboBox";
            ComboBox calendar = LookupCombo("SELECT CalendarID, Name FROM Calendars ORDER BY [Year] DESC, Name", value("CalendarID"));
            calendar.Name = "calendarComboBox";
            TextBox email = new TextBox { Name = "emailTextBox", Text = (string)value("Email") };
            DateTimePicker employed = new DateTimePicker { Name = "employmentDateTimePicker", ShowCheckBox = true, Format = DateTimePickerFormat.Short };
            // An unchecked date picker means no date, and it is stored as null below.
            if (value("EmploymentDate") != null) employed.Value = (DateTime)value("EmploymentDate"); else employed.Checked = false;
            DateTimePicker dismissed = new DateTimePicker { Name = "dismissedDateTimePicker", ShowCheckBox = true, Format = DateTimePickerFormat.Short };
            if (value("DismissedDate") != null) dismissed.Value = (DateTime)value("DismissedDate"); else dismissed.Checked = false;
            Control[] fields = { taid, firstName, lastName, group, calendar, email, employed, dismissed };
            // Each field's label is its control's name.
            string[] labels = Array.ConvertAll(fields, f => f.Name);
            if (AskFields(Text, labels, fields))
            {
                string message = null;
                // The TA id, the last name and the group are required; the first name, calendar,
                // email and dates are optional.
                if (taid.Text.Trim().Length == 0 || lastName.Text.Trim().Length == 0 || group.SelectedValue == null)
                    message = Misc.m004;
                else if (taid.Text != originalTAID && EmplDetailsEditDataSet.GetEmployeesTableAdapter(_dbcon).GetDataByEmployeeTAID(taid.Text).Count > 0)
                    message = Misc.m033;
                if (message != null)
                {
                    MainForm.ShowWarning(message);
                    return false;
                }
                var ta = EmplDetailsEditDataSet.GetEmployeesTableAdapter(_dbcon);
                int? calendarID = calendar.SelectedValue == null ? (int?)null : Convert.ToInt32(calendar.SelectedValue);
                DateTime? employmentDate = employed.Checked ? employed.Value.Date : (DateTime?)null;
                DateTime? dismissedDate = dismissed.Checked ? dismissed.Value.Date : (DateTime?)null;
                // A null row inserts a new employee; otherwise the update is keyed by the TA id
                // the employee had before the edit.
                if (row == null)
                    ta.InsertEmployee(Convert.ToInt32(group.SelectedValue), taid.Text, firstName.Text, lastName.Text, calendarID, null, email.Text, null, null, employmentDate, dismissedDate, null, null);
                else
                {
                    ta.UpdateEmployee(Convert.ToInt32(group.SelectedValue), taid.Text, firstName.Text, lastName.Text, calendarID, null, email.Text, null, null, employmentDate, dismissedDate, null, null, originalTAID);
                    // The cards follow the employee's TA id.
                    using (OleDbCommand cmd = new OleDbCommand("UPDATE EmployeeTransponders SET EmployeeTAID = ? WHERE EmployeeTAID = ?", _dbcon))
                    {
                        cmd.Parameters.Add("@New", OleDbType.VarWChar).Value = taid.Text;
                        cmd.Parameters.Add("@Old", OleDbType.VarWChar).Value = originalTAID;
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Edits the employee's card, or adds one when the employee has none.
        /// </summary>
        private void EditTransponder()
        {
            string taid = Convert.ToString(Cell("EmployeeTAID"));
            int transponderID = -1, userID = -1;
            // Only the first matching card is read; with none, both ids stay -1.
            using (OleDbCommand cmd = new OleDbCommand("SELECT TransponderID, UserID FROM EmployeeTransponders WHERE EmployeeTAID = ?", _dbcon))
            {
                cmd.Parameters.Add("@TAID", OleDbType.VarWChar).Value = taid;
                using (OleDbDataReader rd = cmd.ExecuteReader())
                    if (rd.Read())
                    {
                        transponderID = Convert.ToInt32(rd[0]);
                        // A card without a user keeps userID at -1.
                        userID = rd.IsDBNull(1) ? -1 : Convert.ToInt32(rd[1]);
                    }
            }
            var edit = new EmployeeTranspondersDetailsEditControl(_dbcon, transponderID, userID, taid, null);
            // After OK, the quick user update gets "LastName FirstName" together with the user and
            // transponder numbers the edit ended with.
            if (EmplGroups.ShowEdit(edit))
                QuickUserUpdateHandler.HandleQuickUserUpdate(Cell("LastName") + " " + Cell("FirstName"), edit.UserId, edit.TransponderNo);
        }

        /// <summary>
        /// Stores the attendance types of vacation and of leave on request chosen in the edit.
        /// </summary>
        private void EditVacationLeave()
        {
            var edit = new VacationLeaveEdit(_dbcon);
            if (EmplGroups.ShowEdit(edit))
                VacationLeaveEditDataSet.GetVacationLeaveTableAdapter(_dbcon).Update(edit.HolidayLeaveAttendanceTypeID, edit.LeaveOnRequestAttendanceTypeID);
        }

        protected override void DeleteRow(int id)
        {
            // The TA id is read before anything is deleted, because the cards are found by it
            // rather than by employee id.
            string taid = Convert.ToString(Cell("EmployeeTAID"));
            if (!EmplGroups.ConfirmDelete(Cell("LastName") + " " + Cell("FirstName")))
                return;
            // Absences, entitlements and calendar days are deleted by employee id before the
            // Employees row, which goes last.
            foreach (string table in new[] { "EmployeeAbsences", "EmployeeHolidays", "EmployeeCalendarDays" })
                EmplGroups.Execute(_dbcon, "DELETE FROM " + table + " WHERE EmployeeID = ?", id);
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM EmployeeTransponders WHERE EmployeeTAID = ?", _dbcon))
            {
                cmd.Parameters.Add("@TAID", OleDbType.VarWChar).Value = taid;
                cmd.ExecuteNonQuery();
            }
            EmplGroups.Execute(_dbcon, "DELETE FROM Employees WHERE EmployeeID = ?", id);
            MainForm.RefreshNavigationTree();
        }
    }
}
