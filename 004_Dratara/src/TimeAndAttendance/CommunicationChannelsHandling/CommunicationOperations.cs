/*
 * Downloads access events from the RACS controllers and appends them to the database, with
 * progress shown in a WaitForm. Each public method opens a connection, pauses the main form's
 * timers and loads the subsystems. It then shows a dialog around ReadEventsFromSubsystem, which
 * reads the events. If that dialog returns OK, the event list is stored in a static field and a
 * BackgroundWorker is started while the WaitForm is shown modally. The worker, the progress
 * updater and the completion handler share state only through the static fields _wf, _listEvents
 * and _hmanyprocessed, so these must be set before RunWorkerAsync and only one download can run at
 * a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Dratara.TimeAndAttendance.Forms;
using Dratara.TimeAndAttendance.Strings;
using RACSControllersSDK;

namespace Dratara.TimeAndAttendance.CommunicationChannelsHandling
{
    public static class CommunicationOperations
    {
        /// <summary>
        /// The wait form is created on the UI thread and is read by the worker thread, which pushes
        /// progress to it, and by the completion handler, which closes it.
        /// </summary>
        private static WaitForm _wf = null;
        /// <summary>
        /// Holds the running count of written events so the completion handler can put it in the
        /// closing message; the worker resets it to zero at the start of each run.
        /// </summary>
        private static int _hmanyprocessed = 0;

        /// <summary>
        /// When autoclose is true it is passed to the reading control and the wait form. On every
        /// path after the controller check, the timers are re-enabled and the cursor restored
        /// before the method returns, including when the dialog is cancelled or no events were
        /// read.
        /// </summary>
        public static void DownloadEventsFromAllCommunicationChannels(bool autoclose)
        {
            using (BackgroundWorker bw = new BackgroundWorker())
            {
                bw.WorkerReportsProgress = true;
                bw.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);

                // The connection stays open while the read dialog runs, because
                // ReadEventsFromSubsystem is given this connection.
                using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                {
                    connection.Open();

                    MainForm.SetWaitCursor(true);
                    MainForm.DisableTimers();

                    MainForm.CommunicationChannels.FillRACSSubsystemsFromCurrentDB(connection, MainForm.GetDBGuid());
                    // The worker matches the events against the data layer's lists of cards,
                    // control points and event types, which opening the file leaves unfilled.
                    MainForm.GetDBQHandler().RefreshDataLayer();

                    // With no controllers there is nothing to read. Timers are turned back on
                    // before this early return.
                    if (!AnyControllerExist())
                    {
                        MessageBox.Show(Misc.m777);
                        MainForm.EnableTimers();
                        MainForm.SetWaitCursor(false);
                        return;
                    }

                    ReadEventsFromSubsystem readEvents = new ReadEventsFromSubsystem(connection, MainForm.CommunicationChannels, autoclose);
                    DialogHostForm hf = new DialogHostForm(readEvents);
                    hf.Text = Misc.m632;

                    if (hf.ShowDialog() == DialogResult.OK)
                    {
                        _wf = new WaitForm();
                        // The list is copied to the static field here, before the worker starts,
                        // because the DoWork handler reads it from that field.
                        _listEvents = readEvents.Events;

                        if (_listEvents.Count > 0)
                        {
                            _wf.AutoClose = autoclose;
                            _wf.WarningMessage = string.Format(Misc.m960);//"Trwa dopisywanie zdarzeń do bazy danych. Nie przerywaj tego procesu! Przerwanie go może spowodować utratę danych z rejestracji!";
                            _wf.Counter = 0;

                            if (_listEvents.Count > 0)
                            {
                                MainForm.DumpToText(_listEvents);
                                // The events are dumped to text before the worker starts, so this
                                // happens even if writing to the database fails.
                                bw.RunWorkerAsync();

                                // ShowDialog blocks this method while the worker runs; the
                                // completion handler ends the dialog by calling StopCounting.
                                _wf.ShowDialog();

                                if (_wf.DialogResult == DialogResult.OK)
                                {
                                    MainForm.StatusLabel.Text = "Gotowe";
                                }
                            }
                            MainForm.SetWaitCursor(false);
                        }
                    }

                    MainForm.EnableTimers();
                    MainForm.SetWaitCursor(false);
                }
            }
        }

        /// <summary>
        /// Follows the same sequence, but uses the thread-safe cursor setter and marshals the
        /// status label update to the label's owning control. This suggests it can be called from a
        /// thread other than the UI thread.
        /// </summary>
        public static void DownloadEventsFromAllCommunicationChannelsThreadSafe(bool autoclose)
        {
            using (BackgroundWorker bw = new BackgroundWorker())
            {
                bw.WorkerReportsProgress = true;
                bw.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                using (OleDbConnection connection = new OleDbConnection(MainForm.GetDatabaseConnectionString()))
                {
                    connection.Open();

                    MainForm.SetWaitCursorThreadSafe(true);
                    MainForm.DisableTimers();
                    MainForm.CommunicationChannels.FillRACSSubsystemsFromCurrentDB(connection, MainForm.GetDBGuid());

                    if (!AnyControllerExist())
                    {
                        MessageBox.Show(Misc.m777);
                        MainForm.EnableTimers();
                        MainForm.SetWaitCursorThreadSafe(false);
                        return;
                    }

                    ReadEventsFromSubsystem readEvents = new ReadEventsFromSubsystem(connection, MainForm.CommunicationChannels, autoclose);
                    DialogHostForm hf = new DialogHostForm(readEvents);
                    hf.Text = Misc.m632;

                    if (hf.ShowDialog() == DialogResult.OK)
                    {
                        _wf = new WaitForm();
                        _listEvents = readEvents.Events;

                        if (_listEvents.Count > 0)
                        {
                            _wf.AutoClose = autoclose;
                            _wf.WarningMessage = string.Format("Trwa dopisywanie zdarzeń do bazy danych. Nie przerywaj tego procesu! Przerwanie go może spowodować utratę danych z rejestracji!");
                            _wf.Counter = 0;

                            if (_listEvents.Count > 0)
                            {
                                bw.RunWorkerAsync();

                                _wf.ShowDialog();

                                if (_wf.DialogResult == DialogResult.OK)
                                {
                                    // The status label is set through its owner's Invoke so the
                                    // change runs on the thread that created that control.
                                    MainForm.StatusLabel.Owner.Invoke((Action)(() => { MainForm.StatusLabel.Text = "Gotowe"; }));
                                }
                            }
                            MainForm.SetWaitCursorThreadSafe(false);
                        }
                    }

                    MainForm.EnableTimers();
                    MainForm.SetWaitCursorThreadSafe(false);
                }
            }
        }


        /// <summary>
        /// Runs on the worker thread. For each event it looks up the employee transponder, control
        /// point, event type and, where relevant, system event type in the data layer. It passes
        /// all of these to AddEventsFoundToBD, then reports progress.
        /// </summary>
        private static void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            int eventsprocessed = 0;
            _hmanyprocessed = 0;

            foreach (RACSEvent rcev in _listEvents)
            {
                eventsprocessed++;
                EmployeeTransponder emtr = MainForm.GetDBQHandler().EmployeeTransponders.FindUserIdOnList(rcev.UserID);
                // Every event not raised at the outside of a control point is given doorstate 1.
                int doorstate = 1; //Wejście - event.AccessConfirm ignored as true!
                if (rcev.EventPlace == RACSEventSource.es_CP_Outside) doorstate = 0; //Wyjście
                // The control point key combines subsystem, controller and door state. For
                // example, subsystem 2, controller 5 and an outside event give "2/5/0".
                string combstr = string.Format("{0}/{1}/{2}", rcev.SubsystemID, rcev.ControllerID, doorstate);

                ControlPointDescr cnpd = MainForm.GetDBQHandler().ControlPoints.FindControlPointTAIDOnList(combstr);
                EventTypeDescr evtd = MainForm.GetDBQHandler().EventTypes.FindEventTypeTACodeOnList(rcev.TACode);
                SystemEventDescriptor evsysd = null;
                // Only events from the system source get a system event descriptor; for all other
                // events null is passed on.
                if (rcev.EventPlace == RACSEventSource.es_CP_System)
                {
                    evsysd = MainForm.GetDBQHandler().SystemEventTypes.FindSystemEventTypeIdOnList(rcev.EventCode);
                }
                MainForm.GetDBQHandler().AddEventsFoundToBD(rcev, emtr, cnpd, evtd, evsysd);

                int howmanyevents = _listEvents.Count;
                _hmanyprocessed = eventsprocessed;
                // Integer division rounds down. For example, 3 of 8 events gives 300 / 8 = 37.
                int percent = eventsprocessed * 100 / howmanyevents;
                
                // Progress is pushed only while the wait form is showing.
                if (_wf.IsShown)
                {
                    UpdateStatusLabelAndProgress(string.Format("Dopisuję zdarzenie {0} z {1}", eventsprocessed, _listEvents.Count), percent);
                }
            }
        }

        /// <summary>
        /// When called from the worker thread, it re-invokes itself on the wait form's thread
        /// through Invoke, which blocks the worker until the label and progress bar are updated.
        /// </summary>
        private static void UpdateStatusLabelAndProgress(string p, int pr)
        {
            if (_wf.InvokeRequired)
            {
                UpdateStatusLblPrg updateMess = new UpdateStatusLblPrg(UpdateStatusLabelAndProgress);
                _wf.Invoke(updateMess, new object[] { p, pr });
            }
            else 
            {
                _wf.StatusLabel = p;
                _wf.Progress = pr;
                // Pumps pending window messages so the new label and progress value are painted at
                // once.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// On error, the error message is put into the closing message and the exception is thrown
        /// again. Otherwise it polls every 100 ms until the wait form reports that it is shown, and
        /// only then sets the count in the closing message and stops the counter with "OK".
        /// </summary>
        private static void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // check for errors
            if (e.Error != null)
            {
                _wf.ClosingMessage = string.Format(Misc.m962, e.Error.Message);
                throw e.Error;
            }

            while (!_wf.IsShown)
            {
                System.Threading.Thread.Sleep(100);
            }

            _wf.ClosingMessage = string.Format(Misc.m961, _hmanyprocessed);
            _wf.StopCounting("OK");
        }

        /// <summary>
        /// Waits until the wait form is shown, then forwards only the percentage, with an empty
        /// label.
        /// </summary>
        private static void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            while (!_wf.IsShown)
            {
                System.Threading.Thread.Sleep(100);
            }
            UpdateStatusLabelAndProgress("", e.ProgressPercentage);
        }

        /// <summary>
        /// Assigned from the reader's Events before each run and iterated by the DoWork handler.
        /// </summary>
        private static List<RACSEvent> _listEvents;

        /// <summary>
        /// Metoda sprawdza czy w systemie istnieje co najmniej jeden (1) kontroler
        /// </summary>
        /// <returns>true - gdy istnieje co najmniej jeden kontroler</returns>
        public static bool AnyControllerExist()
        {
            return MainForm.CommChannelsHandler.HowManyControllers > 0;
        }
    }
}
