// Typed DataSet EmplDetailsEditDataSet: employees by TA id, for the import of employee data.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class EmplDetailsEditDataSet : DataSet
    {
        /// <summary>
        /// The one Employees table is added under the name the Employees property looks it up by.
        /// </summary>
        public EmplDetailsEditDataSet()
        {
            DataSetName = "EmplDetailsEditDataSet";
            Tables.Add(new EmployeesDataTable());
        }

        public EmployeesDataTable Employees => (EmployeesDataTable)Tables["Employees"];
        public static EmplDetailsEditDataSetTableAdapters.EmployeesTableAdapter GetEmployeesTableAdapter(OleDbConnection dbcon) => new EmplDetailsEditDataSetTableAdapters.EmployeesTableAdapter { Connection = dbcon };

        public partial class EmployeesDataTable : DsTable<EmployeesRow>
        {
            /// <summary>
            /// The table is keyed by EmployeeID. Photo is held as the raw bytes of the image
            /// column.
            /// </summary>
            public EmployeesDataTable() : base("Employees", "EmployeeID",
                "EmployeeID:int EmployeeTAID:string FirstName:string LastName:string EmployeeGroupID:int CalendarID:int EmploymentDate:DateTime DismissedDate:DateTime Email:string Photo:byte[]") { }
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
            public int CalendarID { get => G<int>(); set => S(value); }
            /// <summary>
            /// Only CalendarID, EmploymentDate, DismissedDate and Email have a null check; test it
            /// before reading those properties for an employee who lacks the value.
            /// </summary>
            public bool IsCalendarIDNull() => IsNull("CalendarID");
            public DateTime EmploymentDate { get => G<DateTime>(); set => S(value); }
            public bool IsEmploymentDateNull() => IsNull("EmploymentDate");
            public DateTime DismissedDate { get => G<DateTime>(); set => S(value); }
            public bool IsDismissedDateNull() => IsNull("DismissedDate");
            public string Email { get => G<string>(); set => S(value); }
            public bool IsEmailNull() => IsNull("Email");
            public byte[] Photo { get => G<byte[]>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.EmplDetailsEditDataSetTableAdapters
{
    using DS = EmplDetailsEditDataSet;

    public class EmployeesTableAdapter : DsAdapter
    {
        /// <summary>
        /// Employees are looked up by their TA id. SELECT * brings the columns of the stored table,
        /// so they must match the ones declared for the Employees table.
        /// </summary>
        public DS.EmployeesDataTable GetDataByEmployeeTAID(string employeeTAID) => GetBy<DS.EmployeesDataTable>("SELECT * FROM Employees WHERE EmployeeTAID = ?", employeeTAID);
        public int? GetEmployeesCount() => ScalarOf<int>("SELECT COUNT(*) FROM Employees");
        /// <summary>
        /// The delete matches on EmployeeTAID, so it removes every stored row with that TA id.
        /// </summary>
        public int DeleteEmployee(string employeeTAID) => Exec("DELETE FROM Employees WHERE EmployeeTAID = ?", employeeTAID);

        /// <summary>A new employee with the next free id. The data file keeps no title, comment or note of an employee
        /// and no photo file name; those arguments of the import are not stored.</summary>
        public int InsertEmployee(int employeeGroupID, string employeeTAID, string firstName, string lastName, int? calendarID, string title, string email,
            string comment, string note, DateTime? employmentDate, DateTime? dismissedDate, byte[] photo, string photoFile) =>
            Exec("INSERT INTO Employees (EmployeeID, EmployeeGroupID, EmployeeTAID, FirstName, LastName, CalendarID, Email, EmploymentDate, DismissedDate, Photo) " +
                "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", (ScalarOf<int>("SELECT MAX(EmployeeID) FROM Employees") ?? 0) + 1,
                employeeGroupID, employeeTAID, firstName, lastName, calendarID, email, employmentDate, dismissedDate, photo);

        /// <summary>
        /// The row is found by originalEmployeeTAID, so the TA id itself can be changed: to rename
        /// A1 to B2, pass B2 as employeeTAID and A1 as originalEmployeeTAID. EmployeeID is never
        /// changed here. InsertEmployee, by contrast, takes MAX(EmployeeID) + 1, which is 1 for an
        /// empty table. As with the insert, title, comment, note and photoFile are not stored.
        /// </summary>
        public int UpdateEmployee(int employeeGroupID, string employeeTAID, string firstName, string lastName, int? calendarID, string title, string email,
            string comment, string note, DateTime? employmentDate, DateTime? dismissedDate, byte[] photo, string photoFile, string originalEmployeeTAID) =>
            Exec("UPDATE Employees SET EmployeeGroupID = ?, EmployeeTAID = ?, FirstName = ?, LastName = ?, CalendarID = ?, Email = ?, EmploymentDate = ?, " +
                "DismissedDate = ?, Photo = ? WHERE EmployeeTAID = ?", employeeGroupID, employeeTAID, firstName, lastName, calendarID, email,
                employmentDate, dismissedDate, photo, originalEmployeeTAID);
    }
}
