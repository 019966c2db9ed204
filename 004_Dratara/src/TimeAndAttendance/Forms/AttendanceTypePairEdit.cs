/*
 * A user control for editing one pair of attendance types, an entry type and an exit type. The
 * constructor loads the pair by ID, or creates an empty one when the ID is -1. Load fills both
 * combo boxes, selects the pair's types and hooks the host form's FormClosing event. After that,
 * each selection change replaces the matching period on TaPair and enables the host's button1.
 * When the host closes with OK, the child controls are validated and the whole pair list is
 * written back; the close is cancelled if either step fails.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.DataLayerClasses;
using Dratara.TimeAndAttendance.BusinessLogic.BusinessObjects;
using System.Data.OleDb;

namespace Dratara.TimeAndAttendance.Forms
{
    public partial class AttendanceTypePairEdit : UserControl
    {
        private DialogHostForm _parentForm;
        private readonly bool _addingNew;
        /// <summary>
        /// Starts true so that setting DataSource and SelectedValue during Load does not run the
        /// change handlers. It is cleared only as Load's last step, so an early return from Load
        /// leaves it set.
        /// </summary>
        private bool _blockchangeEvent = true;
        private int _attendanceTypePairID;
        private AttendanceTypeDataLayer _attTypeDataLayer;
        private AttendanceTypePairDataLayer _attendanceTypePairDataLayer;
        private int _entryAttendanceTypeId;
        private int _exitAttendanceTypeId;
        private OleDbConnection _dbcon;

        TaAttendanceTypesPair fv;

        public TaAttendanceTypesPair TaPair
        {
            get { return fv; }
            set { fv = value; }
        }
        public AttendanceTypePairEdit(int attendanceTypePairID, OleDbConnection dbcon)
        {
            InitializeComponent();
            _attendanceTypePairID = attendanceTypePairID;
            // -1 marks a new pair; any other ID is read from the data layer below.
            _addingNew = (attendanceTypePairID == -1);
            _dbcon = dbcon;
            _attTypeDataLayer = new AttendanceTypeDataLayer { DbCon = _dbcon };
            _attendanceTypePairDataLayer = new AttendanceTypePairDataLayer { DbCon = _dbcon };
            if (!_addingNew)
            {
                var adl = new AttendanceTypePairDataLayer() { DbCon = _dbcon };
                TaPair = adl.GetTheAttendanceTypesPair(attendanceTypePairID);
            }
            else
            {
                TaPair = new TaAttendanceTypesPair();
            }
        }

        private void AttendanceTypePairEdit_Load(object sender, EventArgs e)
        {
            EntryAttendanceTypeCbBox.DataSource = _attTypeDataLayer.GetValidAttendanceTypeEntriesOrExits();
            EntryAttendanceTypeCbBox.DisplayMember = "Name";
            // ValueMember makes SelectedValue the AttendanceTypeID, which the change handlers cast
            // to int and pass to GetAttendanceType.
            EntryAttendanceTypeCbBox.ValueMember = "AttendanceTypeID";

            ExitAttendanceTypeCbBox.DataSource = _attTypeDataLayer.GetValidAttendanceTypeEntriesOrExits();
            ExitAttendanceTypeCbBox.DisplayMember = "Name";
            ExitAttendanceTypeCbBox.ValueMember = "AttendanceTypeID";

            var f = FindForm();

            if (!_addingNew)
            {
                EntryAttendanceTypeCbBox.SelectedValue = TaPair.BeginAttendancePeriod.AttendanceTypeId;
                ExitAttendanceTypeCbBox.SelectedValue = TaPair.EndAttendancePeriod.AttendanceTypeId;
            }
            else
            {
                // A pair needs two different types, so with fewer than two items the host form is
                // closed and Load returns before the events are unblocked.
                if (ExitAttendanceTypeCbBox.Items.Count < 2)
                {
                    MessageBox.Show("Nie można dodać nowej pary. Nie istnieje dostateczna liczba niesparowanych typów obecności!");
                    if (f != null)
                        f.Close();
                    return;
                }

                // A new pair starts with the first two listed types, e.g. items A and B give entry
                // A and exit B, so entry and exit never start equal.
                TaPair.BeginAttendancePeriod = (TaAttendancePeriod)ExitAttendanceTypeCbBox.Items[0];
                EntryAttendanceTypeCbBox.SelectedValue = TaPair.BeginAttendancePeriod.AttendanceTypeId;
                TaPair.EndAttendancePeriod = (TaAttendancePeriod)ExitAttendanceTypeCbBox.Items[1];
                ExitAttendanceTypeCbBox.SelectedValue = TaPair.EndAttendancePeriod.AttendanceTypeId;
            }

            if (f != null)
            {
                // Saving is tied to the host's close, not to a button on this control.
                f.FormClosing += new FormClosingEventHandler(control_FormClosing);
                if (f is DialogHostForm)
                {
                    if (!_addingNew)
                    {
                        _parentForm = (DialogHostForm)f;
                        // An existing pair opens with the host's button1 disabled; Control_Changed
                        // enables it on the first selection change.
                        _parentForm.Controls["button1"].Enabled = false;
                    }
                    else
                    {
                        if (_parentForm != null) _parentForm.Controls["button1"].Enabled = true;
                    }
                }
            }
            
            _blockchangeEvent = false;
        }

        void Control_Changed(object sender, EventArgs e)
        {
            if (_parentForm != null) _parentForm.Controls["button1"].Enabled = true;
        }

        void control_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close validates and saves; any other result closes without touching the
            // database.
            if (((Form)sender).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // A failed validation or a failed save cancels the close, so the dialog stays open
                // for correction.
                if (!ValidateChildren())
                    e.Cancel = true;
                else
                    e.Cancel = !UpdateDatabase(_dbcon);
            }
        }

        bool UpdateDatabase(OleDbConnection _dbcon)
        {
            // The data layer stores the whole list again: the stored pairs, this one in place of
            // its stored self (a new pair's Identifier 0 matches none).
            var pairs = _attendanceTypePairDataLayer.GeTaAttendanceTypesPairs();
            pairs.RemoveAll(p => p.Identifier == TaPair.Identifier);
            pairs.Add(TaPair);
            return _attendanceTypePairDataLayer.UpdateAttendanceTypePairList(pairs);
        }

        private void EntryAttendanceTypeCbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_blockchangeEvent) return;

            // The period is fetched again by ID rather than taken from the bound item.
            TaPair.BeginAttendancePeriod = _attTypeDataLayer.GetAttendanceType((int)EntryAttendanceTypeCbBox.SelectedValue);
            Control_Changed(sender, e);
        }

        private void ExitAttendanceTypeCbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_blockchangeEvent) return;
            TaPair.EndAttendancePeriod = _attTypeDataLayer.GetAttendanceType((int)ExitAttendanceTypeCbBox.SelectedValue);
            Control_Changed(sender, e);
        }

        private void EntryAttendanceTypeCbBox_Validating(object sender, CancelEventArgs e)
        {
            if (TaPair.BeginAttendancePeriod == null) return;
            // Only equality of entry and exit is checked here; the existing-exit check runs only
            // in the exit box's Validating.
            if (TaPair.BeginAttendancePeriod.AttendanceTypeId == TaPair.EndAttendancePeriod.AttendanceTypeId)
            {
                errorProvider1.SetError(EntryAttendanceTypeCbBox, "Wejście i wyjście z obszaru nie mogą być identyczne!");
                e.Cancel = true;
            }
            
        }
        private void Control_Validated(object sender, EventArgs e)
        {
            // Validated follows only a Validating that was not cancelled, so the sender's error
            // icon is cleared once its check passes.
            errorProvider1.SetError((Control)sender, string.Empty);
        }

        private void ExitAttendanceTypeCbBox_Validating(object sender, CancelEventArgs e)
        {
            // Null when Load found nothing left to pair and closed the host, whose close validates both boxes.
            if (TaPair.BeginAttendancePeriod == null) return;
            if (TaPair.BeginAttendancePeriod.AttendanceTypeId == TaPair.EndAttendancePeriod.AttendanceTypeId)
            {
                errorProvider1.SetError(EntryAttendanceTypeCbBox, "Wejście i wyjście z obszaru nie mogą być identyczne!");
                e.Cancel = true;
                return;
            }
            // Queries the stored pairs for one that already ends with this exit type. Both of this
            // handler's messages are attached to the entry box, not the exit box.
            if(_attendanceTypePairDataLayer.CheckIfPairWithThisEndAlreadyExists(TaPair))
            {
                errorProvider1.SetError(EntryAttendanceTypeCbBox, "W bazie danych już zdefiniowano parę z tym typem obecności w roli wyjścia!");
                e.Cancel = true;
            }
        }
    }
}
