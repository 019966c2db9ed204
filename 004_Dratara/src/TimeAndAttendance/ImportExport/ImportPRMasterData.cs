/*
 * Imports employee groups, employees with their transponders, control points and event types from
 * an exported XML file into an OLE DB database. There is one public method for each of these, and
 * each returns a text report that ImportExportReport.CreateReport builds from an
 * ImportExportReportData tally. Each method skips a fixed-length header at the start of the file
 * and parses the rest with XPathDocument. It then selects the row elements of one named table and
 * reads column values by stepping through each row's child elements by position. The main rows are
 * inserted through a typed table adapter. An OleDbException on insert is taken as a duplicate,
 * which MergingDuplicatesOptions decides to skip or to update. Progress goes through the optional
 * ProgressEvent callback, which can request a stop; that stop surfaces as UserBreakException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.XPath;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataSets;
using Dratara.TimeAndAttendance.DataSets.EmplDetailsEditDataSetTableAdapters;
using Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters;
using Dratara.TimeAndAttendance.DataSets.ControlPointsDataSetTableAdapters;
using Dratara.TimeAndAttendance.DataSets.EventTypesDataSetTableAdapters;
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.Strings;

namespace Dratara.TimeAndAttendance.ImportExport
{
    /// <summary>
    /// The only shared state is the header string. Each public method opens its own file and its
    /// own connection, so the imports do not depend on each other's calls. The employee import
    /// looks up, or creates, the groups it needs by name.
    /// </summary>
    public static class ImportPRMasterData
    {
        /// <summary>
        /// The comparison is ordinal and case-sensitive. Only a cell whose text is exactly "null"
        /// becomes a real null, so the adapter writes a database null. An empty string or "NULL"
        /// passes through unchanged.
        /// </summary>
        private static void SetNullIfNullValue(ref string value)
        {
            if (value == "null")
                value = null;
        }

        /// <summary>
        /// Gives an empty string instead of null because the employee import joins these values
        /// with '|'. An empty string joins cleanly, and it is turned back into null when the packed
        /// text is split again.
        /// </summary>
        private static void SetEmptyIfNullValue(ref string value)
        {
            if (value == "null")
                value = string.Empty;
        }

        /// <summary>
        /// Reads the rows of the Groups table and inserts each one as an employee group. It returns
        /// the built report, or Misc.m159 when the file has no Groups rows. The group's source ID
        /// is not stored, so the database assigns new IDs. The employee import therefore matches
        /// groups by name instead.
        /// </summary>
        public static string ImportEmployeeGroupsFromPRMaster(
            string fileName,
            string connectionString,
            MergingDuplicatesOptions options,
            ProgressEvent progress)
        {
            // XPathDocument reads the whole stream in its constructor. That is why the file can be
            // closed before any navigation starts. FileMode.Open makes a missing file throw before
            // the database is touched.
            XPathDocument doc;
            using (FileStream prmFile = new FileStream(fileName, FileMode.Open))
            {
                // Positions the stream just past the header so the XML reader starts at the
                // document's root element. The header is plain ASCII, so its character count
                // equals its byte count.
                prmFile.Seek(headerPRMasterXMLFile.Length, SeekOrigin.Begin);
                doc = new XPathDocument(prmFile);
            }
            XPathNavigator nav = doc.CreateNavigator();
            // The predicate climbs two levels from each row to its table element and keeps only
            // rows of the table whose name attribute is Groups. The other tables in the file are
            // ignored.
            string xpathWaysFind = "//table/rows/row[../../@name='Groups']";
            XPathExpression expression =
                nav.Compile(xpathWaysFind);
            XPathNodeIterator iterator;
            iterator = nav.Select(expression);

            bool userbreak = false;
            // An initial call with zeros lets the caller show the caption and cancel before the
            // connection is opened.
            if (progress != null)
                progress(0, 0, 0, Misc.m720, ref userbreak);
            if (userbreak)
                throw new UserBreakException();
            int count = 0;

            string report = string.Empty;
            if (iterator.Count > 0)
            {
                // The total row count is stored here and becomes the denominator for the
                // percentage passed to progress.
                ImportExportReportData reportData = new ImportExportReportData(iterator.Count);

                // The connection is not in a using block. It is closed in the finally below, which
                // also runs when UserBreakException or an unhandled error leaves the loop.
                OleDbConnection connect = new OleDbConnection(connectionString);

                Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter tableAdapter =
                    new Dratara.TimeAndAttendance.DataSets.EmplGroupsDataSetTableAdapters.EmployeeGroupsTableAdapter();
                tableAdapter.Connection = connect;
                connect.Open();
                try
                {
                    while (iterator.MoveNext())
                    {
                        count++;
                        // The float division keeps fractions. For example, row 3 of 8 gives
                        // (3/8)*100 = 37.5, which is truncated to 37; integer division would give
                        // 0 until the last row.
                        if (progress != null)
                            progress(
                                (int)(((float)count / reportData.allImportingRecCount) * 100),
                                count,
                                reportData.allImportingRecCount,
                                Misc.m720,
                                ref userbreak);
                        if (userbreak)
                            throw new UserBreakException();
                        // Cells are read by position. The first cell, the source ID, is skipped,
                        // and the next three are taken as name, hpd and rule. If a row has fewer
                        // cells, MoveToNext returns false and the navigator does not move, so
                        // later variables repeat the last value read.
                        iterator.Current.MoveToFirstChild();
                        iterator.Current.MoveToNext();
                        string name = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string hpd = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string rule = iterator.Current.Value;
                        // Moving back to the row element keeps the iterator's current node on a
                        // row, so the next MoveNext advances to the following row.
                        iterator.Current.MoveToParent();
                        // Only hpd and rule are converted; name is inserted as read.
                        SetNullIfNullValue(ref hpd);
                        SetNullIfNullValue(ref rule);
                        try
                        {
                            //insert rows
                            if (tableAdapter.InsertGroup(name, hpd, rule) == 1)
                            {
                                reportData.recInsertedCount++;
                                reportData.recInserted += name + "\n";
                            }
                        }
                        catch (OleDbException)
                        {
                            //so duplicate found
                            if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates)
                            {
                                reportData.recSkippedCount++;
                                reportData.recSkipped += name + "\n";
                                continue;
                            }
                            else //update duplicates
                            {
                                // The name is passed both as the new value and as the key. The
                                // existing group with that name therefore keeps its name and gets
                                // the imported hpd and rule.
                                if (tableAdapter.UpdateGroup(name, hpd, rule, name) == 1)
                                {
                                    reportData.recUpdatedCount++;
                                    reportData.recUpdated += name + "\n";
                                }
                                else
                                {
                                    reportData.recUpdatingErrorCount++;
                                    reportData.recUpdatingError += name + "\n";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when a user break or an error ends the loop. In that case the
                    // exception propagates, and no report is built.
                    connect.Close();
                    tableAdapter.Dispose();
                }
                report = ImportExportReport.CreateReport(reportData);
            }
            else
            {
                // Also returned when the file contains no Groups table at all.
                report = Misc.m159;
            }
            return report;
        }

        /// <summary>
        /// Works in three passes over one parsed document, all on one shared connection. The Groups
        /// pass maps source group IDs to existing database IDs, or keeps unmatched groups aside.
        /// The Transponder Codes pass does the same for employees' transponder numbers. The Users
        /// pass inserts or updates the employees themselves. taids must not be null; it receives a
        /// TAIDDescriptor of old and new value for TAIDs rewritten by
        /// ConvertTaidIntoNumberRepresentation.
        /// </summary>
        public static string ImportEmployeesFromPRMaster(
            string fileName,
            string connectionString,
            MergingDuplicatesOptions options,
            ProgressEvent progress,
            ref List<TAIDDescriptor> taids)
        {
            // This connection serves every adapter and lookup below, and the using block closes it
            // on every exit path.
            using (OleDbConnection connect = new OleDbConnection(connectionString))
            {
                if (connect.State != ConnectionState.Open)
                    connect.Open();
                XPathDocument doc;
                using (FileStream prmFile = new FileStream(fileName, FileMode.Open))
                {
                    prmFile.Seek(headerPRMasterXMLFile.Length, SeekOrigin.Begin);
                    doc = new XPathDocument(prmFile);
                }
                XPathNavigator nav = doc.CreateNavigator();
                string xpathWaysFind = "//table/rows/row[../../@name='Groups']";
                XPathExpression expression =
                    nav.Compile(xpathWaysFind);
                XPathNodeIterator iterator;
                iterator = nav.Select(expression);
                // gids maps a source group ID to the database EmployeeGroupID, as text. tmp1 maps
                // a source group ID that matched no existing name to its packed "name|hpd|rule"
                // values, so the group can be created when an employee needs it.
                Dictionary<string, string> gids = new Dictionary<string, string>();
                Dictionary<string, string> tmp1 = new Dictionary<string, string>();
                if (iterator.Count > 0)
                {
                    // All groups are loaded once, and each name is matched in memory with
                    // DataTable.Select instead of one query per row.
                    EmplGroupsDataSet.EmployeeGroupsDataTable gdt = Tables.GetEmployeeGroupsDataTable(connect);
                    while (iterator.MoveNext())
                    {
                        iterator.Current.MoveToFirstChild();
                        string id = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string name = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string hpd = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string rule = iterator.Current.Value;
                        // Unlike the group import, this pass also reads the first cell, because
                        // the source ID is the key used by the Users rows.
                        SetEmptyIfNullValue(ref hpd);
                        SetEmptyIfNullValue(ref rule);
                        iterator.Current.MoveToParent();
                        string filter = string.Empty;
                        try
                        {
                            // EscapeLikeValue doubles any apostrophe in the name, so a name
                            // containing one does not end the quoted literal in the filter
                            // expression.
                            filter = string.Format("Name='{0}'", EscapeLikeValue(name));
                            DataRow[] rows1 = gdt.Select(filter);
                            if (rows1 != null && rows1.Length > 0)
                            {
                                DataRow row1 = rows1[0];
                                // Only the first matching row is used.
                                gids.Add(id, row1["EmployeeGroupID"].ToString());
                            }
                            else
                            {
                                // For example, name "Office", hpd "8" and an empty rule pack to
                                // "Office|8|", which Split later returns as three items, the last
                                // one empty.
                                tmp1.Add(id, string.Format("{0}|{1}|{2}",  name, hpd,  rule));
                            }
                        }
                        catch
                        {
                            MessageBox.Show(filter);
                        }
                    }
                }

                // The Transponder Codes rows are read by position as hex code, guid, employee ID
                // and two further cells. Only the first three are used below.
                string xpathWaysFind1 = "//table/rows/row[../../@name='Transponder Codes']";
                XPathExpression expression1 = nav.Compile(xpathWaysFind1);
                XPathNodeIterator iterator1 = nav.Select(expression1);

                Dictionary<string, string> tnos = new Dictionary<string, string>();
                Dictionary<string, string> tmp2 = new Dictionary<string, string>();
                if (iterator1.Count > 0)
                {
                    EmployeeTranspondersEditDataSet.EmployeeTranspondersDataTable tdt = Tables.GetEmployeeTranspondersDataTable(connect);
                    while (iterator1.MoveNext())
                    {
                        iterator1.Current.MoveToFirstChild();
                        string codeHEX = iterator1.Current.Value;
                        iterator1.Current.MoveToNext();
                        string guid = iterator1.Current.Value;
                        iterator1.Current.MoveToNext();
                        string emplID = iterator1.Current.Value;
                        iterator1.Current.MoveToNext();
                        string lostdt = iterator1.Current.Value;
                        iterator1.Current.MoveToNext();
                        string lstid = iterator1.Current.Value;
                        iterator1.Current.MoveToParent();
                        long code =0;
                        string codedec = string.Empty, codeHex = string.Empty;
                        try
                        {
                            // The hex text is parsed into a number. For example, "1A2B" gives
                            // 6699, so codedec is "6699" and codeHex is "0000001A2B". If parsing
                            // fails, code stays 0 and codedec stays empty.
                            code = Int64.Parse(codeHEX,
                                       System.Globalization.NumberStyles.HexNumber);
                            codedec = code.ToString();
                            codeHex = code.ToString("X").PadLeft(10, '0');
                        }
                        catch
                        {
                        }
                        // Existing transponders are matched by their decimal number quoted as
                        // text. After a parse failure this searches for '0'.
                        DataRow[] rows1 = tdt.Select(string.Format("TransponderNo = '{0}'", code));
                        if (rows1 != null && rows1.Length > 0)
                        {
                            try
                            {
                                DataRow row1 = rows1[0];
                                // tnos maps the source employee ID to an existing transponder
                                // number. A repeated employee ID makes Add throw; the exception is
                                // swallowed, so the first entry wins.
                                tnos.Add(emplID, row1["TransponderNo"].ToString());
                            }
                            catch
                            {
                            }
                        }
                        else
                        {
                            try
                            {
                                // Transponders not yet in the database are kept as "guid|decimal".
                                // An empty decimal part, left by a failed hex parse, later becomes
                                // a null number, and no transponder is inserted for it.
                                tmp2.Add(emplID, string.Format("{0}|{1}", guid, codedec));
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                // The Users rows are the records actually imported and counted in the report. The
                // two earlier passes only prepare lookups.
                string xpathWaysFind2 = "//table/rows/row[../../@name='Users']";
                XPathExpression expression2 = nav.Compile(xpathWaysFind2);
                XPathNodeIterator iterator2 = nav.Select(expression2);

                bool userbreak = false;
                if (progress != null)
                    progress(0, 0, 0, Misc.m721, ref userbreak);
                if (userbreak)
                    throw new UserBreakException();
                int count = 0;


                string report = string.Empty;
                if (iterator2.Count > 0)
                {
                    ImportExportReportData reportData = new ImportExportReportData(iterator2.Count);
                    EmployeesTableAdapter tableAdapter = new EmployeesTableAdapter();
                    tableAdapter.Connection = connect;
                    // Existing employees are counted so that each insert can be checked against
                    // the cap. A Program.MaxUsers of 0 means no cap, represented by int.MaxValue.
                    int existingEmpl = (int)tableAdapter.GetEmployeesCount();
                    int maxEmpl = int.MaxValue;
                    if (Program.MaxUsers != 0)
                        maxEmpl = Program.MaxUsers;
                    try
                    {
                        while (iterator2.MoveNext())
                        {
                            count++;
                            if (progress != null)
                                progress((int)(((float)count / reportData.allImportingRecCount) * 100),
                                    count,
                                    reportData.allImportingRecCount,
                                    Misc.m721,
                                    ref userbreak);
                            if (userbreak)
                                throw new UserBreakException();
                            // The Users cells are read by position. Cell 1 is the source ID, 3
                            // first name, 4 second name, 5 TAID, 7 group ID, 11 photo path, 12 to
                            // 15 title, email, comment and note, and 20 the lost flag. The cells
                            // in between are skipped.
                            iterator2.Current.MoveToFirstChild();
                            string id = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            //first
                            string first = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            //second
                            string second = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            //TAID
                            string taid = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            //grp
                            string grpid = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            //photo
                            string photo = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            string title = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            string email = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            string comment = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            string note = iterator2.Current.Value;
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            iterator2.Current.MoveToNext();
                            //lost
                            string islost = iterator2.Current.Value;

                            iterator2.Current.MoveToParent();
                            // Rows flagged as lost, compared without regard to case, are dropped
                            // without any report entry, though they still advance the progress
                            // count.
                            if (islost.ToLower() == "true")
                                continue;
                            


                        //convert NULL strings to null
                            SetNullIfNullValue(ref first);
                            SetNullIfNullValue(ref second);
                            SetNullIfNullValue(ref taid);
                            SetNullIfNullValue(ref title);
                            SetNullIfNullValue(ref email);
                            SetNullIfNullValue(ref comment);
                            SetNullIfNullValue(ref note);

                        //import group (if another then the one already exists)
                            if (gids.ContainsKey(grpid))
                            {
                                grpid = gids[grpid];
                            }
                            else if (!string.IsNullOrEmpty(taid))
                            {
                                if (!tmp1.ContainsKey(grpid))
                                {
                                    reportData.recUpdatingErrorCount++;
                                    reportData.recUpdatingError += first + " " + second + "\n";
                                    continue;
                                }
                                string[] values = tmp1[grpid].Split(new char[]{'|'});
                                string name = values[0];
                                // Reverses the earlier packing, so an empty hpd or rule is stored
                                // as null again.
                                string hpd = values[1] == string.Empty ? null : values[1];
                                string rule = values[2] == string.Empty ? null : values[2];
                                try
                                {
                                    // A group created here is counted among the inserted records,
                                    // with the prefix Misc.m506, so the report lists groups and
                                    // employees together.
                                    if (DataSets.EmplGroupsDataSet.GetEmployeeGroupsTableAdapter(connect).InsertGroup(name, hpd, rule) == 1)
                                    {
                                        reportData.recInsertedCount++;
                                        reportData.recInserted += Misc.m506 + " " + name + "\n";
                                        // The new group is read back by name to learn its database
                                        // ID. Adding it to gids means later employees in the same
                                        // source group reuse it instead of inserting it again. The
                                        // current operator also gets a privilege on the new group.
                                        EmplGroupsDataSet.EmployeeGroupsDataTable gdt = DataSets.EmplGroupsDataSet.GetEmployeeGroupsTableAdapter(connect).GetDataByName(name);
                                        if (gdt.Rows.Count > 0)
                                        {
                                            DataRow row = gdt.Rows[0];
                                            gids.Add(grpid, row["EmployeeGroupID"].ToString());

                                            MainForm.OperatorPermissions.InsertCurrentOperatorPrivilegeToNewGroup(
                                                connect,
                                                MainForm.OperatorID,
                                                (int)row["EmployeeGroupID"]);

                                            grpid = gids[grpid];
                                        }
                                        else
                                        {
                                            // If the new group cannot be found by name, an error
                                            // box is shown and grpid keeps the source ID.
                                            MainForm.ShowError("!!!"); ;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any exception while creating the group is shown to the user.
                                    // The employee then continues with grpid unchanged.
                                    MainForm.ShowError(ex.Message);
                                }
                            }

                            string combineName = first + " " + second;


                            // A photo is loaded only for employees with a TAID and a real path. It
                            // is scaled to 110 by 144 pixels and stored as PNG bytes. A missing
                            // file is reported as an error, but the employee is still imported
                            // without a photo.
                            byte[] image = null;

                            if (!string.IsNullOrEmpty(taid))
                            {
                                if (!string.IsNullOrEmpty(photo) && photo != "null")
                                {
                                    if (File.Exists(photo))
                                    {
                                        Image image1 = Image.FromFile(photo);
                                        Bitmap image2 = new Bitmap(image1, new System.Drawing.Size(110, 144));
                                        MemoryStream stream = new MemoryStream();
                                        try
                                        {
                                            image2.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                                            stream.Position = 0;
                                            image = stream.ToArray();
                                            stream.Close();
                                        }
                                        finally
                                        {
                                            if (stream != null)
                                                stream.Dispose();
                                        }
                                    }
                                    else
                                    {
                                        reportData.recUpdatingErrorCount++;
                                        reportData.recUpdatingError += combineName + string.Format(" ({0} {1})", Misc.m507, photo) + "\n";
                                    }
                                }
                            }


                            // Holds the TAID as read, so a descriptor can pair it with the
                            // converted form.
                            string oldTAID = taid;

                            // Only employees whose transponder is not yet in the database, and who
                            // have a TAID, get a transponder inserted. This happens before the
                            // employee row itself is inserted.
                            if (tmp2.ContainsKey(id))
                            {
                                if (!string.IsNullOrEmpty(taid))
                                {
                                    // A TAID not in the new form is rewritten. The descriptor is
                                    // added unless taids.Contains already reports it.
                                    if (!TAIDDescriptor.IsNewTAIDValid(taid))
                                    {
                                        oldTAID = taid;
                                        taid = TAIDDescriptor.ConvertTaidIntoNumberRepresentation(taid);

                                        TAIDDescriptor taidDescr = new TAIDDescriptor(oldTAID, taid);
                                        if (!taids.Contains(taidDescr))
                                            taids.Add(taidDescr);
                                    }
                                    string[] values1 = tmp2[id].Split(new char[] { '|' });
                                    // The transponder is linked using the employee's source ID
                                    // from the file, converted to an integer.
                                    int emplTId = Convert.ToInt32(id);
                                    string transp = values1[1] == string.Empty ? null : values1[1];
                                    // import transponder (if another then the one already exists)
                                    try
                                    {
                                        if (transp != null)
                                        {
                                            // The affected-row count is not checked. Only an
                                            // exception, shown in an error box, reveals a failure
                                            // here.
                                            if (DataSets.EmployeeTranspondersEditDataSet.GetEmployeesTranspondersTableAdapter(connect).InsertTransponder(emplTId, taid, transp) == 1)
                                            {
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        MainForm.ShowError(ex.Message);
                                    }
                                    
                                }
                            }


                            try
                            {
                                // Runs for every employee, including those without a tmp2 entry. A
                                // TAID still not in the new form is converted here before the
                                // insert.
                                if (!TAIDDescriptor.IsNewTAIDValid(taid))
                                {
                                    oldTAID = taid;
                                    taid = TAIDDescriptor.ConvertTaidIntoNumberRepresentation(taid);

                                    TAIDDescriptor taidDescr = new TAIDDescriptor(oldTAID, taid);
                                    taids.Add(taidDescr);
                                }

                                // int.Parse needs a numeric grpid. A FormatException is not caught
                                // by the handlers below, so it ends the whole import.
                                if (tableAdapter.InsertEmployee(
                                                                int.Parse(grpid), 
                                                                taid, 
                                                                first,
                                                                second, 
                                                                null, 
                                                                title, 
                                                                email, 
                                                                comment, 
                                                                note, 
                                                                null, 
                                                                null, 
                                                                image,
                                                                null) == 1)
                                {
                                    // The cap is checked after a successful insert. For example,
                                    // with a cap of 50 and 49 existing employees, the next insert
                                    // brings the count to 50 and is kept. The one after that
                                    // brings it to 51 and is deleted by its TAID. The counter is
                                    // not decreased after the delete, so every later insert is
                                    // also undone.
                                    existingEmpl++;
                                    if (existingEmpl > maxEmpl)
                                    {
                                        reportData.recEmployeeSkippedCount++;
                                        reportData.recEmployeeSkipped +=
                                            String.Format("[{0}] {1} {2}", taid, second, first) + "\n";
                                        
                                        tableAdapter.DeleteEmployee(taid);

                                        continue;
                                    }
                                    reportData.recInsertedCount++;
                                    reportData.recInserted += combineName + "\n";
                                }
                            }
                            catch (ArgumentNullException ex)
                            {
                                // The adapter's ArgumentNullException message is searched for the
                                // required column name. When more than one name is found, the last
                                // match wins, and the report line carries that cause.
                                string cause = string.Empty;
                                if (ex.Message.IndexOf("EmployeeTAID") > -1)
                                    cause = Misc.m163;
                                if (ex.Message.IndexOf("FirstName") > -1)
                                    cause = Misc.m164;
                                if (ex.Message.IndexOf("LastName") > -1)
                                    cause = Misc.m165;

                                reportData.recUpdatingErrorCount++;
                                reportData.recUpdatingError += combineName + string.Format(" ({0} {1})", cause, Misc.m166) + "\n";
                            }
                            catch (OleDbException)
                            {
                                //so duplicate found
                                if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates)
                                {
                                    reportData.recSkippedCount++;
                                    reportData.recSkipped += combineName + "\n";
                                    continue;
                                }
                                else //update duplicates
                                {
                                    try
                                    {
                                        DateTime? employmentDate = null;
                                        DateTime? dismissalDate = null;
                                        int? calID = null;
                                        // The existing employee is found by TAID. Its calendar,
                                        // employment date and dismissal date are read first so
                                        // that the update passes them back unchanged, because the
                                        // file does not supply them.
                                        EmplDetailsEditDataSet.EmployeesDataTable dt = tableAdapter.GetDataByEmployeeTAID(taid);
                                        if (dt.Rows.Count > 0)
                                        {
                                            if (!dt[0].IsCalendarIDNull())
                                                calID = dt[0].CalendarID;
                                            if (!dt[0].IsEmploymentDateNull())
                                                employmentDate = dt[0].EmploymentDate;
                                            if (!dt[0].IsDismissedDateNull())
                                                dismissalDate = dt[0].DismissedDate;
                                        }

                                        // The last argument is the key. The row with this TAID
                                        // gets the imported group, names, contact fields and
                                        // photo.
                                        if (tableAdapter.UpdateEmployee(
                                                                     int.Parse(grpid), 
                                                                     taid, 
                                                                     first,
                                                                     second, 
                                                                     calID, 
                                                                     title,
                                                                     email, 
                                                                     comment, 
                                                                     note, 
                                                                     employmentDate,
                                                                     dismissalDate, 
                                                                     image, 
                                                                     null, 
                                                                     taid) == 1)
                                        {
                                            reportData.recUpdatedCount++;
                                            reportData.recUpdated += combineName + "\n";
                                        }
                                        else
                                        {
                                            reportData.recUpdatingErrorCount++;
                                            reportData.recUpdatingError += combineName + "\n";
                                        }
                                    }
                                    catch (ArgumentNullException ex)
                                    {
                                        string cause = string.Empty;
                                        if (ex.Message.IndexOf("EmployeeTAID") > -1)
                                            cause = Misc.m163;
                                        if (ex.Message.IndexOf("FirstName") > -1)
                                            cause = Misc.m164;
                                        if (ex.Message.IndexOf("LastName") > -1)
                                            cause = Misc.m165;

                                        reportData.recUpdatingErrorCount++;
                                        reportData.recUpdatingError += combineName + string.Format(" ({0} {1})", cause, Misc.m166) + "\n";
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Only the adapter is disposed here; the shared connection is closed by
                        // the enclosing using block.
                        tableAdapter.Dispose();
                    }
                    report = ImportExportReport.CreateReport(reportData);
                }
                else
                {
                    // Returned when the Users table has no rows, even if groups were matched in
                    // the earlier passes.
                    report = Misc.m159;
                }
                return report;
            }
        }

        /// <summary>
        /// Builds an escaped copy of value character by character; value must not be null.
        /// Brackets, '%' and '*' are wrapped in brackets, and an apostrophe is doubled. For
        /// example, "a[b]'c" becomes "a[[]b[]]''c".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                switch (c)
                {
                    case ']':
                    case '[':
                    case '%':
                    case '*':
                        sb.Append("[").Append(c).Append("]");
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// First finds the positions of the Name, Custom1, Custom2 and SectionID columns in the
        /// Readers table's field list. It then reads each Readers row by those positions and builds
        /// a "section/number/flag" TAID for the control point. It returns the report, or Misc.m159
        /// when there are no rows.
        /// </summary>
        public static string ImportControlPointsFromPRMaster(
            string fileName,
            string connectionString,
            MergingDuplicatesOptions options,
            ProgressEvent progress)
        {
            XPathDocument doc;
            using (FileStream prmFile = new FileStream(fileName, FileMode.Open))
            {
                prmFile.Seek(headerPRMasterXMLFile.Length, SeekOrigin.Begin);
                doc = new XPathDocument(prmFile);
            }
            XPathNavigator nav = doc.CreateNavigator();
            string xpathWaysFind = "//table/fields/field[../../@name='Readers']";
            XPathExpression expression =
                nav.Compile(xpathWaysFind);
            XPathNodeIterator iterator;
            iterator = nav.Select(expression);

            int nameIndex = -1;
            int groupIndex = -1;
            int in1Index = -1;
            int in2Index = -1;
            // CurrentPosition is 1-based, which matches the cell counter used for rows below. The
            // search stops at SectionID, so a column listed after it is never found and its index
            // stays -1.
            while (iterator.MoveNext())
            {
                // A field is recognised when its markup contains the column name in double quotes,
                // such as an attribute value.
                if (iterator.Current.OuterXml.Contains("\"Name\""))
                    nameIndex = iterator.CurrentPosition;
                if (iterator.Current.OuterXml.Contains("\"Custom1\""))
                    in1Index = iterator.CurrentPosition;
                if (iterator.Current.OuterXml.Contains("\"Custom2\""))
                    in2Index = iterator.CurrentPosition;
                if (iterator.Current.OuterXml.Contains("\"SectionID\""))
                {
                    groupIndex = iterator.CurrentPosition;
                    break;
                }
            }

            Dratara.TimeAndAttendance.DataSets.CommChannelDetailsEditDataSet.CommunicationChannelDataTable ccdt =
                Tables.GetCommunicationChannelDataTable(connectionString);

            string xpathWaysFind2 = "//table/rows/row[../../@name='Readers']";
            XPathExpression expression2 =
                nav.Compile(xpathWaysFind2);
            XPathNodeIterator iterator2;
            iterator2 = nav.Select(expression2);

            bool userbreak = false;
            if (progress != null)
                progress(0, 0, 0, Misc.m722, ref userbreak);
            if (userbreak)
                throw new UserBreakException();
            int count = 0;

            string report = string.Empty;
            if (iterator2.Count > 0)
            {
                ImportExportReportData reportData = new ImportExportReportData(iterator2.Count);

                OleDbConnection connect = new OleDbConnection(connectionString);

                ControlPointsTableAdapter tableAdapter =
                    new ControlPointsTableAdapter();
                tableAdapter.Connection = connect;
                Dratara.TimeAndAttendance.DataSets.CommunicationChannelsDataSetTableAdapters.CommunicationChannelTableAdapter
                     ccTableAdapter =
                    new Dratara.TimeAndAttendance.DataSets.CommunicationChannelsDataSetTableAdapters.CommunicationChannelTableAdapter();
                ccTableAdapter.Connection = connect;
                connect.Open();
                try
                {
                    while (iterator2.MoveNext())
                    {
                        count++;
                        if (progress != null)
                            progress(
                                (int)(((float)count / reportData.allImportingRecCount) * 100),
                                count,
                                reportData.allImportingRecCount,
                                Misc.m722,
                                ref userbreak);
                        if (userbreak)
                            throw new UserBreakException();
                        // curInd starts at 1 for the first cell, the reader ID, and rises with
                        // each sibling, in step with the field positions found above. Columns
                        // whose index is -1 never match, so they stay null. The scan stops at the
                        // section cell.
                        iterator2.Current.MoveToFirstChild();
                        string id = iterator2.Current.Value;
                        string name = null;
                        string groupId = null;
                        string in1 = null;
                        string in2 = null;
                        int curInd = 1;
                        while (iterator2.Current.MoveToNext())
                        {
                            curInd++;
                            if (curInd == nameIndex)
                                name = iterator2.Current.Value;
                            if (curInd == in1Index)
                                in1 = iterator2.Current.Value;
                            if (curInd == in2Index)
                                in2 = iterator2.Current.Value;
                            if (curInd == groupIndex)
                            {
                                groupId = iterator2.Current.Value;
                                break;
                            }
                        }
                        iterator2.Current.MoveToParent();
                        SetNullIfNullValue(ref in1);
                        SetNullIfNullValue(ref in2);
                        // For example, section "3" and ID "7" give "3/7/1". An ID of 1005 gives
                        // "3/5/0", because IDs of 1000 and above lose 1000 and get the 0 flag. A
                        // non-numeric ID throws outside the handlers and ends the import.
                        string pointTAID = groupId + "/";
                        if (Int32.Parse(id) < 1000)
                            pointTAID += string.Format("{0}/1", id);
                        else
                            pointTAID += string.Format("{0}/0", (Int32.Parse(id) - 1000));
                        try
                        {
                            int addr = GetAddrFromTAID(pointTAID);
                            int howManySS = 0;
                            // When no subsystem exists for this section yet, a communication
                            // channel is created using the section ID for both ID arguments, along
                            // with a fixed host and port. Any failure of that insert is ignored.
                            howManySS = (int)DataSets.SimpleQuestionsDataSet.GetQueriesTableAdapter(connect).GetHowManySuchSubsystems(Int32.Parse(groupId));
                            bool bAllReadersBelongsToDifferentGroup = howManySS > 0;
                            if (!bAllReadersBelongsToDifferentGroup)
                            {
                                try
                                {
                                    ccTableAdapter.InsertUnknownCommChannel(
                                        Int32.Parse(groupId),
                                        Int32.Parse(groupId),
                                        "127.0.0.1",
                                        2101);
                                }
                                catch
                                {
                                }
                            }
                            // The middle segment of the TAID becomes the address; the remaining
                            // values are fixed constants.
                            if (tableAdapter.InsertControlPoint(
                                name,
                                in1,
                                in2,
                                pointTAID,
                                addr,
                                true,
                                1,
                                234,
                                "127.0.0.1") == 1)
                            {
                                reportData.recInsertedCount++;
                                reportData.recInserted += name + "\n";
                            }
                        }
                        catch (ArgumentNullException ex)
                        {
                            // Only a missing Name is mapped to a specific cause, Misc.m167; other
                            // null arguments leave the cause empty.
                            string cause = string.Empty;
                            if (ex.Message.IndexOf("Name") > -1)
                                cause = Misc.m167;

                            reportData.recUpdatingErrorCount++;
                            reportData.recUpdatingError += name + string.Format(" ({0} {1})", cause, Misc.m166) + "\n";
                        }
                        catch (OleDbException)
                        {
                            //so duplicate found
                            if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates)
                            {
                                reportData.recSkippedCount++;
                                reportData.recSkipped += name + "\n";
                                continue;
                            }
                            else //update duplicates
                            {
                                try
                                {
                                    // The update is keyed by the TAID, so an existing point with
                                    // the same section, number and flag gets the imported name and
                                    // custom values.
                                    if (tableAdapter.UpdateControlPoint(
                                         name,
                                         in1,
                                         in2,
                                         pointTAID,
                                         GetAddrFromTAID(pointTAID),
                                         true,
                                         1,
                                         234,
                                         "127.0.0.1",
                                         pointTAID) == 1)
                                    {
                                        reportData.recUpdatedCount++;
                                        reportData.recUpdated += name + "\n";
                                    }
                                    else
                                    {
                                        reportData.recUpdatingErrorCount++;
                                        reportData.recUpdatingError += name + "\n";
                                    }
                                }
                                catch (ArgumentNullException ex)
                                {
                                    string cause = string.Empty;
                                    if (ex.Message.IndexOf("Name") > -1)
                                        cause = Misc.m167;

                                    reportData.recUpdatingErrorCount++;
                                    reportData.recUpdatingError += name + string.Format(" ({0} {1})", cause, Misc.m166) + "\n";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Only this adapter is disposed; ccTableAdapter shares the connection closed
                    // here.
                    connect.Close();
                    tableAdapter.Dispose();
                }
                report = ImportExportReport.CreateReport(reportData);
            }
            else
            {
                report = Misc.m159;
            }
            return report;
        }


        /// <summary>
        /// Returns the second '/'-separated segment as an integer. For example, "3/7/1" gives 7. A
        /// TAID without a second segment, or with a non-numeric one, gives 0.
        /// </summary>
        private static int GetAddrFromTAID(string PointTAID)
        {
            string[] values = PointTAID.Split(new char[] { '/' });
            int attempt_ret = 0;
            try
            {
                attempt_ret = Convert.ToInt32(values[1]);
            }
            catch
            {
            }
            return attempt_ret;
        }


        /// <summary>
        /// Imports the Reader Types rows as event types keyed by the code in their first cell.
        /// Cells 1 and 2 are the code and the title; later cells are reached by position. It
        /// returns the report, or Misc.m159 when there are no rows.
        /// </summary>
        public static string ImportEventTypesFromPRMaster(
            string fileName,
            string connectionString,
            MergingDuplicatesOptions options,
            ProgressEvent progress)
        {
            XPathDocument doc;
            using (FileStream prmFile = new FileStream(fileName, FileMode.Open))
            {
                prmFile.Seek(headerPRMasterXMLFile.Length, SeekOrigin.Begin);
                doc = new XPathDocument(prmFile);
            }
            XPathNavigator nav = doc.CreateNavigator();
            string xpathWaysFind = "//table/rows/row[../../@name='Reader Types']";
            XPathExpression expression =
                nav.Compile(xpathWaysFind);
            XPathNodeIterator iterator;
            iterator = nav.Select(expression);

            bool userbreak = false;
            if (progress != null)
                progress(0, 0, 0, Misc.m723, ref userbreak);
            if (userbreak)
                throw new UserBreakException();
            int count = 0;

            string report = string.Empty;
            if (iterator.Count > 0)
            {
                ImportExportReportData reportData = new ImportExportReportData(iterator.Count);

                OleDbConnection connect = new OleDbConnection(connectionString);

                EventTypesTableAdapter tableAdapter =
                    new EventTypesTableAdapter();
                tableAdapter.Connection = connect;
                connect.Open();
                try
                {
                    while (iterator.MoveNext())
                    {
                        count++;
                        if (progress != null)
                            progress(
                                (int)(((float)count / reportData.allImportingRecCount) * 100),
                                count,
                                reportData.allImportingRecCount,
                                Misc.m723,
                                ref userbreak);
                        if (userbreak)
                            throw new UserBreakException();
                        //ид 0
                        iterator.Current.MoveToFirstChild();
                        // The code is parsed outside the handlers, so a non-numeric first cell
                        // ends the import.
                        int ID = int.Parse(iterator.Current.Value);
                        iterator.Current.MoveToNext();
                        //name 1
                        string Title = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        //res 2
                        iterator.Current.MoveToNext();
                        iterator.Current.MoveToNext();
                        iterator.Current.MoveToNext();
                        string smart = iterator.Current.Value;
                        iterator.Current.MoveToNext();
                        string passB = iterator.Current.Value;
                        iterator.Current.MoveToParent();
                        try
                        {
                            // When no event type has this code but another one already uses the
                            // title, a dash and a 32-digit hexadecimal GUID are appended, so the
                            // title stays distinct. When the code already exists, the title is
                            // left unchanged, and a failing insert falls to the duplicate branch.
                            EventTypesDataSet.EventTypesDataTable dt = 
                                tableAdapter.GetDataByEventCode(ID);
                            //check if title was existed
                            if (dt.Rows.Count == 0)
                            {
                                dt = tableAdapter.GetDataByName(Title);
                                if (dt.Rows.Count > 0)
                                    Title = Title + " - " + System.Guid.NewGuid().ToString("N"); 
                            }

                            // For example, "Main entrance door" (18 characters) gives "Main
                            // entrance do". Because the GUID suffix is appended at the end, it
                            // seldom reaches the short title.
                            string ShortTitle = Title.Length > 16 ? Title.Substring(0, 16) : Title;

                            //insert rows
                            if (tableAdapter.InsertEventType(ID, Title, false, ShortTitle) == 1)
                            {
                                reportData.recInsertedCount++;
                                reportData.recInserted += Title + "\n";
                            }
                        }
                        catch (OleDbException)
                        {
                            //so duplicate found
                            if (options == MergingDuplicatesOptions.IgnoreImportedDuplicates)
                            {
                                reportData.recSkippedCount++;
                                reportData.recSkipped += Title + "\n";
                                continue;
                            }
                            else //update duplicates
                            {
                                // The row for this code is read so its Predefined value is kept.
                                // The title is renamed only when a different event type already
                                // holds it, so re-importing the same code and title keeps the
                                // title unchanged.
                                EventTypesDataSet.EventTypesDataTable dt =
                                    tableAdapter.GetDataByEventCode(ID);
                                EventTypesDataSet.EventTypesDataTable dtn =
                                    tableAdapter.GetDataByName(Title);
                                //check if title was existed
                                if (dtn.Rows.Count > 0 && dtn[0].EventTypeID != dt[0].EventTypeID)
                                    Title = Title + " - " + System.Guid.NewGuid().ToString("N"); 
                                // The last argument is the key, so the event type with this code
                                // gets the new title.
                                if (tableAdapter.UpdateEventType(ID, Title, dt[0].Predefined, ID) == 1)
                                {
                                    reportData.recUpdatedCount++;
                                    reportData.recUpdated += Title + "\n";
                                }
                                else
                                {
                                    reportData.recUpdatingErrorCount++;
                                    reportData.recUpdatingError += Title + "\n";
                                }
                            }
                        }
                    }
                }
                finally
                {
                    connect.Close();
                    tableAdapter.Dispose();
                }
                report = ImportExportReport.CreateReport(reportData);
            }
            else
            {
                report = Misc.m159;
            }
            return report;
        }

        /// <summary>
        /// The opening text expected at the start of the file. Only its length is used: the import
        /// methods seek past that many bytes before parsing, so the file's own header must be
        /// exactly this long.
        /// </summary>
        private static string headerPRMasterXMLFile = "<?xml version=\"1.0\" encoding=\"utf-8\"?>  <?xml:stylesheet type=\"text/xsl\" href=\"XMLtoHTMLTransform.xsl\"?>  ";
    }
}
