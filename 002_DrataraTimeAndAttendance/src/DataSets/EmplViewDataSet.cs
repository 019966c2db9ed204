// Typed DataSet EmplViewDataSet: the employees with their group and calendar, for views and reports.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>Holds the static adapter getters of EmplViewDataSet, whose nested classes of the same names the older callers construct.</summary>
    public abstract class EmplViewDataSetBase : DataSet
    {
        /// <summary>
        /// A call written as GetEmployeesTableAdapter(dbcon) inside EmplViewDataSet binds to this
        /// static method. When a name is invoked, C# member lookup drops the nested class of the
        /// same name.
        /// </summary>
        public static EmplViewDataSetTableAdapters.EmployeesTableAdapter GetEmployeesTableAdapter(OleDbConnection dbcon) => new EmplViewDataSetTableAdapters.EmployeesTableAdapter { Connection = dbcon };
    }

    public partial class EmplViewDataSet : EmplViewDataSetBase
    {
        public EmplViewDataSet()
        {
            DataSetName = "EmplViewDataSet";
            Tables.Add(new EmployeesDataTable());
        }

        /// <summary>
        /// The cast relies on the constructor having added the table under the name "Employees".
        /// </summary>
        public EmployeesDataTable Employees => (EmployeesDataTable)Tables["Employees"];

        /// <summary>
        /// Creating it with new EmplViewDataSet.GetEmployeesTableAdapter(dbcon) gives an adapter
        /// whose connection is already set.
        /// </summary>
        public class GetEmployeesTableAdapter : EmplViewDataSetTableAdapters.EmployeesTableAdapter
        {
            public GetEmployeesTableAdapter(OleDbConnection dbcon) { Connection = dbcon; }
        }

        /// <summary>
        /// Each overload here gets a new adapter through the static method of the base class.
        /// </summary>
        public void FillViewDataSet(OleDbConnection dbcon) => GetEmployeesTableAdapter(dbcon).Fill(Employees);
        public void FillViewDataSet(int groupID, OleDbConnection dbcon) => GetEmployeesTableAdapter(dbcon).FillByEmployeeGroupID(Employees, groupID);
        public void FillViewDataSet(List<int> groupIDs, OleDbConnection dbcon)
        {
            GetEmployeesTableAdapter(dbcon).Fill(Employees);
            // Select() returns an array that is fixed when it is taken, so rows can be deleted
            // while the loop walks it. Rows with no group are deleted too. An empty list deletes
            // every row.
            foreach (var r in Employees.Select())
                if (r["EmployeeGroupID"] is DBNull || !groupIDs.Contains((int)r["EmployeeGroupID"])) r.Delete();
            // Accepting the changes removes the deleted rows from the table for good, so only the
            // employees of the listed groups remain and no delete is left pending.
            Employees.AcceptChanges();
        }
        public void FillDetailsViewDataSet(int employeeID, OleDbConnection dbcon) => GetEmployeesTableAdapter(dbcon).FillByEmployeeID(Employees, employeeID);


        public partial class EmployeesDataTable : DsTable<EmployeesRow>
        {
            /// <summary>
            /// CalendarYear is a short because it holds Calendars.[Year]. Because of the LEFT
            /// JOINs, the group and calendar columns are null for employees who have none.
            /// </summary>
            public EmployeesDataTable() : base("Employees", "EmployeeID",
                "EmployeeID:int EmployeeTAID:string FirstName:string LastName:string EmployeeGroupID:int GroupName:string CalendarID:int CalendarName:string CalendarYear:short EmploymentDate:DateTime DismissedDate:DateTime Email:string") { }
            public DataColumn CalendarIDColumn => Col();
        }

        public partial class EmployeesRow : DsRow
        {
            internal EmployeesRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public int EmployeeGroupID { get => G<int>(); set => S(value); }
            public string GroupName { get => G<string>(); set => S(value); }
            public int CalendarID { get => G<int>(); set => S(value); }
            public bool IsCalendarIDNull() => IsNull("CalendarID");
            public string CalendarName { get => G<string>(); set => S(value); }
            public short CalendarYear { get => G<short>(); set => S(value); }
            public DateTime EmploymentDate { get => G<DateTime>(); set => S(value); }
            public bool IsEmploymentDateNull() => IsNull("EmploymentDate");
            public DateTime DismissedDate { get => G<DateTime>(); set => S(value); }
            public bool IsDismissedDateNull() => IsNull("DismissedDate");
            public string Email { get => G<string>(); set => S(value); }
            public bool IsEmailNull() => IsNull("Email");
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.EmplViewDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.EmplViewDataSet;

    public class EmployeesTableAdapter : DsAdapter
    {
        /// <summary>
        /// The LEFT JOINs keep employees who have no group or no calendar. Select ends in a space
        /// so that a WHERE clause can follow directly.
        /// </summary>
        private const string Select = "SELECT e.EmployeeID, e.EmployeeTAID, e.FirstName, e.LastName, e.EmployeeGroupID, g.Name AS GroupName, e.CalendarID, " +
            "c.Name AS CalendarName, c.[Year] AS CalendarYear, e.EmploymentDate, e.DismissedDate, e.Email FROM (Employees e LEFT JOIN EmployeeGroups g " +
            "ON e.EmployeeGroupID = g.EmployeeGroupID) LEFT JOIN Calendars c ON e.CalendarID = c.CalendarID ";
        private const string Order = " ORDER BY e.LastName, e.FirstName";

        public int Fill(DS.EmployeesDataTable dataTable) => FillBy(dataTable, Select + Order);
        public int FillByEmployeeGroupID(DS.EmployeesDataTable dataTable, int groupID) => FillBy(dataTable, Select + "WHERE e.EmployeeGroupID = ?" + Order, groupID);
        /// <summary>
        /// This query has no ORDER BY, since filtering on the key yields at most one row.
        /// </summary>
        public int FillByEmployeeID(DS.EmployeesDataTable dataTable, int employeeID) => FillBy(dataTable, Select + "WHERE e.EmployeeID = ?", employeeID);
        public DS.EmployeesDataTable GetDataByEmployeeID(int employeeID) => GetBy<DS.EmployeesDataTable>(Select + "WHERE e.EmployeeID = ?", employeeID);
        /// <summary>Employee ids with their calendars only.</summary>
        public int FillBAsicEmplData(DS.EmployeesDataTable dataTable) => FillBy(dataTable, "SELECT EmployeeID, CalendarID FROM Employees");
        /// <summary>Employee ids with their calendars only.</summary>
        public DS.EmployeesDataTable GetEmployeeIDs() => GetBy<DS.EmployeesDataTable>("SELECT EmployeeID, CalendarID FROM Employees");
        /// <summary>
        /// The count comes back as a nullable int.
        /// </summary>
        public int? GetEmployeesCount() => ScalarOf<int>("SELECT COUNT(*) FROM Employees");
        public int? GetEmployeesCountInGroup(int groupID) => ScalarOf<int>("SELECT COUNT(*) FROM Employees WHERE EmployeeGroupID = ?", groupID);
    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplViewDataSetTableAdapters
{
    /// <summary>
    /// This class adds no members, so an instance of it can be used wherever the outer-namespace
    /// EmployeesTableAdapter is expected.
    /// </summary>
    public class EmployeesTableAdapter : TimeAndAttendance.EmplViewDataSetTableAdapters.EmployeesTableAdapter { }
}
