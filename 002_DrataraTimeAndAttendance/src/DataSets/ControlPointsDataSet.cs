// Typed DataSet ControlPointsDataSet: the control points (readers and terminals).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ControlPointsDataSet : DataSet
    {
        /// <summary>
        /// Holds the one control point table.
        /// </summary>
        public ControlPointsDataSet()
        {
            DataSetName = "ControlPointsDataSet";
            Tables.Add(new ControlPointsDataTable());
        }

        /// <summary>
        /// Finds the table by the name its constructor gives it.
        /// </summary>
        public ControlPointsDataTable ControlPoints => (ControlPointsDataTable)Tables["ControlPoints"];
        /// <summary>
        /// Returns the adapter of the shorter namespace, built fresh with only its Connection set.
        /// </summary>
        public static ControlPointsDataSetTableAdapters.ControlPointsTableAdapter GetControlPointsTableAdapter(OleDbConnection dbcon) => new ControlPointsDataSetTableAdapters.ControlPointsTableAdapter { Connection = dbcon };

        public partial class ControlPointsDataTable : DsTable<ControlPointsRow>
        {
            /// <summary>
            /// Keyed on ControlPointID. Each of the ten columns has a typed property in
            /// ControlPointsRow.
            /// </summary>
            public ControlPointsDataTable() : base("ControlPoints", "ControlPointID",
                "+ControlPointID:int ControlPointTAID:string Address:int Name:string Custom1:string Custom2:string IsActive:bool ATTypeID:int IPAddress:string IPPort:int") { }
        }

        public partial class ControlPointsRow : DsRow
        {
            /// <summary>
            /// The constructor is internal, so rows are created through the table.
            /// </summary>
            internal ControlPointsRow(DataRowBuilder rb) : base(rb) { }
            public int ControlPointID { get => G<int>(); set => S(value); }
            public string ControlPointTAID { get => G<string>(); set => S(value); }
            public int Address { get => G<int>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            /// <summary>
            /// Custom1 and Custom2 may be null. Check IsCustom1Null or IsCustom2Null before relying
            /// on them.
            /// </summary>
            public string Custom1 { get => G<string>(); set => S(value); }
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
            public bool IsActive { get => G<bool>(); set => S(value); }
            public int ATTypeID { get => G<int>(); set => S(value); }
            public string IPAddress { get => G<string>(); set => S(value); }
            public int IPPort { get => G<int>(); set => S(value); }
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.ControlPointsDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.ControlPointsDataSet;

    /// <summary>
    /// Queries use SELECT *, so they return whatever columns the ControlPoints table holds.
    /// </summary>
    public class ControlPointsTableAdapter : DsAdapter
    {
        /// <summary>
        /// Returns all control points, sorted by name, in a new table.
        /// </summary>
        public DS.ControlPointsDataTable GetData() => GetBy<DS.ControlPointsDataTable>("SELECT * FROM ControlPoints ORDER BY Name");
        /// <summary>The active control points with their addresses and terminal types.</summary>
        public DS.ControlPointsDataTable GetAdressesTable() =>
            GetBy<DS.ControlPointsDataTable>("SELECT * FROM ControlPoints WHERE IsActive = ? ORDER BY Address", true);
        /// <summary>
        /// COUNT(*) yields a value even when the table has no rows.
        /// </summary>
        public int? GetControlPointsCount() => ScalarOf<int>("SELECT COUNT(*) FROM ControlPoints");

        /// <summary>
        /// ControlPointID is not among the inserted columns. The nine ? marks follow the column
        /// list, so the arguments must keep that order.
        /// </summary>
        public int InsertControlPoint(string name, string custom1, string custom2, string controlPointTAID, int address, bool isActive, int atTypeID, int ipPort, string ipAddress) =>
            Exec("INSERT INTO ControlPoints (Name, Custom1, Custom2, ControlPointTAID, Address, IsActive, ATTypeID, IPPort, IPAddress) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                name, custom1, custom2, controlPointTAID, address, isActive, atTypeID, ipPort, ipAddress);

        /// <summary>
        /// The WHERE clause matches on originalControlPointTAID, not ControlPointID, so the TAID
        /// itself can change: pass the new value in controlPointTAID and the old one last. Every
        /// row holding the old TAID is updated.
        /// </summary>
        public int UpdateControlPoint(string name, string custom1, string custom2, string controlPointTAID, int address, bool isActive, int atTypeID, int ipPort, string ipAddress,
            string originalControlPointTAID) =>
            Exec("UPDATE ControlPoints SET Name = ?, Custom1 = ?, Custom2 = ?, ControlPointTAID = ?, Address = ?, IsActive = ?, ATTypeID = ?, IPPort = ?, IPAddress = ? " +
                "WHERE ControlPointTAID = ?", name, custom1, custom2, controlPointTAID, address, isActive, atTypeID, ipPort, ipAddress, originalControlPointTAID);
    }
}

namespace Dratara.TimeAndAttendance.DataSets.ControlPointsDataSetTableAdapters
{
    /// <summary>
    /// Derives from the shorter-namespace adapter, so its instances fit variables of that type.
    /// </summary>
    public class ControlPointsTableAdapter : TimeAndAttendance.ControlPointsDataSetTableAdapters.ControlPointsTableAdapter { }
}
