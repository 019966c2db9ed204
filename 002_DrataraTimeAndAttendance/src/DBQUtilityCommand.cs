/*
 * Pairs an OleDb command with the utility command kind it stands for.
 */
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance
{
    public class DBQUtilityCommand
    {
        public OleDbCommand Command { get; set; }
        public UtilityCommands CommandType { get; set; }
    }
}
