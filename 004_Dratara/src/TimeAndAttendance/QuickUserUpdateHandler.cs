/*
 * Asks the operator whether to send one employee's name, user id and card number to the connected
 * controllers, then shows a QuickUserUpdate control inside a modal host dialog. The question
 * appears only when the direct LCD support setting is on, at least one controller exists and
 * MainForm's shared quick-update flag is set. Answering No, or any exception, clears that flag, so
 * later calls show an information message instead. After an OK result, the online monitor window,
 * if open, is refilled from the database.
 */
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Forms;
namespace Dratara.TimeAndAttendance
{
    public static class QuickUserUpdateHandler
    {
        internal static void HandleQuickUserUpdate( string emplname, int userid, long cardno)
        {
            // The using block disposes this connection on every way out of the method, including
            // the paths where it is never used.
            using (System.Data.OleDb.OleDbConnection connect = new System.Data.OleDb.OleDbConnection(MainForm.GetDatabaseConnectionString()))
            {
                #region Quick Special User update

                if (Properties.Settings.Default.DirectPR602LCDSupport)
                {
                    if (MainForm.CommChannelsHandler.HowManyControllers > 0)
                    {
                        if (MainForm.QuickUserUpdateAvailable)
                        {
                            if (MessageBox.Show(Strings.Misc.m774, Strings.Misc.m775, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                try
                                {  
                                MainForm.SetWaitCursor(true);
                                QuickUserUpdate qu = new QuickUserUpdate(MainForm.CommunicationChannels, emplname, userid, cardno);
                                DialogHostForm hf = new DialogHostForm(qu);
                                hf.Text = string.Format(Strings.Misc.m703);
                                if (hf.ShowDialog() == DialogResult.OK)
                                {
                                    if (MainForm.MonitorOnlineBrowserWindow != null)
                                    {
                                        MainForm.MonitorOnlineBrowserWindow.FillDataFromCurrentDB(connect);
                                    }
                                    qu.Dispose();
                                    hf.Dispose();
                                }

                                MainForm.SetWaitCursor(false);
                                }
                                catch
                                {
                                    // Any failure while showing the dialog or refreshing the
                                    // monitor also turns quick update off, so later calls go
                                    // straight to the information message until the flag is set
                                    // again.
                                    MainForm.QuickUserUpdateAvailable = false;
                                }
                            }
                            else
                            {
                                // Declining turns the feature off, so the question is not asked
                                // again until the flag is set back to true.
                                MainForm.QuickUserUpdateAvailable = false;
                            }
                        }
                        else
                        {
                            MessageBox.Show(Strings.Misc.m799, Strings.Misc.m788, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
                #endregion
        }
    }
}
