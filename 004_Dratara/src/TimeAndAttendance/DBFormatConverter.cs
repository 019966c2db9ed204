/*
 * Moves time-and-attendance data from an RCP_1 database into an RCP_2 database by way of an XML
 * file in the temporary folder. Both databases are first brought to the newest schema through
 * DbQueryHandler. The source is then exported to XML, and that XML is imported into the target,
 * replacing records the target already holds as duplicates. Any exception is shown in a message
 * box and reported as a false result.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.ImportExport;
using System.IO;

namespace Dratara.TimeAndAttendance
{
    public class DBFormatConverter
    {
        /// <summary>
        /// Conerte RCP_1 database to RCP_2 database
        /// </summary>
        /// <param name="rcp_1ConnStr">database connection string of RCP_1 rogerta.mdb database</param>
        /// <param name="rcp_2ConnStr">database connection string of RCP_2 rogerta.mdb database</param>
        /// <returns></returns>
        public static bool ConvertRCP1DataBaseToRCP2DataBase(string rcp_1ConnStr, string rcp_2ConnStr,
                Dratara.TimeAndAttendance.ImportExport.ProgressEvent progr, ref string msg)
        {
            try
            {
                string path = System.IO.Path.GetTempPath();
                // The file name is fixed, so every conversion uses the same temporary path.
                string pathToXmlBackup = string.Format("{0}\\rcp_1.xml", path);
                using (OleDbConnection conn1 = new OleDbConnection(rcp_1ConnStr))
                {
                    conn1.ConnectionString = rcp_1ConnStr;
                    DbQueryHandler dbh1 = new DbQueryHandler(conn1, "", Application.CurrentCulture);
                    // The source is upgraded before export, so the XML comes from the same schema
                    // version the target is brought to below.
                    dbh1.MakeCompliantWithNewestDBVersion();
                    conn1.Close();
                    ExportTAData.ExportDrataraTAXml(pathToXmlBackup, conn1, true, true, false, progr);
                }
                using (OleDbConnection conn2 = new OleDbConnection(rcp_2ConnStr))
                {
                    DbQueryHandler dbh2 = new DbQueryHandler(conn2, "", Application.CurrentCulture);
                    dbh2.MakeCompliantWithNewestDBVersion();
                    // msg is cleared only here, so if an exception occurs earlier it keeps the
                    // caller's value.
                    msg = string.Empty;
                    ImportTAData.ImportAll(pathToXmlBackup, conn2, MergingDuplicatesOptions.ReplaceExistingDuplicates,
                        false, progr, true, ref msg);
                }
            }
            catch(Exception exc)
            {
                MessageBox.Show(exc.Message);
                return false;
            }
            return true;
        }


        private static void AdjustAttendanceTypes(OleDbConnection oldFormatDBCon, OleDbConnection newFormatDBCon)
        {
        }
    }
}
