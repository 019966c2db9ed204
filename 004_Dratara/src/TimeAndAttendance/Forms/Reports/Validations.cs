/*
 * Pre-report checks that each query a row count through a table adapter built on the given
 * connection. A zero count shows an information box and returns false; any other count returns
 * true. The message box combines a shared template with a specific text.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Dratara.Rcl;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms.Reports
{
    public static class Validations
    {
        #region Private methods
        /// <summary>
        /// Formats the given text into the m445 template and shows it with the m113 caption and an
        /// OK button.
        /// </summary>
        private static void ShowMessage(String data)
        {
            MessageBox.Show(LocalizedString.Format(Strings.Misc.m445, 445, data),
                Strings.Misc.m113, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion
        #region Static methods

        #region General validations
        public static Boolean ValidateEmployeeGroupsCount(OleDbConnection dbcon)
        {
            EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter adapter =
                EmplGroupsDataSet.GetEmployeeGroupsTableAdapter(dbcon);
            // Compares as a nullable, so a null count is not equal to 0 and the check passes; the
            // calendars, control points and events checks behave the same way.
            if ((Int32?)adapter.GetGroupsCount() == 0)
            {
                ShowMessage(Strings.Misc.m446);
                return false;
            }
            return true;
        }

        public static Boolean ValidateEmployesCount(Int32 groupID, OleDbConnection dbcon)
        {
            EmplViewDataSetTableAdapters.EmployeesTableAdapter adapter = 
                EmplViewDataSet.GetEmployeesTableAdapter(dbcon);
            Int32 count;
            // -1 selects all employees, the same value ReportWorkHistoryDisagreement uses for the
            // All filter.
            if (groupID == -1) 
                count = adapter.GetEmployeesCount().Value;
            else
                count = adapter.GetEmployeesCountInGroup(groupID).Value;
            if (count == 0)
            {
                ShowMessage(Strings.Misc.m447);
                return false;
            }
            return true;
        }

        public static Boolean ValidateCalendarsCount(OleDbConnection con)
        {
            CalendarsDataSetTableAdapters.CalendarsTableAdapter adapter =
                CalendarsDataSet.GetCalendarsTableAdapter(con);
            if ((Int32?)adapter.GetCalendarsCount() == 0)
            {
                ShowMessage(Strings.Misc.m448);
                return false;
            }
            return true;
        }

        #endregion

        #region Access control validations
        public static Boolean ValidateControlPointsCount(OleDbConnection dbcon)
        {
            ControlPointsDataSetTableAdapters.ControlPointsTableAdapter adapter =
                ControlPointsDataSet.GetControlPointsTableAdapter(dbcon);
            if ((Int32?)adapter.GetControlPointsCount() == 0)
            {
                ShowMessage(Strings.Misc.m449);
                return false;
            }
            return true;
        }

        public static Boolean ValidateEventsCount(OleDbConnection dbcon)
        {
            EventsViewDataSetTableAdapters.EventsTableAdapter adapter =
                EventsViewDataSet.GetEventsTableAdapter(dbcon);
            if ((Int32?)adapter.GetEventsCount() == 0)
            {
                ShowMessage(Strings.Misc.m450);
                return false;
            }
            return true;
        }
        #endregion

        #endregion
    }
}
