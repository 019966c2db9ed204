using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Dratara.TimeAndAttendance.Properties;

namespace Dratara.TimeAndAttendance.Data
{
    /// <summary>
    /// Compacts a Jet database through the JRO COM engine, late bound via reflection.
    /// </summary>
    public class AccessDatabaseTools
    {
        /// <summary>
        /// The source is named by connectionString and the result replaces outMdwFilename, so both
        /// should point at the same database.
        /// </summary>
        public static void CompactAccessDB(string connectionString
            , string outMdwFilename, bool encryptDatabase, string databasePassword)
        {
            object[] oParams;

            //Get the type for the comact\repair object.
            Type t = Type.GetTypeFromProgID("JRO.JetEngine");
            //Create an instance of the DBEngine obj.
            object OJetEngine = Activator.CreateInstance(t);
            //Get a unique tmp file name.
            string tmpFile = Path.GetTempFileName();
            //Jet Compact fails id file already exists - so delete it.
            File.Delete(tmpFile);
           
            //Format the connection string for the new created tmp file.
            string connectTo = string.Format(
                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";" +
                     "Jet OLEDB:Engine Type=5;Jet OLEDB:Encrypt Database={1};Jet OLEDB:Database Password={2}"
                , tmpFile, encryptDatabase ? bool.TrueString : bool.FalseString, databasePassword);

            //Fill in the compactdatabase parameters.
            oParams = new object[] { connectionString, connectTo };

            //Try to compact the database.
            try
            {
                // No handle to the source can stay open here, because Jet needs exclusive access
                // to compact.
                OJetEngine.GetType().InvokeMember("CompactDatabase",
                                                BindingFlags.InvokeMethod, null, OJetEngine, oParams);
            }
            catch
            {
                // The original error is dropped; only the localized message reaches the caller.
                throw new Exception(string.Format("{0}{1}{2}", Properties.Strings.Misc.Err_CompactDatabaseFailed, Environment.NewLine, Properties.Strings.Misc.Err_CompactDatabaseFailed_Reasons));
            }
            //Delete the input file.
            File.Delete(outMdwFilename);
            //Move the output file to the original file.
            File.Move(tmpFile, outMdwFilename);
            //Release JetEngine object.
            Marshal.ReleaseComObject(OJetEngine);
            //Destroy automation reference
            OJetEngine = null;
        }
    }
}
