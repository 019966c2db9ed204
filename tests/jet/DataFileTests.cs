/*
 * Opens a copy of Demo.rt2 through the program's static Connection, as the application opens it,
 * and reads and writes events through EventDataLayer. SetUp gives each test a fresh temporary
 * folder, and TearDown clears the static connection string before deleting that folder.
 */
using System;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.Data;
using Dratara.TimeAndAttendance.DataLayerClasses;
using NUnit.Framework;

namespace Dratara.Tests.Jet
{
    /// <summary>
    /// The demo data file the build makes (pl/Demo.rt2), opened through Connection as the program opens it.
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
            // Cleared so that a later test does not reach this test's deleted copy through the
            // static value.
            Connection.ConnectionString = null;
            Directory.Delete(_dir, true);
        }

        string CopyOf(string name)
        {
            string file = Path.Combine(_dir, name);
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", name), file);
            return file;
        }

        [Test]
        public void DemoEventsAreReadAndAnInsertedOneIsFoundByItsKey()
        {
            // The connection string is built from the copy's path and the data file password.
            Connection.ConnectionString = Connection.GetConnectionString(CopyOf("Demo.rt2"), "dratara");
            var events = new EventDataLayer { DbCon = Connection.DbConnection() };
            var anna = new TaEmployee { EmployeeId = 2 };
            var november = events.GetEventsForPeriod(anna, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30, 23, 59, 59));
            // 19 working days (the 20th is her leave), an entry and an exit each, in time order.
            Assert.AreEqual(38, november.Count);
            Assert.AreEqual(new DateTime(2026, 11, 2, 7, 57, 0), november[0].EventDate);
            Assert.AreEqual("WY", november[1].TaType.PredefinedCode);
            Assert.AreEqual("Wyjście główne", november[1].EventController.Name);
            Assert.IsFalse(november.Any(e => e.IsDeleted || e.EventDate.Day == 20));

            var at = new DateTime(2026, 12, 1, 8, 0, 5);
            // The duplicate check is false before the insert and true after it, and it is false
            // again when only the last id differs.
            Assert.IsFalse(events.CheckDuplicateEvent(at, 2, 1, 1));
            // The insert must return 1 for the one new event.
            Assert.AreEqual(1, events.InsertEvent(at, 2, 1, 1, true, false));
            Assert.IsTrue(events.CheckDuplicateEvent(at, 2, 1, 1));
            Assert.IsFalse(events.CheckDuplicateEvent(at, 2, 1, 2));
            // The year holds both the demo's events and the one just inserted.
            Assert.IsTrue(events.AreThereEventsForYear(2026));
        }
    }
}
