/*
 * Reads time-and-attendance events from text files and writes them into the database named by the
 * connection string, returning a text report of inserted, updated, skipped and failed records.
 * ImportPRMasterRCP and ImportRCPAccessPro each check the file header, count the records in a
 * first pass, then rewind and parse each record, mapping employee, event type and control point
 * codes to database ids before inserting the event. The optional progress callback is called at
 * the start, every tenth record and at the end, and a cancel flag it sets turns into
 * UserBreakException. Where a duplicate path consults MergingDuplicatesOptions, it chooses between
 * skipping the record and updating the stored event.
 */
using System;
using System.Linq;
using System.Data.OleDb;

using System.IO;
using Dratara.TimeAndAttendance.DataSets;

using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.Forms;
using Dratara.Rcl;

namespace Dratara.TimeAndAttendance.ImportExport {
    /// <summary>
    /// Common class for import-export data layer class definition
    /// </summary>
    public static class ImportTAEvents {

        /// <summary>
        /// Parses the DateTime from the input string as DateTime in the format: '2010-12-11T23:11:28' --> 11.12.2010 23:11:28 
        /// </summary>
        /// <param name="sDateTime">input string containing DateTime</param>
        /// <returns>DateTime from the input string</returns>
        static DateTime ParseStrDateTime(string sDateTime) {
            string[] dateTimeParts;
            string[] dateParts;
            string[] timeParts;

            // Splits on 'T', then the date on '-' and the time on ':', and parses each part with
            // int.Parse: '2021-03-05T07:04:09' gives 5 March 2021, 07:04:09. Input without a 'T'
            // throws IndexOutOfRangeException at dateTimeParts[1].
            dateTimeParts = sDateTime.Split(new char[] { 'T' });
            dateParts = dateTimeParts[0].Split(new char[] { '-' });
            timeParts = dateTimeParts[1].Split(new char[] { ':' });

            // A non-numeric part, such as fractional seconds '09.5', throws FormatException, and a
            // month of 13 throws from the DateTime constructor; the caller's catch treats any of
            // these as a wrong line format.
            return new DateTime(int.Parse(dateParts[0]), int.Parse(dateParts[1]), int.Parse(dateParts[2]),
                            int.Parse(timeParts[0]), int.Parse(timeParts[1]), int.Parse(timeParts[2]));
        }

        /// <summary>
        /// Import PRMaster rcp to database to historical Events data table.
        /// </summary>
        /// <param name="fileName">source (input) file name</param>
        /// <param name="connectionString">destination (output) MDB file :)</param>
        /// <returns>download (import) results report</returns>
        public static string ImportPRMasterRCP_new(string fileName, string connectionString, MergingDuplicatesOptions options, ProgressEvent progress) {
            // Runs the same opening steps as ImportPRMasterRCP, namely the first progress
            // callback, the cancel check and the header test, and returns the format-error message
            // when the header does not match; every other path, including a cancel raised inside
            // the try, returns an empty string.
            var input = new StreamReader(fileName);

            var progressCancel = false;
            try {
                if (progress != null) progress(0, 0, 0, Misc.m724, ref progressCancel);
                if (progressCancel) throw new UserBreakException();

                if (input.BaseStream.Length > 0) {
                    // analyze head of the input file
                    var line = input.ReadLine();
                    if (!line.StartsWith("Dratara RCP") && !line.StartsWith("RCP Master"))
                        return Misc.m159; // = 'File is not in correct import format'

                    line = line.Substring(line.IndexOf('(') + 1);
                    line = line.Substring(0, line.Length - 1);

                    var report = new ImportExportReportData(0);
                }
            } catch {
            }
            return string.Empty;
        }

        /// <summary>
        /// Import PRMaster rcp to database to historical Events data table.
        /// </summary>
        /// <param name="fileName">source (input) file name</param>
        /// <param name="connectionString">destination (output) MDB file :)</param>
        /// <returns>download (import) results report</returns>
        public static string ImportPRMasterRCP(string fileName, string connectionString, MergingDuplicatesOptions options, ProgressEvent progress) {
            // All four data layers share this one connection object, which the finally around the
            // record loop closes once the loop ends or fails.
            OleDbConnection conn = new OleDbConnection(connectionString);
            var employeeDataLayer = new EmployeeDataLayer { DbCon = conn };
            var cpDataLayer =       new ControlPointDataLayer() { DbCon = conn };
            var eventTypeDataLayer =new EventTypeDataLayer() { DbCon = conn };
            var eventDataLayer =    new EventDataLayer { DbCon = conn };

            var resultReport = string.Empty;

            // notice - destination file name with hystorical events data must be pre-created with empty data (mdb file must exists)

            var input = new StreamReader(fileName);

            // Passed by ref to every progress callback, which sets it to true to request
            // cancellation; the check after each callback turns that into UserBreakException,
            // which leaves through the outer finally, so the input file is still closed.
            var progressCancel = false;

            try {
                if (progress != null) progress(0, 0, 0, Misc.m724, ref progressCancel);
                if (progressCancel) throw new UserBreakException();

                // Counts the record lines read so far, excluding the header; it drives the
                // progress percentage and, plus one, gives the file line number in the
                // format-error message.
                var rowNumber = 0;

                if (input.BaseStream.Length > 0) {
                    // analyze head of the input file
                    var line = input.ReadLine();
                    if (!line.StartsWith("Dratara RCP") && !line.StartsWith("RCP Master"))
                        return Misc.m159; // = 'File is not in correct import format'

                    // Keeps the text between the first '(' and the last character: 'RCP Master
                    // (abc)' becomes 'abc)' and then 'abc'. With no '(' IndexOf returns -1, so the
                    // first Substring keeps the whole line and only its last character is dropped.
                    line = line.Substring(line.IndexOf('(') + 1);
                    line = line.Substring(0, line.Length - 1);

                    // Holds the counters and the newline-separated lists of skipped, updated and
                    // failed record times that ImportExportReport.CreateReport turns into the
                    // returned text.
                    var report = new ImportExportReportData(0);

                    // counting events in the text file to import

                    while (!input.EndOfStream) {
                        input.ReadLine();
                        report.allImportingRecCount++;
                    }

                    // back to input file start
                    input.BaseStream.Position = 0;
                    // Rewinds the stream and reads the header line again, so the second pass
                    // starts at the first record.
                    input.ReadLine();

                    // prepare and enumerate employee, controlpoint and eventtype data tables to add appropriate id-s

                    var employees = employeeDataLayer.GetEmployees();
                    var cps = cpDataLayer.GetControlPoints();
                    var eventTypes = eventTypeDataLayer.GetEventTypesList();
                   
                     try {

                        while (!input.EndOfStream) {
                            var empId = -1;
                            DateTime date;
                            int eventTypeId;
                            int cpId;
                            String lineData = input.ReadLine();
                            rowNumber++;

                            //status bar label refresh time
                            if (progress != null && rowNumber % 10 == 0)
                                progress((int)((1.0f * rowNumber / report.allImportingRecCount) * 100f), rowNumber,
                                    report.allImportingRecCount, Misc.m724, ref progressCancel);
                            // Progress is reported every tenth record, for example record 30 of
                            // 120 gives (int)(30 / 120 * 100) = 25 percent; the cancel check still
                            // runs on every record, but the flag can only change during a
                            // callback.
                            if (progressCancel) throw new UserBreakException();

                            try {
                                // Fields are separated by ';': date and time as
                                // yyyy-MM-ddTHH:mm:ss, employee TA id, numeric event code and
                                // control point TA id. Any exception in this block, such as a
                                // missing field or a bad date, ends the whole import with the
                                // row-format error.
                                var values = lineData.Split(new char[] { ';' });
                                date = ParseStrDateTime(values[0]);

                                // employee
                                if (!values[1].StartsWith("?")) {
                                    var employee = employees.FirstOrDefault(e => e.EmployeeTaid == values[1]);
                                    if (employee != null)
                                        empId = employee.EmployeeId;
                                }

                                // empId stays -1 both for an unknown TA id and for one starting
                                // with '?', which is never looked up; either way the record is
                                // skipped.
                                if (empId == -1) {
                                    report.recSkippedCount++;
                                    // Each skip appends the event time, a Misc message for the
                                    // reason and the offending value to recSkipped, one record per
                                    // line.
                                    report.recSkipped = report.recSkipped + date.ToString() + string.Format(" ({0} '{1}')", Misc.m158, values[1]) + "\n";
                                    continue;
                                }

                                // event type
                                var eventType = eventTypes.FirstOrDefault(et=> et.EventCode == Int16.Parse(values[2].ToString()));
                                // The code is parsed with Int16.Parse inside the lambda, so a
                                // non-numeric or out-of-range code throws into the row-format
                                // catch; with an empty event type list the lambda never runs, and
                                // the record is skipped here instead.
                                if (eventType != null) {
                                    eventTypeId = eventType.EventTypeId;
                                } else {
                                    report.recSkippedCount++;
                                    report.recSkipped = report.recSkipped + date.ToString() + string.Format(" ({0} '{1}')", Misc.m160, values[2]) + "\n";
                                    continue;
                                }

                                // CP
                                var cp = cps.FirstOrDefault(c=>c.ControlPointTaid == values[3]);
                                if (cp!=null) {
                                    cpId = cp.ControlPointId;
                                } else {
                                    report.recSkippedCount++;
                                    report.recSkipped = report.recSkipped + date.ToString() + string.Format(" ({0} '{1}')", Misc.m509, values[3]) + "\n";
                                    continue;
                                }

                            } catch {
                                // wrong line format
                                var resultMsg = LocalizedString.Format(Misc.m363, 363, new object[] { rowNumber + 1 });
                                // rowNumber was already incremented for this line, so adding one
                                // counts the header: the third record, on the fourth line of the
                                // file, is reported as 4.
                                MainForm.ShowError(resultMsg);
                                return resultMsg;
                            }

                            // A match on time, employee and control point from
                            // CheckDuplicateDeletedEvent is never inserted: depending on the
                            // option it is skipped or updated with the new event type, and the
                            // loop then moves to the next line.
                            try {
                                // checking duplicated event and if exists - no error
                                if (eventDataLayer.CheckDuplicateDeletedEvent(date, empId, cpId)) {
                                    if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates) {
                                        report.recSkippedCount++;
                                        report.recSkipped = report.recSkipped + date.ToString() + "\n";
                                    } else {
                                        //try updating existing event:
                                        try {
                                            // Updates the stored event with the same time,
                                            // employee and control point so it carries the new
                                            // event type; any result other than one affected row
                                            // counts as an update error.
                                            if (eventDataLayer.UpdateEvent(date, empId, cpId, eventTypeId, false, false, date, empId, cpId) == 1) {
                                                report.recUpdatedCount++;
                                                report.recUpdated = report.recUpdated + date.ToString() + "\n";
                                            } else {
                                                report.recUpdatingErrorCount++;
                                                report.recUpdatingError = report.recUpdatingError + date.ToString() + "\n";
                                            }
                                        } catch {
                                            report.recUpdatingErrorCount++;
                                            report.recUpdatingError = report.recUpdatingError + date.ToString() + "\n";
                                        }
                                    }
                                    continue;
                                }
                                
                                // Insertion happens only when CheckDuplicateEvent finds no event
                                // with the same four values; an event it does find is neither
                                // inserted nor added to any counter.
                                var duplicate = eventDataLayer.CheckDuplicateEvent(date, empId, cpId, eventTypeId);
                                if (!duplicate) {
                                    if (eventDataLayer.InsertEvent(date, empId, cpId, eventTypeId, false, false) == 1) {
                                        report.recInsertedCount++;
                                    }
                                }

                            } catch {
                                // Any exception from the checks or the insert is handled as a
                                // duplicate, either skipped or retried as an update. Only
                                // OleDbException from that update is caught, so any other
                                // exception leaves the method through both finally blocks.
                                if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates) {
                                    report.recSkippedCount++;
                                    report.recSkipped = report.recSkipped + date.ToString() + "\n";
                                    continue;
                                } else {
                                    // duplicate event data - try updating existing event:
                                    try {
                                        if (eventDataLayer.UpdateEvent(date, empId, cpId, eventTypeId, false, false, date, empId, cpId) == 1) {
                                            report.recUpdatedCount++;
                                            report.recUpdated = report.recUpdated + date.ToString() + "\n";
                                        } else {
                                            report.recUpdatingErrorCount++;
                                            report.recUpdatingError = report.recUpdatingError + date.ToString() + "\n";
                                        }
                                    } catch (OleDbException) {
                                        report.recUpdatingErrorCount++;
                                        report.recUpdatingError = report.recUpdatingError + date.ToString() + "\n";
                                    }
                                }
                            }
                        } // end of while

                    } finally {   
                        // Closes the shared connection whether the loop completes, returns the
                        // row-format error or throws, including on cancel.
                        conn.Close();
                    } // try-finaly - end

                    // The final callback shows 100 percent; a cancel requested here still throws
                    // after every record has been written, and no report is returned.
                    if (progress != null)
                        progress(100, report.allImportingRecCount, report.allImportingRecCount, Misc.m724, ref progressCancel);
                    if (progressCancel) throw new UserBreakException();

                    // generate report:
                    resultReport = ImportExportReport.CreateReport(report);
                } else {
                    // An empty input file gets the same format-error message as a wrong header.
                    resultReport = Misc.m159;
                }
            } finally {
                // Closes the reader on every exit, including the early returns and any exception
                // raised inside the try.
                input.Close();
                input.Dispose();
            }

            return resultReport;
        }

        /// <summary>
        /// Import Gratyfikant *.tmp to database to historical Events data table.
        /// </summary>
        /// <param name="fileName">source (input-.tmp) file name</param>
        /// <param name="connectionString">destination (output-.txt) file name with empty historical events data</param>
        /// <returns>download (import) results report</returns>
        public static string ImportGratyfikant(string fileName, string connectionString, MergingDuplicatesOptions options, ProgressEvent progress) {
            MainForm.NotImplementedJet();
            return string.Empty;
        }

        /// <summary>
        /// Skips the first seven characters, which are the '# DATA ' marker and its trailing space,
        /// and reads the rest as year-month-day: '# DATA 2021-03-05' gives 5 March 2021 at
        /// midnight. A line shorter than seven characters, a missing part or a non-number throws.
        /// </summary>
        private static DateTime ParseDateRCPAccessPro(string lineDate) {
            var dateParts = lineDate.Substring(7).Split('-');
            return new DateTime(int.Parse(dateParts[0]), int.Parse(dateParts[1]), int.Parse(dateParts[2]));
        }

        /// <summary>
        /// Import rcp Access Pro to database to historical Events data table.
        /// </summary>
        /// <param name="fileName">source (input) file name</param>
        /// <param name="connectionString">destination (output) MDB file :)</param>
        /// <returns>download (import) results report</returns>
        public static string ImportRCPAccessPro(string fileName, string connectionString, MergingDuplicatesOptions options, ProgressEvent progress) {
            var resultReport = string.Empty;

            // notice - destination file name with hystorical events data must be pre-created with empty data (mdb file must exists)

            var input = new StreamReader(fileName);

            var progressCancel = false;

            try
            {
                if (progress != null) progress(0, 0, 0, Misc.m724, ref progressCancel);
                if (progressCancel) throw new UserBreakException();

                var rowNumber = 0;

                if (input.BaseStream.Length > 0) {
                    // analyze head of the input file
                    var line = input.ReadLine();
                    // The file must begin with '# DRATARA'. Lines starting with '#' are markers and
                    // are not counted as records.
                    if (!line.StartsWith("# DRATARA"))
                        return Misc.m159; // = 'File is not in correct import format'

                    var report = new ImportExportReportData(0);

                    // counting records in the text file to import
                    line = string.Empty;
                    // This pass counts only lines not starting with '#', so the header and '#
                    // DATA' markers stay out of the total, while blank lines are counted.
                    while (!input.EndOfStream) {
                        line = input.ReadLine();
                        if (!line.StartsWith("#")) report.allImportingRecCount++;
                    }

                    // back to input file start
                    input.BaseStream.Position = 0;
                    // Rewinds and reads forward to the first '# DATA' line, which sets the date
                    // for the records after it; lines before that marker are never imported.
                    while (!line.StartsWith("# DATA") && !input.EndOfStream) { // first date line
                        line = input.ReadLine();
                    }
                    
                    // Reaching the end of the stream while looking for '# DATA' rejects the file,
                    // and so does a '# DATA' line with nothing after it.
                    if(input.EndOfStream)
                        return Misc.m159; // = 'File is not in correct import format'

                    var currentDate = ParseDateRCPAccessPro(line);

                    // opening Events (hystorical data) table

                    var conn = new OleDbConnection(connectionString);

                    // The typed table adapter does the inserts and updates on its own connection,
                    // while the lookup tables are read separately through Tables using the
                    // connection string.
                    DataSets.EventsEditDataSetTableAdapters.EventsTableAdapter eventsTA = new DataSets.EventsEditDataSetTableAdapters.EventsTableAdapter();

                    eventsTA.Connection = conn;

                    // preparing employee, controlpoint and eventtype data tables to add appropriate id-s

                    var employee = Tables.GetEmployeesDataTable(connectionString);
                    var cp = Tables.GetControlPointsDataTable(connectionString);
                    var eventType = Tables.GetEventTypesDataTable(connectionString);
                    
                    // Opened once for the whole loop and closed in the finally below, where the
                    // adapter is also disposed.
                    conn.Open();

                     try {

                        while (!input.EndOfStream) {
                            DateTime time;
                            var empId = -1;
                            int cpId;
                            int eventTypeId = -1;
                            line = input.ReadLine();

                            // starting new data portion?
                            if (line.StartsWith("# DATA")) {
                                // A marker line switches the date for the records that follow and
                                // is not counted as a record, which matches the first pass.
                                currentDate = ParseDateRCPAccessPro(line);
                            } else {
                                rowNumber++;

                                //status bar label refresh time
                                if (progress != null && rowNumber % 10 == 0)
                                    progress((int)((1.0f * rowNumber / report.allImportingRecCount) * 100f), rowNumber, report.allImportingRecCount, Misc.m724, ref progressCancel);
                                if (progressCancel) throw new UserBreakException();

                                try {
                                    var values = line.Split(new char[] { ';' });

                                    // Field 0 holds the time, with hours in characters 0-1 and
                                    // minutes in 3-4, and seconds are set to zero: '07:45' under
                                    // the 5 March 2021 marker gives 07:45:00 on that day.
                                    time = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, int.Parse(values[0].Substring(0, 2)), int.Parse(values[0].Substring(3, 2)), 0);

                                    // Single quotes are doubled so the TA id forms a valid string
                                    // literal in the DataTable.Select filter; if several rows
                                    // match, the first one is used.
                                    var emplRows = employee.Select(string.Format("EmployeeTAID = '{0}'", values[1].Replace("'", "''")));
                                    if (emplRows.Length > 0)
                                        empId = (emplRows[0] as EventsEditDataSet.EmployeesRow).EmployeeID;
                                    
                                    if (empId == -1) {
                                        report.recSkippedCount++;
                                        report.recSkipped = report.recSkipped + time.ToString() + string.Format(" ({0} '{1}')", Misc.m158, values[1]) + "\n";
                                        continue;
                                    }

                                    // establishing EventType
                                    var predefCode = "?";
                                    // Field 2 holds either a direction code, WE or WY, or a
                                    // numeric event code.
                                    switch (values[2]) {
                                        case "WE": { predefCode = "WE";
                                                break;
                                            }
                                        case "WY": { predefCode = "WY";
                                                break;
                                            }
                                    }

                                    // A '1' in the fourth field overrides the direction and maps
                                    // the event to the duty code 'DY\u017B'.
                                    if (values[3] == "1") predefCode = "DY\u017B";

                                    // Field 2 is tried as a numeric EventCode only when no
                                    // predefined code was chosen; a non-numeric value is swallowed
                                    // and leaves eventTypeId at -1.
                                    if (predefCode == "?") {
                                        try {
                                            var numericCode = int.Parse(values[2]);
                                            var eventTypeRows = eventType.Select(string.Format("EventCode = {0}", numericCode));
                                            if (eventTypeRows.Length > 0)
                                                eventTypeId = (eventTypeRows[0] as EventsEditDataSet.EventTypesRow).EventTypeID;
                                        } catch {
                                            // not a numeric event code
                                        }
                                    }

                                    // Falls back to the PredefinedCode column, and with predefCode
                                    // still '?' it searches for '?' itself: field 2 '12' with no
                                    // EventCode 12 in the table is skipped unless some event type
                                    // has PredefinedCode '?'.
                                    if (eventTypeId == -1) {
                                        var eventTypeRows = eventType.Select(string.Format("PredefinedCode = '{0}'", predefCode));
                                        if (eventTypeRows.Length > 0)
                                            eventTypeId = (eventTypeRows[0] as EventsEditDataSet.EventTypesRow).EventTypeID;
                                        else {
                                            report.recSkippedCount++;
                                            report.recSkipped = report.recSkipped + time.ToString() + string.Format(" ({0} '{1}')", Misc.m160, values[2]) + "\n";
                                            continue;
                                        }
                                    }

                                    // Field 4 is matched against the control point Name column,
                                    // while the PRMaster import matches on the TA id.
                                    var cpRows = cp.Select(string.Format("Name = '{0}'", values[4].Replace("'", "''")));
                                    if (cpRows.Length > 0) 
                                        cpId = (cpRows[0] as EventsEditDataSet.ControlPointsRow).ControlPointID;
                                    else {
                                        report.recSkippedCount++;
                                        report.recSkipped = report.recSkipped + time.ToString() + string.Format(" ({0} '{1}')", Misc.m509, values[4]) + "\n";
                                        continue;
                                    }

                                } catch {
                                    // wrong line format!
                                    var resultMsg = LocalizedString.Format(Misc.m363, 363, new object[] { rowNumber + 1 });
                                    // The message shows rowNumber + 1, where rowNumber counts
                                    // record lines only, leaving out the header and marker lines.
                                    MainForm.ShowError(resultMsg);
                                    return resultMsg;
                                }

                                try {
                                    // An OleDbException from the insert is taken to mean a
                                    // duplicate event. With IgnoreImportedDuplicates the record is
                                    // skipped; otherwise the stored event with the same time,
                                    // employee and control point gets the new event type. An
                                    // exception from that update is not caught here and ends the
                                    // import through the finally blocks.
                                    if (eventsTA.InsertEvent(time, empId, cpId, eventTypeId, false, false) == 1) {
                                        report.recInsertedCount++;
                                    }
                                } catch (OleDbException) {
                                    // duplicate event
                                    if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates) {
                                        report.recSkippedCount++;
                                        report.recSkipped = report.recSkipped + time.ToString() + "\n";
                                        continue;
                                    }
                                    if (eventsTA.UpdateEvent(time, empId, cpId, eventTypeId, false, false, time, empId, cpId) == 1) {
                                        report.recUpdatedCount++;
                                        report.recUpdated = report.recUpdated + time.ToString() + "\n";
                                    } else {
                                        report.recUpdatingErrorCount++;
                                        report.recUpdatingError = report.recUpdatingError + time.ToString() + "\n";
                                    }
                                }
                            }
                        } // end of while

                    } finally {   
                        // Runs on every exit from the loop, including the row-format return and a
                        // cancel.
                        conn.Close();
                        eventsTA.Dispose();
                    } // try-finaly - end

                    if (progress != null)
                        progress(100, report.allImportingRecCount, report.allImportingRecCount, Misc.m724, ref progressCancel);
                    if (progressCancel) throw new UserBreakException();

                    // generate report
                    resultReport = ImportExportReport.CreateReport(report);
                } else {
                    resultReport = Misc.m159;
                }
            } finally {
                // Closes the reader on every exit, including the early format-error returns.
                input.Close();
                input.Dispose();
            }

            return resultReport;
        }

    }
}
