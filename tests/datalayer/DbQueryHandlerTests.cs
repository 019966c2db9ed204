/*
 * Runs DbQueryHandler against a fresh copy of the template Jet data file in every test, using the
 * OleDb types from the aliased assembly. SetUp copies the file into a temporary folder with a
 * unique name, opens a handler with a fixed database GUID and the invariant culture, and upgrades
 * the schema. TearDown disposes the connection and deletes the folder. Tests register controllers
 * through the handler or insert rows directly through Execute. They then refresh the data layer
 * and check what is read back, including an event's picture held in the SQLite repository beside
 * the file.
 */
extern alias dratara;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Dratara.TimeAndAttendance;
using Dratara.TimeAndAttendance.DataLayerClasses;
using NUnit.Framework;
using RACSControllersSDK;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;
using JetCommand = dratara::System.Data.OleDb.OleDbCommand;

namespace Dratara.Tests.DataLayer
{
    /// <summary>
    /// DbQueryHandler on a copy of the template data file, upgraded and refreshed as MainForm does
    /// when it opens a file.
    /// </summary>
    [TestFixture]
    public class DbQueryHandlerTests
    {
        string _dir;
        JetConnection _con;
        DbQueryHandler _dbq;

        [SetUp]
        public void OpenCopy()
        {
            // The GUID suffix keeps each test's folder apart from other runs, so TearDown can
            // delete the whole folder without touching anything else.
            _dir = Path.Combine(Path.GetTempPath(), "dratara002q-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            string file = Path.Combine(_dir, "Test.rt2");
            // The template comes from the pl folder under the test output directory. Only the copy
            // is changed, so the template is the same for every test.
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Template.rt2"), file);
            _con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file));
            _dbq = new DbQueryHandler(_con, "db-guid", CultureInfo.InvariantCulture);
            // The upgrade runs before every test so that every table and column the tests write to
            // exists in the copy.
            _dbq.MakeCompliantWithNewestDBVersion();
        }

        [TearDown]
        public void DeleteCopy()
        {
            // The connection is disposed before the recursive delete so that the data file is
            // released before it is removed.
            _con.Dispose();
            Directory.Delete(_dir, true);
        }

        int Execute(string sql)
        {
            // SQL starting with SELECT returns its single scalar, and anything else returns the
            // number of affected rows. Both are converted to int; a null scalar converts to 0.
            using (var cmd = new JetCommand(sql, _con))
                return Convert.ToInt32(sql.StartsWith("SELECT") ? cmd.ExecuteScalar() : cmd.ExecuteNonQuery());
        }

        [Test]
        public void ControllerIsRegisteredOnceAndGetsItsChannel()
        {
            // The second controller repeats the name, type, address and subsystem of the first
            // with a new IP and port. The test expects one stored row, with TAID
            // subsystem/address/1, a name of the form name/zero-padded address/T1, and the later
            // IP kept.
            var ctr = new RACSController("Gate", RACSControllerType.RTAT, 12, "127.0.0.1", 4001) { Subsystem = 3 };
            _dbq.AddControllerToBD(ref ctr, false);
            var again = new RACSController("Gate", RACSControllerType.RTAT, 12, "127.0.0.2", 4002) { Subsystem = 3 };
            _dbq.AddControllerToBD(ref again, false);

            RACSController stored = _dbq.GetControlPointsFromDB().Single();
            Assert.AreEqual("3/12/1", stored.TAID);
            Assert.AreEqual("Gate/0012/T1", stored.Name);
            Assert.AreEqual("127.0.0.2", _dbq.GetRacsControllerByTaid("3/12/1").IPAddress);

            // After the refresh, subsystem 3 is expected to exist as a communication channel, and
            // the control point is expected in the handler's ControlPoints list under its TAID.
            _dbq.RefreshDataLayer();
            Assert.IsTrue(new CommChannelDataLayer { DbCon = _con }.CheckIfCommChannelExist(3));
            Assert.AreEqual(stored.Name, _dbq.ControlPoints.FindControlPointTAIDOnList("3/12/1").Name);
        }

        [Test]
        public void ControllerTypesAreReadBackAsStored()
        {
            // Two different types show that both the list read and the read by TAID map the stored
            // type back, rather than returning one value for all.
            var desk = new RACSController("Desk", RACSControllerType.PR602LCD, 5, "127.0.0.1", 4001) { Subsystem = 3 };
            _dbq.AddControllerToBD(ref desk, false);
            var gate = new RACSController("Gate", RACSControllerType.RTAT, 12, "127.0.0.1", 4002) { Subsystem = 3 };
            _dbq.AddControllerToBD(ref gate, false);

            var types = _dbq.GetControlPointsFromDB().ToDictionary(c => c.TAID, c => c.ControllerType);
            Assert.AreEqual(RACSControllerType.PR602LCD, types["3/5/1"]);
            Assert.AreEqual(RACSControllerType.RTAT, types["3/12/1"]);
            Assert.AreEqual(RACSControllerType.PR602LCD, _dbq.GetRacsControllerByTaid("3/5/1").ControllerType);
            Assert.AreEqual(RACSControllerType.RTAT, _dbq.GetRacsControllerByTaid("3/12/1").ControllerType);
        }

        [Test]
        public void ControllersAreReadBackActiveOrInactiveAsStored()
        {
            var gate = new RACSController("Gate", RACSControllerType.RTAT, 12, "127.0.0.1", 4002) { Subsystem = 3 };
            _dbq.AddControllerToBD(ref gate, false);
            // The inactive point is written directly with IsActive False. Its ID is taken as the
            // highest ControlPointID, which is this newest row.
            Execute("INSERT INTO ControlPoints(ControlPointTAID, Address, Name, IsActive, ATTypeID) VALUES ('3/13/1', 13, 'Door', False, 1)");
            int door = Execute("SELECT MAX(ControlPointID) FROM ControlPoints");

            Assert.IsTrue(_dbq.GetRacsControllerById(gate.ControlPointId).IsActive);
            Assert.IsFalse(_dbq.GetRacsControllerById(door).IsActive);
            var active = _dbq.GetControlPointsFromDB().ToDictionary(c => c.TAID, c => c.IsActive);
            Assert.IsTrue(active["3/12/1"]);
            Assert.IsFalse(active["3/13/1"]);
        }

        [Test]
        public void ChannelListsOnlyItsOwnControllers()
        {
            // Subsystems 1 and 10 differ, and channel 1 is expected to list only address 12, so
            // the controller of subsystem 10 must not appear under 1.
            var gate = new RACSController("Gate", RACSControllerType.RTAT, 12, "127.0.0.1", 4002) { Subsystem = 1 };
            _dbq.AddControllerToBD(ref gate, false);
            var door = new RACSController("Door", RACSControllerType.RTAT, 13, "127.0.0.1", 4003) { Subsystem = 10 };
            _dbq.AddControllerToBD(ref door, false);

            Assert.AreEqual(12, _dbq.GetListControllersForChannel(1).Single().Address);
        }

        [Test]
        public void ControlPointWithoutTaidDoesNotStopTheRefresh()
        {
            // The first row has a TAID with subsystem 3 and the second has none. The refresh is
            // expected to finish and still create channel 3 from the first row.
            Execute("INSERT INTO ControlPoints(ControlPointTAID, Address, Name, IsActive, ATTypeID) VALUES ('3/12/0', 12, 'Gate', True, 1)");
            Execute("INSERT INTO ControlPoints(Address, Name, IsActive, ATTypeID) VALUES (13, 'Door', True, 1)");
            _dbq.RefreshDataLayer();
            Assert.IsTrue(new CommChannelDataLayer { DbCon = _con }.CheckIfCommChannelExist(3));
        }

        [Test]
        public void EventIsStoredOnceWithItsPicture()
        {
            // Pictures are stored in a repository under the temporary folder; they are read back
            // below through SQLiteUtils on that same folder.
            new DatabaseInfoDataLayer { DbCon = _con }.SetPictureDatabasePath(_dir);
            Execute("INSERT INTO EmployeeGroups(EmployeeGroupID, Name) VALUES (1, 'Office')");
            // The employee's TAID links it to transponder user 55, which the event below names,
            // and the control point at address 12 is the event's reader.
            Execute("INSERT INTO Employees(EmployeeID, FirstName, LastName, EmployeeTAID, EmployeeGroupID) VALUES (7, 'Anna', 'Nowak', '1042', 1)");
            Execute("INSERT INTO EmployeeTransponders(UserID, EmployeeTAID, TransponderNo) VALUES (55, '1042', '0000123')");
            Execute("INSERT INTO ControlPoints(ControlPointTAID, Address, Name, IsActive, ATTypeID) VALUES ('3/12/0', 12, 'Gate', True, 1)");
            _dbq.RefreshDataLayer();

            byte[] picture = { 0x42, 0x4D, 9 };
            var at = new DateTime(2024, 5, 2, 7, 58, 0);
            // Address 12 and user 55 match the rows above, and the picture's path lies inside the
            // temporary folder.
            var evt = new RACSEvent(at, 3, RACSEventSource.AttendanceEvent, 12, 55, 1, 0, new PictureDescriptor(Path.Combine(_dir, "p.bin"), picture));
            _dbq.AddEventToBD(evt);
            // The same event is added twice, yet only one Events row may result.
            _dbq.AddEventToBD(evt);

            Assert.AreEqual(1, Execute("SELECT COUNT(*) FROM Events"));
            int eventId = Execute("SELECT MAX(EventID) FROM Events");
            var sqlite = SQLiteUtils.GetConnection(_dir);
            // The picture is found by a key derived from the handler's database GUID and by the
            // new event's ID, and it must equal the bytes given.
            CollectionAssert.AreEqual(picture, SQLiteUtils.GetPictureFromRepository(SQLiteUtils.GetDBKey("db-guid", sqlite), eventId, sqlite));
            sqlite.Dispose();
        }
    }
}
