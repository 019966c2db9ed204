/*
 * Copies the demo data file to a temporary path and fills a DatabaseInfoDataSet from it twice. The
 * first fill uses a wrong password and must raise DatabaseInvalidPasswordException. The second
 * uses the right password, and the stored dbversion must then equal CURRENT_DBVERSION.
 */
extern alias dratara;
using System;
using System.IO;
using Dratara.TimeAndAttendance.DataSets;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Jet
{
    /// <summary>
    /// The first read of a data file, as LoadData and the DBPassword dialog make it.
    /// </summary>
    [TestFixture]
    public class PasswordTests
    {
        [Test]
        public void WrongPasswordIsRefusedAndTheRightOneReadsTheVersion()
        {
            // A GUID in the name gives each run its own copy, so the demo file under the test
            // directory is never opened or changed.
            string file = Path.Combine(Path.GetTempPath(), "dratarajet-" + Guid.NewGuid().ToString("N") + ".rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            // Placeholder 0 takes the file path, quoted inside Data Source, and placeholder 1
            // takes the password.
            string format = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;OLE DB Services=-1;Jet OLEDB:Database Password={1};";
            try
            {
                var info = new DatabaseInfoDataSet();
                Assert.Throws<DatabaseInvalidPasswordException>(() => info.FillViewDataSet(new JetConnection(string.Format(format, file, "wrong"))));

                info.FillViewDataSet(new JetConnection(string.Format(format, file, "dratara")));
                // The version is read as text from the Val column of the row whose Key is
                // dbversion, which is why the constant is compared through ToString.
                Assert.AreEqual(DatabaseInfoDataSet.CURRENT_DBVERSION.ToString(), info.Tables["DatabaseInfo"].Select("Key = 'dbversion'")[0]["Val"]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
