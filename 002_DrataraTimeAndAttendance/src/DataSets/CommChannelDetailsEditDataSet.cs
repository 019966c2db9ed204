// Typed DataSet CommChannelDetailsEditDataSet: one communication channel to edit.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class CommChannelDetailsEditDataSet : DataSet
    {
        public CommChannelDetailsEditDataSet()
        {
            DataSetName = "CommChannelDetailsEditDataSet";
            Tables.Add(new CommunicationChannelDataTable());
        }

        public CommunicationChannelDataTable CommunicationChannel => (CommunicationChannelDataTable)Tables["CommunicationChannel"];
        public static CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter GetCommChannelTableAdapter(OleDbConnection dbcon) => new CommChannelDetailsEditDataSetTableAdapters.CommunicationChannelTableAdapter { Connection = dbcon };

        /// <summary>The channel of the number, or a new active one when commChannelNo is -1.</summary>
        public void FillEditDataSet(int commChannelNo, OleDbConnection dbcon)
        {
            if (commChannelNo != -1)
                GetCommChannelTableAdapter(dbcon).FillByCommChannelNo(CommunicationChannel, commChannelNo);
            else
            {
                var r = CommunicationChannel.NewCommunicationChannelRow();
                r._CommChannel_ = -1;
                r.CommChannelType = 0;
                r.IsActive = true;
                CommunicationChannel.AddCommunicationChannelRow(r);
            }
        }

        /// <summary>Saves the channel; a new channel gets the next free channel number when newNumber is set.</summary>
        public void UpdateDatabase(bool newNumber, OleDbConnection dbcon)
        {
            var ta = GetCommChannelTableAdapter(dbcon);
            if (newNumber)
                foreach (CommunicationChannelRow r in CommunicationChannel.Select(null, null, DataViewRowState.Added))
                    if (r._CommChannel_ < 0) r._CommChannel_ = (ta.GetMaxId() ?? 0) + 1;
            ta.Update(CommunicationChannel);
        }


        public partial class CommunicationChannelDataTable : DsTable<CommunicationChannelRow>
        {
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
            public string IPAddr { get => G<string>(); set => S(value); }
            public int IpPort { get => G<int>(); set => S(value); }
            public bool IsActive { get => G<bool>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSetTableAdapters
{
    using DS = CommChannelDetailsEditDataSet;

    /// <summary>The table's column CommChannel# is named _CommChannel_ in the DataSet.</summary>
    public class CommunicationChannelTableAdapter : DsAdapter
    {
        private const string Select = "SELECT CommChannelId, `CommChannel#` AS _CommChannel_, CommChannelType, ParamStr, SerialPortNo, IPAddr, IpPort, IsActive FROM CommunicationChannel";

        public int Fill(DS.CommunicationChannelDataTable dataTable) => FillBy(dataTable, Select + " ORDER BY `CommChannel#`");
        public int FillByCommChannelNo(DS.CommunicationChannelDataTable dataTable, int commChannelNo) => FillBy(dataTable, Select + " WHERE `CommChannel#` = ?", commChannelNo);
        /// <summary>The other TCP channels on the address and port (all when exceptNo is -1).</summary>
        public int FillIPChannelsByIPAndPort(DataTable dataTable, int exceptNo, string ipAddr, int ipPort) =>
            FillBy(dataTable, Select + " WHERE `CommChannel#` <> ? AND IPAddr = ? AND IpPort = ?", exceptNo, ipAddr, ipPort);
        /// <summary>The other serial channels on the port (all when exceptNo is -1).</summary>
        public int FillSerialChannelsBySerialPortNo(DataTable dataTable, int exceptNo, int serialPortNo) =>
            FillBy(dataTable, Select + " WHERE `CommChannel#` <> ? AND SerialPortNo = ?", exceptNo, serialPortNo);
        public DS.CommunicationChannelDataTable GetData() => GetBy<DS.CommunicationChannelDataTable>(Select + " ORDER BY `CommChannel#`");
        public int? GetMaxId() => ScalarOf<int>("SELECT MAX(`CommChannel#`) FROM CommunicationChannel");
        public int? GetTypeById(int commChannelNo) => ScalarOf<int>("SELECT CommChannelType FROM CommunicationChannel WHERE `CommChannel#` = ?", commChannelNo);

        public int InsertNewCommChannel(int commChannelNo, int type, int serialPortNo, string ipAddr, int ipPort, bool isActive) =>
            InsertNewCommChannelWithParam(commChannelNo, type, serialPortNo, ipAddr, ipPort, isActive, null);

        public int InsertNewCommChannelWithParam(int commChannelNo, int type, int serialPortNo, string ipAddr, int ipPort, bool isActive, string paramStr) =>
            Exec("INSERT INTO CommunicationChannel (`CommChannel#`, CommChannelType, SerialPortNo, IPAddr, IpPort, IsActive, ParamStr) VALUES (?, ?, ?, ?, ?, ?, ?)",
                commChannelNo, type, serialPortNo, ipAddr, ipPort, isActive, paramStr);

        /// <summary>A TCP channel of the number for a subsystem found in imported data.</summary>
        public int InsertUnknownCommChannel(int commChannelNo, int type, string ipAddr, int ipPort) =>
            Exec("INSERT INTO CommunicationChannel (`CommChannel#`, CommChannelType, SerialPortNo, IPAddr, IpPort, IsActive) VALUES (?, ?, ?, ?, ?, ?)",
                commChannelNo, type, 0, ipAddr, ipPort, true);

        public int Update(DataTable dataTable) => UpdateRows(dataTable, "CommunicationChannel", new[] { "CommChannelId" },
            new[] { "CommChannel#=_CommChannel_", "CommChannelType", "ParamStr", "SerialPortNo", "IPAddr", "IpPort", "IsActive" }, "CommChannelId");
    }
}
