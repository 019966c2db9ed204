using System.Windows.Forms;

namespace Dratara.TimeAndAttendance.Forms.Reports
{
    /// <summary>
    /// A document tab that shows a web page or a local help file.
    /// </summary>
    public class WebBrowser : UserControl
    {
        private System.Windows.Forms.WebBrowser webBrowser1;

        public WebBrowser()
        {
            webBrowser1 = new System.Windows.Forms.WebBrowser();
            SuspendLayout();
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Dock = DockStyle.Fill;
            Controls.Add(webBrowser1);
            Name = "WebBrowser";
            ResumeLayout(false);
        }

        public void Navigate(string url)
        {
            webBrowser1.Navigate(url);
        }
    }
}
