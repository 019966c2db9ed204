// Typed DataSet EmplGroupsDataSet: the employee groups, and the employees assigned to them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplGroupsDataSet : DataSet
    {
        /// <summary>
        /// The groups table and the assignment table are added under the names the two properties
        /// look them up by.
        /// </summary>
        public EmplGroupsDataSet()
        {
            DataSetName = "EmplGroupsDataSet";
            Tables.Add(new EmployeeGroupsDataTable());
            Tables.Add(new EmplGroupAssignmentDataTable());
        }

        public EmployeeGroupsDataTable EmployeeGroups => (EmployeeGroupsDataTable)Tables["EmployeeGroups"];
        public EmplGroupAssignmentDataTable EmplGroupAssignment => (EmplGroupAssignmentDataTable)Tables["EmplGroupAssignment"];
        /// <summary>
        /// A new adapter is made per call, on the caller's connection.
        /// </summary>
        public static EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter GetEmployeeGroupsTableAdapter(OleDbConnection dbcon) => new EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter { Connection = dbcon };
        public static EmplGroupsDataSetTableAdapters.EmplGroupAssignmentTableAdapter GetEmplGroupAssignmentTableAdapter(OleDbConnection dbcon) => new EmplGroupsDataSetTableAdapters.EmplGroupAssignmentTableAdapter { Connection = dbcon };

        public event ConcurrencyViolationEventHandler ConcurrencyViolation;

        /// <summary>The groups of the list (all groups when it is null).</summary>
        public void FillViewDataSet(List<int> groupIDs, OleDbConnection dbcon)
        {
            // All groups are loaded first, ordered by name, and the list then filters them in
            // memory.
            GetEmployeeGroupsTableAdapter(dbcon).Fill(EmployeeGroups);
            // A null list keeps every group.
            if (groupIDs == null) return;
            // Select() returns an array, so rows can be deleted while the loop runs. For groups 1,
            // 2 and 3 and the list [2], groups 1 and 3 are deleted; an empty list deletes all of
            // them.
            foreach (EmployeeGroupsRow r in EmployeeGroups.Select())
                if (!groupIDs.Contains(r.EmployeeGroupID)) r.Delete();
            // Accepting the deletes removes those rows for good, so the table holds just the
            // chosen groups. No pending delete is left that UpdateDatabase could send to the data
            // file.
            EmployeeGroups.AcceptChanges();
        }

        /// <summary>The group to edit, or a new one when employeeGroupID is -1.</summary>
        public void FillEditDataSet(int employeeGroupID, OleDbConnection dbcon)
        {
            // -1 marks a new group. The placeholder row gets the id -1 and an empty name, and
            // being an added row it is inserted by Update rather than updated.
            if (employeeGroupID != -1)
                GetEmployeeGroupsTableAdapter(dbcon).FillByEmployeeGroupID(EmployeeGroups, employeeGroupID);
            else
            {
                var r = EmployeeGroups.NewEmployeeGroupsRow();
                r.EmployeeGroupID = -1;
                r.Name = string.Empty;
                EmployeeGroups.AddEmployeeGroupsRow(r);
            }
        }

        /// <summary>Saves the changes; a new group gets the next free EmployeeGroupID.</summary>
        public void UpdateDatabase(OleDbConnection dbcon) => GetEmployeeGroupsTableAdapter(dbcon).Update(EmployeeGroups);


        public partial class EmployeeGroupsDataTable : DsTable<EmployeeGroupsRow>
        {
            /// <summary>
            /// Keyed by EmployeeGroupID, so a group appears once.
            /// </summary>
            public EmployeeGroupsDataTable() : base("EmployeeGroups", "EmployeeGroupID",
                "EmployeeGroupID:int Name:string Custom1:string Custom2:string") { }
            public EmployeeGroupsRow NewEmployeeGroupsRow() => NewTypedRow();
            public void AddEmployeeGroupsRow(EmployeeGroupsRow row) => Rows.Add(row);
        }

        public partial class EmployeeGroupsRow : DsRow
        {
            internal EmployeeGroupsRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeGroupID { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
        }

        public partial class EmplGroupAssignmentDataTable : DsTable<EmplGroupAssignmentRow>
        {
            /// <summary>
            /// There is no key column. One row stands per employee, with the group that employee
            /// belongs to.
            /// </summary>
            public EmplGroupAssignmentDataTable() : base("EmplGroupAssignment", null,
                "EmployeeID:int EmployeeGroupID:int FirstName:string LastName:string EmployeeTAID:string") { }
        }

        public partial class EmplGroupAssignmentRow : DsRow
        {
            internal EmplGroupAssignmentRow(DataRowBuilder rb) : base(rb) { }
            public int EmployeeID { get => G<int>(); set => S(value); }
            public int EmployeeGroupID { get => G<int>(); set => S(value); }
            public string FirstName { get => G<string>(); set => S(value); }
            public string LastName { get => G<string>(); set => S(value); }
            public string EmployeeTAID { get => G<string>(); set => S(value); }
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.EmplGroupsDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.EmplGroupsDataSet;

    public class EmployeeGroupsTableAdapter : DsAdapter
    {
        /// <summary>
        /// The shared query text; each query below appends its own ORDER BY or WHERE clause to it.
        /// </summary>
        private const string Select = "SELECT * FROM EmployeeGroups";

        /// <summary>
        /// Fill adds to the table it is given, while the GetData methods below build and return a
        /// new table.
        /// </summary>
        public int Fill(DS.EmployeeGroupsDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY Name");
        public int FillByEmployeeGroupID(DS.EmployeeGroupsDataTable dataTable, int groupID) => FillBy(dataTable, Select + " WHERE EmployeeGroupID = ?", groupID);
        public DS.EmployeeGroupsDataTable GetData() => GetBy<DS.EmployeeGroupsDataTable>(Select + " ORDER BY Name");
        public DS.EmployeeGroupsDataTable GetDataByEmployeeGroupID(int groupID) => GetBy<DS.EmployeeGroupsDataTable>(Select + " WHERE EmployeeGroupID = ?", groupID);
        /// <summary>
        /// The name must match exactly; the result may hold several groups if names repeat.
        /// </summary>
        public DS.EmployeeGroupsDataTable GetDataByName(string name) => GetBy<DS.EmployeeGroupsDataTable>(Select + " WHERE Name = ?", name);
        public int? GetGroupsCount() => ScalarOf<int>("SELECT COUNT(*) FROM EmployeeGroups");

        /// <summary>A new group with the next free id; custom1 and custom2 are the group's two free texts.</summary>
        public int InsertGroup(string name, string custom1, string custom2) =>
            Exec("INSERT INTO EmployeeGroups (EmployeeGroupID, Name, Custom1, Custom2) VALUES (?, ?, ?, ?)",
                (ScalarOf<int>("SELECT MAX(EmployeeGroupID) FROM EmployeeGroups") ?? 0) + 1, name, custom1, custom2);

        /// <summary>
        /// The row is found by its old name, not by its id, so every group with that name is
        /// changed.
        /// </summary>
        public int UpdateGroup(string name, string custom1, string custom2, string originalName) =>
            Exec("UPDATE EmployeeGroups SET Name = ?, Custom1 = ?, Custom2 = ? WHERE Name = ?", name, custom1, custom2, originalName);

        /// <summary>
        /// Rows are found by EmployeeGroupID, and all four columns are written.
        /// </summary>
        public int Update(DS.EmployeeGroupsDataTable dataTable) =>
            UpdateRows(dataTable, "EmployeeGroups", new[] { "EmployeeGroupID" }, new[] { "EmployeeGroupID", "Name", "Custom1", "Custom2" }, null, "EmployeeGroupID");
    }

    public class EmplGroupAssignmentTableAdapter : DsAdapter
    {
        /// <summary>
        /// Employees are read straight from the Employees table, ordered by last name and then
        /// first name.
        /// </summary>
        public int Fill(DS.EmplGroupAssignmentDataTable dataTable) =>
            FillBy(dataTable, "SELECT EmployeeID, EmployeeGroupID, FirstName, LastName, EmployeeTAID FROM Employees ORDER BY LastName, FirstName");
    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters
{
    /// <summary>
    /// Both classes have empty bodies, so any change belongs in the base classes. A DataSets
    /// adapter can be used wherever the shorter-named type is expected, but not the other way
    /// round.
    /// </summary>
    public class EmployeeGroupsTableAdapter : TimeAndAttendance.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter { }
    public class EmplGroupAssignmentTableAdapter : TimeAndAttendance.EmplGroupsDataSetTableAdapters.EmplGroupAssignmentTableAdapter { }
}
