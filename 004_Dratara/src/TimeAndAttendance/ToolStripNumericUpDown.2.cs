/*
 * Hosts a NumericUpDown in a tool strip. Value, Maximum and Minimum pass straight to the hosted
 * control. The control's ValueChanged is re-raised as this item's ValueChanged with the item as
 * sender, so handlers attach to the tool strip item rather than the inner control.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Dratara.TimeAndAttendance
{
    /// <summary>
    /// Offers the item in the designer only for ToolStrip containers.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip)] 
    public class ToolStripNumericUpDown : ToolStripControlHost
    {
        public ToolStripNumericUpDown() : base(new NumericUpDown())
        {}

        public NumericUpDown NumericUpDownControl
        {
            get 
            {
                // Yields null if the hosted control is not a NumericUpDown, and the properties
                // below would then throw.
                return Control as NumericUpDown;
            }
        }

        public decimal Value
        {
            get
            {
                return NumericUpDownControl.Value;
            }
            set
            {
                NumericUpDownControl.Value = value;
            }
        }

        public decimal Maximum
        {
            get
            {
                return NumericUpDownControl.Maximum;
            }
            set 
            {
                NumericUpDownControl.Maximum = value;
            }
        }

        public decimal Minimum
        {
            get
            {
                return NumericUpDownControl.Minimum;
            }
            set
            {
                NumericUpDownControl.Minimum = value;
            }
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            NumericUpDown numericUpDown = (NumericUpDown)c;
            numericUpDown.ValueChanged += new EventHandler(OnValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            NumericUpDown numericUpDown = (NumericUpDown)c;
            // Removal with a new delegate works because delegates compare equal by target and
            // method, so this detaches the handler added above.
            numericUpDown.ValueChanged -= new EventHandler(OnValueChanged);
        }

        public event EventHandler ValueChanged;
        private void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                // The sender is replaced with this item, so subscribers never see the inner
                // control.
                ValueChanged(this, e);
            }
        }
    }
}
