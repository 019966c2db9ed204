/*
 * Checks the tool that writes the sample employees package. Each test copies Demo.rt2 into its own
 * temporary folder, optionally gives employees a tiny JPEG photo or blanks their card numbers, and
 * then runs EmployeesDataGenerator over the groups and employees read through the data layer
 * classes. The package employees.red is opened as a zip, and its employees.txt entry and photo
 * entries are checked. DemoCopy and Generate hold the setup and the run that the later tests
 * share.
 */
extern alias dratara;
using System;
using System.IO;
using System.Linq;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.ImportExport
{
    /// <summary>
    /// The sample employees data (MainForm's generate item) made from a copy of pl/Demo.rt2.
    /// </summary>
    [TestFixture]
    public class SampleDataTests
    {
        [Test]
        public void SampleEmployeesDataIsZippedWithOneLinePerCard()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dratara-ie-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = System.IO.Path.Combine(dir, "Demo.rt2");
            File.Copy(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            var con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
            // Jan Kowalski (card 10597059) has a photo.
            var photo = new MemoryStream();
            // A 2x2 bitmap saved as JPEG gives real image bytes for the Photo column.
            using (var bitmap = new System.Drawing.Bitmap(2, 2))
                bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
            con.Open();
            // OleDb binds parameters by position, so the single ? takes the photo whatever name
            // the parameter is given.
            using (var cmd = new JetCommand("UPDATE Employees SET Photo = ? WHERE EmployeeTAID = '1001'", con))
            {
                cmd.Parameters.AddWithValue("Photo", photo.ToArray());
                cmd.ExecuteNonQuery();
            }
            con.Close();
            var generator = new Dratara.TimeAndAttendance.ApplicationFunctionalities.Tools.GenerateEmployeesData.EmployeesDataGenerator
            {
                Groups = new Dratara.TimeAndAttendance.DataLayerClasses.GroupDataLayer { DbCon = con }.GetGroups(),
                OutputFilePath = dir
            };
            // The employees are passed in, the groups were set beforehand, and employees.red is
            // written into OutputFilePath.
            generator.GenerateEmployeeData(new Dratara.TimeAndAttendance.DataLayerClasses.EmployeeDataLayer { DbCon = con }.GetEmployees());
            using (var zip = System.IO.Compression.ZipFile.OpenRead(System.IO.Path.Combine(dir, "employees.red")))
            using (var reader = new StreamReader(zip.GetEntry("employees.txt").Open()))
            {
                // The first line starts with card number, TA id, first and last name, group and
                // calendar, separated by semicolons.
                StringAssert.StartsWith("10597059;1001;Jan;Kowalski;Biuro;Kalendarz 2026", reader.ReadToEnd());
                // The photo entry is named after the card number.
                Assert.IsNotNull(zip.GetEntry("10597059.jpg"));
            }
            // The text list exists only inside the package; no employees.txt is left loose in the
            // folder.
            Assert.IsFalse(File.Exists(System.IO.Path.Combine(dir, "employees.txt")));
            Directory.Delete(dir, true);
        }

        /// <summary>A copy of pl/Demo.rt2 in a new folder, with the given statements run on it.</summary>
        static JetConnection DemoCopy(string dir, params string[] sql)
        {
            // The folder must be new or empty of Demo.rt2, since File.Copy will not overwrite.
            Directory.CreateDirectory(dir);
            string file = System.IO.Path.Combine(dir, "Demo.rt2");
            File.Copy(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            var con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
            con.Open();
            var photo = new MemoryStream();
            using (var bitmap = new System.Drawing.Bitmap(2, 2))
                bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
            // Each statement that contains a ? gets the same JPEG bytes bound as its one
            // parameter; the connection is returned closed.
            foreach (string statement in sql)
                using (var cmd = new JetCommand(statement, con))
                {
                    if (statement.Contains("?"))
                        cmd.Parameters.AddWithValue("Photo", photo.ToArray());
                    cmd.ExecuteNonQuery();
                }
            con.Close();
            return con;
        }

        /// <summary>
        /// The same run as in the first test: groups and employees are read through the given
        /// connection, and the package is written into dir.
        /// </summary>
        static void Generate(JetConnection con, string dir)
        {
            new Dratara.TimeAndAttendance.ApplicationFunctionalities.Tools.GenerateEmployeesData.EmployeesDataGenerator
            {
                Groups = new Dratara.TimeAndAttendance.DataLayerClasses.GroupDataLayer { DbCon = con }.GetGroups(),
                OutputFilePath = dir
            }.GenerateEmployeeData(new Dratara.TimeAndAttendance.DataLayerClasses.EmployeeDataLayer { DbCon = con }.GetEmployees());
        }

        [Test]
        public void SampleEmployeesDataLeavesOutAnOldEmployeesFile()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dratara-ie-" + Guid.NewGuid().ToString("N"));
            var con = DemoCopy(dir);
            // A leftover employees.txt holding one old line sits in the folder before the run.
            File.WriteAllText(System.IO.Path.Combine(dir, "employees.txt"), "1;old;Old;Line;;" + Environment.NewLine);
            Generate(con, dir);
            // The packed list still begins with the demo's first card line and not with the old
            // line.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(System.IO.Path.Combine(dir, "employees.red")))
            using (var reader = new StreamReader(zip.GetEntry("employees.txt").Open()))
                StringAssert.StartsWith("10597059;1001;Jan;Kowalski;", reader.ReadToEnd());
            Directory.Delete(dir, true);
        }

        [Test]
        public void SampleEmployeesDataTakesPhotosOfCardsWithoutCode()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "dratara-ie-" + Guid.NewGuid().ToString("N"));
            // Both employees get a photo and an empty card number.
            var con = DemoCopy(dir, "UPDATE Employees SET Photo = ? WHERE EmployeeTAID IN ('1001', '1002')",
                "UPDATE EmployeeTransponders SET TransponderNo = '' WHERE EmployeeTAID IN ('1001', '1002')");
            Generate(con, dir);
            // Exactly one entry is named .jpg, the name an empty card number gives, even though
            // two employees with photos have no card number.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(System.IO.Path.Combine(dir, "employees.red")))
                Assert.AreEqual(1, zip.Entries.Count(e => e.FullName == ".jpg"));
            Directory.Delete(dir, true);
        }
    }
}
