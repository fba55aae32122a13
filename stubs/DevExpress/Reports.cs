// Stand-in for the DevExpress controls (here: the reports of DevExpress.XtraReports.UI), which no registry
// serves. Plain code with only the types and members the client uses: a report prints its bands as text lines
// (bound texts filled from the data rows, then BeforePrint raised) and its charts as pictures, and shows them
// in a preview window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraReports.UI
{
    #region enums

    /// <summary>
    /// Kinds of report bands.
    /// </summary>
    public enum BandKind
    {
        TopMargin,
        ReportHeader,
        PageHeader,
        GroupHeader,
        Detail,
        DetailReport,
        GroupFooter,
        PageFooter,
        BottomMargin
    }

    /// <summary>
    /// Functions of a summary.
    /// </summary>
    public enum SummaryFunc
    {
        Avg,
        Min,
        Max,
        Custom
    }

    /// <summary>
    /// Sort order of a group field.
    /// </summary>
    public enum XRColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    #endregion

    #region controls

    /// <summary>
    /// A report control. When printed, its "Text" bindings are filled from the current data row
    /// before BeforePrint is raised, so handlers see and may change the bound text.
    /// </summary>
    public class XRControl : Component
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public PaddingInfo Padding { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; } = 1;
        public List<XRBinding> DataBindings { get; } = new List<XRBinding>();
        public List<XRControl> Controls { get; } = new List<XRControl>();
        public SizeF SizeF { get; set; }
        public float TopF { get; set; }

        public event PrintEventHandler BeforePrint;

        /// <summary>
        /// Prints the control into the current line of the writer.
        /// </summary>
        internal virtual void Print(ReportWriter writer, DataRow row, IList<DataRow> ltGroupRows)
        {
            Prepare(row, ltGroupRows);
            if (!String.IsNullOrEmpty(Text))
            {
                writer.Parts.Add(Text);
            }
            foreach (XRControl control in Controls)
            {
                control.Print(writer, row, ltGroupRows);
            }
        }

        internal void Prepare(DataRow row, IList<DataRow> ltGroupRows)
        {
            foreach (XRBinding binding in DataBindings.Where(b => b.PropertyName == "Text" && row != null))
            {
                string sColumn = ColumnOf(row.Table, binding.DataMember);
                if (sColumn != null)
                {
                    object oValue = GetBoundValue(row, ltGroupRows, sColumn);
                    Text = oValue == null || oValue is DBNull ? ""
                        : (String.IsNullOrEmpty(binding.FormatString) ? Convert.ToString(oValue, CultureInfo.CurrentCulture)
                            : String.Format(CultureInfo.CurrentCulture, binding.FormatString, oValue));
                }
            }
            BeforePrint?.Invoke(this, new PrintEventArgs());
        }

        internal virtual object GetBoundValue(DataRow row, IList<DataRow> ltGroupRows, string sColumn)
        {
            return row[sColumn];
        }

        /// <summary>
        /// The column a data member names: the member itself, or the part after "Table.".
        /// </summary>
        internal static string ColumnOf(DataTable table, string sDataMember)
        {
            if (table.Columns.Contains(sDataMember))
            {
                return sDataMember;
            }
            int i32Dot = sDataMember.IndexOf('.');
            return i32Dot >= 0 && table.Columns.Contains(sDataMember.Substring(i32Dot + 1)) ? sDataMember.Substring(i32Dot + 1) : null;
        }
    }

    /// <summary>
    /// A text label; with a summary, its bound value is the summary over the rows of its group.
    /// </summary>
    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
        public bool Multiline { get; set; }

        internal override object GetBoundValue(DataRow row, IList<DataRow> ltGroupRows, string sColumn)
        {
            if (Summary == null)
            {
                return row[sColumn];
            }
            List<double> ltValues = ltGroupRows
                .Select(r => r[sColumn])
                .Where(oValue => oValue is IConvertible && !(oValue is string) && !(oValue is DBNull) && !(oValue is DateTime))
                .Select(oValue => Convert.ToDouble(oValue, CultureInfo.InvariantCulture))
                .ToList();
            if (ltValues.Count == 0)
            {
                return row[sColumn];
            }
            switch (Summary.Func)
            {
                case SummaryFunc.Avg:
                    return ltValues.Average();
                case SummaryFunc.Min:
                    return ltValues.Min();
                case SummaryFunc.Max:
                    return ltValues.Max();
                default:
                    return row[sColumn];
            }
        }
    }

    /// <summary>
    /// Page information; the stand-in prints its text.
    /// </summary>
    public class XRPageInfo : XRLabel
    {
    }

    /// <summary>
    /// A container of controls.
    /// </summary>
    public class XRPanel : XRControl
    {
    }

    /// <summary>
    /// A table; each row is printed as one line of cells.
    /// </summary>
    public class XRTable : XRControl, ISupportInitialize
    {
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal override void Print(ReportWriter writer, DataRow row, IList<DataRow> ltGroupRows)
        {
            writer.Flush();
            Prepare(row, ltGroupRows);
            foreach (XRTableRow tableRow in Rows)
            {
                foreach (XRTableCell cell in tableRow.Cells)
                {
                    cell.Prepare(row, ltGroupRows);
                }
                writer.Document.Add(String.Join(" | ", tableRow.Cells.Select(cell => cell.Text)));
            }
        }
    }

    /// <summary>
    /// A row of a table.
    /// </summary>
    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
        public double Weight { get; set; } = 1;
    }

    /// <summary>
    /// A cell of a table row.
    /// </summary>
    public class XRTableCell : XRLabel
    {
        public double Weight { get; set; } = 1;
    }

    /// <summary>
    /// A chart picture in a report.
    /// </summary>
    public class XRChart : XRControl
    {
        private Image _image;

        /// <summary>
        /// Reads a picture written by ChartControl.SaveToStream.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            using (Image image = Image.FromStream(stream))
            {
                _image = new Bitmap(image);
            }
        }

        internal override void Print(ReportWriter writer, DataRow row, IList<DataRow> ltGroupRows)
        {
            writer.Flush();
            Prepare(row, ltGroupRows);
            if (_image != null)
            {
                writer.Document.Add(_image);
            }
        }
    }

    /// <summary>
    /// Binds a property of a control to a data member ("Table.Column" or "Column").
    /// </summary>
    public class XRBinding
    {
        public XRBinding(string sPropertyName, object oDataSource, string sDataMember)
            : this(sPropertyName, oDataSource, sDataMember, null)
        {
        }

        public XRBinding(string sPropertyName, object oDataSource, string sDataMember, string sFormatString)
        {
            PropertyName = sPropertyName;
            DataSource = oDataSource;
            DataMember = sDataMember;
            FormatString = sFormatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    /// <summary>
    /// A summary of a label over the rows of its group.
    /// </summary>
    public class XRSummary
    {
        public SummaryFunc Func { get; set; }
    }

    /// <summary>
    /// Which style values a control uses from its own settings.
    /// </summary>
    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseBorders { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UsePadding { get; set; } = true;
    }

    /// <summary>
    /// A formatting rule of a report; the stand-in keeps it.
    /// </summary>
    public class FormattingRule
    {
        public object DataSource { get; set; }
        public string Name { get; set; } = "";
    }

    #endregion

    #region bands

    /// <summary>
    /// A band of a report; its controls are printed together.
    /// </summary>
    public abstract class Band : XRControl
    {
        internal Band(BandKind kind)
        {
            Kind = kind;
        }

        public float HeightF { get; set; }

        internal BandKind Kind { get; }

        internal void PrintBand(ReportWriter writer, DataRow row, IList<DataRow> ltGroupRows)
        {
            Prepare(row, ltGroupRows);
            foreach (XRControl control in Controls)
            {
                control.Print(writer, row, ltGroupRows);
            }
            writer.Flush();
        }
    }

    /// <summary>
    /// The bands of a report, found by name or by kind.
    /// </summary>
    public class BandCollection : List<Band>
    {
        /// <summary>
        /// The band of that name, or null.
        /// </summary>
        public Band this[string sName]
        {
            get { return Find(band => band.Name == sName); }
        }

        /// <summary>
        /// The band of that kind, or null.
        /// </summary>
        public Band this[BandKind kind]
        {
            get { return Find(band => band.Kind == kind); }
        }
    }

    /// <summary>
    /// The band printed for each data row.
    /// </summary>
    public class DetailBand : Band
    {
        public DetailBand()
            : base(BandKind.Detail)
        {
        }
    }

    /// <summary>
    /// The top margin of the page.
    /// </summary>
    public class TopMarginBand : Band
    {
        public TopMarginBand()
            : base(BandKind.TopMargin)
        {
        }
    }

    /// <summary>
    /// The bottom margin of the page.
    /// </summary>
    public class BottomMarginBand : Band
    {
        public BottomMarginBand()
            : base(BandKind.BottomMargin)
        {
        }
    }

    /// <summary>
    /// The header of the report, printed once at its start.
    /// </summary>
    public class ReportHeaderBand : Band
    {
        public ReportHeaderBand()
            : base(BandKind.ReportHeader)
        {
        }
    }

    /// <summary>
    /// The page header.
    /// </summary>
    public class PageHeaderBand : Band
    {
        public PageHeaderBand()
            : base(BandKind.PageHeader)
        {
        }
    }

    /// <summary>
    /// The page footer.
    /// </summary>
    public class PageFooterBand : Band
    {
        public PageFooterBand()
            : base(BandKind.PageFooter)
        {
        }
    }

    /// <summary>
    /// Printed before each group of rows with equal group fields; a higher level is an outer
    /// group.
    /// </summary>
    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand()
            : base(BandKind.GroupHeader)
        {
        }

        public List<GroupField> GroupFields { get; } = new List<GroupField>();
        public int Level { get; set; }
    }

    /// <summary>
    /// Printed after the group of the group header of the same level.
    /// </summary>
    public class GroupFooterBand : Band
    {
        public GroupFooterBand()
            : base(BandKind.GroupFooter)
        {
        }

        public int Level { get; set; }
    }

    /// <summary>
    /// A field rows are grouped and sorted by.
    /// </summary>
    public class GroupField
    {
        public GroupField(string sFieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = sFieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; }
        public XRColumnSortOrder SortOrder { get; }
    }

    /// <summary>
    /// A report part with its own bands and data rows.
    /// </summary>
    public abstract class XtraReportBase : Band
    {
        internal XtraReportBase(BandKind kind)
            : base(kind)
        {
        }

        public BandCollection Bands { get; } = new BandCollection();

        /// <summary>
        /// The rows to print: a DataTable, a DataView or a DataSet (its first table).
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Prints the detail band for each data row (once without data), with the group headers
        /// and footers around the groups, then the nested detail reports.
        /// </summary>
        internal void PrintBody(ReportWriter writer)
        {
            Band detail = Bands[BandKind.Detail];
            List<DataRow> ltRows = GetRows();
            List<GroupHeaderBand> ltGroups = Bands.OfType<GroupHeaderBand>().OrderByDescending(band => band.Level).ToList();
            if (ltRows == null)
            {
                detail?.PrintBand(writer, null, new DataRow[0]);
            }
            else
            {
                IOrderedEnumerable<DataRow> sorted = ltRows.OrderBy(row => 0);
                foreach (GroupField field in ltGroups.SelectMany(band => band.GroupFields))
                {
                    sorted = field.SortOrder == XRColumnSortOrder.Descending
                        ? sorted.ThenByDescending(row => row[field.FieldName], ValueComparer.Instance)
                        : sorted.ThenBy(row => row[field.FieldName], ValueComparer.Instance);
                }
                ltRows = sorted.ToList();
                for (int i = 0; i < ltRows.Count; i++)
                {
                    for (int g = 0; g < ltGroups.Count; g++)
                    {
                        if (i == 0 || !SameGroup(ltGroups, g, ltRows[i], ltRows[i - 1]))
                        {
                            ltGroups[g].PrintBand(writer, ltRows[i], ltRows.Skip(i).TakeWhile(row => SameGroup(ltGroups, g, row, ltRows[i])).ToList());
                        }
                    }
                    detail?.PrintBand(writer, ltRows[i], new[] { ltRows[i] });
                    for (int g = ltGroups.Count - 1; g >= 0; g--)
                    {
                        if (i == ltRows.Count - 1 || !SameGroup(ltGroups, g, ltRows[i], ltRows[i + 1]))
                        {
                            Bands.OfType<GroupFooterBand>().FirstOrDefault(band => band.Level == ltGroups[g].Level)?.PrintBand(writer, ltRows[i], new[] { ltRows[i] });
                        }
                    }
                }
            }
            foreach (DetailReportBand detailReport in Bands.OfType<DetailReportBand>())
            {
                detailReport.PrintBody(writer);
            }
        }

        private List<DataRow> GetRows()
        {
            var dataSet = DataSource as DataSet;
            var view = DataSource as DataView;
            DataTable table = DataSource as DataTable ?? (dataSet != null && dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null);
            if (view != null)
            {
                return view.Cast<DataRowView>().Select(rowView => rowView.Row).ToList();
            }
            return table != null ? table.Rows.Cast<DataRow>().ToList() : null;
        }

        /// <summary>
        /// Whether two rows agree in the fields of group g and of all groups outside it.
        /// </summary>
        private static bool SameGroup(List<GroupHeaderBand> ltGroups, int g, DataRow row1, DataRow row2)
        {
            return ltGroups.Take(g + 1).SelectMany(band => band.GroupFields)
                .All(field => ValueComparer.Instance.Compare(row1[field.FieldName], row2[field.FieldName]) == 0);
        }

        /// <summary>
        /// Orders values of one type by their own order and others by their text.
        /// </summary>
        private class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object oValue1, object oValue2)
            {
                return oValue1 is IComparable && oValue2 != null && oValue1.GetType() == oValue2.GetType()
                    ? ((IComparable)oValue1).CompareTo(oValue2)
                    : String.CompareOrdinal(Convert.ToString(oValue1, CultureInfo.InvariantCulture), Convert.ToString(oValue2, CultureInfo.InvariantCulture));
            }
        }
    }

    /// <summary>
    /// A nested report over its own data source.
    /// </summary>
    public class DetailReportBand : XtraReportBase
    {
        public DetailReportBand()
            : base(BandKind.DetailReport)
        {
        }

        public object DataAdapter { get; set; }
        public int Level { get; set; }
    }

    #endregion

    #region report

    /// <summary>
    /// A report: prints its bands into its printing system and shows them in a preview window.
    /// </summary>
    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        /// <summary>
        /// A report is the outermost detail report of its bands.
        /// </summary>
        public XtraReport()
            : base(BandKind.DetailReport)
        {
        }

        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();

        /// <summary>
        /// Page size in hundredths of an inch (A4 portrait by default).
        /// </summary>
        public int PageWidth { get; set; } = 827;

        public int PageHeight { get; set; } = 1169;
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public string Version { get; set; } = "";
        public List<FormattingRule> FormattingRuleSheet { get; } = new List<FormattingRule>();
        public bool RequestParameters { get; set; } = true;

        /// <summary>
        /// Prints margins, report and page header, the body and the page footer into the
        /// printing system.
        /// </summary>
        public void CreateDocument()
        {
            var writer = new ReportWriter();
            foreach (BandKind kind in new[] { BandKind.TopMargin, BandKind.ReportHeader, BandKind.PageHeader })
            {
                Bands[kind]?.PrintBand(writer, null, new DataRow[0]);
            }
            PrintBody(writer);
            foreach (BandKind kind in new[] { BandKind.PageFooter, BandKind.BottomMargin })
            {
                Bands[kind]?.PrintBand(writer, null, new DataRow[0]);
            }
            PrintingSystem.SetDocument(writer.Document);
        }

        /// <summary>
        /// Creates the document and shows it in a preview window; returns at once.
        /// </summary>
        public void ShowPreview()
        {
            CreateDocument();
            Form form = PrintControl.CreatePreviewForm(PrintingSystem);
            form.Text = Name;
            form.Show();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Gives access to the printing system of a report.
    /// </summary>
    public class ReportPrintTool
    {
        private readonly XtraReport _report;

        public ReportPrintTool(XtraReport report)
        {
            _report = report;
        }

        public PrintingSystem PrintingSystem
        {
            get { return _report.PrintingSystem; }
        }
    }

    /// <summary>
    /// Collects printed lines: the texts of a band line are gathered in Parts and written as one
    /// line by Flush.
    /// </summary>
    internal class ReportWriter
    {
        internal List<object> Document { get; } = new List<object>();
        internal List<string> Parts { get; } = new List<string>();

        internal void Flush()
        {
            if (Parts.Count > 0)
            {
                Document.Add(String.Join("  ", Parts));
                Parts.Clear();
            }
        }
    }

    #endregion
}
