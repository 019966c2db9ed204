/*
 * Hosts a DateTimePicker in a tool strip or status strip by placing it inside a transparent Panel,
 * which serves as the hosted control. The properties pass straight through to the picker. While
 * host events are subscribed, the picker's ValueChanged is raised again with this item as sender.
 * Size changes are copied onto the panel and picker unless AutoSize is on.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing;

namespace Dratara.Windows.Forms
{
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    [DesignerCategory("code")]
    public class DateTimePickerStrip : ToolStripControlHost
    {
        DateTimePicker picker = new DateTimePicker();
        Panel controlPanel;

        /// <summary>
        /// The base host receives the Panel rather than the picker, so Control is that panel; the
        /// picker is added as its child and starts unchecked with its checkbox shown.
        /// </summary>
        public DateTimePickerStrip() : base(new Panel())
        {
            picker.AutoSize = false;
            picker.Checked = false;
            picker.Format = DateTimePickerFormat.Short;
            picker.ShowCheckBox = true;

            controlPanel = (Panel)Control;
            controlPanel.BackColor = Color.Transparent;
            controlPanel.TabStop = true;
            controlPanel.Controls.Add(picker);
        }

        public DateTimePicker DateTimePickerControl
        {
            get { return picker; }
        }

        public DateTime Value
        {
            get { return picker.Value; }
            set { picker.Value = value; }
        }

        public bool Checked
        {
            get { return picker.Checked; }
            set { picker.Checked = value; }
        }

        public bool ShowUpDown
        {
            get { return picker.ShowUpDown; }
            set { picker.ShowUpDown = value; }
        }

        public DateTimePickerFormat Format
        {
            get { return picker.Format; }
            set { picker.Format = value; }
        }

        public event EventHandler ValueChanged;

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            picker.ValueChanged += new EventHandler(dateTimePickerControl_ValueChanged);
        }

        /// <summary>
        /// Raised again with this item as sender, so handlers see the strip item instead of the
        /// inner picker; e is passed through unchanged.
        /// </summary>
        private void dateTimePickerControl_ValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            // A new delegate for the same method still removes the one added in
            // OnSubscribeControlEvents, because delegate equality compares target and method.
            picker.ValueChanged -= new EventHandler(dateTimePickerControl_ValueChanged);
        }

        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                if (!AutoSize)
                {
                    controlPanel.Size = value;
                    picker.Size = value;
                }
            }
        }

        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
            if (!AutoSize)
            {
                controlPanel.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // The picker's X is 0 because it is placed relative to the panel that contains it,
                // spanning the full width and height given.
                picker.SetBounds(0, bounds.Y, bounds.Width, bounds.Height);
            }
        }
    }
}
