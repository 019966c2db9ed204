// The work-history results of the data file (table WorkHistory_Results), as the work-history
// reports reach them: each fill first clears the rows the operator's earlier fill left.
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    public static class WorkHistoryResults
    {
        public static TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter GetWHRTableAdapter(OleDbConnection dbcon)
        {
            return new TA.WorkHistoryDataSetTableAdapters.WHRTableAdapter { Connection = dbcon };
        }
    }
}

namespace Dratara.TimeAndAttendance.DataSets.TA.WorkHistoryDataSetTableAdapters
{
    public class WHRTableAdapter : DsAdapter
    {
        public int DeleteAll(int operatorID)
        {
            return Exec("DELETE FROM WorkHistory_Results WHERE OperatorID = ?", operatorID);
        }
    }
}
