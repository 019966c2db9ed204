/*
 * Keeps one process-wide OLE DB connection and a cached holidays manager, both built from a
 * connection string held in static state. Callers set ConnectionString first. The setter closes
 * and discards the current connection and the cached manager, so the next DbConnection or
 * holManager call rebuilds them against the new database. GetConnectionString and
 * GetBlockingConnectionString produce either a password-protected Jet 4.0 string or a local SQL
 * Server Express string with Windows authentication, and HWKeyConnectionString targets a separate
 * keys file beside the executable. The open, close and manager helpers turn failures into a null
 * result or a silent no-op rather than an exception.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Properties;

namespace Dratara.TimeAndAttendance.Data
{
    public static class Connection
    {
        private const string KeysDbPassword = "<keys-db-password>";

        /// <summary>
        /// Null until ConnectionString is assigned; CheckConnectionString treats null and empty
        /// alike as not configured.
        /// </summary>
        private static string _connectionString = null;
        /// <summary>
        /// Created lazily and dropped by the ConnectionString setter, so a new connection string
        /// does not reuse a manager built on the old one.
        /// </summary>
        private static HolidaysManager _holman = null;
        private static OleDbConnection _dbcon = null; //OLEDB connection

        public static string GetConnectionString(string accessFileName, string dbPassword)
        {
            // Any file name containing the marker text selects the SQL Server Express string,
            // which ignores both arguments; otherwise the quoted path and the given password go
            // into a Jet 4.0 string.
            if (!accessFileName.Contains("devuser_test.sql_serv"))
                return
                    string.Format(
                        @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""{0}"";Persist Security Info=True;" +
                        "OLE DB Services=-1;Jet OLEDB:Database Password={1};", accessFileName, dbPassword);
            else
            {
               return
                    string.Format(
                        @"Provider=sqlncli;Server=localhost\SQLEXPRESS;Database=rcp_asg;Trusted_Connection=yes;");
            }
        }
        public static string GetBlockingConnectionString(string accessFileName, string dbPassword)
        {
            // Unlike GetConnectionString, only an exact match of the whole name selects the SQL
            // Server string, so a full path that merely contains the marker still yields a Jet
            // string.
            if (accessFileName != "devuser_test.sql_serv")
                return
                    string.Format(
                        @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""{0}"";Persist Security Info=True;" +
                        "OLE DB Services=-1;Jet OLEDB:Database Password={1};", accessFileName, dbPassword);
            else
            {
                return
                 string.Format(
                     @"Provider=sqlncli;Server=localhost\SQLEXPRESS;Database=rcp_asg;Trusted_Connection=yes;");
            }
        }
        public static string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                // The connection is closed before its reference is dropped so it releases the
                // database, and the holidays manager is cleared because it was built against the
                // old connection.
                if (_dbcon != null && _dbcon.State == ConnectionState.Open) _dbcon.Close();
                _dbcon = null;
                _holman = null;
            }
        }

        public static string HWKeyConnectionString
        {
            get
            {
                string absPath = Settings.Default.keysConnectionString;

              

                // Builds the path of keys.rta in a pl subfolder of the executable's directory and
                // pairs it with the fixed keys password in a Jet string.
                string newpath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + System.IO.Path.DirectorySeparatorChar + "pl" + System.IO.Path.DirectorySeparatorChar + "keys.rta";
                string istr = string.Format(
                                   @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""{0}"";Persist Security Info=True;" +
                                   "Jet OLEDB:Database Password={1}", newpath, KeysDbPassword);




                return istr;




            }
        }

        public static void CheckConnectionString()
        {
            // Passes the missing-string case to
            // InvalidDatabaseOperationExceptions.ThrowNotConnectionString; every helper below
            // calls this first.
            if (string.IsNullOrEmpty(_connectionString)) InvalidDatabaseOperationExceptions.ThrowNotConnectionString();
        }

        /// <summary>
        /// Static method for manipulating OLEDB connection
        /// </summary>
        public static OleDbConnection DbConnection()
        {
            try
            {
                CheckConnectionString();

                // Created on first use and then shared, but not opened here, so callers go through
                // TryOpenConnection or open it themselves.
                if (_dbcon == null)
                {
                    _dbcon = new OleDbConnection(ConnectionString);
                    // A fresh connection invalidates any cached holidays manager built on the
                    // previous one.
                    _holman = null;
                }
                return _dbcon;
            }
            catch
            {
                // Any failure, including a missing connection string, gives null, so callers must
                // check the result.
                return null;
            }
        }

        /// <summary>
        /// Method that tries to open connection!
        /// </summary>
        public static void TryOpenConnection()
        {
            try
            {
                CheckConnectionString();

                // Opening only when the connection is not already open lets repeated calls pass
                // without reopening; any exception, such as a bad path or password, is swallowed
                // and the connection stays closed.
                if (DbConnection().State != ConnectionState.Open)
                {
                    DbConnection().Open();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        ///  Method that tries to close connection!
        /// </summary>
        public static void TryCloseConnection()
        {
            try
            {
                CheckConnectionString();

                if (DbConnection().State == ConnectionState.Open)
                {
                    DbConnection().Close();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// static holidays manager instance
        /// </summary>
        public static HolidaysManager holManager(OleDbConnection con)
        {
            try
            {
                CheckConnectionString();

                // The con argument is used only when the cache is empty. Later calls return the
                // cached manager whatever connection they pass, until ConnectionString is set or
                // DbConnection builds a new connection.
                if (_holman == null)
                {
                    HolidaysManager holman = new HolidaysManager(con);
                    holman.FillHolidaysGlobal();
                    // Cached only after FillHolidaysGlobal returns, so a failed load leaves the
                    // cache empty and the next call tries again.
                    _holman = holman;
                }
                return _holman;
            }
            catch
            {
                // Returns null on any failure, including a missing connection string.
                return null;
            }
        }
    }
}
