// Build tool: makes a data file from Jet SQL text through the OleDb stand-in.
// MakeDataFiles FILE PASSWORD SQLFILE...: runs the statements of each SQL file (each ends with ';'
// at the end of a line; lines starting with "--" are comments) in a new file, then sets its
// database password.
using System;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace Dratara.DataFiles
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string file = args[0];
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllBytes(file, new byte[0]);
            using (var con = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";", file)))
            {
                con.Open();
                for (int i = 2; i < args.Length; i++)
                {
                    var statement = new StringBuilder();
                    foreach (string line in File.ReadAllLines(args[i], Encoding.UTF8))
                    {
                        if (line.TrimStart().StartsWith("--")) continue;
                        statement.AppendLine(line);
                        if (!line.TrimEnd().EndsWith(";")) continue;
                        Execute(con, statement.ToString().TrimEnd().TrimEnd(';'));
                        statement.Clear();
                    }
                }
                Execute(con, string.Format("ALTER DATABASE PASSWORD [{0}] NULL", args[1]));
            }
            return 0;
        }

        private static void Execute(OleDbConnection con, string sql)
        {
            using (var cmd = new OleDbCommand(sql, con))
                cmd.ExecuteNonQuery();
        }
    }
}
