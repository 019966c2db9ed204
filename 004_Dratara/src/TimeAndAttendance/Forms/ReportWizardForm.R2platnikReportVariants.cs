/*
 * Builds R2 Platnik work card export files for the wizard's date range: either one file per
 * employee group or one file per employee. The choice depends on the radio buttons, the filter
 * fields and the checked report types. Each export fills a ReportEmplWorkHistRepDataSet for the
 * period, turns it into XML with ConvertReporWorktHistoryToXML, and passes that XML through
 * ExportContext with ExportPlatnikImpl into a file whose path starts with textBox1.Text. Progress
 * goes to label2, listBox1 and ReportProgressHandler, whose ref flag lets the user stop the run. A
 * stop becomes a UserBreakException that is rethrown to the caller, while any other error is
 * logged and the run moves on to the next group or employee. Both methods run the same steps and
 * read and rewrite the form fields _filter, _objectFilterID and _ident.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

using Dratara.Rcl;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.Reports;
using RCPDataExporter.Export;
using RCPDataExporter.Export.Impl;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportWizardForm : Form
    {
        // Generates R2 Platnik work card files for one or more employee groups or for single employees
        private void GenerateR2platnikReports_2()     // Daily, historical ...
        {
            _breakProgressByUser = false;

            // breaked is passed by ref to each ReportProgressHandler call, and the code tests it
            // right after most calls, throwing UserBreakException to abandon the whole run when it
            // is set.
            bool breaked = false;

            listBox1.Items.Add(Misc.m279 + DateTime.Now.ToShortTimeString());

            string dbconStr = MainForm.GetDatabaseConnectionString();

            string fromDate = FromDateTime.ToString("d");
            string toDate = ToDateTime.ToString("d");
            // The period text "from - to" uses short date format and goes through
            // Dratara.Rcl.Path.ReplaceInvalidFileNameChars with '.' as the replacement character,
            // because it becomes part of every output file name.
            string resultPath = Dratara.Rcl.Path.ReplaceInvalidFileNameChars(string.Format("{0} - {1}", fromDate, toDate), '.');
            
            // A single dataset instance is reused for every group pass or employee, and it is
            // disposed only at the end of the method.
            ReportEmplWorkHistRepDataSet dataSet = new ReportEmplWorkHistRepDataSet();
            bool operationResult = false;
            // filterIDs drives both the group loop below and the "All" case of the employee
            // branch, where a null list selects the overload without an ID list.
            List<int> filterIDs = GetGroupsIDFilter();

            // Group-level output runs when radioButton1 or radioButton3 is checked. Otherwise the
            // else branch writes one file per employee.
            if (radioButton1.Checked || radioButton3.Checked)
            {
                int i, count;
                
                // With only radioButton1 checked, exactly one pass runs, using the _filter and
                // _objectFilterID already set on the form.
                count = 1;
                if (radioButton3.Checked)
                {
                    // With radioButton3 checked there is one pass per group ID, so an empty list
                    // runs no pass and a null list throws here before the loop starts.
                    count = filterIDs.Count;
                    _filter = EmployeesReportFilter.OneGroup;
                }

                for (i = 0; i < count; i++)
                {
                    string groupFilter;
                    string groupName;

                    // This overwrites the form field, so after the loop _objectFilterID holds the
                    // last group's ID.
                    if (radioButton3.Checked)
                        _objectFilterID = filterIDs[i];

                    // The table adapter is disposed right after its query. dt[0] needs at least
                    // one row for the ID, and an empty result throws outside every try block,
                    // which ends the whole run.
                    if (_filter == EmployeesReportFilter.OneGroup)
                    {
                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter ta =
                                new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();           //finish with Dispose()
                        ta.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable dt =
                                ta.GetDataByEmployeeGroupID(_objectFilterID);
                        ta.Dispose();
                        groupName = dt[0].Name;
                        groupFilter = LocalizedString.Format(Misc.m258, 258, new Object[] { groupName });
                    }
                    else
                    {
                        // Filters other than OneGroup use fixed localized texts for the group
                        // description and for the name used in the file name.
                        groupFilter = Misc.m257;
                        groupName = Misc.m280;
                    }

                    // Monthly flat file: WORK CARD
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        StringBuilder sb = new StringBuilder();

                        // The using block disposes the writer at the end of each pass, including
                        // when a UserBreakException is rethrown from inside it.
                        using (XmlWriter xmlWriter = XmlWriter.Create(sb))
                        {
                            try
                            {
                                xmlWriter.WriteStartDocument();
                                xmlWriter.WriteStartElement("rcpMasterReport");
                                _ident = "";

                                string text = LocalizedString.Format(Misc.m551, 551, new Object[] { groupFilter });
                                label2.Text = text;
                                label2.Refresh();
                                AddToListBox(string.Empty);
                                AddToListBox(text);
                                _ident = SMALL_IDENT;

                                // The result is reset before the fill, so that if FillDataSet
                                // throws and the exception is caught below, a true left over from
                                // the previous pass cannot trigger an export.
                                operationResult = false;

                                // The path always points to the same file in the current user's
                                // Desktop folder, identical for every group pass and every
                                // employee, and it is handed to FillDataSet.
                                string exportFileName = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("{0}_DaysDetails.xml", "WorkHistory"));

                                // Each group pass gets its own OleDbConnection built from
                                // MainForm's connection string, disposed as soon as FillDataSet
                                // returns. The employee branch uses the shared _dbcon instead.
                                using (OleDbConnection conn = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                                {
                                    // The whole filterIDs list and _objectFilterID are passed
                                    // along with the current _filter. The ReportProgressHandler
                                    // delegate lets progress and stop requests during the fill go
                                    // through the same handler, and the bool result decides
                                    // whether the export step runs.
                                    operationResult = dataSet.FillDataSet(
                                        RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                        _filter,
                                        filterIDs,
                                        FromDateTime,
                                        ToDateTime,
                                        _objectFilterID,
                                        new ReportWHProgressEvent(ReportProgressHandler),
                                        exportFileName,
                                        null,
                                        conn,
                                        MainForm.OperatorID,
                                        true
                                    );
                                }

                                if (operationResult)
                                    AddToListBox(Misc.m287);
                                else
                                    AddToListBox(Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception ex)
                            {
                                // Any other exception is logged with its message and leaves
                                // operationResult false, so this pass skips the export while the
                                // group loop continues.
                                AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                            }

                            if (operationResult)
                            {
                                string csvFile;
                                try
                                {
                                    string text = LocalizedString.Format(Misc.m552, 552, new Object[] { groupFilter });
                                    label2.Text = text;
                                    label2.Refresh();
                                    AddToListBox(string.Empty);
                                    AddToListBox(text);

                                    // Reports progress as 1 of 1 for the finished fill and checks
                                    // the stop flag once more before any file is written.
                                    ReportProgressHandler(1, 1, string.Empty, false, ref breaked);
                                    if (breaked)
                                        throw new UserBreakException();

                                    // The path is plain string concatenation of textBox1.Text and
                                    // the name formatted from groupName and resultPath, so any
                                    // directory separator must already be in textBox1.Text or in
                                    // the format text.
                                    csvFile = textBox1.Text + LocalizedString.Format(Misc.m553, 553, new Object[] { groupName, resultPath });

                                    // Closes the rcpMasterReport root opened at the start of the
                                    // pass.
                                    xmlWriter.WriteEndElement();
                                    xmlWriter.WriteEndDocument();
                                    xmlWriter.Flush();


                                    // The export text is built from the filled dataset, not from
                                    // sb.
                                    string reportXML = ConvertReporWorktHistoryToXML(dataSet);
                                    // String.Replace changes every occurrence of "utf-16" in the
                                    // text, data included. As a result, an XML declaration naming
                                    // utf-16 reaches the exporter's reader as utf-8.
                                    reportXML = reportXML.Replace("utf-16", "utf-8");

                                    using (var reporttextreader = new System.IO.StringReader(reportXML))
                                    {
                                        // ExportContext receives the Platnik implementation, a
                                        // reader over the XML string and the target path. The
                                        // StringReader is disposed once Export returns.
                                        ExportContext context = new ExportContext(new ExportPlatnikImpl(), reporttextreader, csvFile);
                                        context.Export();
                                    }
                                    // The file name is logged only when Export returned without
                                    // throwing.
                                    AddToListBox(LocalizedString.Format(Misc.m286, 286, new Object[] { csvFile }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception ex)
                                {
                                    // Export errors are logged and the loop goes on with the next
                                    // group.
                                    AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The employee branch loads the employee list according to _filter. A _filter
                // value matched by none of the cases loads nothing, so the loop below then does no
                // work.
                EmplViewDataSet dataset = new EmplViewDataSet();
                switch (_filter)
                {
                    case EmployeesReportFilter.All:
                        // With no ID list every employee is loaded; with a list, the overload
                        // taking filterIDs is used.
                        if (filterIDs == null)
                            dataset.FillViewDataSet(_dbcon);
                        else
                            dataset.FillViewDataSet(filterIDs, _dbcon);

                        break;
                    case EmployeesReportFilter.OneGroup:
                        dataset.FillViewDataSet(_objectFilterID, _dbcon);
                        break;
                    case EmployeesReportFilter.OneEmployee:
                        dataset.FillDetailsViewDataSet(_objectFilterID, _dbcon);
                        break;
                }

                // Reports zero progress and checks the stop flag once after the employees are
                // loaded, before any per-employee work.
                ReportProgressHandler(
                    0,
                    0,
                    string.Empty,
                    false,
                    ref breaked
                );

                if (breaked)
                    throw new UserBreakException();

                int workStep;
                int workStepOffset;
                // The total number of steps is the employee count times the number of checked
                // items in checkedListBox3. For example, 4 employees with 2 checked items give 8.
                workStep = (dataset.Employees.Count * this.checkedListBox3.CheckedItems.Count);
                // The offset starts at -1 and is incremented on entry to each work card block. The
                // first employee therefore reports step 0 of 8 and the fourth reports step 3 of 8.
                workStepOffset = -1;
                foreach (EmplViewDataSet.EmployeesRow empl in dataset.Employees)
                {
                    // The indent is reset at the start of each employee.
                    _ident = "";

                    string employeeInfo = string.Format(
                        "{0} {1} [{2}]", empl.LastName, empl.FirstName, empl.EmployeeTAID
                    );

                    AddToListBox(string.Empty);
                    AddToListBox(LocalizedString.Format(Misc.m312, 312, new Object[] { employeeInfo }));
                    label2.Text = employeeInfo;
                    label2.Refresh();

                    // Both lists are created fresh for each employee and live only for that
                    // iteration.
                    List<string> workCardFilesCSV = new List<string>();
                    List<string> baseAndIncome1FilesCSV = new List<string>();

                    // Monthly flat file: WORK CARD
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        StringBuilder sb = new StringBuilder();

                        using (XmlWriter xmlWriter = XmlWriter.Create(sb))
                        {
                            // The increment comes before the try, so an employee whose fill or
                            // export fails still advances the progress offset.
                            workStepOffset++;

                            try
                            {
                                xmlWriter.WriteStartDocument();
                                xmlWriter.WriteStartElement("rcpMasterReport");

                                _ident = "  ";

                                string text = Misc.m556;
                                // Progress is reported and the stop flag checked before the fill
                                // for this employee.
                                ReportProgressHandler(
                                    workStepOffset,
                                    workStep,
                                    text,
                                    true,
                                    ref breaked
                                );

                                if (breaked)
                                    throw new UserBreakException();

                                _ident = LARGE_IDENT;
                                string exportFileName = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("{0}_DaysDetails.xml", "WorkHistory"));

                                // The fill covers only this employee: OneEmployee with
                                // empl.EmployeeID and no ID list. It runs on the shared _dbcon,
                                // not on a new connection as in the group branch.
                                operationResult = dataSet.FillDataSet(
                                    RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                    EmployeesReportFilter.OneEmployee,
                                    null,
                                    FromDateTime,
                                    ToDateTime,
                                    empl.EmployeeID,
                                    new ReportWHProgressEvent(ReportProgressHandler),
                                    exportFileName,
                                    null,
                                    _dbcon,
                                    MainForm.OperatorID,
                                    true
                                );

                                if (operationResult)
                                    AddToListBox(Misc.m287);
                                else
                                    AddToListBox(Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception ex)
                            {
                                // Logs the error, then continue skips this employee's export and
                                // the list addition below. Leaving the using block this way still
                                // disposes the writer.
                                AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                continue;
                            }

                            if (operationResult)
                            {
                                string csvFileWorkCard;
                                try
                                {
                                    // Before the file is written, the stop flag is checked again
                                    // with a per-employee message.
                                    string text = LocalizedString.Format(Misc.m557, -1, new Object[] { employeeInfo });
                                    ReportProgressHandler(
                                        workStepOffset,
                                        workStep,
                                        text,
                                        true,
                                        ref breaked
                                    );

                                    if (breaked)
                                        throw new UserBreakException();
                                    // The per-employee file path appends a name formatted from
                                    // last name, first name, EmployeeTAID and resultPath to
                                    // textBox1.Text, again by plain concatenation.
                                    csvFileWorkCard = textBox1.Text + LocalizedString.Format(Misc.m554, -1, new Object[] { empl.LastName, empl.FirstName, empl.EmployeeTAID, resultPath });

                                    xmlWriter.WriteEndElement();
                                    xmlWriter.WriteEndDocument();
                                    xmlWriter.Flush();


                                    string reportXML = ConvertReporWorktHistoryToXML(dataSet);
                                    // Same encoding rewrite as in the group branch: every "utf-16"
                                    // in the text becomes "utf-8".
                                    reportXML = reportXML.Replace("utf-16", "utf-8");

                                    using (var reporttextreader = new System.IO.StringReader(reportXML))
                                    {
                                        ExportContext context = new ExportContext(new ExportPlatnikImpl(), reporttextreader, csvFileWorkCard);
                                        context.Export();
                                    }
                                    // The path is recorded only after Export returned without
                                    // throwing.
                                    workCardFilesCSV.Add(csvFileWorkCard);

                                    AddToListBox(LocalizedString.Format(Misc.m286, 286, new Object[] { csvFileWorkCard }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception ex)
                                {
                                    AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                    // An export error is logged and continue moves on to the next
                                    // employee.
                                    continue;
                                }
                            }
                        }

                        // Reached only when neither catch above ran continue, which includes the
                        // case where the fill returned false and no export was tried.
                        baseAndIncome1FilesCSV.Add(Misc.m555);
                    }
                }

                // The employee dataset is disposed after the loop, but only when the loop ends
                // normally.
                dataset.Dispose();
            }

            // The indent is cleared so the closing log lines are not indented.
            _ident = "";

            AddToListBox(string.Empty);
            AddToListBox(Misc.m354 + DateTime.Now.ToShortTimeString());

            // The final progress report is 1 of 1; the stop flag it may set is not checked, since
            // the run is already finished.
            ReportProgressHandler(1, 1, Misc.m355, false, ref breaked);

            label2.Text = string.Empty;

            // Disposes the work history dataset that was shared by all passes.
            if (dataSet != null) dataSet.Dispose();
        }

        /// <summary>
        /// Runs the same steps as GenerateR2platnikReports_2, statement for statement, so a change
        /// made to one method is not seen by the other.
        /// </summary>
        private void GenerateR2platnikReports_backup()     // Daily, historical ...
        {
            _breakProgressByUser = false;

            bool breaked = false;

            // The start time is added straight to listBox1, not through AddToListBox.
            listBox1.Items.Add(Misc.m279 + DateTime.Now.ToShortTimeString());

            string dbconStr = MainForm.GetDatabaseConnectionString();

            string fromDate = FromDateTime.ToString("d");
            string toDate = ToDateTime.ToString("d");
            string resultPath = Dratara.Rcl.Path.ReplaceInvalidFileNameChars(string.Format("{0} - {1}", fromDate, toDate), '.');

            ReportEmplWorkHistRepDataSet dataSet = new ReportEmplWorkHistRepDataSet();
            bool operationResult = false;
            List<int> filterIDs = GetGroupsIDFilter();

            // Either radio button selects group-level output, one file per group pass, and the
            // else branch writes one file per employee.
            if (radioButton1.Checked || radioButton3.Checked)
            {
                int i, count;

                count = 1;
                if (radioButton3.Checked)
                {
                    // A null filterIDs throws here and an empty one runs no pass. With
                    // radioButton1 alone, count stays 1 and the form's current filter is used.
                    count = filterIDs.Count;
                    _filter = EmployeesReportFilter.OneGroup;
                }

                for (i = 0; i < count; i++)
                {
                    string groupFilter;
                    string groupName;

                    if (radioButton3.Checked)
                        _objectFilterID = filterIDs[i];

                    if (_filter == EmployeesReportFilter.OneGroup)
                    {
                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter ta =
                                new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();           //finish with Dispose()
                        ta.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable dt =
                                ta.GetDataByEmployeeGroupID(_objectFilterID);
                        ta.Dispose();
                        // dt[0] needs at least one row for the group ID, and a missing group
                        // throws outside the try blocks, which ends the run.
                        groupName = dt[0].Name;
                        groupFilter = LocalizedString.Format(Misc.m258, 258, new Object[] { groupName });
                    }
                    else
                    {
                        groupFilter = Misc.m257;
                        groupName = Misc.m280;
                    }

                    // Monthly flat file: WORK CARD
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        StringBuilder sb = new StringBuilder();

                        using (XmlWriter xmlWriter = XmlWriter.Create(sb))
                        {
                            try
                            {
                                xmlWriter.WriteStartDocument();
                                xmlWriter.WriteStartElement("rcpMasterReport");
                                _ident = "";

                                string text = LocalizedString.Format(Misc.m551, 551, new Object[] { groupFilter });
                                label2.Text = text;
                                label2.Refresh();
                                AddToListBox(string.Empty);
                                AddToListBox(text);
                                _ident = SMALL_IDENT;
                                // Resetting the result keeps a caught fill exception from reusing
                                // the previous pass's true.
                                operationResult = false;

                                string exportFileName = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("{0}_DaysDetails.xml", "WorkHistory"));

                                // The connection lives only for the FillDataSet call and is
                                // disposed before the export starts.
                                using (OleDbConnection conn = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                                {
                                    operationResult = dataSet.FillDataSet(
                                        RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                        _filter,
                                        filterIDs,
                                        FromDateTime,
                                        ToDateTime,
                                        _objectFilterID,
                                        new ReportWHProgressEvent(ReportProgressHandler),
                                        exportFileName,
                                        null,
                                        conn,
                                        MainForm.OperatorID,
                                        true
                                    );
                                }

                                if (operationResult)
                                    AddToListBox(Misc.m287);
                                else
                                    AddToListBox(Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception ex)
                            {
                                AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                            }

                            // The export runs only after a successful fill, so a failed pass
                            // writes no file.
                            if (operationResult)
                            {
                                string csvFile;
                                try
                                {
                                    string text = LocalizedString.Format(Misc.m552, 552, new Object[] { groupFilter });
                                    label2.Text = text;
                                    label2.Refresh();
                                    AddToListBox(string.Empty);
                                    AddToListBox(text);

                                    // This is the last stop check before the group file is
                                    // written.
                                    ReportProgressHandler(1, 1, string.Empty, false, ref breaked);
                                    if (breaked)
                                        throw new UserBreakException();

                                    // The output path is textBox1.Text followed directly by the
                                    // formatted group file name.
                                    csvFile = textBox1.Text + LocalizedString.Format(Misc.m553, 553, new Object[] { groupName, resultPath });

                                    xmlWriter.WriteEndElement();
                                    xmlWriter.WriteEndDocument();
                                    xmlWriter.Flush();


                                    string reportXML = ConvertReporWorktHistoryToXML(dataSet);
                                    // Every "utf-16" in the generated XML text is rewritten to
                                    // "utf-8" before the exporter reads it.
                                    reportXML = reportXML.Replace("utf-16", "utf-8");

                                    using (var reporttextreader = new System.IO.StringReader(reportXML))
                                    {
                                        // The Platnik exporter reads the XML from the StringReader
                                        // and writes to the path in csvFile.
                                        ExportContext context = new ExportContext(new ExportPlatnikImpl(), reporttextreader, csvFile);
                                        context.Export();
                                    }
                                    AddToListBox(LocalizedString.Format(Misc.m286, 286, new Object[] { csvFile }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception ex)
                                {
                                    // Export errors are logged, and the next group pass still
                                    // runs.
                                    AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The employee list depends on _filter. A value matched by none of the cases
                // leaves it empty, so no per-employee files are made.
                EmplViewDataSet dataset = new EmplViewDataSet();
                switch (_filter)
                {
                    case EmployeesReportFilter.All:
                        if (filterIDs == null)
                            dataset.FillViewDataSet(_dbcon);
                        else
                            dataset.FillViewDataSet(filterIDs, _dbcon);

                        break;
                    case EmployeesReportFilter.OneGroup:
                        dataset.FillViewDataSet(_objectFilterID, _dbcon);
                        break;
                    case EmployeesReportFilter.OneEmployee:
                        dataset.FillDetailsViewDataSet(_objectFilterID, _dbcon);
                        break;
                }

                // This reports zero progress and checks the stop flag after the employees are
                // loaded.
                ReportProgressHandler(
                    0,
                    0,
                    string.Empty,
                    false,
                    ref breaked
                );

                if (breaked)
                    throw new UserBreakException();

                int workStep;
                int workStepOffset;
                // The step total is employees times the checked items in checkedListBox3. For
                // example, 3 employees with 1 checked item give 3 steps, reported as offsets 0, 1
                // and 2.
                workStep = (dataset.Employees.Count * this.checkedListBox3.CheckedItems.Count);
                workStepOffset = -1;
                foreach (EmplViewDataSet.EmployeesRow empl in dataset.Employees)
                {
                    _ident = "";

                    string employeeInfo = string.Format(
                        "{0} {1} [{2}]", empl.LastName, empl.FirstName, empl.EmployeeTAID
                    );

                    AddToListBox(string.Empty);
                    AddToListBox(LocalizedString.Format(Misc.m312, 312, new Object[] { employeeInfo }));
                    label2.Text = employeeInfo;
                    label2.Refresh();

                    List<string> workCardFilesCSV = new List<string>();
                    List<string> baseAndIncome1FilesCSV = new List<string>();

                    // Monthly flat file: WORK CARD
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        StringBuilder sb = new StringBuilder();

                        using (XmlWriter xmlWriter = XmlWriter.Create(sb))
                        {
                            // The offset advances before the try, so failed employees still count
                            // as a step.
                            workStepOffset++;

                            try
                            {
                                xmlWriter.WriteStartDocument();
                                xmlWriter.WriteStartElement("rcpMasterReport");

                                _ident = "  ";

                                string text = Misc.m556;
                                ReportProgressHandler(
                                    workStepOffset,
                                    workStep,
                                    text,
                                    true,
                                    ref breaked
                                );

                                if (breaked)
                                    throw new UserBreakException();

                                _ident = LARGE_IDENT;
                                string exportFileName = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.Desktop), string.Format("{0}_DaysDetails.xml", "WorkHistory"));

                                // This fills the dataset for a single employee over the shared
                                // _dbcon connection.
                                operationResult = dataSet.FillDataSet(
                                    RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                    EmployeesReportFilter.OneEmployee,
                                    null,
                                    FromDateTime,
                                    ToDateTime,
                                    empl.EmployeeID,
                                    new ReportWHProgressEvent(ReportProgressHandler),
                                    exportFileName,
                                    null,
                                    _dbcon,
                                    MainForm.OperatorID,
                                    true
                                );

                                if (operationResult)
                                    AddToListBox(Misc.m287);
                                else
                                    AddToListBox(Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception ex)
                            {
                                AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                // continue skips the export and the list addition for this
                                // employee, and the using block still disposes the writer.
                                continue;
                            }

                            if (operationResult)
                            {
                                string csvFileWorkCard;
                                try
                                {
                                    string text = LocalizedString.Format(Misc.m557, -1, new Object[] { employeeInfo });
                                    ReportProgressHandler(
                                        workStepOffset,
                                        workStep,
                                        text,
                                        true,
                                        ref breaked
                                    );

                                    if (breaked)
                                        throw new UserBreakException();
                                    // The per-employee path is textBox1.Text plus a name built
                                    // from the employee's names, EmployeeTAID and resultPath.
                                    csvFileWorkCard = textBox1.Text + LocalizedString.Format(Misc.m554, -1, new Object[] { empl.LastName, empl.FirstName, empl.EmployeeTAID, resultPath });

                                    xmlWriter.WriteEndElement();
                                    xmlWriter.WriteEndDocument();
                                    xmlWriter.Flush();


                                    string reportXML = ConvertReporWorktHistoryToXML(dataSet);
                                    reportXML = reportXML.Replace("utf-16", "utf-8");

                                    using (var reporttextreader = new System.IO.StringReader(reportXML))
                                    {
                                        ExportContext context = new ExportContext(new ExportPlatnikImpl(), reporttextreader, csvFileWorkCard);
                                        context.Export();
                                    }
                                    // The file is recorded only after a successful Export.
                                    workCardFilesCSV.Add(csvFileWorkCard);

                                    AddToListBox(LocalizedString.Format(Misc.m286, 286, new Object[] { csvFileWorkCard }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (Dratara.TimeAndAttendance.DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception ex)
                                {
                                    AddToListBox(LocalizedString.Format(Misc.m283, 283, new Object[] { ex.Message }));
                                    // An export failure is logged, then the loop continues with
                                    // the next employee.
                                    continue;
                                }
                            }
                        }

                        // Runs only when no catch above used continue for this employee.
                        baseAndIncome1FilesCSV.Add(Misc.m555);
                    }
                }

                // The employee dataset is released once all employees are done.
                dataset.Dispose();
            }

            _ident = "";

            AddToListBox(string.Empty);
            AddToListBox(Misc.m354 + DateTime.Now.ToShortTimeString());

            // The closing progress report marks the run as complete, and its stop flag is not
            // checked.
            ReportProgressHandler(1, 1, Misc.m355, false, ref breaked);

            label2.Text = string.Empty;

            // Disposes the work history dataset shared by every pass.
            if (dataSet != null) dataSet.Dispose();
        }
    }
}
