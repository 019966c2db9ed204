/*
 * Reads an exported XML data set and merges its tables into the OleDb data file, step by step, in
 * an order where each table comes after the tables its references point at. Specs gives per table
 * the id column, the key columns that match a record across files, and the columns holding other
 * tables' ids. Import takes each file row and builds its key through KeyOf and Value, which turn
 * file ids into the data file's ids by way of the referenced record's key. It then skips, updates
 * or inserts. Employee TAIDs that are not valid numbers are replaced through the taids list
 * wherever EmployeeTAID is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// Imports the tables of a Dratara TA XML file (written by ExportTAData) into a data file. A
    /// record is matched with the data file's record by its key columns; ids are not kept: a column
    /// that holds another table's id gets the id of the data file's record with the same key.
    /// A new record takes the next free id.
    /// </summary>
    public static class ImportTAData
    {
        /// <summary>
        /// One table's matching rules, as S builds them from its strings.
        /// </summary>
        private class Spec
        {
            public string Table;
            /// <summary>
            /// Null for tables without an id column; such a table is then matched and updated by
            /// its key alone, and no other table may reference it, since Value reads the target's
            /// Id.
            /// </summary>
            public string Id;
            /// <summary>
            /// In the order written in S's keys argument; KeyOf and Where pair key values with
            /// these names by index.
            /// </summary>
            public string[] Keys;
            /// <summary>
            /// Column name to referenced table, for key and non-key columns alike.
            /// </summary>
            public Dictionary<string, string> Refs = new Dictionary<string, string>();
        }

        /// <summary>
        /// table, id column (null where the key is the id), key columns, other columns; a column
        /// written "column>Table" holds the id of a record of Table.
        /// </summary>
        private static Spec S(string table, string id, string keys, string refs = "")
        {
            Spec s = new Spec { Table = table, Id = id };
            List<string> k = new List<string>();
            // For S("AttendanceTypes", "AttendanceTypeID", "Code", "BeginEventTypeID>EventTypes")
            // the pieces are "Code" and "BeginEventTypeID>EventTypes". The trailing comma of an
            // empty refs is dropped by RemoveEmptyEntries.
            foreach (string c in (keys + "," + refs).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] p = c.Split('>');
                // The second piece sets Refs["BeginEventTypeID"] = "EventTypes".
                if (p.Length == 2) s.Refs[p[0]] = p[1];
                // Only the first keys.Split(',').Length pieces become keys. In the example that
                // count is 1, so Keys is just "Code", and the reference is a plain column.
                if (k.Count < keys.Split(',').Length) k.Add(p[0]);
            }
            s.Keys = k.ToArray();
            return s;
        }

        /// <summary>
        /// Import and Value index this by table name, so every table in a step and every reference
        /// target needs an entry here; ToDictionary throws on a table given twice.
        /// </summary>
        private static readonly Dictionary<string, Spec> Specs = new[]
        {
            S("EmployeeGroups", "EmployeeGroupID", "Name"),
            S("EventTypes", "EventTypeID", "EventCode"),
            S("SystemEventTypes", "SystemEventTypeID", "SystemEventCode"),
            S("AttendanceTypes", "AttendanceTypeID", "Code", "BeginEventTypeID>EventTypes"),
            S("AttendanceTypesPairs", "Identifier", "BeginAttTypeId>AttendanceTypes,EndAttTypeId>AttendanceTypes"),
            S("DayDefinitions", "DayDefinitionID", "Name"),
            S("DayDefinitionPeriods", null, "DayDefinitionID>DayDefinitions,Type,BeginPeriod", "AttendanceTypeID>AttendanceTypes"),
            S("Calendars", "CalendarID", "Name,Year"),
            S("CalendarDays", null, "CalendarID>Calendars,Month,Day,DayDefinitionID>DayDefinitions"),
            S("Employees", "EmployeeID", "EmployeeTAID", "CalendarID>Calendars,EmployeeGroupID>EmployeeGroups"),
            S("EmployeeCalendarDays", null, "EmployeeID>Employees,CalendarID>Calendars,Month,Day", "DayDefinitionID>DayDefinitions"),
            S("EmployeeHolidays", null, "EmployeeID>Employees,AttendanceTypeID>AttendanceTypes,Year"),
            S("EmployeeAbsences", null, "EmployeeID>Employees,AbsenceDate", "AttendanceTypeID>AttendanceTypes"),
            S("EmployeeTransponders", "TransponderID", "TransponderNo"),
            S("CommInterfaceTypes", null, "CommPortTypeID"),
            S("CommunicationChannel", "CommChannelId", "CommChannel#"),
            S("ControlPoints", "ControlPointID", "ControlPointTAID"),
            S("ControlPointsConfiguration", null, "ControlPointID>ControlPoints"),
            S("ControlPointsExtraTaModes", null, "ControlPointId>ControlPoints,FunctionKeyId", "EventTypeId>EventTypes"),
            S("Events", "EventID", "DateTime,EmployeeID>Employees,ControlPointID>ControlPoints", "EventTypeID>EventTypes"),
            S("Operators", "OperatorID", "Login"),
            S("OperatorsGroupsPrivileges", "OperatorGroupRecId", "OperatorID>Operators,GroupID>EmployeeGroups"),
            S("Log", "LogID", "DateTime,Type,Code,Description", "OperatorID>Operators"),
        }.ToDictionary(s => s.Table);

        /// <summary>
        /// Imports the whole file: configuration, events and, with operators, the operators and the
        /// log. msg gets the report of each step that met errors or left employees out (the licence's
        /// number of employees); with updateHolidays the leave
        /// allowances of the employees with a calendar are worked out again afterwards.
        /// </summary>
        public static void ImportAll(string fileName, OleDbConnection dbcon, MergingDuplicatesOptions options, bool operators,
            ProgressEvent progress, bool updateHolidays, ref string msg)
        {
            using (DataSet dss = new DataSet())
            {
                // Each exported table becomes a DataTable under its own name, which is what Import
                // and Contains look for.
                dss.ReadXml(fileName);
                List<TAIDDescriptor> taids = new List<TAIDDescriptor>();
                // Events and other tables reach employees through the Employees key EmployeeTAID,
                // which Value rewrites through taids, so the list is completed before the first
                // step.
                ConvertTaids(dss, taids);
                // A reference resolves only to a record already in the data file. A table placed
                // before the table it points at would lose those values, and rows whose key holds
                // such a reference would count as errors.
                string[][] steps =
                {
                    new[] { "EmployeeGroups" }, new[] { "EventTypes" }, new[] { "SystemEventTypes" },
                    new[] { "AttendanceTypes", "AttendanceTypesPairs" }, new[] { "DayDefinitions", "DayDefinitionPeriods" },
                    new[] { "Calendars", "CalendarDays" }, new[] { "Employees", "EmployeeCalendarDays", "EmployeeHolidays", "EmployeeAbsences" },
                    new[] { "EmployeeTransponders" }, new[] { "CommInterfaceTypes" }, new[] { "CommunicationChannel" },
                    new[] { "ControlPoints", "ControlPointsConfiguration", "ControlPointsExtraTaModes" }, new[] { "Events" },
                    new[] { "Operators", "OperatorsGroupsPrivileges" }, new[] { "Log" }
                };
                foreach (string[] tables in steps)
                {
                    // Log is the only table of its step, so its first name decides it like
                    // Operators.
                    if (!operators && (tables[0] == "Operators" || tables[0] == "Log")) continue;
                    ImportExportReportData data = Import(dss, dbcon, options, progress, taids, tables);
                    // A step whose table is missing returns null and adds nothing; steps that only
                    // inserted, updated or skipped add nothing either.
                    if (data != null && data.recUpdatingErrorCount + data.recEmployeeSkippedCount > 0)
                        msg += string.Format("{0}\n{1}\n", tables[0], ImportExportReport.CreateReport(data));
                }
                // Run after all steps so the imported calendars and employees are in place;
                // employees without a calendar are left out.
                if (updateHolidays)
                {
                    List<EmployeeStructData> list = new List<EmployeeStructData>();
                    foreach (EmplViewDataSet.EmployeesRow row in EmplViewDataSet.GetEmployeesTableAdapter(dbcon).GetEmployeeIDs())
                        if (!row.IsCalendarIDNull())
                            list.Add(new EmployeeStructData(row.EmployeeID, row.CalendarID));
                    EmplHolidaysUpdateDataSet.UpdateEmployeeHolidays(list, dbcon);
                }
            }
        }

        public static string ImportEmployeeGroups(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            // Each single-step method takes an already read data set and returns its report text.
            // Those without a taids list pass null, so EmployeeTAID values are compared as
            // written.
            return Report(Import(dss, dbcon, options, progress, null, "EmployeeGroups"));
        }

        public static string ImportEventTypes(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "EventTypes"));
        }

        public static string ImportSystemEventTypes(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "SystemEventTypes"));
        }

        public static string ImportAttendanceTypes(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "AttendanceTypes", "AttendanceTypesPairs"));
        }

        public static string ImportDayDefinitions(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "DayDefinitions", "DayDefinitionPeriods"));
        }

        public static string ImportCalendars(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "Calendars", "CalendarDays"));
        }

        /// <summary>
        /// An employee whose TAID is no number gets a number made from it; taids gets each pair,
        /// so the transponders and events of the employee find it under its new TAID.
        /// </summary>
        public static string ImportEmployees(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress,
            ref List<TAIDDescriptor> taids)
        {
            // Adds to the caller's list, so a later ImportEvents with the same list finds the
            // employees under their new TAIDs.
            ConvertTaids(dss, taids);
            return Report(Import(dss, dbcon, options, progress, taids, "Employees", "EmployeeCalendarDays", "EmployeeHolidays", "EmployeeAbsences"));
        }

        public static string ImportEmployeeTransponders(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress,
            ref List<TAIDDescriptor> taids)
        {
            ConvertTaids(dss, taids);
            return Report(Import(dss, dbcon, options, progress, taids, "EmployeeTransponders"));
        }

        public static string ImportCommInterfaceTypes(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "CommInterfaceTypes"));
        }

        public static string ImportCommunicationChannel(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "CommunicationChannel"));
        }

        public static string ImportControlPoints(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "ControlPoints", "ControlPointsConfiguration", "ControlPointsExtraTaModes"));
        }

        public static string ImportEvents(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress,
            List<TAIDDescriptor> taids)
        {
            // No conversion here: events reach employees under new TAIDs only if taids was filled
            // by an earlier ImportEmployees or ImportEmployeeTransponders call.
            return Report(Import(dss, dbcon, options, progress, taids, "Events"));
        }

        public static string ImportOperators(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "Operators", "OperatorsGroupsPrivileges"));
        }

        public static string ImportLog(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options, ProgressEvent progress)
        {
            return Report(Import(dss, dbcon, options, progress, null, "Log"));
        }

        private static string Report(ImportExportReportData data)
        {
            // A file without the step's table is not a file of this program's export.
            return data == null ? Misc.m159 : ImportExportReport.CreateReport(data);
        }

        private static void ConvertTaids(DataSet dss, List<TAIDDescriptor> taids)
        {
            // Without an Employees table the list stays as it is.
            if (!dss.Tables.Contains("Employees")) return;
            foreach (DataRow row in dss.Tables["Employees"].Rows)
            {
                string taid = row["EmployeeTAID"] as string;
                // Empty TAIDs, TAIDs that are already valid and ones already listed are passed
                // over, so repeated calls with the same list add each old TAID once.
                if (taid != null && !TAIDDescriptor.IsNewTAIDValid(taid) && !taids.Any(t => t.OldTAID == taid))
                    taids.Add(new TAIDDescriptor(taid, TAIDDescriptor.ConvertTaidIntoNumberRepresentation(taid)));
            }
        }

        /// <summary>
        /// Imports the records of the tables in order; null when the file lacks the first table.
        /// A record found by its key is skipped or replaced, as options say; one whose key points at
        /// a record that is nowhere is an error.
        /// </summary>
        private static ImportExportReportData Import(DataSet dss, OleDbConnection dbcon, MergingDuplicatesOptions options,
            ProgressEvent progress, List<TAIDDescriptor> taids, params string[] tables)
        {
            // Only the first table is required; later tables of the step that the file lacks are
            // skipped below.
            if (!dss.Tables.Contains(tables[0])) return null;
            // The total across the step's tables, e.g. 10 Employees, 300 EmployeeCalendarDays and
            // 10 EmployeeHolidays rows give 320. It is the base of the progress percentage, and it
            // is never 0 while a row is processed.
            ImportExportReportData report = new ImportExportReportData(tables.Where(dss.Tables.Contains).Sum(t => dss.Tables[t].Rows.Count));
            bool wasClosed = dbcon.State != ConnectionState.Open;
            if (wasClosed) dbcon.Open();
            try
            {
                int current = 0;
                bool userbreak = false;
                // The licence's number of employees; 0 is no limit.
                int freeEmployees = Program.MaxUsers == 0 ? int.MaxValue : Program.MaxUsers - Convert.ToInt32(Scalar(dbcon, "SELECT COUNT(*) FROM Employees"));
                foreach (string table in tables.Where(dss.Tables.Contains))
                {
                    Spec spec = Specs[table];
                    // The data file's columns that the file also has, minus the id, which the data
                    // file assigns. File-only columns are ignored; data-file-only columns keep
                    // their defaults on insert and are left alone on update.
                    List<string> columns = Columns(dbcon, table).Where(c => c != spec.Id && dss.Tables[table].Columns.Contains(c)).ToList();
                    foreach (DataRow row in dss.Tables[table].Rows)
                    {
                        current++;
                        if (progress != null)
                            progress(current * 100 / report.allImportingRecCount, current, report.allImportingRecCount, Misc.m727, ref userbreak);
                        if (userbreak)
                            throw new UserBreakException();
                        object[] key = KeyOf(dss, dbcon, spec, row, taids);
                        // The step's own records are listed, those of the tables that belong to them only where they fail.
                        string error = string.Format("{0}: {1}\n", table, string.Join(", ", spec.Keys.Select(k => row[k])));
                        // Turns "Employees: 17\n" into "17\n"; rows of the step's later tables get
                        // an empty name, so only their failures appear in the report.
                        string name = table != tables[0] ? string.Empty : error.Substring(table.Length + 2);
                        if (key == null)
                        {
                            report.recUpdatingErrorCount++;
                            report.recUpdatingError += error;
                            continue;
                        }
                        // In the order of columns; unresolved references become DBNull here rather
                        // than failing the row.
                        List<object> values = columns.Select(c => Value(dss, dbcon, spec, row, c, taids)).ToList();
                        List<object> pars = new List<object>();
                        string where = Where(spec, key, pars);
                        // With an id the query yields the matching record's id, or null when none
                        // matches; without one it counts matches, so 0 also means none.
                        object found = Scalar(dbcon, string.Format("SELECT {0} FROM [{1}] WHERE {2}", spec.Id == null ? "COUNT(*)" : "[" + spec.Id + "]", table, where), pars.ToArray());
                        if (found != null && !(spec.Id == null && Convert.ToInt32(found) == 0))
                        {
                            if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates)
                            {
                                report.recSkippedCount++;
                                report.recSkipped += name;
                                continue;
                            }
                            if (spec.Id != null)
                            {
                                where = "[" + spec.Id + "] = ?";
                                pars = new List<object> { found };
                            }
                            string set = string.Join(", ", columns.Select(c => "[" + c + "] = ?"));
                            // SET values come before WHERE values because the ? marks bind by
                            // position. An update that changes no row counts as an error.
                            if (Exec(dbcon, string.Format("UPDATE [{0}] SET {1} WHERE {2}", table, set, where), values.Concat(pars).ToArray()) > 0)
                            {
                                report.recUpdatedCount++;
                                report.recUpdated += name;
                            }
                            else
                            {
                                report.recUpdatingErrorCount++;
                                report.recUpdatingError += error;
                            }
                            continue;
                        }
                        // Post-decrement: with 2 free, the first two new employees pass and the
                        // third finds 0 and is left out. A negative start leaves out every new
                        // one, while matched employees are updated without using a slot.
                        if (table == "Employees" && freeEmployees-- <= 0)
                        {
                            report.recEmployeeSkippedCount++;
                            report.recEmployeeSkipped += name;
                            continue;
                        }
                        List<string> insert = new List<string>(columns);
                        if (spec.Id != null)
                        {
                            insert.Add(spec.Id);
                            // The highest id plus one, or 1 for an empty table, where MAX yields
                            // DBNull and Scalar returns null. It is read per row, so each insert
                            // sees the ones before it.
                            values.Add(Convert.ToInt32(Scalar(dbcon, string.Format("SELECT MAX([{0}]) FROM [{1}]", spec.Id, table)) ?? 0) + 1);
                        }
                        // The id was appended to both insert and values, so column names, ? marks
                        // and values stay in the same order.
                        Exec(dbcon, string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", table, string.Join(", ", insert.Select(c => "[" + c + "]")),
                            string.Join(", ", insert.Select(c => "?"))), values.ToArray());
                        report.recInsertedCount++;
                        report.recInserted += name;
                    }
                }
            }
            finally
            {
                if (wasClosed) dbcon.Close();
            }
            return report;
        }

        /// <summary>
        /// The values of the record's key columns in the data file's terms; null when one of them
        /// points at a record that the data file doesn't hold.
        /// </summary>
        private static object[] KeyOf(DataSet dss, OleDbConnection dbcon, Spec spec, DataRow row, List<TAIDDescriptor> taids)
        {
            object[] key = spec.Keys.Select(k => Value(dss, dbcon, spec, row, k, taids)).ToArray();
            for (int i = 0; i < key.Length; i++)
                if (spec.Refs.ContainsKey(spec.Keys[i]) && key[i] == DBNull.Value) return null;
            return key;
        }

        private static object Value(DataSet dss, OleDbConnection dbcon, Spec spec, DataRow row, string column, List<TAIDDescriptor> taids)
        {
            // A column the file lacks counts as empty.
            if (!row.Table.Columns.Contains(column)) return DBNull.Value;
            object value = row[column];
            // Done before the reference lookup, so the Employees key is the new TAID, both when
            // Employees is imported and when another table's reference reaches an employee through
            // KeyOf.
            if (column == "EmployeeTAID" && taids != null)
            {
                TAIDDescriptor taid = taids.FirstOrDefault(t => t.OldTAID == value as string);
                if (taid != null) value = taid.NewTAID;
            }
            string table;
            // Empty values and plain columns are returned unchanged.
            if (value == DBNull.Value || !spec.Refs.TryGetValue(column, out table)) return value;
            // The id of the data file's record with the key of the file's record that has this id.
            Spec target = Specs[table];
            // Equals compares boxed values, so an id and a reference read as different numeric
            // types, such as Int32 and Int64, would not match.
            DataRow source = dss.Tables.Contains(table)
                ? dss.Tables[table].Rows.Cast<DataRow>().FirstOrDefault(r => r[target.Id].Equals(value)) : null;
            // For an Events row with EmployeeID 5, this finds the file's employee with id 5, takes
            // its EmployeeTAID as the key, and looks up the data file's EmployeeID for it. Keys
            // holding references resolve recursively in the same way.
            object[] key = source == null ? null : KeyOf(dss, dbcon, target, source, taids);
            if (key == null) return DBNull.Value;
            List<object> pars = new List<object>();
            // A key that the data file doesn't hold gives DBNull.
            return Scalar(dbcon, string.Format("SELECT [{0}] FROM [{1}] WHERE {2}", target.Id, table, Where(target, key, pars)), pars.ToArray()) ?? DBNull.Value;
        }

        private static string Where(Spec spec, object[] key, List<object> pars)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < key.Length; i++)
            {
                // For Calendars with the key ["Main", DBNull] this builds "[Name] = ? AND [Year]
                // IS NULL" and appends only "Main" to pars, since "= ?" never matches a null.
                if (key[i] == DBNull.Value)
                {
                    parts.Add("[" + spec.Keys[i] + "] IS NULL");
                }
                else
                {
                    parts.Add("[" + spec.Keys[i] + "] = ?");
                    // Values are appended in the order of their ? marks, so a caller can put its
                    // own parameters before them.
                    pars.Add(key[i]);
                }
            }
            return string.Join(" AND ", parts);
        }

        private static List<string> Columns(OleDbConnection dbcon, string table)
        {
            // WHERE 1 = 0 returns no rows, but the reader still carries the table's column names.
            using (OleDbCommand cmd = new OleDbCommand(string.Format("SELECT * FROM [{0}] WHERE 1 = 0", table), dbcon))
            using (OleDbDataReader reader = cmd.ExecuteReader())
                return Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToList();
        }

        private static OleDbCommand Command(OleDbConnection dbcon, string sql, object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, dbcon);
            foreach (object v in values)
                cmd.Parameters.AddWithValue("?", v);
            return cmd;
        }

        private static object Scalar(OleDbConnection dbcon, string sql, params object[] values)
        {
            using (OleDbCommand cmd = Command(dbcon, sql, values))
            {
                object o = cmd.ExecuteScalar();
                // ExecuteScalar gives null for no row and DBNull for an empty value; both become
                // null, so callers can use ?? and null checks alike.
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>
        /// The number of rows the statement affected, which the update branch uses to tell success
        /// from failure.
        /// </summary>
        private static int Exec(OleDbConnection dbcon, string sql, object[] values)
        {
            using (OleDbCommand cmd = Command(dbcon, sql, values))
                return cmd.ExecuteNonQuery();
        }
    }
}
