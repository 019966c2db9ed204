/*
 * Opens a copy of the template data file through the static Connection, as the program does, and
 * runs the database upgrade on it twice. Afterwards the file must hold two attendance terminal
 * custom options and a database GUID that parses.
 */
using System;
using System.Globalization;
using System.IO;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataLayerClasses;
using NUnit.Framework;

namespace Dratara.Tests.Jet
{
    /// <summary>
    /// A new data file, a copy of pl/Template.rt2, opened through Connection as the program opens it.
    /// </summary>
    [TestFixture]
    public class UpgradeTests
    {
        [Test]
        public void TemplateCopyOpensThroughConnectionAndTakesTheUpgrade()
        {
            string file = Path.Combine(Path.GetTempPath(), "dratarajet-" + Guid.NewGuid().ToString("N") + ".rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Template.rt2"), file);
            try
            {
                // The connection string is static state read by DbConnection, so the finally block
                // sets it back to null to keep it from outliving this test.
                Connection.ConnectionString = Connection.GetConnectionString(file, "dratara");
                var con = Connection.DbConnection();
                var handler = new DbQueryHandler(con, string.Empty, CultureInfo.InvariantCulture);
                handler.MakeCompliantWithNewestDBVersion();
                // The second call runs on a file that is already upgraded, and the counts checked
                // below must still hold after it.
                handler.MakeCompliantWithNewestDBVersion();

                Assert.AreEqual(2, handler.GetHowManyAttendanceTerminalCustomOptions());
                Guid guid;
                Assert.IsTrue(Guid.TryParse(new DatabaseInfoDataLayer { DbCon = con }.GetDBGuid(), out guid));
            }
            finally
            {
                Connection.ConnectionString = null;
                File.Delete(file);
            }
        }
    }
}
