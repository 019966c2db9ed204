/*
 * Draws a thin horizontal rule by placing a GroupBox partly outside a 16-pixel-high user control,
 * so that only one horizontal edge of the box shows. Anchoring left and right lets the line
 * stretch as the control is resized.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dratara.Windows.Forms
{
    public class HorizontalLine : UserControl
    {
        private GroupBox groupBox1;
        private IContainer components = null;

        #region C'Tor

        public HorizontalLine()
        {
            InitializeComponent();
            
            // Set after InitializeComponent so tabbing skips the control itself; the inner
            // GroupBox is already excluded.
            TabStop = false; // Don't put horizontal line in tab order in Windows form
        }

        #endregion C'Tor

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Location = new Point(-39, -25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(651, 33);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // HorizontalLine
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "HorizontalLine";
            this.Size = new Size(210, 16);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
