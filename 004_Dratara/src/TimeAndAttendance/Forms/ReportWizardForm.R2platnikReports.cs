/*
 * Generates R2platnik work-card export files for a date range and holds helpers that turn
 * work-history rows into attendance and attendance-type summary tables. GenerateR2platnikReports
 * runs in one of two modes: one pass for all employees or one per selected group, or one pass per
 * employee. Each pass fills a ReportEmplWorkHistRepDataSet, converts it to XML and hands it to an
 * ExportContext that writes the file, while progress and errors go to the list box and label2.
 * Each export also stores the dataset's WorkHistoryList in _calculatedHistory, which
 * CheckAttendance and GetAbsenceType read, so FillListOfAttendanceTable depends on a pass having
 * set it. A user break signalled through ReportProgressHandler surfaces as UserBreakException and
 * is rethrown by every catch here rather than logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Dratara.Rcl;
using System.Globalization;
using Dratara.TimeAndAttendance.BusinessLogic.CalculationEngines;
using Dratara.TimeAndAttendance.Reports;
using System.Xml.Xsl;
using System.Xml;
using System.Xml.XPath;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class ReportWizardForm : Form
    {
        /// <summary>
        /// Adds one ListOfAttendance row per distinct employee and per calendar day from fromDate
        /// to toDate inclusive; an empty WorkHistory or a fromDate after toDate adds nothing.
        /// Presence and absence come from _calculatedHistory, not from the emplRows selected here.
        /// </summary>
        private void FillListOfAttendanceTable(DateTime fromDate, DateTime toDate, Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet ds)
        {
            if (ds.WorkHistory.Count==0) return; // nothing to do

            // Distinct IDs in first-seen order, so the output rows are grouped by employee in that
            // order.
            List<int> emplList = GetEmployeesListFromWorkHistory(ds.WorkHistory);
            for (int i=0; i<emplList.Count; i++)
            {
                DataRow[] emplRows = ds.WorkHistory.Select(string.Format("EmployeeID={0}", emplList[i]));
                // AddDays keeps any time of day carried by fromDate; SaveNewListOfAttendanceRow
                // strips it with .Date, but CheckAttendance and GetAbsenceType receive ctlDate as
                // it is.
                for (DateTime ctlDate = fromDate; ctlDate <= toDate; ctlDate = ctlDate.AddDays(1.0))
                {
                    // Full weekday name for the current UI culture, with its first letter
                    // upper-cased by UppercaseFirst.
                    string dayOfWeek = UppercaseFirst(ctlDate.ToString("dddd", new CultureInfo(Application.CurrentCulture.Name)));
                    bool isFoundAttendance = CheckAttendance(emplList[i], ctlDate, emplRows);
                    string attStatus = GetAttStatus(isFoundAttendance);
                    string absenceType = string.Empty;
                    // The absence type is looked up only for days without confirmed attendance;
                    // attended days keep an empty AbsenceType.
                    if (!isFoundAttendance)
                    {
                        absenceType = GetAbsenceType(emplList[i], ctlDate, emplRows);
                        // Two marker values are replaced: "NoRegistration" becomes the localized
                        // text m486, and "AdditionalNoRegistration" becomes the weekday name
                        // computed above. Any other value is stored unchanged.
                        if (absenceType == "NoRegistration") absenceType = Dratara.TimeAndAttendance.Strings.Misc.m486;
                        if (absenceType == "AdditionalNoRegistration") absenceType = dayOfWeek;
                    }
                    SaveNewListOfAttendanceRow(ds, emplList[i], ctlDate, dayOfWeek, attStatus, absenceType);
                }
            }
        }

        /// <summary>
        /// Upper-cases only the first character, e.g. "monday" gives "Monday"; null or empty input
        /// gives an empty string.
        /// </summary>
        private static string UppercaseFirst(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            return char.ToUpper(s[0]) + s.Substring(1);
        }

        /// <summary>
        /// Builds and appends one ListOfAttendance row; AttendanceDate keeps the date part only.
        /// </summary>
        private void SaveNewListOfAttendanceRow(Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet ds, int empID, DateTime ctlDate, string dayOfWeek, string attStatus, string absenceType)
        {
            Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.ListOfAttendanceRow newRow = ds.ListOfAttendance.NewListOfAttendanceRow();
            newRow.EmployeeID = empID;
            newRow.AttendanceDate = ctlDate.Date;
            newRow.AttendanceDateDayOfWeek = dayOfWeek;
            newRow.AttendanceStatus = attStatus;
            newRow.AbsenceType = absenceType;
            // Whatever AddListOfAttendanceRow throws is swallowed, so a rejected row is simply not
            // stored and the caller's day loop goes on.
            try
            {
                ds.ListOfAttendance.AddListOfAttendanceRow(newRow);
            }
            catch { } // throw away existing row
        } // SaveNewListOfAttendanceRow(...)

        /// <summary>
        /// Takes the first TaWorkHistory in _calculatedHistory with this employee ID and asks it
        /// for the absence name on that day; no matching entry yields an empty string. emplRows is
        /// not consulted.
        /// </summary>
        private string GetAbsenceType(int empId, DateTime ctlDate, DataRow[] emplRows)
        {
            TaWorkHistory master = _calculatedHistory.FirstOrDefault(m => m.GetEmployeeId() == empId);
            if (master == null) return string.Empty;
            return master.GetAbsenceNameForDate(ctlDate);
        }

        /// <summary>
        /// Resolves a holiday or weekend name for a date from a culture-specific XML file in a
        /// Holidays folder beside the executable. Any exception on the way, such as a missing file
        /// or a malformed entry, makes the result an empty string.
        /// </summary>
        private string GetHolidayName(DateTime ctlDate)
        {
            string holidayName;
            try
            {
                string holidayDirName = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                holidayDirName = holidayDirName + System.IO.Path.DirectorySeparatorChar + "Holidays";

                // Directory.GetFiles throws when the Holidays folder does not exist, and the catch
                // below turns that into an empty result before any file is opened.
                string[] strings = Directory.GetFiles(holidayDirName, "*.xml");
                string fileNamePathCulture = string.Empty;
                // Chooses the file by exact culture name; a culture not listed takes the default
                // label and uses English.xml.
                switch (Application.CurrentCulture.Name)
                {
                    default:
                    case "en-US":
                        fileNamePathCulture = GetFilenamePathCulture(holidayDirName, "English.xml");
                        break;
                    case "pl-PL":
                        fileNamePathCulture = GetFilenamePathCulture(holidayDirName, "Polish.xml");
                        break;
                    case "dk-DK":
                        fileNamePathCulture = GetFilenamePathCulture(holidayDirName, "Danmark.xml");
                        break;
                    case "sk-SK":
                        fileNamePathCulture = GetFilenamePathCulture(holidayDirName, "Slovakia.xml");
                        break;
                }
                holidayName = FindHolidayName(fileNamePathCulture, ctlDate);
            }
            catch
            {
                holidayName = string.Empty;
            }
            return holidayName;
        }

        /// <summary>
        /// Joins the parts with a literal backslash, not Path.DirectorySeparatorChar.
        /// </summary>
        private string GetFilenamePathCulture(string path, string fname)
        {
            return path + '\\' + fname;
        }

        /// <summary>
        /// Searches the fixed holidays first, then the year-specific ones, and returns the first
        /// name whose date equals ctlDate; only after both does it fall back to a weekend check.
        /// Exceptions from opening or parsing reach the caller, and the stream is closed in every
        /// case.
        /// </summary>
        private string FindHolidayName(string fileName, DateTime ctlDate)
        {
            // Both holiday kinds store only month and day, so each is placed in ctlDate's year
            // before comparing.
            int currentYear = ctlDate.Date.Year;

            FileStream fs = new FileStream(fileName, FileMode.Open);
            try
            {
                SortedList<DateTime, string> list = new SortedList<DateTime, string>();
                // Open the XmlDocument from the file.
                XPathDocument doc = new XPathDocument(fs);
                // Get the navigator class
                XPathNavigator nav = doc.CreateNavigator();
                // Matches every holiday element under any const element in the document; these
                // recur every year on the same month and day.
                string pathStr = "//const/holiday";
                XPathExpression expr = nav.Compile(pathStr);
                XPathNodeIterator iterator = nav.Select(expr);

                while (iterator.MoveNext())
                {
                    string name = iterator.Current.GetAttribute("name", "");
                    // A name prefixed "$R:" is a resource key: the prefix is removed and the rest
                    // looked up in Strings.Misc, and a key that is not found makes GetString
                    // return null, which would then be returned as the name.
                    if (name.StartsWith("$R:")) name = Dratara.TimeAndAttendance.Strings.Misc.ResourceManager.GetString(name.Replace("$R:", ""));
                    // The month and day attributes must parse as integers forming a valid date in
                    // that year; for example month 2, day 29 in a non-leap year makes the DateTime
                    // constructor throw, which ends the whole search with an exception.
                    DateTime checkDate = new DateTime(currentYear, int.Parse(iterator.Current.GetAttribute("month", "")), int.Parse(iterator.Current.GetAttribute("day", "")));
                    // checkDate is at midnight, so a match needs ctlDate to carry no time of day.
                    if (checkDate == ctlDate)
                    { // holiday const
                        return name;
                    }
                }
                // Selects holiday elements whose parent var element has a year attribute equal to
                // ctlDate's year, covering holidays whose date changes from year to year.
                pathStr = string.Format("//var/holiday[../@year='{0}']", currentYear);
                expr = nav.Compile(pathStr);
                iterator = nav.Select(expr);
                while (iterator.MoveNext())
                {
                    string name = iterator.Current.GetAttribute("name", "");
                    if (name.StartsWith("$R:")) name = Dratara.TimeAndAttendance.Strings.Misc.ResourceManager.GetString(name.Replace("$R:", ""));
                    DateTime checkDate = new DateTime(currentYear, int.Parse(iterator.Current.GetAttribute("month", "")), int.Parse(iterator.Current.GetAttribute("day", "")));
                    if (checkDate == ctlDate)
                    { // holiday var
                        return name;
                    }
                }
             }
            catch (Exception) { throw; }
            finally { fs.Close(); }

            // check the weekend
            if (ctlDate.DayOfWeek == DayOfWeek.Saturday || ctlDate.DayOfWeek == DayOfWeek.Sunday)
            {
                // A Saturday or Sunday that is not a listed holiday returns its capitalized
                // localized weekday name; any other day falls through to an empty string.
                return UppercaseFirst(ctlDate.ToString("dddd", new CultureInfo(Application.CurrentCulture.Name)));
            }
            return string.Empty; // nothing found.
        }

        private string GetAttStatus(bool wasPresent)
        {
            // Attended days get the localized text m604; other days get an empty status.
            if (wasPresent) { return Dratara.TimeAndAttendance.Strings.Misc.m604; }
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A day counts as attended only when the employee has an entry in _calculatedHistory, that
        /// entry has history and a registration for the day, and it records zero absences on it;
        /// any failed check returns false. emplRows is not used.
        /// </summary>
        private bool CheckAttendance(int empId, DateTime ctlDate, DataRow[] emplRows)
        {
            TaWorkHistory master = _calculatedHistory.FirstOrDefault(m => m.GetEmployeeId() == empId);
            if (master == null) return false;
            // check has history 
            if (!master.HasHistoryForADay(ctlDate)) return false;
            // if has history, check is info in file for this day
            if (!master.HasRegistrationForADay(ctlDate)) return false;
            // if has history, but is not absence
            return (master.GetHowManyAbsencesOnDate(ctlDate) == 0);
        }


        /// <summary>
        /// Compresses each employee's WorkHistory rows into AttendanceTypesSummary ranges:
        /// neighbouring rows with the same AttendanceName whose InDateTime values are exactly one
        /// day apart merge into one range. Only adjacent rows in Select's order are compared, so
        /// same-name days that are not adjacent there form separate ranges.
        /// </summary>
        private void FillAttendanceTypesSummaryTable(Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet ds)
        {
            if (ds.WorkHistory.Count == 0) return; // nothing to do

            Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow row;

            List<int> emplList = GetEmployeesListFromWorkHistory(ds.WorkHistory);
            for (int i = 0; i < emplList.Count; i++)
            {
                DataRow[] emplRows = ds.WorkHistory.Select(string.Format("EmployeeID={0}", emplList[i]));

                // Each ID in emplList has at least one row, so emplRows[0] exists; it seeds the
                // current range with start and end both set to its InDateTime.
                row = (Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow)emplRows[0];
                string attendanceTypeCode = row.AttendanceCode;
                string attendanceName = row.AttendanceName;
                string dateStart = row.InDateTime;
                string dateEnd = row.InDateTime;
                string comment = row.Comment;
                int whrEmplID = row.EmployeeID;
                string whrTAID = row.EmployeeTAID;
                // j indexes the row last merged into the current range; each step compares the
                // range with emplRows[j + 1].
                int j = 0;
                // With a single row the range is saved directly, except when its AttendanceName
                // equals the literal "Brak wpisów", in which case nothing is written for that
                // employee.
                if (j + 1 == emplRows.Length)
                {
                    if (attendanceName != "Brak wpisów")
                    {
                        SaveNewAttendanceTypesSummaryRow(ds, attendanceTypeCode, attendanceName, dateStart, dateEnd, whrEmplID, row.EmployeeFirstName, row.EmployeeLastName, row.EmployeeTAID, row.GroupName, comment);
                    }
                }
                else
                {
                    // Trace with rows A day 1, A day 2, A day 4, B day 5: day 2 extends A to 1–2;
                    // day 4 is not the next day, so A 1–2 is saved and A restarts at 4; B differs,
                    // so A 4–4 is saved and B starts at 5; when j reaches 3 the final B 5–5 is
                    // saved.
                    while (j + 1 < emplRows.Length)
                    {
                        // sprawdz czy rekord +1 jest taki sam jak wierszem (dokumentem) 0			
                        Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow nextRow;
                        if (j + 1 < emplRows.Length)
                        {
                            nextRow = (Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow)emplRows[j + 1];
                        }
                        else
                        {
                            nextRow = (Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow)emplRows[j];
                        }

                        // A change of attendance name closes the current range and starts a new
                        // one from nextRow.
                        if (nextRow.AttendanceName != attendanceName)
                        {
                            // The employee columns come from nextRow, which is the same employee
                            // because emplRows was selected by EmployeeID.
                            SaveNewAttendanceTypesSummaryRow(ds, attendanceTypeCode, attendanceName, dateStart, dateEnd, nextRow.EmployeeID, nextRow.EmployeeFirstName, nextRow.EmployeeLastName, nextRow.EmployeeTAID, nextRow.GroupName, comment);
                            attendanceTypeCode = nextRow.AttendanceCode;
                            attendanceName = nextRow.AttendanceName;
                            dateStart = nextRow.InDateTime;
                            dateEnd = nextRow.InDateTime;
                            comment = nextRow.Comment;
                        }
                        else
                        {
                            // Same name on the next calendar day extends the range; a gap, or a
                            // date that fails to parse, closes it and starts over from nextRow.
                            if (isWhrDateNextDate(dateEnd, nextRow.InDateTime))
                            {
                                dateEnd = nextRow.InDateTime;
                            }
                            else
                            {

                                SaveNewAttendanceTypesSummaryRow(ds, attendanceTypeCode, attendanceName, dateStart, dateEnd, nextRow.EmployeeID, nextRow.EmployeeFirstName, nextRow.EmployeeLastName, nextRow.EmployeeTAID, nextRow.GroupName, comment);
                                attendanceTypeCode = nextRow.AttendanceCode;
                                attendanceName = nextRow.AttendanceName;
                                dateStart = nextRow.InDateTime;
                                dateEnd = nextRow.InDateTime;
                                comment = nextRow.Comment;
                            }
                        }
                        j++;
                        // Once j is the last index, the range still open is written, and the while
                        // condition then ends the loop.
                        if (j + 1 < emplRows.Length)
                        {
                            nextRow = (Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow)emplRows[j + 1];
                        }
                        else
                        {
                            SaveNewAttendanceTypesSummaryRow(ds, attendanceTypeCode, attendanceName, dateStart, dateEnd, nextRow.EmployeeID, nextRow.EmployeeFirstName, nextRow.EmployeeLastName, nextRow.EmployeeTAID, nextRow.GroupName, comment);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a date from fixed positions: a four-digit year at index 0, month at 5 and day at
        /// 8, so any separators and any time part are ignored. A short string or an invalid value
        /// returns the fixed fallback DateTime from the catch instead of throwing.
        /// </summary>
        private DateTime strDateToDateTime(string dateStr)
        {
            try
            {
                int yyyy = Convert.ToInt32(dateStr.Substring(0, 4), 10);
                int mm = Convert.ToInt32(dateStr.Substring(5, 2), 10);
                int dd = Convert.ToInt32(dateStr.Substring(8, 2), 10);
                DateTime dateTime = new DateTime(yyyy, mm, dd);
                return dateTime;
            }
            catch
            {
                return new DateTime(1970,1,1);
            }
        }

        /// <summary>
        /// True only when date2 is exactly one whole day after date1. Two unparsable strings both
        /// map to the same fallback date and give a difference of 0, hence false.
        /// </summary>
        private bool isWhrDateNextDate(string date1, string date2)
        {
            try
            {
                DateTime dt1 = strDateToDateTime(date1);
                DateTime dt2 = strDateToDateTime(date2);
                TimeSpan difference = dt2 - dt1;
                int diffInDays = difference.Days;
                if (diffInDays == 1)
                {
                    return true;
                }
            }
            catch {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Writes one summary row; HowManyDays is computed from the string dates and stored as
        /// text. Unlike SaveNewListOfAttendanceRow, an exception from the add is not caught here.
        /// </summary>
        private void SaveNewAttendanceTypesSummaryRow(Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet ds, string attendanceTypeCode, string attendanceName, string dateStart, string dateEnd, int whrEmployeeID, string fName, string lName, string empTAID, string groupName, string comment)
        {
            Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.AttendanceTypesSummaryRow newRow = ds.AttendanceTypesSummary.NewAttendanceTypesSummaryRow();
            newRow.AttendanceCode = attendanceTypeCode;
            newRow.AttendanceName = attendanceName;
            newRow.DateTimeFrom = dateStart;
            int daysCount = GetCountDaysBetweenDates(dateStart, dateEnd);
            newRow.HowManyDays = daysCount.ToString();
            newRow.DateTimeTo = dateEnd;
            newRow.EmployeeID = whrEmployeeID;
            newRow.EmployeeFirstName = fName;
            newRow.EmployeeLastName = lName;
            newRow.EmployeeTAID = empTAID;
            newRow.GroupName = groupName;
            newRow.Comment = comment;
            ds.AttendanceTypesSummary.AddAttendanceTypesSummaryRow(newRow);

        }

        /// <summary>
        /// Returns the second argument's date minus the first's in whole days, plus one, so the
        /// caller passing (dateStart, dateEnd) gets an inclusive count: a single day gives 1 and
        /// days 4 to 6 give 3.
        /// </summary>
        private int GetCountDaysBetweenDates(string dateEnd, string dateStart)
        {
            try
            {
                DateTime dt1 = strDateToDateTime(dateEnd);
                DateTime dt2 = strDateToDateTime(dateStart);
                TimeSpan difference = dt2 - dt1;
                int diffInDays = difference.Days;
                return diffInDays+1;
                
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Collects distinct EmployeeID values in order of first appearance, with a linear
        /// List.Contains check per row; an empty table gives an empty list.
        /// </summary>
        private List<int> GetEmployeesListFromWorkHistory(Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryDataTable workHistoryDataTable)
        {
            List<int> emplList = new List<int>();

            foreach (Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet.WorkHistoryRow row in workHistoryDataTable.Rows)
            {
                if (!emplList.Contains(row.EmployeeID))
                    emplList.Add(row.EmployeeID);
            }
            return emplList;
        }


        /// <summary>
        /// With radioButton1 or radioButton3 it makes one dataset pass for the whole filter or one
        /// per selected group; otherwise it makes one pass per employee loaded into
        /// EmplViewDataSet. A single ReportEmplWorkHistRepDataSet instance is refilled on every
        /// pass and disposed at the end.
        /// </summary>
        private void GenerateR2platnikReports()
        {
            _breakProgressByUser = false;
            // Local break flag passed by ref to ReportProgressHandler; when it comes back true the
            // run stops with UserBreakException.
            bool brkProgresByUser=false;

            listBox1.Items.Add(Strings.Misc.m279 + DateTime.Now.ToShortTimeString());


            string connGroup = MainForm.GetDatabaseConnectionString();

            // Date-range text shared by every output file name, built from the short-date forms of
            // FromDateTime and ToDateTime and passed through Rcl.Path.ReplaceInvalidFileNameChars
            // with '.'.
            string toFileName = Rcl.Path.ReplaceInvalidFileNameChars(string.Format("{0} - {1}", FromDateTime.ToString("d"), ToDateTime.ToString("d")), '.');
            Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet reportEmplWorkHistRepDataSet 
                = new Dratara.TimeAndAttendance.DataSets.ReportEmplWorkHistRepDataSet();

            bool canExport=false;

            #region Group filter
            List<int> groupsList = GetGroupsIDFilter();
            #endregion

            if ((radioButton1.Checked) || (radioButton3.Checked))
            {
                // With radioButton1 there is one pass that keeps _filter and _objectFilterID as
                // already set; radioButton3 switches to OneGroup and runs once per ID from
                // GetGroupsIDFilter, so an empty group list runs no passes.
                int filterItemCount = 1; // Filter == All
                if (radioButton3.Checked)
                {
                    filterItemCount = groupsList.Count;
                    _filter = EmployeesReportFilter.OneGroup;
                }

                for (int J = 0; J < filterItemCount; J++)
                {
                    if (radioButton3.Checked) _objectFilterID = groupsList[J];

                    string grpName;
                    string attRepType;
                    // The group name is read from the first row returned for _objectFilterID, so
                    // the group must exist in the database.
                    if (_filter == EmployeesReportFilter.OneGroup)
                    {
                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter empGroupAdapter
                            = new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();

                        empGroupAdapter.Connection.ConnectionString = MainForm.GetDatabaseConnectionString();

                        Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSet.EmployeeGroupsDataTable empGroup
                            = empGroupAdapter.GetDataByEmployeeGroupID(_objectFilterID);
                        empGroupAdapter.Dispose();
                        grpName = empGroup[0].Name;
                        attRepType = Rcl.LocalizedString.Format(Strings.Misc.m258, 258, new object[] { grpName });
                    }
                    else
                    { // all groups
                        attRepType = Strings.Misc.m257;
                        grpName = Strings.Misc.m280;
                    }

                    #region Generate R2 work card list
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        try
                        {
                            // canExport is reset on each pass, so a failed fill skips the export
                            // below instead of reusing an earlier pass's result.
                            canExport = false;
                            _ident = "";
                            string msg = Rcl.LocalizedString.Format(Strings.Misc.m551, 551, new object[] { attRepType });
                            label2.Text = msg;
                            label2.Refresh();
                            AddToListBox(string.Empty);
                            AddToListBox(msg);

                            _ident = SMALL_IDENT;
                            // File path on the current user's desktop, handed to FillDataSet along
                            // with the filter and date range.
                            string infoXMLPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                                + "\\" + string.Format(@"{0}_DaysDetails.xml", "WorkHistory");

                            // A fresh OleDb connection is created for this fill and disposed once
                            // FillDataSet returns; the per-employee branch uses _dbcon instead.
                            using (System.Data.OleDb.OleDbConnection dbcon = new System.Data.OleDb.OleDbConnection(MainForm.GetDatabaseConnectionString()))
                            {
                                canExport = reportEmplWorkHistRepDataSet.FillDataSet(
                                    RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                    _filter,
                                    groupsList,
                                    FromDateTime,
                                    ToDateTime,
                                    _objectFilterID,
                                    ReportProgressHandler,
                                    infoXMLPath,
                                    null, dbcon, MainForm.OperatorID, true);
                            }

                            if (canExport) AddToListBox(Strings.Misc.m287);
                            else AddToListBox(Strings.Misc.m545);
                        }
                        catch (UserBreakException) { throw; }
                        catch (DataSets.UserBreakException) { throw; }
                        catch (Exception err) { AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message })); }

                        if (canExport)
                        {
                            try
                            {
                                string msg = Rcl.LocalizedString.Format(Strings.Misc.m552, 552, new object[] { attRepType });

                                label2.Text = msg;
                                label2.Refresh();
                                AddToListBox(string.Empty);
                                AddToListBox(msg);

                                // This extra progress call lets the user cancel before the export
                                // file is written.
                                ReportProgressHandler(1, 1, String.Empty, false, ref brkProgresByUser);
                                if (brkProgresByUser) throw new UserBreakException();

                                // The target path is textBox1's text followed directly by the
                                // formatted m553 name; nothing inserts a separator between them.
                                string toFile = textBox1.Text + Rcl.LocalizedString.Format(Strings.Misc.m553, 553, new object[] { grpName, toFileName });
                                string xml = ConvertReporWorktHistoryToXML(reportEmplWorkHistRepDataSet);
                                // Replaces every occurrence of "utf-16" anywhere in the text with
                                // "utf-8", not only in an XML declaration.
                                xml = xml.Replace("utf-16", "utf-8");
                                // _calculatedHistory is set before the export, making this pass's
                                // work history the one later read by CheckAttendance and
                                // GetAbsenceType.
                                _calculatedHistory = reportEmplWorkHistRepDataSet.WorkHistoryList;
                                using (StringReader reader = new StringReader(xml))
                                {
                                    // The export implementation receives the same work-history
                                    // list together with the XML reader; the reader is disposed
                                    // when the using block ends.
                                    RCPDataExporter.Export.ExportContext context = new RCPDataExporter.Export.ExportContext(new RCPDataExporter.Export.Impl.ExportPlatnikWorkHistoryImpl()
                                        {
                                            WorkHistoryList = _calculatedHistory
                                        }, reader, toFile);
                                    context.Export();
                                }

                                AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m286, 286, new object[] { toFile }));
                            }
                            catch (UserBreakException) { throw; }
                            catch (DataSets.UserBreakException) { throw; }
                            catch (Exception err) { AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message })); }
                        }
                    }
                    #endregion
                }
            }
            else
            {
                // Fills EmplView.Employees according to _filter through _dbcon; with the All
                // filter a null groupsList loads every employee. A _filter value not listed in the
                // switch leaves the table empty, so no employee is processed.
                Dratara.TimeAndAttendance.DataSets.EmplViewDataSet emplViewDataSet = new Dratara.TimeAndAttendance.DataSets.EmplViewDataSet();
                switch (_filter)
                {	// wypełni się EmplView.Employees
                    case EmployeesReportFilter.All:
                        if (groupsList == null) emplViewDataSet.FillViewDataSet(_dbcon);
                        else emplViewDataSet.FillViewDataSet(groupsList, _dbcon);
                        break;
                    case EmployeesReportFilter.OneGroup:
                        emplViewDataSet.FillViewDataSet(_objectFilterID, _dbcon);
                        break;
                    case EmployeesReportFilter.OneEmployee:
                        emplViewDataSet.FillDetailsViewDataSet(_objectFilterID, _dbcon);
                        break;
                }

                ReportProgressHandler(0, 0, String.Empty, false, ref brkProgresByUser);
                if (brkProgresByUser) throw new UserBreakException();

                // Progress total is the employee count times the checked items in checkedListBox3,
                // while curStep advances once per employee when the work card is selected.
                int totalCount = emplViewDataSet.Employees.Count * checkedListBox3.CheckedItems.Count;

                // Starts at -1 so the first increment gives step 0.
                int curStep = -1;

                foreach (Dratara.TimeAndAttendance.DataSets.EmplViewDataSet.EmployeesRow emplRow in emplViewDataSet.Employees)
                {
                    _ident = "";
                    string emplInfo = string.Format(@"{0} {1} [{2}]",
                        emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID);

                    AddToListBox(String.Empty); AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m312, 312, new object[] { emplInfo }));

                    label2.Text = emplInfo;
                    label2.Refresh();

                    List<string> reportInfos = new List<string>();
                    List<string> unCreatedReports = new List<string>();

                    #region Generate R2 work card list
                    if (IsR2platnikReportSelected(R2platnikReportType.WorkCard))
                    {
                        curStep++;
                        try
                        {
                            _ident = SMALL_IDENT;
                            string msg;
                            msg = Strings.Misc.m556;

                            ReportProgressHandler(curStep, totalCount,
                                msg, true, ref brkProgresByUser);
                            if (brkProgresByUser) throw new UserBreakException();

                            _ident = LARGE_IDENT;
                            string infoXMLPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop)
                                + "\\" + string.Format(@"{0}_DaysDetails.xml", "WorkHistory");

                            // Refills the shared dataset for this single employee over the full
                            // range, using _dbcon.
                            canExport = reportEmplWorkHistRepDataSet.FillDataSet(
                                RCPMasterReportType.EmplWorkHistDayPeriodSums,
                                EmployeesReportFilter.OneEmployee,
                                null,
                                FromDateTime,
                                ToDateTime,
                                emplRow.EmployeeID,
                                ReportProgressHandler,
                                infoXMLPath,
                                null, _dbcon, MainForm.OperatorID, true);

                            if (canExport) AddToListBox(Strings.Misc.m287);
                            else AddToListBox(Strings.Misc.m545);
                        }
                        catch (UserBreakException) { throw; }
                        catch (DataSets.UserBreakException) { throw; }
                        catch (Exception err) { AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message })); continue; }

                        if (canExport)
                        {
                            try
                            {
                                string msg;
                                msg = Rcl.LocalizedString.Format(Strings.Misc.m557, -1, new object[] { emplInfo });

                                ReportProgressHandler(curStep, totalCount,
                                    msg, true, ref brkProgresByUser);
                                if (brkProgresByUser) throw new UserBreakException();

                                // Per-employee file name from last name, first name, TA ID and the
                                // date range via m554, appended to textBox1's text.
                                string toFile = textBox1.Text + Rcl.LocalizedString.Format(Strings.Misc.m554, -1,
                                    new object[] { emplRow.LastName, emplRow.FirstName, emplRow.EmployeeTAID, toFileName });

                                string xml = ConvertReporWorktHistoryToXML(reportEmplWorkHistRepDataSet);
                                xml = xml.Replace("utf-16", "utf-8");
                                
                                using (StringReader reader = new StringReader(xml))
                                {
                                    // Here _calculatedHistory is assigned inside the using block,
                                    // still before Export runs.
                                    _calculatedHistory = reportEmplWorkHistRepDataSet.WorkHistoryList;
                                    RCPDataExporter.Export.ExportContext context = new RCPDataExporter.Export.ExportContext(new RCPDataExporter.Export.Impl.ExportPlatnikWorkHistoryImpl()
                                    {
                                        WorkHistoryList = _calculatedHistory
                                    }, reader, toFile);
                                    context.Export();

                                }

                                reportInfos.Add(toFile);
                                AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m286, 286, new object[] { toFile }));
                            }
                            catch (UserBreakException) { throw; }
                            catch (DataSets.UserBreakException) { throw; }
                            catch (Exception err)
                            {
                                AddToListBox(Rcl.LocalizedString.Format(Strings.Misc.m283, 283, new object[] { err.Message }));
                                // A failed export skips the rest of this employee's iteration,
                                // including the m555 entry below.
                                continue;
                            }
                        }
                    }
                    #endregion
                    // Reached only when neither the fill nor the export threw; the list is local
                    // and rebuilt for each employee.
                    unCreatedReports.Add(Strings.Misc.m555);
                }
                emplViewDataSet.Dispose();
            }
            // These closing steps run in both modes: the finish time is logged, progress is set to
            // full with m355 and label2 is cleared.
            _ident = "";
            AddToListBox(string.Empty);
            AddToListBox(Strings.Misc.m354 + DateTime.Now.ToShortTimeString());

            ReportProgressHandler(1, 1, Strings.Misc.m355, false, ref brkProgresByUser);
            label2.Text = string.Empty;
            if (reportEmplWorkHistRepDataSet!=null) reportEmplWorkHistRepDataSet.Dispose();
        }


    }
}
