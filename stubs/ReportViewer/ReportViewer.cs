// Stand-in for Microsoft's ReportViewer for Windows Forms (Microsoft.Reporting.WinForms): a
// renderer, which is not rebuilt. Only the members the program calls. The local report keeps the
// parameters and data sources it is given; there is no .rdlc layout. RefreshReport shows each data
// source's data in a grid, one tab each.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local, Remote }

    public enum ZoomMode { Percent, PageWidth, FullPage }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Value = value; }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalReport
    {
        public readonly Collection<ReportDataSource> DataSources = new Collection<ReportDataSource>();
        public readonly List<ReportParameter> Parameters = new List<ReportParameter>();

        public string DisplayName { get; set; }
        public string ReportEmbeddedResource { get; set; }
        public string ReportPath { get; set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                Parameters.RemoveAll(x => x.Name == p.Name);
                Parameters.Add(p);
            }
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };

        public readonly LocalReport LocalReport = new LocalReport();
        public ProcessingMode ProcessingMode { get; set; }
        public ZoomMode ZoomMode { get; set; }
        public int ZoomPercent { get; set; }

        public ReportViewer()
        {
            Controls.Add(_tabs);
        }

        public void RefreshReport()
        {
            _tabs.TabPages.Clear();
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                var page = new TabPage(source.Name);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = source.Value });
                _tabs.TabPages.Add(page);
            }
        }
    }
}
