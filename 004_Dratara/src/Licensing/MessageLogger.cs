/*
 * Keeps timestamped messages in its list box. That list box is also the only store SaveItemsToFile
 * reads, so the messages last only as long as this form object.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Dratara.Licensing
{
    /// <summary>
    /// Collects the licensing messages. Show() opens them in a window (/LIC_DEBUG) and
    /// SaveItemsToFile writes them to a text file.
    /// </summary>
    public class MessageLogger : Form
    {
        private ListBox listBox1;

        public MessageLogger()
        {
            this.listBox1 = new ListBox();
            this.listBox1.Dock = DockStyle.Fill;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.IntegralHeight = false;
            this.Controls.Add(this.listBox1);
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Name = "MessageLogger";
            this.Text = "MessageLogger";
        }

        public void AddMessage(string message)
        {
            // Each entry is prefixed with the local time to the second, in year-month-day order.
            this.listBox1.Items.Add(String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, message));
            // Scrolls to the newest entry only while the window is shown.
            if (this.Visible) this.listBox1.TopIndex = this.listBox1.Items.Count - 1;
        }

        public void SaveItemsToFile(string fileName)
        {
            // Passing false overwrites an existing file instead of appending to it.
            using (StreamWriter writer = new StreamWriter(fileName, false))
            {
                foreach (object item in this.listBox1.Items)
                {
                    writer.WriteLine(item);
                }
            }
        }
    }
}
