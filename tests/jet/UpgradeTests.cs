extern alias makedatafiles;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataLayerClasses;
using NUnit.Framework;

namespace Dratara.Tests.Jet
{
    /// <summary>
    /// A data file made as the build makes pl/Template.rt2, opened through Connection as the program opens it.
    /// </summary>
    [TestFixture]
    public class UpgradeTests
    {
        [Test]
        public void OlderDataFileOpensThroughConnectionAndTakesTheUpgradeWithItsEmployees()
        {
            // An RCP Master 1 file, made by MakeDataFiles from the schema with the older,
            // narrower EmployeeTAID, and one employee.
            string file = Path.Combine(Path.GetTempPath(), "dratarajet-" + Guid.NewGuid().ToString("N") + ".rt2");
            string schema = file + ".schema.sql", old = file + ".old.sql";
            File.WriteAllText(schema, File.ReadAllText(Path.Combine(TestContext.CurrentContext.TestDirectory, "Data", "Schema.sql")).Replace("EmployeeTAID TEXT(30)", "EmployeeTAID TEXT(25)"));
            File.WriteAllText(old, "UPDATE DatabaseInfo SET Val = '1.5.0.0' WHERE [Key] = 'appVersion';\nINSERT INTO Employees(EmployeeID, FirstName, LastName, EmployeeTAID, EmployeeGroupID) VALUES (9, 'Jan', 'Stary', '1001', 1);\n");
            typeof(makedatafiles::System.Data.OleDb.OleDbConnection).Assembly.GetType("Dratara.DataFiles.Program", true)
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { file, "dratara", schema, old } });
            try
            {
                Connection.ConnectionString = Connection.GetConnectionString(file, "dratara");
                var con = Connection.DbConnection();
                var handler = new DbQueryHandler(con, string.Empty, CultureInfo.InvariantCulture);
                handler.MakeCompliantWithNewestDBVersion();
                handler.MakeCompliantWithNewestDBVersion();

                Assert.AreEqual(2, handler.GetHowManyAttendanceTerminalCustomOptions());
                Guid guid;
                Assert.IsTrue(Guid.TryParse(new DatabaseInfoDataLayer { DbCon = con }.GetDBGuid(), out guid));
                Assert.AreEqual("1001", new EmployeeDataLayer { DbCon = con }.GetEmployees().Single().EmployeeTaid);
            }
            finally
            {
                Connection.ConnectionString = null;
                File.Delete(file);
                File.Delete(schema);
                File.Delete(old);
            }
        }
    }
}
