/*
 * Shows a help file in RTF form in a printable rich text box, with print, preview and page-setup
 * buttons. The file name is set at construction. The file is loaded on the first paint of the tool
 * strip and looked up for the current culture. All three buttons share one print document.
 * BeginPrint resets a character offset, and each PrintPage prints from that offset and asks for
 * another page until the whole text has been printed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Dratara.Windows.Forms;
using Dratara.TimeAndAttendance.Properties;

namespace Dratara.TimeAndAttendance.Forms
{
    /// <summary>
    /// Shows info files.
    /// </summary>
    public class Infos : UserControl
    {
        /// <summary>
        /// GuideR filename
        /// </summary>
        public const string GUIDE_FILENAME = "Guide.pdf";
        /// <summary>
        /// FAQ filename
        /// </summary>
        public const string FAQ_FILENAME = "FAQ.rtf";
        /// <summary>
        /// Troubleshooting filename
        /// </summary>
        public const string TROUBLESHOOTING_FILENAME = "Troubleshooting.rtf";
        /// <summary>
        /// Release notes filename
        /// </summary>
        public const string RELEASENOTES_FILENAME = "ReleaseNotes.rtf";
        /// <summary>
        /// Name only; the culture-specific path is worked out on each load.
        /// </summary>
        private string _currentFileName;
        /// <summary>
        /// Makes the first tool strip paint load the file once, and later paints skip it.
        /// </summary>
        private bool _firstTime = true;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton2;
        private ToolStripButton toolStripButton1;
        private RichTextBoxPrint richTextBoxPrint1;
        /// <summary>
        /// The offset of the next character to print, carried from one page to the next.
        /// </summary>
        private int _checkPrint;
        private PageSetupDialog pageSetupDialog1;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDialog printDialog1;
        private ToolStripButton toolStripButton3;
        private ToolStripSeparator toolStripSeparator1;
        private IContainer components = null;

        #region #22 Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Infos()
        {
            InitializeComponent();
            // The guide constant names a PDF, so its extension is swapped: "Guide.pdf" becomes
            // "Guide.rtf".
            _currentFileName = Path.ChangeExtension(GUIDE_FILENAME, ".rtf");
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public Infos(object[] parameters) {
            InitializeComponent();
            // The first element must be a string file name; the cast throws for any other type,
            // and an empty array throws.
            _currentFileName = (string)parameters[0];
        }
        #endregion 

        /// <summary>
        /// Loads current info file
        /// </summary>
        public void ReloadFile() 
        { 
            LoadInfoFile(this._currentFileName);
        }

        /// <summary>
        /// Loads given info file
        /// </summary>
        /// <param name="fileName"></param>
        private void LoadInfoFile(string fileName) 
        {
            // The finally block below restores the cursor even when loading throws.
            MainForm.SetWaitCursor(true);
            try 
            {
                //first try to find local copy (depends on language)
                string filePath = MainForm.GetFileNamePathFromCurrentCulture(fileName);
                // A missing file clears the box rather than leaving earlier content shown.
                if (File.Exists(filePath))
                {
                    richTextBoxPrint1.LoadRtfFile(filePath);
                }
                else richTextBoxPrint1.Clear();
            }
            finally 
            {
                MainForm.SetWaitCursor(false);
            }
        }

        private void Infos_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        private void Infos_Load(object sender, EventArgs e)
        {
            if (DesignMode || !Program.ApplicationStarted) return;
        }

        private void richTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            MainForm.WebBrowserNavigateTo(e.LinkText, null);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Prints only when the user confirms the dialog.
            if (printDialog1.ShowDialog() == DialogResult.OK)
                printDocument1.Print();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The dialog is bound to printDocument1, so its settings apply to both print and
            // preview.
            pageSetupDialog1.ShowDialog();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            printPreviewDialog1.ShowDialog();
        }

        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            // Resetting here makes every print or preview job start at the first character.
            _checkPrint = 0;
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The returned offset becomes the next page's start. For example, with 5000
            // characters, returns of 1800, 3600 and then 5000 give three pages, and the last one
            // sets HasMorePages to false.
            _checkPrint = richTextBoxPrint1.Print(_checkPrint, richTextBoxPrint1.TextLength, e);
            if (_checkPrint < richTextBoxPrint1.TextLength)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
        }

        private void toolStrip1_Paint(object sender, PaintEventArgs e)
        {
            // The load waits until the control is first painted and visible, and then happens only
            // once.
            if (_firstTime) 
            {
                _firstTime = false;
                ReloadFile();
            }
        }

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

        /// <summary>
        /// Wires the tool strip buttons to the print, preview and page-setup dialogs, all bound to
        /// printDocument1 and its BeginPrint and PrintPage handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Infos));
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.toolStripButton3 = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripButton2 = new ToolStripButton();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.printDocument1 = new PrintDocument();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDialog1 = new PrintDialog();
            this.richTextBoxPrint1 = new RichTextBoxPrint();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButton1,
                this.toolStripButton3,
                this.toolStripSeparator1,
                this.toolStripButton2});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Paint += new PaintEventHandler(this.toolStrip1_Paint);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = Resources.PrintHS;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Image = Resources.PrintPreviewHS;
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = Resources.PrintSetupHS;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new EventHandler(this.toolStripButton2_Click);
            // 
            // pageSetupDialog1
            // 
            this.pageSetupDialog1.Document = this.printDocument1;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
            this.printDocument1.BeginPrint += new PrintEventHandler(this.printDocument1_BeginPrint);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // richTextBoxPrint1
            // 
            resources.ApplyResources(this.richTextBoxPrint1, "richTextBoxPrint1");
            this.richTextBoxPrint1.Name = "richTextBoxPrint1";
            this.richTextBoxPrint1.LinkClicked += new LinkClickedEventHandler(this.richTextBox1_LinkClicked);
            // 
            // Infos
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.richTextBoxPrint1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Infos";
            this.Load += new EventHandler(this.Infos_Load);
            this.Resize += new EventHandler(this.Infos_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
