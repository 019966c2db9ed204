/*
 * Lists the RUD2 devices reported by RACSChannel in a drop-down and lets the user register the
 * selected key's FTDI serial in the hardware keys table. On Load, each descriptor goes into _lst
 * and into the combo in the same order, so the combo's selected index also indexes _lst. Callers
 * read the selection and NoKeysConnected after Load has run.
 */
namespace Dratara.TimeAndAttendance.Forms
{
    using System;
    using System.ComponentModel;
	using System.Collections.Generic;
    using System.Windows.Forms;
    using RACSControllersSDK;

    public partial class HWKeySelect : UserControl
    {
        private bool _hiddenMode;
        /// <summary>
        /// Holds the descriptors in the same order as the combo items.
        /// </summary>
        private List<SerialPortDescriptor> _lst = new List<SerialPortDescriptor>();
        private bool _noKeys = false;
        /// <summary>
        /// When hidMode is true, the register button is hidden and the control only offers a choice
        /// of key.
        /// </summary>
        public HWKeySelect(bool hidMode)
        {
            InitializeComponent();
            _hiddenMode = hidMode;
            if (_hiddenMode)
                button1.Visible = false;

        }

        private void HWKeySelect_Load(object sender, EventArgs e)
        {
            bool w = false;
            // The flag filled in by reference is not read afterwards.
            var rud2Devices = RACSChannel.RUD2Devices(ref w);

            foreach (var serialPortDescriptor in rud2Devices)
            {
                _lst.Add(serialPortDescriptor);
                SerialPortCombo.Items.Add(String.Format("{0} ({1}) ", serialPortDescriptor.Description, serialPortDescriptor.FTDIChipID));
            }

            if (_lst.Count == 0)
            {
                _noKeys = true;
            }
            else
            {
                _noKeys = false;
            }
            // Preselects the first key so the Selected properties have a valid index whenever a
            // key exists.
            if (_lst.Count > 0)
                SerialPortCombo.SelectedIndex = 0;

        }

        public String SelectedFTDISerial
        {
            // Needs a selection, since index -1 is not a valid position in _lst.
            get { return _lst[SerialPortCombo.SelectedIndex].FTDISerial; }
        }

        public String SelectedFTDIChipId
        {
            get { return _lst[SerialPortCombo.SelectedIndex].FTDIChipID; }
        }

        public bool NoKeysConnected
        {
            get { return _noKeys; }
        }

        /// <summary>
        /// Adds a row for the serial only when the lookup finds none; otherwise it only shows a
        /// message that the key is already registered.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (SerialPortCombo.SelectedIndex < 0)
                return;
            var hkd = new DataSets.HWKeysDataSet.HardwareKeysDataTable();
            DataSets.HWKeysDataSet.GetHWKeyTableAdapter().FillByHWKwy(hkd, SelectedFTDISerial);
            if (hkd.Count == 0)
            {
                DataSets.HWKeysDataSet.GetHWKeyTableAdapter().Insert(SelectedFTDISerial, false,"","","");
                MessageBox.Show("Pomyślnie dodano klucz sprzętowy do listy uprawnionych");
            }else
            {
                MessageBox.Show("Klucz sprzętowy już wcześniej dodano do listy uprawnionych!");
            }

        }
        
    }
}
