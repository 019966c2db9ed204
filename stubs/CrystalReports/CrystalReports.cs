// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine, .Shared,
// .ReportSource, .Windows.Forms): a renderer, which is not rebuilt. Only the members the program
// calls. A report keeps the data source and the parameter values it is given; there is no .rpt
// layout, so it has no sections. ExportToDisk writes the parameters and the data's tables as text
// in the requested format's plainest form (HTML table, RTF paragraphs, tab-separated lines for
// Excel, plain text for the rest). The viewer shows the data's tables in a grid, one tab each.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord }

    public interface IParameterField { string Name { get; } object CurrentValue { get; } }

    public class ExportOptions { }
}

namespace CrystalDecisions.ReportSource
{
    public interface ICachedReport { }

    public class RequestContext { }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;

    public class Section { }

    public class Sections : List<Section> { }

    public class ReportDefinition
    {
        public readonly Sections Sections = new Sections();
    }

    public class ParameterField : IParameterField
    {
        public string Name { get; set; }
        public object CurrentValue { get; set; }
    }

    public class DataDefinition
    {
        public readonly List<IParameterField> ParameterFields = new List<IParameterField>();
    }

    public class Subreports
    {
        private readonly Dictionary<string, ReportDocument> _items = new Dictionary<string, ReportDocument>();

        public ReportDocument this[string name]
        {
            get
            {
                ReportDocument sub;
                if (!_items.TryGetValue(name, out sub))
                    _items[name] = sub = new ReportDocument { Name = name };
                return sub;
            }
        }

        public IEnumerable<ReportDocument> Items { get { return _items.Values; } }
    }

    public class ReportDocument : System.ComponentModel.Component
    {
        public readonly ReportDefinition ReportDefinition = new ReportDefinition();
        public readonly DataDefinition DataDefinition = new DataDefinition();
        public readonly Subreports Subreports = new Subreports();
        public string Name;

        /// <summary>The DataSet or DataTable given to SetDataSource.</summary>
        public object DataSource { get; private set; }

        public void SetDataSource(DataSet dataSet) { DataSource = dataSet; }

        public void SetDataSource(DataTable dataTable) { DataSource = dataTable; }

        public void SetParameterValue(string name, object val)
        {
            DataDefinition.ParameterFields.RemoveAll(p => p.Name == name);
            DataDefinition.ParameterFields.Add(new ParameterField { Name = name, CurrentValue = val });
        }

        public void SetParameterValue(string name, object val, string subreport)
        {
            Subreports[subreport].SetParameterValue(name, val);
        }

        public IEnumerable<DataTable> Tables
        {
            get
            {
                if (DataSource is DataTable) yield return (DataTable)DataSource;
                if (DataSource is DataSet)
                    foreach (DataTable t in ((DataSet)DataSource).Tables) yield return t;
            }
        }

        /// <summary>
        /// Unlike Crystal Reports, which writes real PDF, Word and Excel files, this stub writes
        /// plain lines for PortableDocFormat, Excel, ExcelRecord and the other formats, and only
        /// bare HTML or RTF text for the rest.
        /// </summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            var lines = new List<string>();
            AddLines(lines);
            var sb = new StringBuilder();
            switch (formatType)
            {
                case ExportFormatType.HTML32:
                case ExportFormatType.HTML40:
                    sb.Append("<html><body><table>\n");
                    foreach (string l in lines)
                        sb.Append("<tr><td>").Append(System.Net.WebUtility.HtmlEncode(l).Replace("\t", "</td><td>")).Append("</td></tr>\n");
                    sb.Append("</table></body></html>\n");
                    break;
                case ExportFormatType.RichText:
                case ExportFormatType.WordForWindows:
                    sb.Append("{\\rtf1\\ansi\n");
                    foreach (string l in lines)
                    {
                        foreach (char c in l)
                        {
                            if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                            else if (c == '\t') sb.Append("\\tab ");
                            else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
                            else sb.Append(c);
                        }
                        sb.Append("\\par\n");
                    }
                    sb.Append("}\n");
                    break;
                default:
                    foreach (string l in lines) sb.Append(l).Append("\r\n");
                    break;
            }
            File.WriteAllText(fileName, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>The report as text: its name, its parameters, its tables, then its subreports.</summary>
        public void AddLines(List<string> lines)
        {
            lines.Add(Name ?? GetType().Name);
            foreach (IParameterField p in DataDefinition.ParameterFields)
                lines.Add(p.Name + "\t" + p.CurrentValue);
            foreach (DataTable t in Tables)
            {
                lines.Add("");
                lines.Add(t.TableName);
                var cells = new List<string>();
                foreach (DataColumn c in t.Columns) cells.Add(c.ColumnName);
                lines.Add(string.Join("\t", cells));
                foreach (DataRow r in t.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    lines.Add(string.Join("\t", Array.ConvertAll(r.ItemArray, Convert.ToString)));
                }
            }
            foreach (ReportDocument sub in Subreports.Items)
            {
                lines.Add("");
                sub.AddLines(lines);
            }
        }
    }

    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public class ViewerEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void RefreshEventHandler(object source, ViewerEventArgs e);

    public class CrystalReportViewer : UserControl
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private object _reportSource;

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }
        /// <summary>
        /// The formulas and DisplayGroupTree are only stored here; the real viewer filters records
        /// by the selection formula and shows or hides its group tree.
        /// </summary>
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public event RefreshEventHandler ReportRefresh;

        public CrystalReportViewer()
        {
            var bar = new ToolStrip();
            // The toolbar has only a Refresh button, whereas the real viewer's toolbar also offers
            // export, print, zoom and page navigation.
            bar.Items.Add("Refresh", null, (s, e) => RefreshReport());
            Controls.Add(_tabs);
            Controls.Add(bar);
        }

        public object ReportSource
        {
            get { return _reportSource; }
            set { _reportSource = value; ShowReport(); }
        }

        /// <summary>What the viewer's refresh button does: the handler may reload the data.</summary>
        public void RefreshReport()
        {
            var e = new ViewerEventArgs();
            if (ReportRefresh != null) ReportRefresh(this, e);
            if (!e.Handled) ShowReport();
        }

        private void ShowReport()
        {
            _tabs.TabPages.Clear();
            var report = _reportSource as ReportDocument;
            if (report == null) return;
            var docs = new List<ReportDocument> { report };
            docs.AddRange(report.Subreports.Items);
            foreach (ReportDocument doc in docs)
                foreach (DataTable t in doc.Tables)
                {
                    var page = new TabPage(t.TableName);
                    page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = t });
                    _tabs.TabPages.Add(page);
                }
        }
    }
}
