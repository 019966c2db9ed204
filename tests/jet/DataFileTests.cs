extern alias dratara;
using System;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.DataLayerClasses;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Jet
{
    /// <summary>
    /// The data files the build makes (pl/Template.rt2, pl/Demo.rt2), opened as the program opens them.
    /// </summary>
    [TestFixture]
    public class DataFileTests
    {
        string _dir;

        [SetUp]
        public void MakeDir()
        {
            _dir = Path.Combine(Path.GetTempPath(), "dratarajet-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        [TearDown]
        public void DeleteDir()
        {
            Directory.Delete(_dir, true);
        }

        string CopyOf(string name)
        {
            string file = Path.Combine(_dir, name);
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", name), file);
            return file;
        }

        static string ConnectionString(string file, string password)
        {
            return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Persist Security Info=True;OLE DB Services=-1;Jet OLEDB:Database Password={1};", file, password);
        }

        [Test]
        public void DemoEventsAreReadAndAnInsertedOneIsFoundByItsKey()
        {
            using (var con = new JetConnection(ConnectionString(CopyOf("Demo.rt2"), "dratara")))
            {
                var events = new EventDataLayer { DbCon = con };
                var anna = new TaEmployee { EmployeeId = 2 };
                var november = events.GetEventsForPeriod(anna, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59));
                // 19 working days (the 20th is her leave), an entry and an exit each, in time order.
                Assert.AreEqual(38, november.Count);
                Assert.AreEqual(new DateTime(2026, 11, 2, 7, 57, 0), november[0].EventDate);
                Assert.AreEqual("WY", november[1].TaType.PredefinedCode);
                Assert.AreEqual("Wyjście główne", november[1].EventController.Name);
                Assert.IsFalse(november.Any(e => e.IsDeleted || e.EventDate.Day == 20));

                var at = new DateTime(2026, 12, 1, 8, 0, 5);
                Assert.IsFalse(events.CheckDuplicateEvent(at, 2, 1, 1));
                Assert.AreEqual(1, events.InsertEvent(at, 2, 1, 1, true, false));
                Assert.IsTrue(events.CheckDuplicateEvent(at, 2, 1, 1));
                Assert.IsFalse(events.CheckDuplicateEvent(at, 2, 1, 2));
                Assert.IsTrue(events.AreThereEventsForYear(2026));
            }
        }
    }
}
