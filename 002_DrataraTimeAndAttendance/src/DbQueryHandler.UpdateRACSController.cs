using System.Data.OleDb;

namespace Dratara.TimeAndAttendance
{
  public partial class DbQueryHandler
  {
    /// <summary>
    /// Refreshes the stored address, IP endpoint and terminal type of a controller already in
    /// ControlPoints, found by its TAID. Its name, comments and active flag stay as stored.
    /// </summary>
    private void UpdateRACSController(RACSControllersSDK.RACSController ctr)
    {
        string cmdstring = "UPDATE `ControlPoints` SET `Address`=?, `IPAddress`=?, `IPPort`=?, `ATTypeID`=? WHERE `ControlPointTAID`=?";
        using (OleDbCommand cmd = new OleDbCommand(cmdstring))
        {
            cmd.Parameters.Add("@ADDR", OleDbType.Integer).Value = ctr.Address;
            cmd.Parameters.Add("@IPADDR", OleDbType.Char).Value = (object)ctr.IPAddress ?? System.DBNull.Value;
            cmd.Parameters.Add("@IPPORT", OleDbType.Integer).Value = ctr.IpPort;
            cmd.Parameters.Add("@ATTYPE", OleDbType.Integer).Value = (int)ctr.ControllerType;
            cmd.Parameters.Add("@TAID", OleDbType.Char).Value = ctr.TAID;
            cmd.Connection = _dbcon;
            TryOpenConnection();
            cmd.ExecuteNonQuery();
        }
    }
  }
}
