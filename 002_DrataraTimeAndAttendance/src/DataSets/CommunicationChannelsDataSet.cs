// Typed DataSet CommunicationChannelsDataSet: the communication channels, for lists and for finding channels on the same port.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class CommunicationChannelsDataSet : DataSet
    {
        /// <summary>
        /// Holds the one channel table.
        /// </summary>
        public CommunicationChannelsDataSet()
        {
            DataSetName = "CommunicationChannelsDataSet";
            Tables.Add(new CommunicationChannelDataTable());
        }

        public CommunicationChannelDataTable CommunicationChannel => (CommunicationChannelDataTable)Tables["CommunicationChannel"];
        /// <summary>
        /// Returns this DataSet's adapter type, which carries every query of the edit DataSet's
        /// channel adapter. Each call builds a fresh adapter with only its Connection set.
        /// </summary>
        public static CommunicationChannelsDataSetTableAdapters.CommunicationChannelTableAdapter GetCommChannelsTableAdapter(OleDbConnection dbcon) => new CommunicationChannelsDataSetTableAdapters.CommunicationChannelTableAdapter { Connection = dbcon };

        public partial class CommunicationChannelDataTable : DsTable<CommunicationChannelRow>
        {
            /// <summary>
            /// The columns and key are the same as in the edit DataSet's CommunicationChannel
            /// table, but IpPort gets no default value here.
            /// </summary>
            public CommunicationChannelDataTable() : base("CommunicationChannel", "CommChannelId",
                "+CommChannelId:int _CommChannel_:int CommChannelType:int ParamStr:string SerialPortNo:int IPAddr:string IpPort:int IsActive:bool") { }
            public CommunicationChannelRow NewCommunicationChannelRow() => NewTypedRow();
            public void AddCommunicationChannelRow(CommunicationChannelRow row) => Rows.Add(row);
        }

        public partial class CommunicationChannelRow : DsRow
        {
            internal CommunicationChannelRow(DataRowBuilder rb) : base(rb) { }
            public int CommChannelId { get => G<int>(); set => S(value); }
            public int _CommChannel_ { get => G<int>(); set => S(value); }
            public int CommChannelType { get => G<int>(); set => S(value); }
            public string ParamStr { get => G<string>(); set => S(value); }
            public int SerialPortNo { get => G<int>(); set => S(value); }
            /// <summary>
            /// Unlike the edit DataSet's row, a null IPAddr is not turned into an empty string
            /// here.
            /// </summary>
            public string IPAddr { get => G<string>(); set => S(value); }
            public int IpPort { get => G<int>(); set => S(value); }
            public bool IsActive { get => G<bool>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.CommunicationChannelsDataSetTableAdapters
{
    using DS = CommunicationChannelsDataSet;

    /// <summary>
    /// Inherits every query. Fill, FillByCommChannelNo and GetData are typed for the edit DataSet's
    /// table, so this DataSet's table can only go through the methods that take a plain DataTable:
    /// FillIPChannelsByIPAndPort, FillSerialChannelsBySerialPortNo and Update.
    /// </summary>
    public class CommunicationChannelTableAdapter : CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter
    {
    }
}
