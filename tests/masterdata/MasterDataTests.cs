/*
 * Drives the application's MainForm through reflection to run master-data jobs end to end on a new
 * data file. The jobs cover groups, employees, events, leave entitlements, absences, calendars,
 * day definitions, attendance and event types, type pairs and operators. SetUp opens the form and
 * a new file through the shared MainFormTests helper. Each test opens a grid document by invoking
 * MainForm's handler, presses tool-strip items, and answers the modal dialogs through Dialogs,
 * whose UI-thread timer acts while a modal loop runs. Rows are seeded and checked through Execute
 * and Scalar on short-lived connections, and private fields and string resources are reached by
 * reflection.
 */
extern alias dratara;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using OleDbCommand = dratara::System.Data.OleDb.OleDbCommand;
using OleDbConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.MasterData
{
    /// <summary>
    /// The master-data jobs on a new data file made from the template, each through the
    /// MainForm handler that opens its document and the document's own tool strip and dialogs,
    /// answered as a user would. The tests begin behind the licence check, as tests/mainform does.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class MasterDataTests
    {
        /// <summary>
        /// Application types are looked up by full name in this assembly, so the tests need no
        /// compile-time access to MainForm, GridDocument or Misc.
        /// </summary>
        static readonly Assembly App = typeof(dratara::Dratara.TimeAndAttendance.Forms.DialogHostForm).Assembly;
        static Type MainFormType { get { return App.GetType("Dratara.TimeAndAttendance.Forms.MainForm", true); } }
        static Type GridDocumentType { get { return App.GetType("Dratara.TimeAndAttendance.Forms.GridDocument", true); } }

        /// <summary>
        /// _mainForm owns opening and closing the window; _main is copied from it in SetUp after
        /// the data file exists.
        /// </summary>
        readonly MainFormJobs.MainFormTests _mainForm = new MainFormJobs.MainFormTests();
        Form _main;

        [OneTimeSetUp]
        public void PlaceCultureFiles() { _mainForm.PlaceCultureFiles(); }

        [SetUp]
        public void OpenNewDataFile()
        {
            // The form must be open before NewDataFile creates and opens the file from the
            // template.
            _mainForm.OpenMainForm();
            _mainForm.NewDataFile("masterdata.rt2");
            _main = _mainForm.Main;
        }

        [TearDown]
        public void CloseMainForm()
        {
            _mainForm.CloseMainForm();
        }

        [Test]
        public void EmployeeGroupIsAddedEditedAndDeletedAndNeedsAName()
        {
            // Open takes MainForm's handler name exactly as it is spelled there, together with the
            // document's type name.
            Control doc = Open("ViewEmloyeeGroups", "EmplGroups");
            // Tool 0 is add, and button1 on the host is OK. The grid is then expected to hold
            // exactly the new group.
            Dialog(doc, 0, f => { Text(f, "name_TextBox", "Office"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Is.EqualTo(new[] { "Office" }));

            string error = null;
            Dialog(doc, 0, f =>
            {
                // The name is set and then emptied, so the box has been edited before OK is
                // pressed with an empty name.
                Text(f, "name_TextBox", "x");
                Text(f, "name_TextBox", "");
                Click(f, "button1");
                Control name = f.Controls.Find("name_TextBox", true).Single();
                // The message comes from the errorProvider1 field of the name box's parent. Cancel
                // then closes the host so that Run can return.
                error = ((ErrorProvider)Field(name.Parent, "errorProvider1")).GetError(name);
                Click(f, "button2");
            });
            // Misc reads the expected text from the application's own resources, so the assertion
            // does not depend on the culture's wording.
            Assert.That(error, Is.EqualTo(Misc("m004")), "an empty name is refused with the code's own message");

            Select(doc, "Name", "Office");
            Dialog(doc, 1, f => { Text(f, "name_TextBox", "Workshop"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Is.EqualTo(new[] { "Workshop" }));

            Delete(doc, "Name", "Workshop");
        }

        [Test]
        public void EmployeeIsAddedWithAFreeTAIDAndDeleted()
        {
            Execute("INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (1, 'Office')");
            Control doc = Open("ViewEmloyees", "Employees");
            Assert.That(Tools(doc).Items[0].Enabled, "the administrator may add");
            // employee builds the answer for a given TAID. Setting DialogResult to OK closes the
            // host directly instead of clicking its button.
            Func<string, Action<Form>> employee = taid => f => { Text(f, "taidTextBox", taid); Text(f, "lastNameTextBox", "Kowal"); Text(f, "firstNameTextBox", "Jan"); f.DialogResult = DialogResult.OK; };
            Dialog(doc, 0, employee("1001"));
            Assert.That(Column(doc, "EmployeeTAID"), Is.EqualTo(new[] { "1001" }));

            string warning = null;
            // Reusing TAID 1001 opens a message box over the host. The second step reads and
            // confirms it, and the grid must still hold a single employee.
            new Dialogs().Then("DialogHostForm", employee("1001"))
                .Then("MessageBoxForm", f => { warning = (string)Field(f, "msgbox_text"); f.DialogResult = DialogResult.OK; })
                .Run(() => Tools(doc).Items[0].PerformClick());
            StringAssert.Contains(Misc("m033"), warning, "a TAID already used is refused with the code's own message");
            Assert.That(Column(doc, "EmployeeTAID"), Is.EqualTo(new[] { "1001" }));

            Delete(doc, "EmployeeTAID", "1001");
        }

        /// <summary>
        /// The Employees document on the employee Jan Kowal (ID 1) of the group Office, on the
        /// calendar of the current year.
        /// </summary>
        Control EmployeesWithJan()
        {
            // Group 1 and a calendar for the current year exist before the employee, who refers to
            // both by ID.
            Execute("INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (1, 'Office')");
            Execute("INSERT INTO Calendars (CalendarID, [Year], Name) VALUES (1, " + DateTime.Today.Year + ", 'Plan')");
            Execute("INSERT INTO Employees (EmployeeID, EmployeeTAID, LastName, FirstName, CalendarID, EmployeeGroupID) VALUES (1, '1001', 'Kowal', 'Jan', 1, 1)");
            return Open("ViewEmloyees", "Employees");
        }

        /// <summary>Jan, of the second group and calendar of the lists, keeps them when his name is edited.</summary>
        [Test]
        public void EmployeeEditedKeepsTheGroupAndCalendar()
        {
            Control doc = EmployeesWithJan();
            Execute("INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (2, 'Admin')");
            Execute("INSERT INTO Calendars (CalendarID, [Year], Name) VALUES (2, " + DateTime.Today.Year + ", 'Base')");
            // Group 2 and calendar 2 join the lists before the edit. Saving only the first name
            // must keep both stored IDs at 1.
            Dialog(doc, 1, f => { Text(f, "firstNameTextBox", "Janek"); f.DialogResult = DialogResult.OK; });
            // In Jet SQL, & joins the two IDs into one string, so a single scalar checks both of
            // them.
            Assert.That(Scalar("SELECT EmployeeGroupID & ' ' & CalendarID FROM Employees WHERE FirstName = 'Janek'"), Is.EqualTo("1 1"));
        }

        /// <summary>An event of Nowak, the second employee of the list, keeps its employee and type when its time is edited.</summary>
        [Test]
        public void EventEditedKeepsItsEmployee()
        {
            EmployeesWithJan();
            Execute("INSERT INTO Employees (EmployeeID, EmployeeTAID, LastName, FirstName, EmployeeGroupID) VALUES (2, '1002', 'Nowak', 'Ewa', 1)");
            Execute("INSERT INTO ControlPoints (ControlPointTAID, Name) VALUES ('1', 'Gate')");
            // INSERT ... SELECT takes the generated ID of the one control point; the event belongs
            // to employee 2 with event type 1.
            Execute("INSERT INTO Events ([DateTime], EmployeeID, ControlPointID, EventTypeID, Edited, Deleted) SELECT #2026-03-02 08:00#, 2, ControlPointID, 1, False, False FROM ControlPoints");
            Control doc = Open("ViewPassEvents", "Events");
            // The dialog's only DateTimePicker moves the event from 08:00 to 09:00; the row is
            // then looked up by its new time.
            Dialog(doc, 1, f => { MainFormJobs.MainFormTests.Controls(f).OfType<DateTimePicker>().Single().Value = new DateTime(2026, 3, 2, 9, 0, 0); f.DialogResult = DialogResult.OK; });
            Assert.That(Scalar("SELECT EmployeeID & ' ' & EventTypeID FROM Events WHERE [DateTime] = #2026-03-02 09:00#"), Is.EqualTo("2 1"));
        }

        [Test]
        public void LeaveEntitlementIsAddedForTheEmployee()
        {
            Control doc = EmployeesWithJan();
            // Tool 6 opens the entitlement dialog. Type 12 is chosen by value and 26 days are
            // entered for the current year.
            Dialog(doc, 6, f => { ((ComboBox)f.Controls.Find("nameComboBox", true).Single()).SelectedValue = 12; Text(f, "numDaysTextBox", "26"); Click(f, "button1"); });
            Assert.That(Scalar("SELECT NumDays FROM EmployeeHolidays WHERE EmployeeID = 1 AND AttendanceTypeID = 12 AND [Year] = " + DateTime.Today.Year), Is.EqualTo(26));
        }

        /// <summary>
        /// An absence of the vacation leave type in the current year, then the employee's
        /// entitlement of that type, which storing the absence gave 0 days, changed.
        /// </summary>
        [Test]
        public void AbsenceIsAddedAndTheEntitlementOfItsTypeChanged()
        {
            Control doc = EmployeesWithJan();
            var day = new DateTime(DateTime.Today.Year, 3, 2);
            // Tool 5 opens the absence calendar. YearCalendar is zero-based by month, so index 2
            // is March, the month of day.
            Dialog(doc, 5, f =>
            {
                var calendar = MainFormJobs.MainFormTests.Controls(f).OfType<dratara::Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl>().Single();
                calendar.CalendarControl.YearCalendar[2].SelectDate(day);
                var types = (BindingSource)Field(calendar, "attendanceTypesBindingSource");
                // Find gives the list index of the row with ID 12, and setting Position makes it
                // the current attendance type.
                types.Position = types.Find("AttendanceTypeID", 12);
                // The absence's own dialog (AttendanceControl) opens over the host.
                new Dialogs().Then("DialogHostForm", a => Click(a, "button1")).Run(() => ((ToolStripButton)Field(calendar, "toolStripButton4")).PerformClick());
                // After the inner dialog closes, the outer host's OK stores the absence.
                Click(f, "button1");
            });
            Assert.That(Scalar("SELECT AbsenceDate FROM EmployeeAbsences WHERE EmployeeID = 1 AND AttendanceTypeID = 12"), Is.EqualTo(day));

            // Storing the absence created the entitlement row with 0 days, so the dialog is
            // expected to open on type 12; entering 26 then updates that row.
            Dialog(doc, 6, f =>
            {
                Assert.That(((ComboBox)f.Controls.Find("nameComboBox", true).Single()).SelectedValue, Is.EqualTo(12));
                Text(f, "numDaysTextBox", "26");
                Click(f, "button1");
            });
            Assert.That(Scalar("SELECT NumDays FROM EmployeeHolidays WHERE EmployeeID = 1 AND AttendanceTypeID = 12 AND [Year] = " + day.Year), Is.EqualTo(26));
        }

        /// <summary>
        /// Jan, on a calendar of the leap year 2024, given the working day (P8, ID 1) on the day in
        /// his calendar's dialog, the hours dialog answered by hours, and the calendar saved as
        /// the host's OK saves it (called here, as an error there opens a message box).
        /// </summary>
        void CorrectJansDay(DateTime day, Action<Form> hours)
        {
            // The calendar's year is 2024, a leap year, so its February has the day 29 used by the
            // leap-day test.
            Execute("INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (1, 'Office')");
            Execute("INSERT INTO Calendars (CalendarID, [Year], Name) VALUES (1, 2024, 'Plan')");
            Execute("INSERT INTO Employees (EmployeeID, EmployeeTAID, LastName, FirstName, CalendarID, EmployeeGroupID) VALUES (1, '1001', 'Kowal', 'Jan', 1, 1)");
            Dialog(Open("ViewEmloyees", "Employees"), 8, f =>
            {
                var calendar = MainFormJobs.MainFormTests.Controls(f).OfType<dratara::Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl>().Single();
                // Month - 1 picks the month's calendar in the zero-based year view.
                calendar.CalendarControl.YearCalendar[day.Month - 1].SelectDate(day);
                var defs = (BindingSource)Field(calendar, "dayDefsBindingSource");
                defs.Position = defs.Find("DayDefinitionID", 1);
                // toolStripButton2 assigns the selected definition to the selected day and opens
                // the hours dialog, which hours answers.
                new Dialogs().Then("DialogHostForm", hours).Run(() => ((ToolStripButton)Field(calendar, "toolStripButton2")).PerformClick());
                // UpdateDatabase saves here, and Cancel then closes the host without running its
                // OK path.
                calendar.UpdateDatabase();
                Click(f, "button2");
            });
        }

        /// <summary>Jan's day with a stored correction (08:00-16:00) keeps the end, 18:00, set in its dialog.</summary>
        [Test]
        public void EmployeeCalendarDayKeepsTheHoursSetInItsDialog()
        {
            // The correction is stored on the same day the helper selects. The dialog then moves
            // its end from 16:00 to 18:00.
            Execute("INSERT INTO EmployeeCalendarDays (EmployeeID, CalendarID, [Month], [Day], DayDefinitionID, DayDefinitionBeginHour, DayDefinitionEndHour) VALUES (1, 1, 3, 4, 1, #2024-03-04 08:00#, #2024-03-04 16:00#)");
            CorrectJansDay(new DateTime(2024, 3, 4), a => { ((DateTimePicker)a.Controls.Find("toDateTimePicker", true).Single()).Value = new DateTime(2024, 3, 4, 18, 0, 0); Click(a, "button1"); });
            Assert.That(Scalar("SELECT DayDefinitionEndHour FROM EmployeeCalendarDays WHERE EmployeeID = 1 AND [Month] = 3 AND [Day] = 4"), Is.EqualTo(new DateTime(2024, 3, 4, 18, 0, 0)));
        }

        /// <summary>Jan's 29 February 2024, his first day of his own, is saved in any year of the clock.</summary>
        [Test]
        public void EmployeeCalendarDayOn29FebruaryIsSaved()
        {
            // The hours dialog is confirmed unchanged; the row must then exist for month 2, day
            // 29, whatever the current year is.
            CorrectJansDay(new DateTime(2024, 2, 29), a => Click(a, "button1"));
            Assert.That(Scalar("SELECT COUNT(*) FROM EmployeeCalendarDays WHERE EmployeeID = 1 AND [Month] = 2 AND [Day] = 29"), Is.EqualTo(1));
        }

        [Test]
        public void VacationLeaveTypesAreChosenAndStored()
        {
            Control doc = Open("ViewEmloyees", "Employees");
            Dialog(doc, 7, f =>
            {
                var onRequest = (ComboBox)f.Controls.Find("comboBox1", true).Single();
                // The combo is expected to show the stored type first. The item whose text starts
                // with [DY] is then chosen by that prefix.
                Assert.That(onRequest.Text, Does.StartWith("[UŻ]"), "the stored type is shown");
                onRequest.SelectedIndex = onRequest.Items.Cast<object>().Select(i => i.ToString()).ToList().FindIndex(i => i.StartsWith("[DY]"));
                Click(f, "button1");
            });
            // The two IDs in the assertions are the stored type IDs for the two combos.
            Assert.That(Scalar("SELECT AttendanceTypeId FROM VacationLeave"), Is.EqualTo(12));
            Assert.That(Scalar("SELECT LeaveOnRequestAttTypeID FROM VacationLeave"), Is.EqualTo(10));
        }

        /// <summary>
        /// A calendar of the current year, its weekdays given the working day (P8, ID 1) and its
        /// weekends the free day (W, ID 2) in its days' dialog.
        /// </summary>
        [Test]
        public void CalendarIsAddedWithItsDaysAndDeleted()
        {
            // The calendar is created for the current year, so the day counts below depend on that
            // year's length and weekdays.
            int year = DateTime.Today.Year;
            Control doc = Open("ViewCalendars", "Calendars");
            // The add tool opens two hosts in turn. The first stores the name and year, and the
            // second is the days dialog that opens after it.
            new Dialogs()
                .Then("DialogHostForm", f => { Text(f, "name_TextBox", "Plan"); ((NumericUpDown)f.Controls.Find("year_NumericUpDown", true).Single()).Value = year; Click(f, "button1"); })
                .Then("DialogHostForm", f =>
                {
                    var days = MainFormJobs.MainFormTests.Controls(f).OfType<dratara::Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl>().Single();
                    var defs = (BindingSource)Field(days, "dayDefsBindingSource");
                    // Each pass selects a group of days and assigns a definition to it: workdays
                    // get ID 1, then weekends get ID 2.
                    foreach (var selection in new[] { "workDaysToolStripMenuItem", "weekendsToolStripMenuItem" })
                    {
                        ((ToolStripMenuItem)Field(days, selection)).PerformClick();
                        defs.Position = defs.Find("DayDefinitionID", selection == "workDaysToolStripMenuItem" ? 1 : 2);
                        ((ToolStripButton)Field(days, "toolStripButton2")).PerformClick();
                    }
                    // OK is expected to be enabled only after days have been given.
                    Assert.That(f.Controls["button1"].Enabled, "days were given");
                    Click(f, "button1");
                })
                .Run(() => Tools(doc).Items[0].PerformClick());
            Assert.That(Column(doc, "Name"), Is.EqualTo(new[] { "Plan" }));
            Assert.That(Column(doc, "Year"), Is.EqualTo(new[] { year.ToString() }));
            // all holds the weekday of each day of the year. For example, a 365-day year with 52
            // Saturdays and 52 Sundays gives 104 weekend rows and 261 working rows.
            var all = Enumerable.Range(0, new DateTime(year, 12, 31).DayOfYear).Select(d => new DateTime(year, 1, 1).AddDays(d).DayOfWeek).ToList();
            int weekends = all.Count(d => d == DayOfWeek.Saturday || d == DayOfWeek.Sunday);
            Assert.That(Scalar("SELECT COUNT(*) FROM CalendarDays WHERE DayDefinitionID = 1"), Is.EqualTo(all.Count - weekends));
            Assert.That(Scalar("SELECT COUNT(*) FROM CalendarDays WHERE DayDefinitionID = 2"), Is.EqualTo(weekends));

            Delete(doc, "Name", "Plan");
        }

        /// <summary>
        /// A holiday file of its own (Test, New Year's Day held as text) in the Holidays folder
        /// beside the program: the calendar's days dialog lists it by its name.
        /// </summary>
        [Test]
        public void CalendarDaysDialogListsAHolidayFileByItsName()
        {
            // The folder beside the program may already exist; made records whether the test
            // created it.
            string folder = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Holidays");
            bool made = !Directory.Exists(folder);
            string file = Path.Combine(folder, "Test.xml");
            Directory.CreateDirectory(folder);
            // Only the name element is expected to matter for the listing.
            File.WriteAllText(file, "<holidays><name>Test</name><const><holiday month=\"1\" day=\"1\" name=\"New Year\">New Year</holiday></const></holidays>");
            try
            {
                Execute("INSERT INTO Calendars (CalendarID, [Year], Name) VALUES (1, " + DateTime.Today.Year + ", 'Plan')");
                List<string> names = null;
                Dialog(Open("ViewCalendars", "Calendars"), 1, f =>
                {
                    var days = MainFormJobs.MainFormTests.Controls(f).OfType<dratara::Dratara.TimeAndAttendance.Forms.CalendarDayDefAttendancesControl>().Single();
                    // The names are read from the drop-down items of toolStripButton9 before
                    // Cancel closes the host.
                    names = ((ToolStripDropDownButton)Field(days, "toolStripButton9")).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                    Click(f, "button2");
                });
                Assert.That(names, Contains.Item("Test"));
            }
            finally
            {
                // A folder the test created is removed whole; otherwise only the test's own file
                // is deleted.
                if (made)
                    Directory.Delete(folder, true);
                else
                    File.Delete(file);
            }
        }

        [Test]
        public void DayDefinitionIsAddedEditedAndDeleted()
        {
            Control doc = Open("ToolsDefDayTypes", "DayDefs");
            // textBox1 holds the code, which the edit step below reads back as N8.
            Dialog(doc, 0, f => { Text(f, "textBox1", "N8"); Text(f, "name_TextBox", "Night"); Combo(f, "comboBox1", 40); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Night"));

            Select(doc, "Name", "Night");
            // Edit must open on the stored code before the name is changed.
            Dialog(doc, 1, f => { Assert.That(f.Controls.Find("textBox1", true).Single().Text, Is.EqualTo("N8")); Text(f, "name_TextBox", "Night shift"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Night shift"));

            Delete(doc, "Name", "Night shift");
        }

        /// <summary>The working day P8, whose day offsets are 0, keeps them when its name is edited.</summary>
        [Test]
        public void DayDefinitionEditedKeepsItsDayOffsets()
        {
            Control doc = OpenP8();
            Dialog(doc, 1, f => { Text(f, "name_TextBox", "Day 8-16"); Click(f, "button1"); });
            // & joins both offsets, so "0 0" checks that the edit kept each of them at 0.
            Assert.That(Scalar("SELECT EndUnlimitedDayOffset & ' ' & BeginUnlimitedDayOffset FROM DayDefinitions WHERE Code = 'P8'"), Is.EqualTo("0 0"));
        }

        /// <summary>
        /// P8 with a break (PR, 12:00-12:30) and an overtime (N1, 16:00-18:00): with the break's
        /// begin cleared, OK is refused and the breaks' tab (tabPage4) is shown.
        /// </summary>
        [Test, Timeout(60000)]
        public void DayDefinitionWithABreakWithoutItsBeginIsRefused()
        {
            // Type 0 is a break and type 1 an overtime, as the test summaries state.
            AddP8Period(0, "PR", "12:00", "12:30");
            AddP8Period(1, "N1", "16:00", "18:00");
            Control doc = OpenP8();

            // dataGridView1 is the breaks' grid; the refused OK is expected to switch to its tab.
            Assert.That(TabShownWhenOkWithoutFirstBegin(doc, "dataGridView1"), Is.EqualTo("tabPage4"));
            // The refused edit must not store a break with a null begin.
            Assert.That(Scalar("SELECT COUNT(*) FROM DayDefinitionPeriods WHERE BeginPeriod IS NULL"), Is.EqualTo(0));
        }

        /// <summary>
        /// P8 with an overtime (N1, 16:00-18:00) whose begin is cleared: OK is refused and the
        /// overtimes' tab (tabPage2) is shown.
        /// </summary>
        [Test, Timeout(60000)]
        public void DayDefinitionWithAnOvertimeWithoutItsBeginIsRefused()
        {
            AddP8Period(1, "N1", "16:00", "18:00");
            Control doc = OpenP8();

            Assert.That(TabShownWhenOkWithoutFirstBegin(doc, "dataGridView2"), Is.EqualTo("tabPage2"));
        }

        /// <summary>
        /// P8 with a break (PR, 15:30-16:30) reaching into its overtime (N1, 16:00-18:00): the
        /// overtimes' check reports the collision (m951) and shows their tab. The check is raised
        /// on its own, after the dialog's step, as mono's ValidateChildren stops at the breaks'
        /// check, which refuses the same collision first.
        /// </summary>
        [Test, Timeout(60000)]
        public void DayDefinitionWithABreakReachingIntoItsOvertimeIsReported()
        {
            AddP8Period(0, "PR", "15:30", "16:30");
            AddP8Period(1, "N1", "16:00", "18:00");
            Control doc = OpenP8();

            string shown = null, message = null;
            // The step posts its work with BeginInvoke, so the timer tick ends first. The message
            // box that validation opens is answered by the next step.
            new Dialogs()
                .Then("DialogHostForm", f => f.BeginInvoke((Action)delegate
                {
                    // OnValidating is protected, so it is called by reflection on the overtimes
                    // grid with a fresh CancelEventArgs.
                    typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f.Controls.Find("dataGridView2", true).Single(), new object[] { new System.ComponentModel.CancelEventArgs() });
                    shown = ((TabControl)f.Controls.Find("tabControl1", true).Single()).SelectedTab.Name;
                    // Cancel closes the host once the shown tab has been read.
                    Click(f, "button2");
                }))
                .Then("MessageBoxForm", f => { message = (string)Field(f, "msgbox_text"); f.DialogResult = DialogResult.OK; })
                .Run(() => Tools(doc).Items[1].PerformClick());
            Assert.That(message, Is.EqualTo(Misc("m951")));
            Assert.That(shown, Is.EqualTo("tabPage2"));
        }

        [Test]
        public void AttendanceTypeIsAddedEditedAndDeleted()
        {
            Control doc = Open("ToolsDefAbsenceTypes", "AttendanceTypes");
            Dialog(doc, 0, f => { Text(f, "codeTextBox", "TR"); Text(f, "name_TextBox", "Training"); Combo(f, "comboBox1", 150); Combo(f, "comboBox2", 0); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Training"));

            Select(doc, "Name", "Training");
            Dialog(doc, 1, f => { Text(f, "name_TextBox", "Course"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Course"));

            Delete(doc, "Name", "Course");
        }

        /// <summary>The predefined type WS (business exit), its name edited, stays predefined.</summary>
        [Test]
        public void PredefinedAttendanceTypeEditedStaysPredefined()
        {
            Control doc = Open("ToolsDefAbsenceTypes", "AttendanceTypes");
            Select(doc, "Name", (string)Scalar("SELECT Name FROM AttendanceTypes WHERE Code = 'WS'"));
            Dialog(doc, 1, f => { Text(f, "name_TextBox", "Business exit"); Click(f, "button1"); });
            Assert.That(Scalar("SELECT COUNT(*) FROM AttendanceTypes WHERE Code = 'WS' AND Name = 'Business exit' AND Predefined = True"), Is.EqualTo(1));
        }

        /// <summary>
        /// Two pairs of four entry/exit types: the second dialog lists only the two types the first
        /// pair, stored, leaves, and both pairs are stored.
        /// </summary>
        [Test]
        public void AttendanceTypePairsAreStoredAndListedAgain()
        {
            // Four plain types with PeriodType 0 are seeded, so they are the only candidates for
            // pairing.
            foreach (string code in new[] { "A1", "A2", "B1", "B2" })
                Execute("INSERT INTO AttendanceTypes (Name, Code, Color, PeriodType, Predefined) VALUES ('" + code + "', '" + code + "', 150, 0, False)");
            // id reads a type's generated ID by its code, so the test never needs the numbers
            // themselves.
            Func<string, int> id = code => (int)Scalar("SELECT AttendanceTypeID FROM AttendanceTypes WHERE Code = '" + code + "'");
            Control doc = Open("ToolsDefAbsenceTypes", "AttendanceTypes");
            Func<string, string, string[], Action<Form>> pair = (entry, exit, listed) => f =>
            {
                var entries = (ComboBox)f.Controls.Find("EntryAttendanceTypeCbBox", true).Single();
                var exits = (ComboBox)f.Controls.Find("ExitAttendanceTypeCbBox", true).Single();
                // EquivalentTo ignores order; the exit list must hold exactly the types that no
                // stored pair uses.
                Assert.That(exits.Items.Cast<object>().Select(i => exits.GetItemText(i)), Is.EquivalentTo(listed), "the types no stored pair holds");
                entries.SelectedValue = id(entry);
                exits.SelectedValue = id(exit);
                Click(f, "button1");
            };
            // Tool 4 opens the pair dialog. At first all four types are free; once A1 and A2 are
            // stored, only B1 and B2 remain.
            Dialog(doc, 4, pair("A1", "A2", new[] { "A1", "A2", "B1", "B2" }));
            Dialog(doc, 4, pair("B1", "B2", new[] { "B1", "B2" }));
            Assert.That(Scalar("SELECT COUNT(*) FROM AttendanceTypesPairs WHERE BeginAttTypeId = " + id("A1") + " AND EndAttTypeId = " + id("A2")), Is.EqualTo(1));
            Assert.That(Scalar("SELECT COUNT(*) FROM AttendanceTypesPairs WHERE BeginAttTypeId = " + id("B1") + " AND EndAttTypeId = " + id("B2")), Is.EqualTo(1));
        }

        /// <summary>
        /// Every entry/exit type paired (A1 with A2): the pair dialog shows its message and closes,
        /// and the data file opens again.
        /// </summary>
        [Test]
        public void AttendanceTypePairDialogWithNothingLeftToPairClosesAfterItsMessage()
        {
            foreach (string code in new[] { "A1", "A2" })
                Execute("INSERT INTO AttendanceTypes (Name, Code, Color, PeriodType, Predefined) VALUES ('" + code + "', '" + code + "', 150, 0, False)");
            // The pair joins the lower ID to the higher ID of the two types.
            Execute("INSERT INTO AttendanceTypesPairs (BeginAttTypeId, EndAttTypeId) SELECT MIN(AttendanceTypeID), MAX(AttendanceTypeID) FROM AttendanceTypes WHERE Code IN ('A1', 'A2')");
            Control doc = Open("ToolsDefAbsenceTypes", "AttendanceTypes");
            // With nothing left to pair, only a message box is expected, so no host step is
            // queued.
            new Dialogs().Then("MessageBoxForm", f => f.DialogResult = DialogResult.OK).Run(() => Tools(doc).Items[4].PerformClick());
            // Reopening as ADMIN and opening the document again shows that the file still opens
            // after that dialog.
            Reopen("ADMIN");
            Assert.That(Open("ToolsDefAbsenceTypes", "AttendanceTypes"), Is.Not.Null);
        }

        [Test]
        public void EventTypeIsAddedEditedAndDeleted()
        {
            Control doc = Open("ToolsPassTypes", "EventTypes");
            Dialog(doc, 0, f => { Text(f, "codeTextBox", "77"); Text(f, "name_TextBox", "Lunch"); Text(f, "textBox1", "LU"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Lunch"));

            Select(doc, "Name", "Lunch");
            Dialog(doc, 1, f => { Text(f, "name_TextBox", "Lunch break"); Click(f, "button1"); });
            Assert.That(Column(doc, "Name"), Contains.Item("Lunch break"));

            Delete(doc, "Name", "Lunch break");
        }

        [Test]
        public void OperatorIsAddedWithAFreeLoginAndDeleted()
        {
            // The operators document is not found through Open, because its handler is named
            // differently. DoEvents and the pause give it time to load its grid.
            Invoke("toolStripMenuItem8_Click", new ToolStripMenuItem("Operators"), EventArgs.Empty);
            Control doc = MainFormJobs.MainFormTests.Controls(_main).First(c => c.GetType().Name == "Operators");
            Application.DoEvents();
            Thread.Sleep(300);
            Application.DoEvents();
            var add = (ToolStripButton)Field(doc, "toolStripButton1");

            string error = null;
            // The login admin is refused first. The box's error is read, then JAN is typed with a
            // password and accepted in the same dialog.
            new Dialogs().Then("DialogHostForm", f =>
            {
                Text(f, "loginTextBox", "admin");
                Click(f, "button1");
                Control login = f.Controls.Find("loginTextBox", true).Single();
                error = ((ErrorProvider)Field(login.Parent, "errorProvider1")).GetError(login);
                Text(f, "loginTextBox", "JAN");
                Text(f, "passwordTextBox", "secret");
                Click(f, "button1");
            }).Run(() => add.PerformClick());
            Assert.That(error, Is.EqualTo(Misc("m033")), "a login already used is refused");
            var grid = (DataGridView)Field(doc, "absenceTypesDataGridView");
            Assert.That(grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["loginDataGridViewTextBoxColumn"].Value)), Contains.Item("JAN"));
            // The password is expected to be stored exactly as it was typed.
            Assert.That(Scalar("SELECT [Password] FROM Operators WHERE Login = 'JAN'"), Is.EqualTo("secret"));

            // The current cell selects the JAN row, and toolStripButton3 deletes it after the
            // confirmation.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["loginDataGridViewTextBoxColumn"].Value) == "JAN").Cells["loginDataGridViewTextBoxColumn"];
            new Dialogs().Then("MessageBoxForm", f => f.DialogResult = DialogResult.OK)
                .Run(() => ((ToolStripButton)Field(doc, "toolStripButton3")).PerformClick());
            Assert.That(Scalar("SELECT COUNT(*) FROM Operators WHERE Login = 'JAN'"), Is.EqualTo(0));
        }

        /// <summary>
        /// JAN, given Browse on the employees and the group Office, logs in as the program asks on
        /// opening the file again; the Employees document gives him no add, edit or delete.
        /// </summary>
        [Test]
        public void OperatorWithBrowseOnlyCannotAddAnEmployee()
        {
            Execute("INSERT INTO EmployeeGroups (EmployeeGroupID, Name) VALUES (1, 'Office')");
            // JAN's only permission string is employee browsing, and his privilege row grants
            // group 1.
            Execute("INSERT INTO Operators (Login, [Password], Permissions, Predefined) VALUES ('JAN', '', 'View.Employees.Browse', False)");
            Execute("INSERT INTO OperatorsGroupsPrivileges (OperatorID, GroupID) SELECT OperatorID, 1 FROM Operators WHERE Login = 'JAN'");
            // Reopening logs JAN in, so the document opens under his permissions.
            Reopen("JAN");

            Control doc = Open("ViewEmloyees", "Employees");
            // The first three tools (add, edit and delete) must all be disabled.
            Assert.That(Tools(doc).Items.Cast<ToolStripItem>().Take(3).Select(i => i.Enabled), Is.All.False);
        }

        /// <summary>Opens a document through MainForm's handler and finds it in the window.</summary>
        Control Open(string handler, string document)
        {
            // The sender is a menu item titled with the document's name; the handler's own
            // behaviour decides which document opens.
            Invoke(handler, new ToolStripMenuItem(document), EventArgs.Empty);
            Application.DoEvents();
            // Controls searches the whole window. First throws if no document of that type name
            // opened.
            return MainFormJobs.MainFormTests.Controls(_main).First(c => c.GetType().Name == document);
        }

        /// <summary>Closes the data file and opens it again from the first recent file, the operator logging in.</summary>
        void Reopen(string login)
        {
            // FileClose takes the form as sender. The first recent-file item then reopens the same
            // file, and the login form that follows is answered.
            Invoke("FileClose", _main, EventArgs.Empty);
            new Dialogs().Then("OperatorLoginForm", f => { Text(f, "loginTextBox", login); Text(f, "passwordTextBox", ""); ((Button)f.Controls.Find("button1", true).Single()).PerformClick(); })
                .Run(() => Invoke("toolStripMenuItem_1_Click", Field(_main, "toolStripMenuItem_1"), EventArgs.Empty));
        }

        /// <summary>Adds a period of the given type and attendance type to the day definition P8.</summary>
        static void AddP8Period(int type, string attendanceCode, string begin, string end)
        {
            // The literals carry the OLE Automation zero day, so only their time part is
            // meaningful; both lookups expect P8 and the code to exist.
            Execute("INSERT INTO DayDefinitionPeriods (DayDefinitionID, Type, AttendanceTypeID, BeginPeriod, EndPeriod, Trim) VALUES ("
                + Scalar("SELECT DayDefinitionID FROM DayDefinitions WHERE Code = 'P8'") + ", " + type + ", "
                + Scalar("SELECT AttendanceTypeID FROM AttendanceTypes WHERE Code = '" + attendanceCode + "'") + ", #1899-12-30 " + begin + "#, #1899-12-30 " + end + "#, False)");
        }

        /// <summary>The day definitions' list with P8 selected.</summary>
        Control OpenP8()
        {
            Control doc = Open("ToolsDefDayTypes", "DayDefs");
            Select(doc, "Name", (string)Scalar("SELECT Name FROM DayDefinitions WHERE Code = 'P8'"));
            return doc;
        }

        /// <summary>
        /// Edits the selected day definition, clears the begin of the grid's first row, presses OK
        /// and then Cancel, and gives the tab shown after OK.
        /// </summary>
        static string TabShownWhenOkWithoutFirstBegin(Control doc, string grid)
        {
            // shown holds the tab name read between the refused OK and Cancel; the caller compares
            // it with the grid's tab.
            string shown = null;
            Dialog(doc, 1, f =>
            {
                ((DataGridView)f.Controls.Find(grid, true).Single()).Rows[0].Cells[0].Value = DBNull.Value;
                Click(f, "button1");
                shown = ((TabControl)f.Controls.Find("tabControl1", true).Single()).SelectedTab.Name;
                Click(f, "button2");
            });
            return shown;
        }

        static ToolStrip Tools(Control doc)
        {
            // Tools is read through GridDocument, because GetField on the document's own subclass
            // does not find a private field declared in its base class.
            return (ToolStrip)GridDocumentType.GetField("Tools", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(doc);
        }

        static DataGridView Grid(Control doc)
        {
            return (DataGridView)GridDocumentType.GetField("Grid", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(doc);
        }

        static List<string> Column(Control doc, string column)
        {
            // Convert.ToString turns null cell values into empty strings, so every row gives a
            // string.
            return Grid(doc).Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        static void Select(Control doc, string column, string value)
        {
            // A missing value gives index -1, which Rows rejects with an exception, so selecting a
            // row that is not there fails the test at this point.
            Grid(doc).CurrentCell = Grid(doc).Rows[Column(doc, column).IndexOf(value)].Cells[column];
        }

        /// <summary>Clicks the tool (0 add, 1 edit) and answers the dialog it opens.</summary>
        static void Dialog(Control doc, int tool, Action<Form> answer)
        {
            // Tool indices follow the document's tool strip: 0 add, 1 edit, 2 delete, with other
            // indices used by particular tests.
            new Dialogs().Then("DialogHostForm", answer).Run(() => Tools(doc).Items[tool].PerformClick());
        }

        /// <summary>Deletes the row, confirming the question, and checks it is gone.</summary>
        static void Delete(Control doc, string column, string value)
        {
            Select(doc, column, value);
            // Tool 2 deletes the selected row; its message box is confirmed with OK.
            new Dialogs().Then("MessageBoxForm", f => f.DialogResult = DialogResult.OK).Run(() => Tools(doc).Items[2].PerformClick());
            Assert.That(Column(doc, column), Has.No.Member(value));
        }

        static string Misc(string name)
        {
            // Misc's properties are static; both public and non-public flags are passed so the
            // lookup works whatever their access is.
            return (string)App.GetType("Dratara.TimeAndAttendance.Strings.Misc", true).GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        static OleDbConnection Connection()
        {
            // MainForm's static method gives the connection string of the open data file; each
            // call opens a new connection, which the caller disposes.
            var con = new OleDbConnection((string)MainFormType.GetMethod("GetDatabaseConnectionString").Invoke(null, null));
            con.Open();
            return con;
        }

        static void Execute(string sql)
        {
            using (var con = Connection())
            using (var cmd = new OleDbCommand(sql, con))
                cmd.ExecuteNonQuery();
            // After every statement, Permissions.UpdateAdminPrivilegesToAllGroups runs on a
            // further connection, which is opened here and not disposed.
            App.GetType("Dratara.TimeAndAttendance.Security.Permissions", true).GetMethod("UpdateAdminPrivilegesToAllGroups").Invoke(null, new object[] { Connection() });
        }

        static object Scalar(string sql)
        {
            using (var con = Connection())
            using (var cmd = new OleDbCommand(sql, con))
            {
                object v = cmd.ExecuteScalar();
                // Whole numbers from Jet arrive as int or long and are both returned as int, so
                // that Is.EqualTo(1) and other int constants compare equal.
                return v is int || v is long ? (object)Convert.ToInt32(v) : v;
            }
        }

        static object Field(object target, string name)
        {
            // GetField searches the object's runtime type, so a private field must be declared on
            // that type itself.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        void Invoke(string method, params object[] args)
        {
            // The first method whose name and parameter count match is used; overloads with the
            // same count are not told apart.
            MethodInfo m = MainFormType.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            try
            {
                m.Invoke(m.IsStatic ? null : _main, args);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown so the test reports the handler's own failure,
                // not the reflection wrapper.
                throw e.InnerException;
            }
        }


        static void Text(Form f, string name, string text)
        {
            // Find searches nested controls, and Single requires exactly one match for the name.
            f.Controls.Find(name, true).Single().Text = text;
        }

        static void Combo(Form f, string name, int index)
        {
            ((ComboBox)f.Controls.Find(name, true).Single()).SelectedIndex = index;
        }

        /// <summary>The host's own buttons (button1 OK, button2 Cancel), not those of the hosted control.</summary>
        static void Click(Form f, string name)
        {
            ((Button)f.Controls[name]).PerformClick();
        }

        /// <summary>
        /// Answers the modal dialogs a handler opens, in order: each step acts on the last open
        /// (topmost), visible form of its type that is not closing. A step left over fails the test.
        /// </summary>
        sealed class Dialogs
        {
            /// <summary>
            /// Each step pairs a form type name with the action that answers it; steps are used
            /// strictly in order.
            /// </summary>
            readonly Queue<KeyValuePair<string, Action<Form>>> _steps = new Queue<KeyValuePair<string, Action<Form>>>();

            public Dialogs Then(string formType, Action<Form> act)
            {
                _steps.Enqueue(new KeyValuePair<string, Action<Form>>(formType, act));
                // Then returns the same instance so that steps can be chained before Run.
                return this;
            }

            public void Run(Action handler)
            {
                Exception error = null;
                // A Windows Forms timer ticks through the UI thread's message loop, including the
                // modal loop of a dialog opened by handler. Steps therefore run while ShowDialog
                // blocks.
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += delegate
                    {
                        if (_steps.Count == 0)
                            return;
                        // LastOrDefault takes the most recently opened form of that type name that
                        // is visible and has no DialogResult yet, which skips hosts already
                        // closing.
                        Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f =>
                            f.GetType().Name == _steps.Peek().Key && f.Visible && f.DialogResult == DialogResult.None);
                        // A form not yet open is simply looked for again on the next tick, 200 ms
                        // later.
                        if (form == null)
                            return;
                        Action<Form> act = _steps.Dequeue().Value;
                        try
                        {
                            act(form);
                        }
                        catch (Exception e)
                        {
                            // Only the first error is kept. Cancelling the form ends its modal
                            // loop, so handler can return.
                            error = error ?? e;
                            form.DialogResult = DialogResult.Cancel;
                        }
                    };
                    timer.Start();
                    // handler blocks until every modal dialog it opened has closed.
                    handler();
                }
                // The error is thrown only after the timer is disposed, so no further tick can
                // run.
                if (error != null)
                    throw error;
                // Steps whose form never appeared remain queued and fail the test.
                Assert.That(_steps.Select(s => s.Key), Is.Empty, "dialogs that did not open");
            }
        }
    }
}
