/*
 * Exports time-and-attendance tables from an OLE DB database into one XML file with an embedded
 * schema. ExportDrataraTAXml picks the tables to read from its flags and calls FillTable once per
 * table. FillTable counts the rows, loads them into a shared DataSet and reports progress for that
 * table. For tables over 100 rows, FillTable puts the row count and callback in static fields,
 * which the dt_RowChanged handler reads to report progress row by row. Either callback can set
 * cancel, which raises UserBreakException and stops the export before any file is written.
 */
namespace Dratara.TimeAndAttendance.ImportExport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using Dratara.TimeAndAttendance.ImportExport;
    using System.Xml.Serialization;

    public static class ExportTAData
    {
        #region TA file exporting

        /// <summary>
        /// FillTable and dt_RowChanged share these static fields: the expected row count, the rows
        /// committed so far and the callback. They are set before each Fill, and the callback is
        /// cleared after it.
        /// </summary>
        private static int _rowsCount;
        private static int _counter;
        private static ProgressEvent _progress;

        /// <summary>
        /// Adds a DataTable named after the database table to ds and adds its loaded row count to
        /// count. progressCurrent and progressCount give the table's position for the report sent
        /// after the load. tableName goes into the SQL text unquoted; the callers shown pass fixed
        /// table names.
        /// </summary>
        private static void FillTable(DataSet ds, OleDbDataAdapter da, string tableName, ref int count, ProgressEvent progress, 
            int progressCurrent, int progressCount)
        {
            da.SelectCommand.CommandText = String.Format("SELECT COUNT(*) FROM {0}", tableName);
            da.SelectCommand.Connection.Open();
            // The connection is closed again after the COUNT query so that Fill finds it closed
            // and opens and closes it itself.
            _rowsCount = (int)da.SelectCommand.ExecuteScalar();
            da.SelectCommand.Connection.Close();
            _counter = 0;
            _progress = progress;

            DataTable dt = ds.Tables.Add(tableName);
            // Row-level progress is hooked up only for tables over 100 rows. Smaller tables get
            // only the report sent after the load.
            if (_rowsCount > 100)
                dt.RowChanged += new System.Data.DataRowChangeEventHandler(dt_RowChanged);
            try
            {
                da.SelectCommand.CommandText = String.Format("SELECT * FROM {0}", tableName);
                count += da.Fill(dt);
            }
            finally
            {
                // Removing a new delegate instance works because delegates to the same static
                // method compare equal. The finally detaches the handler even when Fill throws.
                if (_rowsCount > 100)
                    dt.RowChanged -= new System.Data.DataRowChangeEventHandler(dt_RowChanged);
            }
            _progress = null;
            
            bool cancel = false;
            // The reported percent uses this table's position before loading. For example, the 4th
            // table of 23 (progressCurrent 3) reports 13.
            if (progress != null)
            {
                string s = String.Format("{0} {1}", Dratara.TimeAndAttendance.Strings.Misc.m725, tableName);
                progress(CalcPercent(progressCurrent, progressCount), progressCurrent, progressCount, s, ref cancel);
            }
            if (cancel)
                throw new UserBreakException();
        }

        /// <summary>
        /// Counts rows whose change action is Commit and calls the stored callback on every 100th
        /// row and on the last one. With 250 rows it reports at 100 (40%), 200 (80%) and 250
        /// (100%). An exception thrown here leaves Fill, so FillTable's finally still detaches the
        /// handler.
        /// </summary>
        static void dt_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Commit)
            {
                _counter++;
                if ((_counter % 100) == 0 || _counter == _rowsCount)
                {
                    bool cancel = false;
                    if (_progress != null)
                        _progress((int)((float)_counter / (float)_rowsCount * 100), _counter, _rowsCount, String.Empty, ref cancel);
                    if (cancel)
                        throw new UserBreakException();
                }
            }
        }

        /// <summary>
        /// Returns the percent truncated toward zero: 3 of 23 is 13.04, which returns 13.
        /// </summary>
        private static int CalcPercent(int current, int count)
        {
            return (int)(((double)current) / ((double)count) * 100);
        }

        /// <summary>
        /// Writes the chosen tables to fileName and returns a message with the total number of rows
        /// loaded. DatabaseInfo is always exported. The flags add the 23 configuration tables,
        /// Events, and the three operator tables. conn is assigned to the command inside a using,
        /// so it is disposed when the method ends.
        /// </summary>
        public static string ExportDrataraTAXml(string fileName, OleDbConnection conn, bool configuration, bool events, bool operators,
            ProgressEvent progress)
        {
            DataSet ds = new DataSet("DrataraRCPData");
            string connectionString = conn.ConnectionString;
            OleDbDataAdapter da = new OleDbDataAdapter();
            using (da.SelectCommand = new OleDbCommand())
            using (da.SelectCommand.Connection = conn)
            {
                bool cancel = false;
                int total = 0;
                int curr = 0;
                // The starting value 14 is used only as the denominator for the DatabaseInfo
                // report. It is replaced by the list size below.
                int count = 14;

                List<string> _additionalExportTables = new List<string>();

                try
                {
                    // export database info
                    FillTable(ds, da, "DatabaseInfo", ref total, progress, curr++, count);


                    #region missing tables

                    _additionalExportTables.Add("EventTypes");
                    _additionalExportTables.Add("SystemEventTypes");
                    _additionalExportTables.Add("EmployeeGroups");
                    _additionalExportTables.Add("AttendanceTypes");
                    _additionalExportTables.Add("DayDefinitions");
                    _additionalExportTables.Add("DayDefinitionPeriods");
                    _additionalExportTables.Add("Calendars");
                    _additionalExportTables.Add("CalendarDays");
                    _additionalExportTables.Add("EmployeeCalendarDays");
                    _additionalExportTables.Add("Employees");
                    _additionalExportTables.Add("EmployeeTransponders");
                    _additionalExportTables.Add("EmployeeHolidays");
                    _additionalExportTables.Add("EmployeeAbsences");

                    _additionalExportTables.Add("CommInterfaceTypes");
                    _additionalExportTables.Add("OutputLinesFunctionTypes");
                    _additionalExportTables.Add("CommunicationChannel");
                    _additionalExportTables.Add("ControlPoints");
                    _additionalExportTables.Add("ControlPointsConfiguration");
                    _additionalExportTables.Add("ControlPointsExtraTaModes");
                    _additionalExportTables.Add("AttTerminalCustomOptions");
                    _additionalExportTables.Add("AttendanceTerminalTypes");
                    _additionalExportTables.Add("AttendanceTypesPairs");

                    _additionalExportTables.Add("NO_NC");

                    #endregion

                    // From here, count is the number of planned table reports. The events and
                    // operators branches raise it before their calls; for example, configuration
                    // plus events gives 24.
                    count = _additionalExportTables.Count;

                    // export configuration
                    if (configuration)
                    {
                        for(int x = 0; x < count; x++)
                        {
                            FillTable(ds, da, _additionalExportTables[x], ref total, progress, curr++, count);
                        }
                    }

                    // export events
                    if (events)
                    {
                        count = count + 1;
                        FillTable(ds, da, "Events", ref total, progress, curr++, count);
                    }

                    // export operators
                    if (operators)
                    {
                        count = count + 3;
                        FillTable(ds, da, "Operators", ref total, progress, curr++, count);
                        FillTable(ds, da, "OperatorsGroupsPrivileges", ref total, progress, curr++, count);
                        // Log is the last table, so it reuses curr without incrementing it.
                        FillTable(ds, da, "Log", ref total, progress, curr, count);
                    }

                    if (progress != null)
                    {
                        // Sends the final report at 100% once every selected table has loaded.
                        progress(100, count, count, Dratara.TimeAndAttendance.Strings.Misc.m726, ref cancel);
                    }
                }
                catch
                {
                    // On any failure, including a UserBreakException from cancelling, the partly
                    // filled DataSet is discarded and the exception is rethrown, so no file is
                    // written.
                    ds.Dispose();
                    throw;
                }
                finally
                {
                    da.Dispose();
                }

                // WriteSchema embeds the table schemas, so the file can be read back with its
                // column types intact.
                ds.WriteXml(fileName, System.Data.XmlWriteMode.WriteSchema);

                ds.Dispose();

                return String.Format("{0} {1}\n", Dratara.TimeAndAttendance.Strings.Misc.m148, total.ToString());
            }
        }

        #endregion
    }
}
