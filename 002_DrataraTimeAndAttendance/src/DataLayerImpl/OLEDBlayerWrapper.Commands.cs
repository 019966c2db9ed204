using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataLayerImpl
{
    /// <summary>
    /// Hands out the program's shared OLE DB connection, a command on it, and a reader over the
    /// last command made.
    /// </summary>
    public partial class OleDBLayerWrapper
    {
        private OleDbCommand _lastCommand;

        public IDbConnection GetConnection()
        {
            return Data.Connection.DbConnection();
        }

        public IDbCommand GetCommand(string cmd)
        {
            _lastCommand = new OleDbCommand(cmd, Data.Connection.DbConnection());
            return _lastCommand;
        }

        /// <summary>
        /// Opens the connection when needed and runs the last command from GetCommand.
        /// </summary>
        public IDataReader GetReader()
        {
            if (_lastCommand.Connection.State != ConnectionState.Open)
                _lastCommand.Connection.Open();
            return _lastCommand.ExecuteReader();
        }
    }
}
