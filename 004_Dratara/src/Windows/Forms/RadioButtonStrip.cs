/*
 * Hosts a RadioButton inside a transparent Panel so it can be placed on a ToolStrip or
 * StatusStrip. The panel is the hosted control and the radio button is its child. Checked and Text
 * are passed down to the radio button, and so are size and bounds while AutoSize is off.
 * CheckedChanged is raised again with this item as the sender. The handler is attached when the
 * host subscribes to control events and removed when it unsubscribes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace Dratara.Windows.Forms
{
    [
    DesignerCategory("code"),
    ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.ToolStrip | ToolStripItemDesignerAvailability.StatusStrip)]
    public class RadioButtonStrip : System.Windows.Forms.ToolStripControlHost
    {
        private RadioButton _rb = new RadioButton();
        private Panel _controlPanel;     

        public RadioButtonStrip(): base(new Panel())                            
        {
            _rb.AutoSize = false;
            _rb.Checked = false;

            // The base constructor stored the panel as Control, so the cast gets it back.
            _controlPanel = this.Control as Panel;            
            _controlPanel.BackColor = Color.Transparent;            
            _controlPanel.TabStop = true;
            _controlPanel.Controls.Add(_rb);
        }

        public RadioButton RadioButtonControl
        {
            get { return _rb; }
        }

        public bool Checked
        {
            get { return _rb.Checked; }
            set { _rb.Checked = value; }
        }

        public event EventHandler CheckedChanged;


        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            _rb.CheckedChanged += new EventHandler(radioButtonControl_CheckedChanged);
        }

        void radioButtonControl_CheckedChanged(object sender, EventArgs e)
        {
            if (CheckedChanged != null)
                CheckedChanged(this, e);   
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            // A new delegate still removes the handler, because delegates with the same target and
            // method compare equal.
            _rb.CheckedChanged -= new EventHandler(radioButtonControl_CheckedChanged);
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
                // With AutoSize on, only the host's size changes, and the panel and radio button
                // keep theirs.
                if (this.AutoSize == false)
                {
                    _controlPanel.Size = value;
                    _rb.Size = value;
                }
                
            }
        }

        protected override void SetBounds(Rectangle bounds)
        {
            base.SetBounds(bounds);
            if (this.AutoSize == false)
            {
                _controlPanel.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                // The radio button is placed at x 0 inside the panel, with the full width and
                // height of the bounds.
                _rb.SetBounds(0, bounds.Y, bounds.Width, bounds.Height);

            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                _rb.Text = value;

            }

        }
    }
}
