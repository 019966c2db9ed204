/*
 * Declares provider-neutral access through ADO.NET interfaces: a connection, a command built from
 * SQL text, and a reader.
 */
using System.Data;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.DataLayerInterfaces
{
    public interface IDBlayerWrapper
    {
        IDbConnection GetConnection();
        IDbCommand GetCommand(string cmd);
        IDataReader GetReader();
    }
}
