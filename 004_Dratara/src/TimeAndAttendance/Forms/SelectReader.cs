/*
 * Lets the user pick either a serial RUD device or a controller address from one list box,
 * depending on which constructor built the control. In reader mode the constructor finds a
 * subsystem with controllers, reloading subsystems from the database if needed. It fills the list
 * and keeps a parallel address list, so a list index maps straight to an address. The hosting form
 * reads the choice through the public properties, and if reader mode found nothing, Load closes
 * that form with an Abort result.
 */
using RACSControllersSDK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dratara.TimeAndAttendance.Strings;
using Dratara.TimeAndAttendance.DataSets;

namespace Dratara.TimeAndAttendance.Forms
{
    public class SelectReader : UserControl
    {
        private RACSControllersSDK.RACS4Subsystem _racs4Subsystem;
        /// <summary>
        /// Holds -1 while no controller has been found; the constructor uses it as a found flag
        /// before replacing it with the first listed address.
        /// </summary>
        private int _selectedAddress = -1;
        /// <summary>
        /// Index into MainForm.CommChannels of the subsystem whose controllers are listed; stays 0
        /// unless a later channel was taken.
        /// </summary>
        private int _selectedSubsystem = 0;
        /// <summary>
        /// Parallel to the list box items in reader mode, so item i shows the controller at
        /// _addresses[i].
        /// </summary>
        private List<int> _addresses = new List<int>();
        private CardReaderSelectMode _mode;
        private List<SerialPortDescriptor> _rudlist;
        SerialPortDescriptor _selectedrud;
        private OleDbConnection _dbcon;
        private ListBox listBox1;
        private IContainer components = null;
        public SelectReader(List<SerialPortDescriptor> rudy)
        {
            InitializeComponent();
            _mode = CardReaderSelectMode.RudSelect;
            _rudlist = rudy;
            foreach (SerialPortDescriptor sd in rudy)
            {
                // Descriptions containing "Mifare" are labelled RUD-3 and all others RUD-2; e.g.
                // "Mifare USB" is shown as "RUD-3 Mifare USB".
                string s = sd.Description.Contains("Mifare")?"RUD-3":"RUD-2";
                listBox1.Items.Add(string.Format("{0} {1}",s, sd.Description));
            }
        }

        public SelectReader(RACSControllersSDK.RACS4Subsystem racssubsystem,OleDbConnection dbcon)
        {
            _mode = CardReaderSelectMode.ReaderSelect;
            InitializeComponent();
            _racs4Subsystem = racssubsystem;
            _dbcon = dbcon;
            int oldaddr=-1;
            // With no controllers on the given subsystem, subsystems are reloaded from the current
            // database and the first channel that has controllers is used instead.
            if (_racs4Subsystem.Controllers == null)
            {
                MainForm.CommChannelsHandler.FillRACSSubsystemsFromCurrentDB(dbcon, MainForm.GetDBGuid());
                if (MainForm.CommChannels != null && MainForm.CommChannels.Count > 0)
                {
                    _racs4Subsystem = MainForm.CommChannels[0].RacsSubsystem;
                    if (_racs4Subsystem.Controllers != null)
                    {
                        _racs4Subsystem.Controllers.Sort();
                        _selectedAddress = 0;
                    }
                    
                }
                int x = 1;
                while (x < MainForm.CommChannels.Count && _racs4Subsystem.Controllers == null)
                {
                    _racs4Subsystem = MainForm.CommChannels[x].RacsSubsystem;
                    x++;
                    if (_racs4Subsystem.Controllers != null)
                    {
                        // x was already incremented, so x-1 is the index of the channel just
                        // taken.
                        _selectedSubsystem = x-1;
                        _racs4Subsystem.Controllers.Sort();
                        _selectedAddress = 0;
                    }
                    else
                        _selectedAddress = -1;
                }
            }
            else
            {
                _racs4Subsystem.Controllers.Sort();
                // Any value other than -1 marks that controllers exist; the real address is set
                // once the list is filled.
                _selectedAddress = 1;
            }
            if (_selectedAddress != -1)
            {                
                foreach (RACSController rac in _racs4Subsystem.Controllers)
                {
                    // Consecutive controllers with the same address are listed once, so a
                    // duplicate collapses only when it sits next to its twin after sorting.
                    if (rac.Address != oldaddr)
                    {
                        string racname = string.Empty;

                        try
                        {
                            racname = Dratara.TimeAndAttendance.DataSets.SimpleQuestionsDataSet.GetQueriesTableAdapter(_dbcon).GetReaderNameByReaderAddress(rac.Address);
                        }
                        catch
                        {
                            // Any failure of the database lookup falls back to the name stored on
                            // the controller.
                            racname = rac.Name;
                        }
                        listBox1.Items.Add(string.Format("ID={0} {1}", rac.Address , racname));

                        _addresses.Add(rac.Address);
                    }
                    // Pumps messages between controllers so the UI keeps painting while names are
                    // looked up.
                    Application.DoEvents();
                    oldaddr = rac.Address;
                    
                }
                if (listBox1.Items.Count>0)
                {
                    listBox1.SelectedIndex = 0;
                    _selectedAddress = _addresses[listBox1.SelectedIndex];
                }
            }
        }

        /// <summary>
        /// The selected index is used directly as an index into _addresses or _rudlist, which line
        /// up with the list items.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_mode == CardReaderSelectMode.ReaderSelect)
                _selectedAddress = _addresses[listBox1.SelectedIndex];
            if (_mode == CardReaderSelectMode.RudSelect)
                _selectedrud = _rudlist != null ? _rudlist[listBox1.SelectedIndex]: null;
        }
        public int SelectedAddress
        {
            get
            {
                return _selectedAddress;
            }
        }
        public int SelectedSubsystem {get{return _selectedSubsystem;}}
        public SerialPortDescriptor SelectedRud { get { return _selectedrud; } }
        private void SelectReader_Load(object sender, EventArgs e)
        {
            Form thisf = this.FindForm();
            if (thisf != null)
            {
                if (_mode == CardReaderSelectMode.ReaderSelect)
                {
                    if (_selectedAddress == -1)
                    {
                        thisf.DialogResult = DialogResult.Abort;
                        thisf.Close();
                    }
                }
                else
                    thisf.Text = Dratara.TimeAndAttendance.Strings.Misc.m903;
              
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectReader));
            this.listBox1 = new ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            resources.ApplyResources(this.listBox1, "listBox1");
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectedIndexChanged += new EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // SelectReader
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listBox1);
            this.Name = "SelectReader";
            this.Load += new EventHandler(this.SelectReader_Load);
            this.ResumeLayout(false);
        }
    }
}
