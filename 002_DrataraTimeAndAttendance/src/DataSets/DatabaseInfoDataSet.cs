// Typed DataSet DatabaseInfoDataSet: the key/value pairs of the data file (DatabaseInfo).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class DatabaseInfoDataSet : DataSet
    {
        public DatabaseInfoDataSet()
        {
            DataSetName = "DatabaseInfoDataSet";
            Tables.Add(new DatabaseInfoDataTable());
        }

        public DatabaseInfoDataTable DatabaseInfo => (DatabaseInfoDataTable)Tables["DatabaseInfo"];
        public static DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter GetDatabaseInfoTableAdapter(OleDbConnection dbcon) => new DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter { Connection = dbcon };

        /// <summary>The data file version this program works with (DatabaseInfo 'dbversion').</summary>
        public const int CURRENT_DBVERSION = 12;

        /// <summary>Reads the info table; a refused password (Jet's SQLState 3031) comes out as DatabaseInvalidPasswordException.</summary>
        public void FillViewDataSet(OleDbConnection dbcon)
        {
            try { GetDatabaseInfoTableAdapter(dbcon).Fill(DatabaseInfo); }
            catch (OleDbException e) when (e.Errors.Count > 0 && e.Errors[0].SQLState == "3031")
            {
                throw new DatabaseInvalidPasswordException(e.Message, e);
            }
        }


        public partial class DatabaseInfoDataTable : DsTable<DatabaseInfoRow>
        {
            public DatabaseInfoDataTable() : base("DatabaseInfo", "Key",
                "Key:string Val:string") { }
            public void AddDatabaseInfoRow(DatabaseInfoRow row) => Rows.Add(row);
            public DatabaseInfoRow AddDatabaseInfoRow(string Key, string Val) => AddValues(Key, Val);
        }

        public partial class DatabaseInfoRow : DsRow
        {
            internal DatabaseInfoRow(DataRowBuilder rb) : base(rb) { }
            public string Key { get => G<string>(); set => S(value); }
            public string Val { get => G<string>(); set => S(value); }
        }

    }
}

// The forms name these adapters both with and without "DataSets.", and assign one to the other;
// the adapters stand under the shorter name and the DataSets namespace derives from them.
namespace Dratara.TimeAndAttendance.DatabaseInfoDataSetTableAdapters
{
    using DataSets;
    using DS = DataSets.DatabaseInfoDataSet;

    public class DatabaseInfoTableAdapter : DsAdapter
    {
        public int Fill(DS.DatabaseInfoDataTable dataTable) => FillBy(dataTable, "SELECT [Key], Val FROM DatabaseInfo");
        public int Update(DS.DatabaseInfoDataTable dataTable) => UpdateRows(dataTable, "DatabaseInfo", new[] { "Key" }, new[] { "Key", "Val" });
    }
}

namespace Dratara.TimeAndAttendance.DataSets.DatabaseInfoDataSetTableAdapters
{
    public class DatabaseInfoTableAdapter : TimeAndAttendance.DatabaseInfoDataSetTableAdapters.DatabaseInfoTableAdapter { }
}
