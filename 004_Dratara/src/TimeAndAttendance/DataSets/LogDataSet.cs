using System;
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataSets
{
    /// <summary>
    /// The program's log of the data file: table Log (LogID, [DateTime], LogType, Code,
    /// OperatorID, Params), newest first.
    /// </summary>
    public class LogDataSet : DataSet
    {
        public LogDataSet()
        {
            DataSetName = "LogDataSet";
            Tables.Add("Log");
        }

        public DataTable Log
        {
            get { return Tables["Log"]; }
        }
    }
}

namespace Dratara.TimeAndAttendance.DataSets.LogDataSetTableAdapters
{
    public class LogTableAdapter
    {
        private OleDbConnection _connection = new OleDbConnection();

        public OleDbConnection Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        /// <summary>
        /// Adds an entry stamped with the current time; code is the number of the event, text
        /// its '|' separated replacement strings.
        /// </summary>
        public int InsertLogItem(int logType, int code, int? operatorId, string text)
        {
            using (OleDbCommand cmd = new OleDbCommand("INSERT INTO Log ([DateTime], LogType, Code, OperatorID, Params) VALUES (?, ?, ?, ?, ?)", _connection))
            {
                cmd.Parameters.Add("@DateTime", OleDbType.Date).Value = DateTime.Now;
                cmd.Parameters.AddWithValue("@LogType", logType);
                cmd.Parameters.AddWithValue("@Code", code);
                cmd.Parameters.AddWithValue("@OperatorID", operatorId.HasValue ? (object)operatorId.Value : DBNull.Value);
                cmd.Parameters.AddWithValue("@Params", text == null ? (object)DBNull.Value : text);
                bool close = _connection.State != ConnectionState.Open;
                if (close) _connection.Open();
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (close) _connection.Close();
                }
            }
        }

        public int Fill(DataTable table)
        {
            table.Clear();
            using (OleDbDataAdapter da = new OleDbDataAdapter(new OleDbCommand(
                "SELECT LogID, [DateTime], LogType, Code, OperatorID, Params FROM Log ORDER BY LogID DESC", _connection)))
            {
                return da.Fill(table);
            }
        }

        public int DeleteAll()
        {
            using (OleDbCommand cmd = new OleDbCommand("DELETE FROM Log", _connection))
            {
                bool close = _connection.State != ConnectionState.Open;
                if (close) _connection.Open();
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                finally
                {
                    if (close) _connection.Close();
                }
            }
        }
    }
}
