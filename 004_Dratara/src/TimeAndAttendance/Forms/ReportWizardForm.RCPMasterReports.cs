/*
 * Builds the RCP master reports chosen in the wizard and exports each one to a file whose name
 * starts with textBox1's text, logging every step to listBox1 and label2. In the per-group branch
 * there is one pass over the report blocks using the current filter or, when radioButton3 is
 * checked, one pass per group ID from GetGroupsIDFilter. The per-employee branch runs every
 * selected report for each employee row, collects the written files and can mail them to that
 * employee. Three data sets are created up front for the selected report kinds, shared by all
 * blocks and disposed at the end. Inside a report block, a UserBreakException from either
 * namespace ends the whole run, while any other exception is logged and the run goes on.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net.Mail;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.Reports;
using Dratara.Rcl;
using Strings=Dratara.TimeAndAttendance.Strings;


namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Form for report wizard
    /// </summary>
    public partial class ReportWizardForm : Form
    {
        /// <summary>
        /// Runs one whole generation pass synchronously and returns nothing. A user break is
        /// signalled to the caller only by letting UserBreakException escape. skipSendingMail only
        /// suppresses the e-mail step of the per-employee branch. When it is true and mailing is
        /// checked, the mail steps are still counted in sumCountOfOperations, so in that case the
        /// per-employee progress never reaches its total before the closing 1-of-1 call.
        /// </summary>
        private void GenerateRCPMasterReports(bool skipSendingMail)
        {
            // Resets the form's _breakProgressByUser field to false at the start of every run, so
            // a value set during an earlier run is not still in place when this one begins.
            _breakProgressByUser = false;
            // Local break flag passed by ref to every ReportProgressHandler call. After each call
            // it is tested, and a true value becomes UserBreakException. Nothing in this method
            // sets it back to false, so once it is set every later check in the run would throw as
            // well.
            bool breakProcess = false;

            // Shortcut to listBox1's items. It is used only for the first log line; every later
            // line goes through AddToListBox.
            ListBox.ObjectCollection items = this.listBox1.Items;

            // Opening log entry: the m279 string followed by the current time in short time
            // format. The m354 line written after both branches closes the log in the same way.
            items.Add(Strings.Misc.m279 + DateTime.Now.ToShortTimeString());

            string connectionString = MainForm.GetDatabaseConnectionString();

            // Date-range label used in the group and employee file names and in the mail subject.
            // It is FromDateTime and ToDateTime in short date form ("d"), joined by " - ", then
            // passed through Dratara.Rcl.Path.ReplaceInvalidFileNameChars with '.' as the
            // replacement character, so the label can be embedded in a file name.
            string filename = Dratara.Rcl.Path.ReplaceInvalidFileNameChars(
                String.Format("{0} - {1}", FromDateTime.ToString("d"), ToDateTime.ToString("d")), '.');

            // The work-history data set is created only when at least one of the ten report kinds
            // listed below is selected; otherwise it stays null. Each of those blocks uses this
            // single instance, refilling it before it binds and exports. The null case also
            // selects the fixed m353 mail subject later on.
            ReportEmplWorkHistRepDataSet reportDataSet = null;
            if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDays) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDaysDetails) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDayPeriodSums) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDisagreement) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistAllSums) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidaysLeft) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplAbsencesInGivenPeriod) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplListOfAttendance) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum) ||
                this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum1))
            {
                reportDataSet = new ReportEmplWorkHistRepDataSet();
            }

            // Holiday view data set, created only when EmplHolidays is selected. The
            // EmplHolidaysLeft and EmplAbsencesInGivenPeriod blocks assign fresh instances to this
            // same variable, so the dispose at the end acts on whichever instance was assigned
            // last.
            EmplHolidaysViewDataSet dataSetEmplHoliday = null;
            if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidays))
            {
                dataSetEmplHoliday = new EmplHolidaysViewDataSet();
            }

            // Calendar data set, created only when the Calendars report is selected. The group and
            // the per-employee calendar blocks both refill this one instance.
            ReportMonthCalendarsDataSet dataSetCalendars = null;
            if (this.IsRCPMasterReportSelected(RCPMasterReportType.Calendars))
            {
                dataSetCalendars = new ReportMonthCalendarsDataSet();
            }

            // Success flag shared by all work-history blocks and kept across loop passes and
            // employees. Each block assigns it from its own FillDataSet call before testing it, so
            // the export stage follows the fill result of the same block.
            bool bRetVal = false;
            // Group IDs chosen in the wizard. With radioButton3 they drive one pass each. Every
            // group-mode FillDataSet call receives the list, and in the per-employee branch a null
            // list makes the All filter load every employee.
            List<int> listGroupsID = GetGroupsIDFilter();

            // The per-group branch runs when radioButton1 or radioButton3 is checked. Any other
            // selection falls to the per-employee branch at the else.
            if (this.radioButton1.Checked || this.radioButton3.Checked)
            {
                // Number of passes over the report blocks. radioButton1 gives exactly one pass
                // using whatever _filter and _objectFilterID already hold. radioButton3 gives one
                // pass per group ID. For example, group IDs 4, 7 and 9 give three passes; an empty
                // list gives zero passes, so only the closing log lines appear.
                int groupsToActive = 1;
                if(this.radioButton3.Checked)
                {
                    groupsToActive = listGroupsID.Count;
                    // Forces the single-group filter for radioButton3, so every pass reports on
                    // one group and reads that group's name below.
                    _filter = EmployeesReportFilter.OneGroup;
                }

                // Each pass runs every selected report block in a fixed order. With radioButton3
                // the only things that change between passes are _objectFilterID and the group
                // names derived from it.
                for(int j=0; j< groupsToActive; j++)
                {
                    // Selects the group of this pass. With radioButton1, _objectFilterID is left
                    // as it was set outside this method.
                    if(this.radioButton3.Checked)
                        _objectFilterID = listGroupsID[j];
                    string groupSelection, nameOfGroup;

                    // For a single group, the group's name is read from the database. It feeds
                    // both the displayed titles (nameOfGroup) and the file names (groupSelection).
                    // For other filters both come from fixed localized strings.
                    if (_filter == EmployeesReportFilter.OneGroup)
                    {
                        EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter tableAdapter =
                            new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
                        // The adapter gets its connection string from MainForm rather than using
                        // _dbcon. It is disposed right after the query, before any report work
                        // starts.
                        tableAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();
                        EmplGroupsDataSet.EmployeeGroupsDataTable dataTable = tableAdapter.GetDataByEmployeeGroupID(this._objectFilterID);
                        tableAdapter.Dispose();
                        // Takes the first row of the result. If no group has this ID the table is
                        // empty and the indexer throws. No catch in this method handles that
                        // exception, so the run ends with it.
                        groupSelection = dataTable[0].Name;
                        // nameOfGroup is the m258 template filled with the group name. It appears
                        // in the status lines and report titles of every block in this pass, while
                        // the plain name in groupSelection goes into the file names.
                        nameOfGroup = LocalizedString.Format(Strings.Misc.m258, 258, groupSelection);
                    }
                    else
                    {
                        // Without a single group, nameOfGroup and groupSelection take the fixed
                        // m257 and m280 strings, so the file names differ only by report template
                        // and date range.
                        nameOfGroup = Strings.Misc.m257;
                        groupSelection = Strings.Misc.m280;
                    }

                    // Each work-history block here has two stages. The first logs a header, fills
                    // reportDataSet, binds it and sets localized texts. The second, run only when
                    // the fill returned true, exports the report. Both stages rethrow
                    // UserBreakException from either namespace and log any other exception, so one
                    // failing report does not stop the blocks after it.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDays))
                    {
                        // The report document is created per block and disposed by using after its
                        // export, so every exported file comes from a fresh document bound to the
                        // data just filled.
                        using (WorkHistoryDaysReport wHDays = new WorkHistoryDaysReport())
                        {
                            try
                            {
                                // _ident is empty while the header lines are logged and is
                                // switched to SMALL_IDENT before the fill. This way the header and
                                // the lines logged during the fill are written under different
                                // _ident values.
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m281, 281, new object[] { nameOfGroup });
                                // Refresh repaints the label at once. The method keeps running
                                // without returning to the message loop, so a plain Text change
                                // would not be drawn until the work ends.
                                label2.Text = resultMsg;
                                label2.Refresh();
                                // An empty entry separates this report's lines from the previous
                                // report's lines in the list box.
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                // Cleared first so that if FillDataSet throws, the flag is false
                                // and the export stage is skipped instead of reusing a true value
                                // left by an earlier block.
                                bRetVal = false;
                                // Fills the shared work-history data set for this report kind. It
                                // uses the current filter, the group list, the date range and
                                // _objectFilterID; progress goes to ReportProgressHandler and the
                                // query runs on _dbcon. A false result is logged with m545 and
                                // leads to no export.
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDays, this._filter, listGroupsID,
                                   FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    // Binding happens only after a true fill result, so the
                                    // document receives the rows from this block's own FillDataSet
                                    // call.
                                    wHDays.SetDataSource(reportDataSet);
                                    // Sets the report's localized texts: the date range, a title
                                    // from the m282 template with the group name, the operator
                                    // login, and the application's product name and version.
                                    WorkHistoryDaysReportLocalize.SetLocalizedStrings(wHDays, FromDateTime, ToDateTime, 
                                        LocalizedString.Format(Strings.Misc.m282, 282, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                // UserBreakException is rethrown before the general catch can
                                // swallow it, so a user break stops the whole run rather than just
                                // this report.
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                // The DataSets namespace has its own exception with the same
                                // simple name, which the fill can raise during its progress
                                // reporting. It is rethrown the same way so a break inside a fill
                                // also ends the run.
                                throw;
                            }
                            catch (Exception err)
                            {
                                // Any other failure is logged as the m283 template with the
                                // exception message, and the next block still runs. If FillDataSet
                                // had already returned true and a later step threw, bRetVal stays
                                // true and the export stage below still runs.
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            // Export stage, entered only when bRetVal is true after the build
                            // stage.
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m284, 284, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    // Reports 1 of 1 with no text so the handler can update its
                                    // state. The ref flag is then tested, and a set flag becomes
                                    // UserBreakException, ending the run before this file is
                                    // written.
                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name = textBox1's text followed by the m285 template
                                    // filled with groupSelection and the date-range label; the
                                    // extension is appended separately. With radioButton3, each
                                    // group gets its own name because groupSelection changes per
                                    // pass.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m285, 285, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    // The export format and its extension come from the wizard's
                                    // current choice. The extension is appended for the export
                                    // call but not to the name shown in the log line below.
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    // Writes the bound document to disk in the chosen format,
                                    // passing the shared data set along with the document and the
                                    // full path including extension.
                                    DrataraExportToDisk(reportDataSet, wHDays, fileFormat, reportFileName + fileExt);

                                    // Success line: m286 with the file name without its extension.
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    // Same rethrow as in the build stage, so a break detected by
                                    // the progress check above propagates out of the per-group
                                    // loop and the method.
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    // Export failures, such as an invalid path built from
                                    // textBox1's text, are logged and the next selected report
                                    // still runs.
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Detailed work-history report: same two stages as the block above, with fill
                    // kind EmplWorkHistDaysDetails, header m288, title m289, export header m290
                    // and file template m291.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDaysDetails))
                    {
                        using (WorkHistoryDaysDetailsReport wHDaysDetails = new WorkHistoryDaysDetailsReport())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m288, 288, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);
                                
                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                // The refill replaces what the previous block loaded into the
                                // shared data set; the previous document was already exported and
                                // disposed, so nothing still depends on those rows.
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, this._filter, listGroupsID,
                                    FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    WorkHistoryDaysDetailsReportLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime, 
                                        LocalizedString.Format(Strings.Misc.m289, 289, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m290, 290, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m291, 291, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Period-sums report: fill kind EmplWorkHistDayPeriodSums, header m292, title
                    // m293, export header m294 and file template m295. The file name again
                    // combines groupSelection with the date-range label.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDayPeriodSums))
                    {
                        using (WorkHistoryDaysSumPeriodsReport wHDaysSumPeriod = new WorkHistoryDaysSumPeriodsReport())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m292, 292, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDayPeriodSums, this._filter, listGroupsID,
                                    FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHDaysSumPeriod.SetDataSource(reportDataSet);
                                    WorkHistoryDaysSumPeriodsReportLocalize.SetLocalizedStrings(wHDaysSumPeriod, FromDateTime, ToDateTime, 
                                        LocalizedString.Format(Strings.Misc.m293, 293, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m294, 294, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m295, 295, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysSumPeriod, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Disagreement report: fill kind EmplWorkHistDisagreement, header m296, title
                    // m297, export header m298 and file template m299. It is gated by bRetVal like
                    // the blocks above.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDisagreement))
                    {
                        using (WorkHistoryDisagreementReport wHDisagr = new WorkHistoryDisagreementReport())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m296, 296, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDisagreement, this._filter, listGroupsID, 
                                    FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHDisagr.SetDataSource(reportDataSet);
                                    WorkHistoryDisagreementReportLocalize.SetLocalizedStrings(wHDisagr, FromDateTime, ToDateTime, 
                                        LocalizedString.Format(Strings.Misc.m297, 297, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m298, 298, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m299, 299, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDisagr, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // All-sums report: fill kind EmplWorkHistAllSums, header m300, title m301,
                    // export header m302 and file template m303.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistAllSums))
                    {
                        using (WorkHistoryAllSumsReport wHAllSums = new WorkHistoryAllSumsReport())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m300, 300, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistAllSums, this._filter, listGroupsID, FromDateTime, ToDateTime, 
                                    _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHAllSums.SetDataSource(reportDataSet);
                                    WorkHistoryAllSumsReportLocalize.SetLocalizedStrings(wHAllSums, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m301, 301, new object[] { nameOfGroup }), MainForm.OperatorLogin, 
                                        Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m302, 302, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                            LocalizedString.Format(Strings.Misc.m303, 303, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHAllSums, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Employee holidays report for the group. Unlike the work-history blocks, it
                    // fills dataSetEmplHoliday over a new OleDbConnection opened for this block.
                    // Its export stage is not gated by a success flag, so it runs after the build
                    // stage whether or not that stage logged an error.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidays))
                    {
                        using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                        {
                            // A newly created OleDbConnection is closed, so this check lets Open
                            // run. The using closes and disposes the connection when the block
                            // ends, which is after the export.
                            if (connection.State != System.Data.ConnectionState.Open)
                            {
                                connection.Open();
                            }

                            using (EmployeesHolidaysReport empHol = new EmployeesHolidaysReport())
                            {
                                try
                                {
                                    this._ident = "";
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m304, 304, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    this._ident = SMALL_IDENT;
                                    // With a single group, the holidays of that group are loaded
                                    // for the calendar year of FromDateTime, passed as a short.
                                    // Otherwise the group list is used with a range from
                                    // FromDateTime to December 31 of the same year. ToDateTime
                                    // plays no part in either call.
                                    if (this._filter == EmployeesReportFilter.OneGroup)
                                    {
                                        dataSetEmplHoliday.FillViewDataSetForReport(this._objectFilterID,
                                        (short)FromDateTime.Year, new ReportProgressEvent(ReportProgressHandler), connection);
                                    }
                                    else
                                    {
                                        dataSetEmplHoliday.FillViewDataSetForReport(listGroupsID, FromDateTime,
                                       new DateTime(FromDateTime.Year, 12, 31), new ReportProgressEvent(ReportProgressHandler), connection);
                                    }
                                    
                                    empHol.SetDataSource(dataSetEmplHoliday);
                                    // This report's localize call takes no date range: only the
                                    // m305 title with the group name, the operator login and the
                                    // product details.
                                    EmployeesHolidaysReportLocalize.SetLocalizedStrings(empHol,
                                        LocalizedString.Format(Strings.Misc.m305, 305, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    // Logged once the data is bound and the texts are set. A
                                    // failure before this point is logged by the catch instead,
                                    // and the export stage still follows.
                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }

                                // Export stage. It follows the build stage directly, with no check
                                // of whether the fill succeeded.
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m306, 306, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    // A break requested during the holiday fill or here stops the
                                    // run before the holiday file is written.
                                    if (breakProcess) throw new UserBreakException();

                                    // The file name has no date-range part: textBox1's text plus
                                    // the m590 template filled with groupSelection only. Repeated
                                    // runs for the same group therefore produce the same name.
                                    string reportFileName = textBox1.Text + LocalizedString.Format(Strings.Misc.m590, 590, new object[] { groupSelection });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Calendar report. The document is created first and outlives the connection.
                    // The connection is opened only for the fill and closed by its using before
                    // the export stage runs, which works because the filled data set holds its
                    // rows without a connection.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.Calendars))
                    {
                        using (CalendarsReport calRepDocument = new CalendarsReport())
                        {
                            using (OleDbConnection calConnection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                            {
                                // Opened unconditionally, outside the try, so a failure to connect
                                // is not logged here and leaves the method.
                                calConnection.Open();

                                try
                                {
                                    this._ident = "";
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m308, 308, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    this._ident = SMALL_IDENT;
                                    // Loads every calendar with filter All and -1 for both IDs. In
                                    // group mode the result therefore does not depend on the
                                    // current group, and each radioButton3 pass repeats the same
                                    // query.
                                    dataSetCalendars.FillDataSet(CalendarsReportFilter.All, -1, -1, calConnection);

                                    // The main document takes the CalendarsDataSet member, while
                                    // the CalendarDaysReport.rpt and CalendarDayTypesReport.rpt
                                    // subreports each take the whole data set. The subreports are
                                    // looked up by these names in the document's Subreports
                                    // collection.
                                    calRepDocument.SetDataSource(dataSetCalendars.CalendarsDataSet);
                                    calRepDocument.Subreports["CalendarDaysReport.rpt"].SetDataSource(dataSetCalendars);
                                    calRepDocument.Subreports["CalendarDayTypesReport.rpt"].SetDataSource(dataSetCalendars);

                                    // Title from the m309 template with the group name, even
                                    // though the data covers every calendar.
                                    CalendarsReportLocalize.SetLocalizedStrings(calRepDocument,
                                        LocalizedString.Format(Strings.Misc.m309, 309, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }

                            // Export stage for the calendar, also not gated by a success flag. The
                            // file name is textBox1's text plus m311 with groupSelection, without
                            // the date range.
                            try
                            {
                                string resultMsg = LocalizedString.Format(Strings.Misc.m310, 310, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                string reportFileName = textBox1.Text + LocalizedString.Format(Strings.Misc.m311, 311, new object[] { groupSelection });

                                string fileExt = String.Empty;
                                CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                DrataraExportToDisk(reportDataSet, calRepDocument, fileFormat, reportFileName + fileExt);

                                AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }
                        }
                    }

                    // Holidays-left report over a date window. Like the holiday block, it uses its
                    // own connection and an ungated export stage. It assigns a fresh holiday data
                    // set before filling and reads timePeriodFilter1.type_selection to pick the
                    // window.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidaysLeft))
                    {
                        using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                        {
                            if (connection.State != System.Data.ConnectionState.Open)
                            {
                                connection.Open();
                            }

                            // The between-dates holiday document is bound to dataSetEmplHoliday,
                            // not to the work-history data set.
                            using (EmployeesHolidaysReportBetweenDates empHol = new EmployeesHolidaysReportBetweenDates())
                            {
                                try
                                {
                                    this._ident = "";
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m620, 620, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    this._ident = SMALL_IDENT;
                                    // When type_selection is true the window runs from January 1
                                    // of ToDateTime's year to ToDateTime, ignoring FromDateTime;
                                    // when false it runs from FromDateTime to ToDateTime. With
                                    // ToDateTime in mid-March, the true case covers about two and
                                    // a half months starting at January 1.
                                    if (timePeriodFilter1.type_selection)
                                    {
                                        // A fresh instance is assigned so rows left by an earlier
                                        // fill of this variable, in this pass or a previous one,
                                        // are not mixed into this report.
                                        dataSetEmplHoliday = new EmplHolidaysViewDataSet();
                                        if (this._filter == EmployeesReportFilter.OneGroup)
                                        {
                                            dataSetEmplHoliday.FillViewDataSetForReport(this._objectFilterID, new DateTime(ToDateTime.Year, 1, 1),
                                            ToDateTime, new ReportProgressEvent(ReportProgressHandler), connection);
                                        }
                                        else if (this._filter == EmployeesReportFilter.All)
                                        {
                                            // With _filter All the group list is used. For
                                            // OneEmployee, neither branch loads anything, so the
                                            // report is bound to an empty data set.
                                            dataSetEmplHoliday.FillViewDataSetForReport(listGroupsID, new DateTime(ToDateTime.Year, 1, 1),
                                           ToDateTime, new ReportProgressEvent(ReportProgressHandler), connection);
                                        }
                                        else if (this._filter == EmployeesReportFilter.OneEmployee)
                                        {
                                        }
                                    }
                                    else
                                    {
                                        // Same filter rules as the true branch, but the window is
                                        // FromDateTime to ToDateTime as chosen in the wizard.
                                        dataSetEmplHoliday = new EmplHolidaysViewDataSet();
                                        if (this._filter == EmployeesReportFilter.OneGroup)
                                            dataSetEmplHoliday.FillViewDataSetForReport(this._objectFilterID, FromDateTime,
                                                ToDateTime, new ReportProgressEvent(ReportProgressHandler), connection);
                                        else if (this._filter == EmployeesReportFilter.All)
                                            dataSetEmplHoliday.FillViewDataSetForReport(listGroupsID, FromDateTime,
                                                ToDateTime, new ReportProgressEvent(ReportProgressHandler), connection);
                                        else if (this._filter == EmployeesReportFilter.OneEmployee)
                                        {
                                        }
                                    }

                                    empHol.SetDataSource(dataSetEmplHoliday);
                                    // The title is the m588 template with the window's start and
                                    // end in yyyy-MM-dd form. The window is picked with the same
                                    // type_selection rule as the fill, so the title and the data
                                    // cover the same range. No group name appears in it.
                                    if (timePeriodFilter1.type_selection)
                                        EmployeesHolidaysReportLocalizeBetweenDates.SetLocalizedStrings(empHol,
                                           LocalizedString.Format(Strings.Misc.m588, 588, new object[] { new DateTime(ToDateTime.Year, 1, 1).ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") }),
                                           MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    else
                                        EmployeesHolidaysReportLocalizeBetweenDates.SetLocalizedStrings(empHol,
                                        LocalizedString.Format(Strings.Misc.m588, 588, new object[] { FromDateTime.ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);

                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }

                                try
                                {
                                    // The export header m589 repeats the window in yyyy-MM-dd form
                                    // instead of naming the group, chosen by type_selection as
                                    // above.
                                    string resultMsg = "";
                                    if (timePeriodFilter1.type_selection)
                                        resultMsg = LocalizedString.Format(Strings.Misc.m589, 589, new object[] { new DateTime(ToDateTime.Year, 1, 1).ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") });
                                    else
                                        resultMsg = LocalizedString.Format(Strings.Misc.m589, 589, new object[] { FromDateTime.ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name: textBox1's text plus the m307 template with
                                    // groupSelection, without a date part.
                                    string reportFileName = textBox1.Text + LocalizedString.Format(Strings.Misc.m307, 307, new object[] { groupSelection });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Absences report for the group. It fills the shared work-history data set
                    // with kind EmplAbsencesInGivenPeriod and is gated by bRetVal like the
                    // work-history blocks.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplAbsencesInGivenPeriod))
                    {
                        using (EmployeesHolidaysReportBetweenDatesDetails empHol = new EmployeesHolidaysReportBetweenDatesDetails())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m569, 569, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                
                                bRetVal = false;
                                // Both values of type_selection lead to the same FillDataSet call
                                // with FromDateTime and ToDateTime, and so do the OneGroup and All
                                // filters. With OneEmployee no fill runs, so bRetVal stays false
                                // and the export is skipped.
                                if (timePeriodFilter1.type_selection)
                                {
                                    dataSetEmplHoliday = new EmplHolidaysViewDataSet();
                                    if (this._filter == EmployeesReportFilter.OneGroup)
                                        bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplAbsencesInGivenPeriod, this._filter, listGroupsID,
                                       FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                    else if (this._filter == EmployeesReportFilter.All)
                                        bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplAbsencesInGivenPeriod, this._filter, listGroupsID,
                                        FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                }
                                else
                                {
                                    dataSetEmplHoliday = new EmplHolidaysViewDataSet();
                                    if (this._filter == EmployeesReportFilter.OneGroup)
                                        bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplAbsencesInGivenPeriod, this._filter, listGroupsID,
                                       FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                    else if (this._filter == EmployeesReportFilter.All)
                                        bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplAbsencesInGivenPeriod, this._filter, listGroupsID,
                                       FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                }
                                // Builds the attendance-type summary from reportDataSet right
                                // after the fill and before bRetVal is tested, so it also runs
                                // when the fill returned false. In the per-employee branch the
                                // same call runs only after a true result.
                                FillAttendanceTypesSummaryTable(reportDataSet);

                                if (bRetVal)
                                {
                                    empHol.SetDataSource(reportDataSet);
                                    // This localize call receives the date range as well as the
                                    // m570 title with the group name.
                                    EmployeesHolidaysReportBetweenDatesDetailsLocalize.SetLocalizedStrings(empHol, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m570, 570, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m571, 571, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name: textBox1's text plus m572 with groupSelection and
                                    // the date-range label.
                                    string reportFileName = textBox1.Text + 
                                        LocalizedString.Format(Strings.Misc.m572, 572, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }



                    // Leave-allowance report for the group. It fills reportDataSet with kind
                    // EmplWorkHistDaysDetails and binds that data to the allowance document; there
                    // is no allowance-specific fill kind here.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum))
                    {
                        using (EmployeeToLeaveAllowanceRpt wHDaysDetails = new EmployeeToLeaveAllowanceRpt())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m558, 558, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                // Same call as in the detailed work-history block, so selecting
                                // both reports runs the same query twice in one pass.
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, this._filter, listGroupsID,
                                FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    EmployeeToLeaveAllowanceRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m559, 559, new object[] { nameOfGroup }), MainForm.OperatorLogin, 
                                        Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m560, 560, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name: textBox1's text plus the m561 template filled
                                    // with groupSelection and the date-range label.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m561, 285, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                    // Second leave-allowance document for the group: same fill kind
                    // EmplWorkHistDaysDetails, header m591, and the same m559 title, m560 export
                    // header and m561 file template as the block above.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum1))
                    {
                        using (EmployeeToLeaveAllowancePlus3ColumnsRpt wHDaysDetails = new EmployeeToLeaveAllowancePlus3ColumnsRpt())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m591, 591, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, this._filter, listGroupsID,
                               FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    // Only the localizer class differs from the block above; the
                                    // title arguments are identical.
                                    EmployeeToLeaveAllowancePlus3ColumnsRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m559, 559, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m560, 560, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m561, 285, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }


                    // List-of-attendance report for the group. After the details fill it copies
                    // the calculated work history into _calculatedHistory and builds the
                    // attendance list table before binding.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplListOfAttendance))
                    {
                        using (EmployeeListOfAttendanceRpt wHDaysDetails = new EmployeeListOfAttendanceRpt())
                        {
                            try
                            {
                                this._ident = "";
                                string resultMsg = LocalizedString.Format(Strings.Misc.m595, 595, new object[] { nameOfGroup });
                                label2.Text = resultMsg;
                                label2.Refresh();
                                AddToListBox("");
                                AddToListBox(resultMsg);

                                this._ident = SMALL_IDENT;
                                bRetVal = false;
                                // CalculatedWorkHistory is set to null before the fill, so the
                                // value read back afterwards can only come from this fill. If the
                                // fill does not set it, null is what gets copied.
                                reportDataSet.CalculatedWorkHistory = null;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, this._filter, listGroupsID,
                               FromDateTime, ToDateTime, _objectFilterID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                // The copy into _calculatedHistory and FillListOfAttendanceTable
                                // both run before bRetVal is tested, so they run on a false result
                                // too. FillListOfAttendanceTable receives the date range and the
                                // filled data set.
                                _calculatedHistory = reportDataSet.CalculatedWorkHistory;
                                FillListOfAttendanceTable(FromDateTime, ToDateTime, reportDataSet);

                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    EmployeeListOfAttendanceRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m596, 596, new object[] { nameOfGroup }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }

                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m597, 597, new object[] { nameOfGroup });
                                    label2.Text = resultMsg;
                                    label2.Refresh();
                                    AddToListBox("");
                                    AddToListBox(resultMsg);

                                    ReportProgressHandler(1, 1, String.Empty, false, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name: textBox1's text plus m598 with groupSelection and
                                    // the date-range label.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m598, 598, new object[] { groupSelection, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                }
                            }
                        }
                    }

                }
                
            }
            else
            {
                // Per-employee branch. It loads the employee list for the current filter, then for
                // each employee runs every selected report with that employee's ID, collects the
                // written files, and can mail them to that employee.
                EmplViewDataSet empData = new EmplViewDataSet();
                switch(this._filter)
                {
                    case EmployeesReportFilter.All:
                        // With filter All, a null group list loads every employee and a list loads
                        // the employees of those groups. OneGroup loads the group in
                        // _objectFilterID and OneEmployee loads the details of that single
                        // employee. For a filter value not covered by the switch, the employee
                        // table stays empty and the loop below does nothing.
                        if(listGroupsID == null)
                           empData.FillViewDataSet(this._dbcon);
                        else
                            empData.FillViewDataSet(listGroupsID, this._dbcon);
                        break;
                    case EmployeesReportFilter.OneGroup:
                        empData.FillViewDataSet(this._objectFilterID, this._dbcon);
                        break;
                    case EmployeesReportFilter.OneEmployee:
                        empData.FillDetailsViewDataSet(this._objectFilterID, this._dbcon);
                        break;
                }
                // Zero-of-zero progress call that picks up a user break after the employee query
                // and before any report work.
                ReportProgressHandler(0, 0, String.Empty, false, ref breakProcess);
                if (breakProcess) throw new UserBreakException();

                int sumCountOfOperations;

                // Total progress steps = employees × checked items in checkedListBox1, plus one
                // mail step per employee when mailing is checked. For example, 12 employees and 3
                // checked reports give 36 steps, or 48 with mailing.
                if (IsSendEMailToEmployeesChecked)
                    sumCountOfOperations = empData.Employees.Count * (checkedListBox1.CheckedItems.Count + 1);
                else
                    sumCountOfOperations = empData.Employees.Count * checkedListBox1.CheckedItems.Count;
                // Starts at -1 because every report block increments it before reporting, so the
                // first step is reported as 0 of the total.
                int countOfOperations = -1;
                // Each employee is handled on its own. A failed report makes the loop continue
                // with the next employee, skipping that employee's remaining reports and mail.
                foreach (EmplViewDataSet.EmployeesRow empRow in empData.Employees)
                {
                    this._ident = "";
                    // Display name "LastName FirstName [EmployeeTAID]", used in the log, the
                    // status label and the report titles.
                    string empName = String.Format("{0} {1} [{2}]", empRow.LastName, empRow.FirstName, empRow.EmployeeTAID);
                    AddToListBox("");
                    AddToListBox(LocalizedString.Format(Strings.Misc.m312, 312, new object[] { empName }));
                    label2.Text = empName;
                    label2.Refresh();

                    // generatedReports collects localized report names for the mail body, and
                    // generatedReportFiles collects the full paths written for this employee. Both
                    // start empty for every employee.
                    List<String> generatedReports = new List<string>();
                    List<String> generatedReportFiles = new List<string>();

                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDays))
                    {
                        // The step counter moves before the build stage, so the step is counted
                        // even when the report fails.
                        countOfOperations++;
                        using (WorkHistoryDaysReport wHDays = new WorkHistoryDaysReport())
                        {
                            try
                            {
                                // _ident is SMALL_IDENT while the step is reported and LARGE_IDENT
                                // during the fill, so the step message and the lines produced
                                // during the fill are written under different _ident values.
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m313;
                                // Passes the current step, the total, the m313 text and true as
                                // the fourth argument, where the group branch passes false. The
                                // ref flag is then tested for a break.
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                // Fills for one employee: filter OneEmployee, no group list, and
                                // the row's EmployeeID as the object ID, with the same date range
                                // and progress handler as the group branch.
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDays, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDays.SetDataSource(reportDataSet);
                                    // Title from m314 with the employee's display name instead of
                                    // a group name.
                                    WorkHistoryDaysReportLocalize.SetLocalizedStrings(wHDays, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m314, 314, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                // continue leaves this report and all of the employee's remaining
                                // reports, as well as the mail step, and goes to the next
                                // employee. The using block disposes the document on the way out.
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m315;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File name: textBox1's text plus m316 with last name, first
                                    // name, TA ID and the date-range label, so each employee gets
                                    // a separate file.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m316, 316, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDays, fileFormat, reportFileName + fileExt);
                                    // Recorded only after DrataraExportToDisk returns, so only
                                    // files written without an exception become mail attachments.
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            // The report's name is added whenever neither stage threw. This
                            // includes a false fill result where nothing was exported, so the mail
                            // body can name a report that has no attachment.
                            generatedReports.Add(Strings.Misc.m317);
                        }
                    }

                    // Detailed work-history report per employee: step text m318, title m319,
                    // export text m320, and file template m321 with the name parts and the
                    // date-range label.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDaysDetails))
                    {
                        countOfOperations++;
                        using (WorkHistoryDaysDetailsReport wHDaysDetails = new WorkHistoryDaysDetailsReport())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m318;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    WorkHistoryDaysDetailsReportLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m319, 319, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                // As in every per-employee block, a build failure skips the rest
                                // of this employee, including the mail step.
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m320;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m321, 321, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m322);
                        }
                    }

                    // Period-sums report per employee: m323 through m327. Unlike the other
                    // per-employee blocks, its export step text m325 is formatted with the
                    // employee's name.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDayPeriodSums))
                    {
                        countOfOperations++;
                        using (WorkHistoryDaysSumPeriodsReport wHDaysSumPeriod = new WorkHistoryDaysSumPeriodsReport())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m323;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDayPeriodSums, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDaysSumPeriod.SetDataSource(reportDataSet);
                                    WorkHistoryDaysSumPeriodsReportLocalize.SetLocalizedStrings(wHDaysSumPeriod, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m324, 324, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m325, 325, new object[] { empName });
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m326, 326, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysSumPeriod, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m327);
                        }
                    }

                    // Disagreement report per employee: step m328, title m329, export m330, file
                    // template m331 and report name m332.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistDisagreement))
                    {
                        countOfOperations++;
                        using (WorkHistoryDisagreementReport wHDisagr = new WorkHistoryDisagreementReport())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m328;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDisagreement, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDisagr.SetDataSource(reportDataSet);
                                    WorkHistoryDisagreementReportLocalize.SetLocalizedStrings(wHDisagr, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m329, 329, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m330;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m331, 331, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDisagr, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m332);
                        }
                    }

                    // All-sums report per employee: step m333, title m334, export m335, file
                    // template m336 and report name m337.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplWorkHistAllSums))
                    {
                        countOfOperations++;
                        using (WorkHistoryAllSumsReport wHAllSums = new WorkHistoryAllSumsReport())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m333;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistAllSums, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHAllSums.SetDataSource(reportDataSet);
                                    WorkHistoryAllSumsReportLocalize.SetLocalizedStrings(wHAllSums, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m334, 334, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m335;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m336, 336, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHAllSums, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m337);
                        }
                    }

                    // Holidays per employee on a new connection for this employee. The build and
                    // export stages run in sequence with no success gate, and any failure moves on
                    // to the next employee.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidays))
                    {
                        countOfOperations++;
                        using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                        {
                            if (connection.State != System.Data.ConnectionState.Open) connection.Open();

                            using (EmployeesHolidaysReport empHol = new EmployeesHolidaysReport())
                            {
                                try
                                {
                                    this._ident = SMALL_IDENT;
                                    string resultMsg = Strings.Misc.m338;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    this._ident = LARGE_IDENT;
                                    // Loads the employee's holiday details by EmployeeID only. No
                                    // date range is passed, and the file name below uses the row's
                                    // CalendarYear instead of the date-range label.
                                    dataSetEmplHoliday.FillDetailsViewDataSet(empRow.EmployeeID, connection);

                                    empHol.SetDataSource(dataSetEmplHoliday);
                                    EmployeesHolidaysReportLocalize.SetLocalizedStrings(empHol,
                                        LocalizedString.Format(Strings.Misc.m339, 339, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                                try
                                {
                                    string resultMsg = Strings.Misc.m340;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File template m341 with last name, first name, TA ID and the
                                    // row's CalendarYear.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m341, 341, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, empRow.CalendarYear});

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                                // Added inside the holiday document's using, after both stages
                                // succeeded.
                                generatedReports.Add(Strings.Misc.m342);
                            }
                        }
                    }

                    // Calendar per employee. Filter EmployeeCalendar with the row's CalendarID and
                    // EmployeeID loads only that employee's calendar, unlike the group branch.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.Calendars))
                    {
                        countOfOperations++;
                        using (CalendarsReport calRepDocument = new CalendarsReport())
                        {
                            using (OleDbConnection calConnection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                            {
                                // Opened outside the try, so a connection failure is not logged
                                // and leaves the method.
                                calConnection.Open();

                                try
                                {
                                    this._ident = SMALL_IDENT;
                                    string resultMsg = Strings.Misc.m343;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    this._ident = LARGE_IDENT;
                                    dataSetCalendars.FillDataSet(CalendarsReportFilter.EmployeeCalendar, empRow.CalendarID, empRow.EmployeeID, calConnection);

                                    // Same binding layout as in the group branch: the
                                    // CalendarsDataSet member for the main document, the whole
                                    // data set for both named subreports.
                                    calRepDocument.SetDataSource(dataSetCalendars.CalendarsDataSet);
                                    calRepDocument.Subreports["CalendarDaysReport.rpt"].SetDataSource(dataSetCalendars);
                                    calRepDocument.Subreports["CalendarDayTypesReport.rpt"].SetDataSource(dataSetCalendars);

                                    CalendarsReportLocalize.SetLocalizedStrings(calRepDocument,
                                        LocalizedString.Format(Strings.Misc.m344, 344, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            // Export runs after the connection is closed, using the rows already
                            // in dataSetCalendars.
                            try
                            {
                                string resultMsg = Strings.Misc.m345;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                // File template m346 with the name parts and the row's
                                // CalendarYear.
                                string reportFileName = textBox1.Text +
                                    LocalizedString.Format(Strings.Misc.m346, 346, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, empRow.CalendarYear});

                                string fileExt = String.Empty;
                                CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                DrataraExportToDisk(reportDataSet, calRepDocument, fileFormat, reportFileName + fileExt);
                                generatedReportFiles.Add(reportFileName + fileExt);

                                AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            generatedReports.Add(Strings.Misc.m347);
                        }
                    }

                    // Holidays-left per employee. It assigns a fresh holiday data set and calls
                    // FillViewDataSetForReport_OneEmployee over FromDateTime to ToDateTime,
                    // without a progress callback and without checking type_selection.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplHolidaysLeft))
                    {
                        countOfOperations++;
                        using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                        {
                            if (connection.State != System.Data.ConnectionState.Open) connection.Open();

                            using (EmployeesHolidaysReportBetweenDates empHol = new EmployeesHolidaysReportBetweenDates())
                            {
                                try
                                {
                                    this._ident = SMALL_IDENT;
                                    string resultMsg = Strings.Misc.m583;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    this._ident = LARGE_IDENT;
                                    dataSetEmplHoliday = new EmplHolidaysViewDataSet();
                                    dataSetEmplHoliday.FillViewDataSetForReport_OneEmployee(empRow.EmployeeID, 
                                        FromDateTime, ToDateTime, connection);

                                    empHol.SetDataSource(dataSetEmplHoliday);
                                    // Title m573 with the window in yyyy-MM-dd form. The same text
                                    // is formatted again as the export step message below.
                                    EmployeesHolidaysReportLocalizeBetweenDates.SetLocalizedStrings(empHol,
                                        LocalizedString.Format(Strings.Misc.m573, 573,
                                        new object[] { FromDateTime.ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                                try
                                {
                                    string resultMsg = LocalizedString.Format(Strings.Misc.m573, 573,
                                        new object[] { FromDateTime.ToString("yyyy-MM-dd"), ToDateTime.ToString("yyyy-MM-dd") });
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File template m582 with the name parts and the row's
                                    // CalendarYear.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m582, 341, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, empRow.CalendarYear});

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                                generatedReports.Add(Strings.Misc.m342);
                            }
                        }
                    }

                    // Absences per employee: fill kind EmplAbsencesInGivenPeriod for the
                    // employee's ID, gated by bRetVal like the work-history blocks.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplAbsencesInGivenPeriod))
                    {
                        countOfOperations++;
                        using (EmployeesHolidaysReportBetweenDatesDetails empHol = new EmployeesHolidaysReportBetweenDatesDetails())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m584;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplAbsencesInGivenPeriod, EmployeesReportFilter.OneEmployee, null,
                                FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);

                                if (bRetVal)
                                {
                                    // The summary table is built only after a true fill result, so
                                    // a false result leaves it untouched.
                                    FillAttendanceTypesSummaryTable(reportDataSet);

                                    empHol.SetDataSource(reportDataSet);
                                    EmployeesHolidaysReportBetweenDatesDetailsLocalize.SetLocalizedStrings(empHol, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m585, 585, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m622;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    // File template m586 with the name parts and the date-range
                                    // label.
                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m586, 586, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, empHol, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m587);
                        }
                    }

                    // Leave allowances per employee: fill kind EmplWorkHistDays for the employee's
                    // ID, step m562, title m563, export m564, file m565 and report name m566.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum))
                    {
                        countOfOperations++;
                        using (EmployeeToLeaveAllowanceRpt wHDaysDetails = new EmployeeToLeaveAllowanceRpt())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m562;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDays, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    EmployeeToLeaveAllowanceRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m563, 563, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m564;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m565, 565, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m566);
                        }
                    }

                    // Second leave-allowance document per employee: same fill kind
                    // EmplWorkHistDays, the m591 step text, and the same m563 title, m564 export
                    // text, m565 file template and m566 report name as the previous block.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplLeaveAllowancesSum1))
                    {
                        countOfOperations++;
                        using (EmployeeToLeaveAllowancePlus3ColumnsRpt wHDaysDetails = new EmployeeToLeaveAllowancePlus3ColumnsRpt())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m591;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDays, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    EmployeeToLeaveAllowancePlus3ColumnsRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m563, 563, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m564;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m565, 565, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m566);
                        }
                    }

                    // List of attendance per employee. CalculatedWorkHistory is not cleared before
                    // this fill, so _calculatedHistory receives whatever the data set holds once
                    // the fill returns.
                    if (this.IsRCPMasterReportSelected(RCPMasterReportType.EmplListOfAttendance))
                    {
                        countOfOperations++;
                        using (EmployeeListOfAttendanceRpt wHDaysDetails = new EmployeeListOfAttendanceRpt())
                        {
                            try
                            {
                                this._ident = SMALL_IDENT;
                                string resultMsg = Strings.Misc.m599;
                                ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                if (breakProcess) throw new UserBreakException();

                                this._ident = LARGE_IDENT;
                                bRetVal = reportDataSet.FillDataSet(RCPMasterReportType.EmplWorkHistDaysDetails, EmployeesReportFilter.OneEmployee, null,
                                    FromDateTime, ToDateTime, empRow.EmployeeID, new ReportWHProgressEvent(ReportProgressHandler), this._dbcon);
                                _calculatedHistory = reportDataSet.CalculatedWorkHistory;
                                // The attendance list table is built before bRetVal is tested, as
                                // in the group branch.
                                FillListOfAttendanceTable(FromDateTime, ToDateTime, reportDataSet);
                                if (bRetVal)
                                {
                                    wHDaysDetails.SetDataSource(reportDataSet);
                                    EmployeeListOfAttendanceRptLocalize.SetLocalizedStrings(wHDaysDetails, FromDateTime, ToDateTime,
                                        LocalizedString.Format(Strings.Misc.m600, 600, new object[] { empName }),
                                        MainForm.OperatorLogin, Application.ProductName, Application.ProductVersion);
                                    AddToListBox(Strings.Misc.m287);
                                }
                                else
                                    AddToListBox(Strings.Misc.m545);
                            }
                            catch (UserBreakException)
                            {
                                throw;
                            }
                            catch (DataSets.UserBreakException)
                            {
                                throw;
                            }
                            catch (Exception err)
                            {
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                continue;
                            }
                            if (bRetVal)
                            {
                                try
                                {
                                    string resultMsg = Strings.Misc.m601;
                                    ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                                    if (breakProcess) throw new UserBreakException();

                                    string reportFileName = textBox1.Text +
                                        LocalizedString.Format(Strings.Misc.m602, 602, new object[] { empRow.LastName, empRow.FirstName, empRow.EmployeeTAID, filename });

                                    string fileExt = String.Empty;
                                    CrystalDecisions.Shared.ExportFormatType fileFormat = GetSelectedFileFormat(out fileExt);

                                    DrataraExportToDisk(reportDataSet, wHDaysDetails, fileFormat, reportFileName + fileExt);
                                    generatedReportFiles.Add(reportFileName + fileExt);

                                    AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { reportFileName }));
                                }
                                catch (UserBreakException)
                                {
                                    throw;
                                }
                                catch (DataSets.UserBreakException)
                                {
                                    throw;
                                }
                                catch (Exception err)
                                {
                                    AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                    continue;
                                }
                            }
                            generatedReports.Add(Strings.Misc.m603);
                        }
                    }

                    // Mail step. It runs when mailing is checked and the caller did not ask to
                    // skip it, after all of the employee's reports. It runs even if no file was
                    // produced, since an empty attachment list does not stop it.
                    if (IsSendEMailToEmployeesChecked && skipSendingMail == false)
                    {
                        this._ident = SMALL_IDENT;
                        // Counts the mail step that sumCountOfOperations reserved for this
                        // employee.
                        countOfOperations++;
                        string resultMsg = Strings.Misc.m348;
                        AddToListBox("");
                        ReportProgressHandler(countOfOperations, sumCountOfOperations, resultMsg, true, ref breakProcess);
                        if (breakProcess) throw new UserBreakException();

                        // A null or empty Email column only logs m349; no mail is attempted and
                        // the loop moves to the next employee.
                        if (empRow.IsEmailNull() || String.IsNullOrEmpty(empRow.Email))
                        {
                            AddToListBox(Strings.Misc.m349);
                        }
                        else
                        {
                            // The body is a minimal HTML page: the m350 paragraph, then one <li>
                            // per entry of generatedReports, built by string concatenation. The
                            // entries are inserted as they are, without HTML encoding.
                            string htmlBody = "<html><body>";
                            htmlBody = htmlBody + "<p>" + Strings.Misc.m350 + "<p><ul>";
                            foreach (String s in generatedReports) htmlBody = htmlBody + "<li>" + s;
                            htmlBody = htmlBody + "</ul></body></html>";

                            // The sender address comes from the EmailSMTP setting, with m351 as
                            // display name. This constructor and the receiver ones below sit
                            // outside the try, so a malformed address throws out of the method
                            // instead of being logged.
                            MailAddress sender = new MailAddress(Dratara.Properties.Settings.Default.EmailSMTP, Strings.Misc.m351);

                            List<MailAddress> receivers = new List<MailAddress>();
                            // Email may hold several addresses separated by ';'. Each part is
                            // trimmed and empty parts are dropped; a value with two addresses and
                            // a trailing ';' yields two receivers.
                            string[] emails = empRow.Email.Split(';');
                            foreach (string s in emails)
                                if (s.Trim().Length > 0)
                                    receivers.Add(new MailAddress(s.Trim()));

                            try
                            {
                                string subject;

                                // When reportDataSet exists, the subject is m352 with the
                                // date-range label. When only holiday or calendar reports were
                                // selected, reportDataSet is null and the fixed m353 subject is
                                // used.
                                if (reportDataSet != null)
                                    subject = LocalizedString.Format(Strings.Misc.m352, 352, new object[] { filename });
                                else
                                    subject = Strings.Misc.m353;

                                // Sends through the SMTP server, port, auth flag, login and
                                // password from application settings, with the collected files as
                                // attachments. The port text is parsed inside the try, so a
                                // non-numeric port is logged like any other send failure.
                                Mail.SMTP.SendMail(Dratara.Properties.Settings.Default.ServerSMTP,
                                    int.Parse(Dratara.Properties.Settings.Default.PortSMTP),
                                    Dratara.Properties.Settings.Default.AuthSMTP,
                                    Dratara.Properties.Settings.Default.LoginSMTP,
                                    Dratara.Properties.Settings.Default.PasswordSMTP,
                                    sender, receivers.ToArray(), subject, htmlBody, generatedReportFiles.ToArray());

                                // The success line reuses m286 with the raw Email value, which may
                                // list several addresses.
                                AddToListBox(LocalizedString.Format(Strings.Misc.m286, 286, new object[] { empRow.Email }));
                            }
                            catch (Exception err)
                            {
                                // Mail failures are logged and do not stop the run; the loop
                                // continues with the next employee.
                                AddToListBox(LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                            }
                        }
                    }
                }
                // Disposes the employee data set after the loop. An exception escaping the loop
                // skips this call.
                empData.Dispose();
            }

            // Closing stage for both branches: _ident is cleared, the m354 line plus the current
            // time closes the log opened at the start, and the status label is emptied.
            this._ident = "";
            AddToListBox("");
            AddToListBox(Strings.Misc.m354 + DateTime.Now.ToShortTimeString());
            // Final progress call at 1 of 1 with m355. breakProcess is passed but is no longer
            // tested afterwards.
            ReportProgressHandler(1, 1, Strings.Misc.m355, false, ref breakProcess);
            label2.Text = String.Empty;
            // Each data set is disposed through IDisposable only if it was created. Like the
            // employee data set, these calls are skipped when an exception leaves the method
            // earlier.
            if (reportDataSet != null) ((IDisposable)reportDataSet).Dispose();
            if (dataSetCalendars != null) ((IDisposable)dataSetCalendars).Dispose();
            if (dataSetEmplHoliday != null) ((IDisposable)dataSetEmplHoliday).Dispose();
        }
    }
}
