// Typed DataSet ControlPointConfigurationDataSet: the configuration of the control points (ControlPointsConfiguration) with their TA ids.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public partial class ControlPointConfigurationDataSet : DataSet
    {
        /// <summary>
        /// Holds the one table that the adapter's join fills.
        /// </summary>
        public ControlPointConfigurationDataSet()
        {
            DataSetName = "ControlPointConfigurationDataSet";
            Tables.Add(new ControlPointsConfWithTAIDDataTable());
        }

        /// <summary>
        /// Finds the table by the name its constructor gives it, so the two must agree.
        /// </summary>
        public ControlPointsConfWithTAIDDataTable ControlPointsConfWithTAID => (ControlPointsConfWithTAIDDataTable)Tables["ControlPointsConfWithTAID"];
        /// <summary>
        /// Each call builds a fresh adapter with only its Connection set.
        /// </summary>
        public static ControlPointConfigurationDataSetTableAdapters.ControlPointsConfWithTAIDTableAdapter GetControlPointsConfWithTAIDTableAdapter(OleDbConnection dbcon) => new ControlPointConfigurationDataSetTableAdapters.ControlPointsConfWithTAIDTableAdapter { Connection = dbcon };

        public partial class ControlPointsConfWithTAIDDataTable : DsTable<ControlPointsConfWithTAIDRow>
        {
            /// <summary>
            /// No key column is given. The spec lists 28 columns, one for each typed property of
            /// the row class, so a column reached through a typed property needs both a spec entry
            /// and a property.
            /// </summary>
            public ControlPointsConfWithTAIDDataTable() : base("ControlPointsConfWithTAID", null,
                "ControlPointID:int ControlPointTAID:string ControlPointAddress:int DefaultTaType:int External:bool F1Function:int F1PassType:int F2Function:int F2PassType:int F3Function:int F3PassType:int F4Function:int F4PassType:int In1Function:int In1Type:bool SelIn1DT:int In2Function:int In2Type:bool SelIn2DT:int In3Function:int In3Type:bool SelIn3DT:int Rel1FunID:int Rel2FunId:int Rel3FunID:int EnbOpenTmMin:bool OpenTime:int TimeToClose:int") { }
        }

        public partial class ControlPointsConfWithTAIDRow : DsRow
        {
            /// <summary>
            /// The table offers no typed way to create rows, so they come from the adapter's query.
            /// </summary>
            internal ControlPointsConfWithTAIDRow(DataRowBuilder rb) : base(rb) { }
            public int ControlPointID { get => G<int>(); set => S(value); }
            /// <summary>
            /// ControlPointTAID comes from ControlPoints through the join, not from
            /// ControlPointsConfiguration.
            /// </summary>
            public string ControlPointTAID { get => G<string>(); set => S(value); }
            /// <summary>
            /// The adapter's query matches this against its address argument.
            /// </summary>
            public int ControlPointAddress { get => G<int>(); set => S(value); }
            public int DefaultTaType { get => G<int>(); set => S(value); }
            /// <summary>
            /// The flag that the adapter's query filters on together with the address.
            /// </summary>
            public bool External { get => G<bool>(); set => S(value); }
            public int F1Function { get => G<int>(); set => S(value); }
            public int F1PassType { get => G<int>(); set => S(value); }
            public int F2Function { get => G<int>(); set => S(value); }
            public int F2PassType { get => G<int>(); set => S(value); }
            public int F3Function { get => G<int>(); set => S(value); }
            public int F3PassType { get => G<int>(); set => S(value); }
            public int F4Function { get => G<int>(); set => S(value); }
            public int F4PassType { get => G<int>(); set => S(value); }
            public int In1Function { get => G<int>(); set => S(value); }
            /// <summary>
            /// In1Type, In2Type and In3Type are the only bool columns among the input settings.
            /// Each input also has a function and a SelIn…DT value.
            /// </summary>
            public bool In1Type { get => G<bool>(); set => S(value); }
            public int SelIn1DT { get => G<int>(); set => S(value); }
            public int In2Function { get => G<int>(); set => S(value); }
            public bool In2Type { get => G<bool>(); set => S(value); }
            public int SelIn2DT { get => G<int>(); set => S(value); }
            public int In3Function { get => G<int>(); set => S(value); }
            public bool In3Type { get => G<bool>(); set => S(value); }
            public int SelIn3DT { get => G<int>(); set => S(value); }
            public int Rel1FunID { get => G<int>(); set => S(value); }
            /// <summary>
            /// Spelled with a lower-case d, unlike Rel1FunID and Rel3FunID, matching its entry in
            /// the table spec.
            /// </summary>
            public int Rel2FunId { get => G<int>(); set => S(value); }
            public int Rel3FunID { get => G<int>(); set => S(value); }
            public bool EnbOpenTmMin { get => G<bool>(); set => S(value); }
            public int OpenTime { get => G<int>(); set => S(value); }
            public int TimeToClose { get => G<int>(); set => S(value); }
        }

    }
}

namespace Dratara.TimeAndAttendance.DataSets.ControlPointConfigurationDataSetTableAdapters
{
    using DS = ControlPointConfigurationDataSet;

    /// <summary>
    /// Holds one query, which joins configuration rows to ControlPoints on ControlPointID and
    /// filters by address and by the External flag. External is backquoted so Jet reads it as a
    /// column name. The result is a new table, not filled into an existing one.
    /// </summary>
    public class ControlPointsConfWithTAIDTableAdapter : DsAdapter
    {
        /// <summary>The configuration of the controller of the address, on an external or an internal terminal.</summary>
        public DS.ControlPointsConfWithTAIDDataTable GetDataByAddressAndExternalFlag(int address, bool external) =>
            GetBy<DS.ControlPointsConfWithTAIDDataTable>("SELECT c.*, p.ControlPointTAID FROM ControlPointsConfiguration c INNER JOIN ControlPoints p " +
                "ON c.ControlPointID = p.ControlPointID WHERE c.ControlPointAddress = ? AND c.`External` = ?", address, external);
    }
}
