extern alias dratara;
using System;
using System.IO;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;
using NUnit.Framework;
using JetConnection = dratara::System.Data.OleDb.OleDbConnection;

namespace Dratara.Tests.Reports
{
    /// <summary>
    /// The data completeness check as MainForm runs it: the period and groups from
    /// PeriodAndGroupsFilterForm, then DataValidation over the demo data file.
    /// </summary>
    [TestFixture]
    public class DataChecksTests
    {
        [Test, Timeout(120000)]
        public void CompletenessCheckFindsTheDayWithoutItsExit()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dratarachk-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "Demo.rt2");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "pl", "Demo.rt2"), file);
            try
            {
                using (var con = new JetConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"{0}\";Jet OLEDB:Database Password=dratara;", file)))
                {
                    con.Open();
                    using (var cmd = con.CreateCommand())
                    {
                        // Anna Nowak's exit of 3 November is lost.
                        cmd.CommandText = "DELETE FROM Events WHERE EmployeeID = 2 AND EventTypeID = 2 AND [DateTime] >= #11/03/2026# AND [DateTime] < #11/04/2026#";
                        Assert.AreEqual(1, cmd.ExecuteNonQuery());
                    }
                    using (var filter = new PeriodAndGroupsFilterForm(con))
                    using (var validation = new DataValidation())
                    {
                        ((DateTimePicker)filter.Controls["dateTimePickerFrom"]).Value = new DateTime(2026, 11, 1);
                        ((DateTimePicker)filter.Controls["dateTimePickerTo"]).Value = new DateTime(2026, 11, 30);
                        validation.DateFrom = filter.DateFrom;
                        validation.DateTo = filter.DateTo;
                        validation.GroupFilter = filter.GetGroupsIDFilter();
                        CollectionAssert.AreEqual(new[] { 1 }, validation.GroupFilter);

                        validation.RefreshView(DataValidationCheckingType.DataValidation, con);
                        validation.LoadErrors();

                        var found = (ListView)validation.Controls["listView1"];
                        Assert.AreEqual(1, found.Items.Count);
                        StringAssert.StartsWith("Nowak", found.Items[0].Text);
                        StringAssert.Contains(new DateTime(2026, 11, 3).ToShortDateString(), found.Items[0].SubItems[1].Text);
                    }
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
