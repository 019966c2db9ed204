// Typed DataSet HWKeysDataSet: the hardware keys allowed to open data files, kept in the keys database (pl/keys.rta).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class HWKeysDataSet : DataSet
    {
        /// <summary>
        /// Holds the single HardwareKeys table.
        /// </summary>
        public HWKeysDataSet()
        {
            DataSetName = "HWKeysDataSet";
            Tables.Add(new HardwareKeysDataTable());
        }

        public HardwareKeysDataTable HardwareKeys => (HardwareKeysDataTable)Tables["HardwareKeys"];

        /// <summary>The adapter over the keys database.</summary>
        public static HWKeysDataSetTableAdapters.HardwareKeysTableAdapter GetHWKeyTableAdapter() =>
            new HWKeysDataSetTableAdapters.HardwareKeysTableAdapter { Connection = new OleDbConnection(Data.Connection.HWKeyConnectionString) };


        public partial class HardwareKeysDataTable : DsTable<HardwareKeysRow>
        {
            /// <summary>
            /// HardwareKeyID carries the + prefix, and Insert below leaves it out of its column
            /// list. Custom1 and Custom2 may hold DBNull, as their Is...Null tests show.
            /// </summary>
            public HardwareKeysDataTable() : base("HardwareKeys", "HardwareKeyID",
                "+HardwareKeyID:int FTDISerial:string Active:bool Name:string Custom1:string Custom2:string") { }
        }

        public partial class HardwareKeysRow : DsRow
        {
            internal HardwareKeysRow(DataRowBuilder rb) : base(rb) { }
            public int HardwareKeyID { get => G<int>(); set => S(value); }
            public string FTDISerial { get => G<string>(); set => S(value); }
            public bool Active { get => G<bool>(); set => S(value); }
            public string Name { get => G<string>(); set => S(value); }
            public string Custom1 { get => G<string>(); set => S(value); }
            /// <summary>
            /// Tests for DBNull so Custom1 can be checked before it is read. Custom2 has the same
            /// test below.
            /// </summary>
            public bool IsCustom1Null() => IsNull("Custom1");
            public string Custom2 { get => G<string>(); set => S(value); }
            public bool IsCustom2Null() => IsNull("Custom2");
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.HWKeysDataSetTableAdapters
{
    using DS = HWKeysDataSet;

    /// <summary>
    /// Reads and adds keys on whatever connection is assigned. GetHWKeyTableAdapter supplies one
    /// with a new connection on the keys connection string.
    /// </summary>
    public class HardwareKeysTableAdapter : DsAdapter
    {
        /// <summary>
        /// Loads the rows whose FTDISerial equals the given serial. SELECT * brings every column of
        /// the database table. A serial with no match adds no rows.
        /// </summary>
        public int FillByHWKwy(DS.HardwareKeysDataTable dataTable, string ftdiSerial) => FillBy(dataTable, "SELECT * FROM HardwareKeys WHERE FTDISerial = ?", ftdiSerial);
        /// <summary>
        /// Binds the five values to the ? placeholders in order. HardwareKeyID is not among them.
        /// </summary>
        public int Insert(string ftdiSerial, bool active, string name, string custom1, string custom2) =>
            Exec("INSERT INTO HardwareKeys (FTDISerial, Active, Name, Custom1, Custom2) VALUES (?, ?, ?, ?, ?)", ftdiSerial, active, name, custom1, custom2);
    }
}
