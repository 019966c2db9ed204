// Typed DataSet CommChannelDetailsEditDataSet: one communication channel to edit, with the interface types to choose from.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class CommChannelDetailsEditDataSet : DataSet
    {
        /// <summary>
        /// Adds the channel table and the list of interface types. Both are reached through typed
        /// properties that look them up by name.
        /// </summary>
        public CommChannelDetailsEditDataSet()
        {
            DataSetName = "CommChannelDetailsEditDataSet";
            Tables.Add(new CommunicationChannelDataTable());
            Tables.Add(new CommInterfaceTypesDataTable());
        }

        public CommunicationChannelDataTable CommunicationChannel => (CommunicationChannelDataTable)Tables["CommunicationChannel"];
        public CommInterfaceTypesDataTable CommInterfaceTypes => (CommInterfaceTypesDataTable)Tables["CommInterfaceTypes"];
        /// <summary>
        /// Each call returns a fresh adapter with only its Connection set.
        /// </summary>
        public static CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter GetCommChannelTableAdapter(OleDbConnection dbcon) => new CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter { Connection = dbcon };

        /// <summary>The interface types and the channel of the number; none when commChannelNo is -1 (the edit adds the new row).</summary>
        public void FillEditDataSet(int commChannelNo, OleDbConnection dbcon)
        {
            // One adapter serves both fills over the same connection.
            var ta = GetCommChannelTableAdapter(dbcon);
            // The interface types are loaded in every case, so a new channel also has its list of
            // types to choose from.
            ta.FillCommInterfaceTypes(CommInterfaceTypes);
            // Any number other than -1 fills the rows stored under that CommChannel# value.
            if (commChannelNo != -1)
                ta.FillByCommChannelNo(CommunicationChannel, commChannelNo);
        }

        /// <summary>Saves the channel; a new channel gets the next free channel number when newNumber is set.</summary>
        public void UpdateDatabase(bool newNumber, OleDbConnection dbcon)
        {
            var ta = GetCommChannelTableAdapter(dbcon);
            // Only rows added since the last AcceptChanges are renumbered, and only those holding
            // a negative number. With a stored maximum of 7, a new row with -1 gets 8; when
            // GetMaxId yields null, the number is 1. Rows loaded from the database keep theirs.
            if (newNumber)
                foreach (CommunicationChannelRow r in CommunicationChannel.Select(null, null, DataViewRowState.Added))
                    if (r._CommChannel_ < 0) r._CommChannel_ = (ta.GetMaxId() ?? 0) + 1;
            // Runs after the numbering, so the new rows reach the database with their final
            // numbers.
            ta.Update(CommunicationChannel);
        }


        /// <summary>A new row's IpPort is 2101, the port that the edit gives a channel without one.</summary>
        public partial class CommunicationChannelDataTable : DsTable<CommunicationChannelRow>
        {
            /// <summary>
            /// The default takes effect for rows created in this table after the constructor.
            /// Values read from the database are kept as read.
            /// </summary>
            public CommunicationChannelDataTable() : base("CommunicationChannel", "CommChannelId",
                "+CommChannelId:int _CommChannel_:int CommChannelType:int ParamStr:string SerialPortNo:int IPAddr:string IpPort:int IsActive:bool") { Columns["IpPort"].DefaultValue = 2101; }
            public CommunicationChannelRow NewCommunicationChannelRow() => NewTypedRow();
            public void AddCommunicationChannelRow(CommunicationChannelRow row) => Rows.Add(row);
        }

        public partial class CommunicationChannelRow : DsRow
        {
            internal CommunicationChannelRow(DataRowBuilder rb) : base(rb) { }
            public int CommChannelId { get => G<int>(); set => S(value); }
            /// <summary>
            /// Holds the CommChannel# column under a name valid in C#. The adapter's Select aliases
            /// it to this name, and Update maps it back.
            /// </summary>
            public int _CommChannel_ { get => G<int>(); set => S(value); }
            public int CommChannelType { get => G<int>(); set => S(value); }
            public string ParamStr { get => G<string>(); set => S(value); }
            public int SerialPortNo { get => G<int>(); set => S(value); }
            /// <summary>
            /// A null address reads as an empty string, so callers can compare it without a null
            /// check. The setter stores whatever it is given.
            /// </summary>
            public string IPAddr { get => IsNull("IPAddr") ? string.Empty : G<string>(); set => S(value); }
            public int IpPort { get => G<int>(); set => S(value); }
            public bool IsActive { get => G<bool>(); set => S(value); }
        }

        public partial class CommInterfaceTypesDataTable : DsTable<CommInterfaceTypesRow>
        {
            /// <summary>
            /// Keyed on CommPortTypeID and filled by FillCommInterfaceTypes. Its row type has no
            /// typed accessors, so values are read by column name.
            /// </summary>
            public CommInterfaceTypesDataTable() : base("CommInterfaceTypes", "CommPortTypeID", "CommPortTypeID:int ComPortName:string") { }
        }

        public partial class CommInterfaceTypesRow : DsRow
        {
            /// <summary>
            /// Only the constructor is declared, so callers index these rows by column name.
            /// </summary>
            internal CommInterfaceTypesRow(DataRowBuilder rb) : base(rb) { }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSetTableAdapters
{
    using DS = CommChannelDetailsEditDataSet;

    /// <summary>The table's column CommChannel# is named _CommChannel_ in the DataSet.</summary>
    public class CommunicationChannelTableAdapter : DsAdapter
    {
        /// <summary>
        /// CommChannel# is backquoted because # cannot stand in a plain Jet identifier. The alias
        /// gives the DataSet a column name it can use.
        /// </summary>
        private const string Select = "SELECT CommChannelId, `CommChannel#` AS _CommChannel_, CommChannelType, ParamStr, SerialPortNo, IPAddr, IpPort, IsActive FROM CommunicationChannel";

        /// <summary>
        /// Rows are ordered by channel number.
        /// </summary>
        public int Fill(DS.CommunicationChannelDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY `CommChannel#`");
        /// <summary>
        /// Serves the DataSet's second table from the same adapter, sorted by type id.
        /// </summary>
        public int FillCommInterfaceTypes(DS.CommInterfaceTypesDataTable dataTable) => FillBy(dataTable, "SELECT CommPortTypeID, ComPortName FROM CommInterfaceTypes ORDER BY CommPortTypeID");
        /// <summary>
        /// Fills only the channel whose CommChannel# equals the argument.
        /// </summary>
        public int FillByCommChannelNo(DS.CommunicationChannelDataTable dataTable, int commChannelNo) => FillBy(dataTable, Select + " WHERE `CommChannel#` = ?", commChannelNo);
        /// <summary>The other TCP channels on the address and port (all when exceptNo is -1).</summary>
        public int FillIPChannelsByIPAndPort(DataTable dataTable, int exceptNo, string ipAddr, int ipPort) =>
            FillBy(dataTable, Select + " WHERE `CommChannel#` <> ? AND IPAddr = ? AND IpPort = ?", exceptNo, ipAddr, ipPort);
        /// <summary>The other serial channels on the port (all when exceptNo is -1).</summary>
        public int FillSerialChannelsBySerialPortNo(DataTable dataTable, int exceptNo, int serialPortNo) =>
            FillBy(dataTable, Select + " WHERE `CommChannel#` <> ? AND SerialPortNo = ?", exceptNo, serialPortNo);
        public DS.CommunicationChannelDataTable GetData() => GetBy<DS.CommunicationChannelDataTable>(Select + " ORDER BY `CommChannel#`");
        /// <summary>
        /// The highest channel number; UpdateDatabase adds 1 to it for each new row, treating null
        /// as 0.
        /// </summary>
        public int? GetMaxId() => ScalarOf<int>("SELECT MAX(`CommChannel#`) FROM CommunicationChannel");
        /// <summary>
        /// The type of the channel with that number. The int? result leaves room for a number with
        /// no channel.
        /// </summary>
        public int? GetTypeById(int commChannelNo) => ScalarOf<int>("SELECT CommChannelType FROM CommunicationChannel WHERE `CommChannel#` = ?", commChannelNo);

        /// <summary>
        /// Runs the same insert as InsertNewCommChannelWithParam, with ParamStr passed as null.
        /// </summary>
        public int InsertNewCommChannel(int commChannelNo, int type, int serialPortNo, string ipAddr, int ipPort, bool isActive) =>
            InsertNewCommChannelWithParam(commChannelNo, type, serialPortNo, ipAddr, ipPort, isActive, null);

        /// <summary>
        /// The seven ? marks take the arguments in the order the column list names them, so
        /// commChannelNo goes to CommChannel# and paramStr to ParamStr.
        /// </summary>
        public int InsertNewCommChannelWithParam(int commChannelNo, int type, int serialPortNo, string ipAddr, int ipPort, bool isActive, string paramStr) =>
            Exec("INSERT INTO CommunicationChannel (`CommChannel#`, CommChannelType, SerialPortNo, IPAddr, IpPort, IsActive, ParamStr) VALUES (?, ?, ?, ?, ?, ?, ?)",
                commChannelNo, type, serialPortNo, ipAddr, ipPort, isActive, paramStr);

        /// <summary>A TCP channel of the number for a subsystem found in imported data.</summary>
        public int InsertUnknownCommChannel(int commChannelNo, int type, string ipAddr, int ipPort) =>
            Exec("INSERT INTO CommunicationChannel (`CommChannel#`, CommChannelType, SerialPortNo, IPAddr, IpPort, IsActive) VALUES (?, ?, ?, ?, ?, ?)",
                commChannelNo, type, 0, ipAddr, ipPort, true);

        /// <summary>
        /// Takes a plain DataTable, so the CommunicationChannelsDataSet table can be passed as
        /// well. The entry CommChannel#=_CommChannel_ pairs the database column with the DataSet
        /// column it is written from, and CommChannelId is the key.
        /// </summary>
        public int Update(DataTable dataTable) => UpdateRows(dataTable, "CommunicationChannel", new[] { "CommChannelId" },
            new[] { "CommChannel#=_CommChannel_", "CommChannelType", "ParamStr", "SerialPortNo", "IPAddr", "IpPort", "IsActive" }, "CommChannelId");
    }
}
