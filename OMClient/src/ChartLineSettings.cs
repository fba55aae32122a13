/*
 * Shows a fixed dialog where the user picks how one chart line is drawn: its color, dash style,
 * marker kind and thickness, plus flags for alarm highlighting and for showing average, maximum
 * and minimum. Two DevExpress ChartControls, never added to the form, each hold one line series
 * per dash style or per marker kind. They are drawn legend-only into bitmaps, and those bitmaps
 * fill the image lists behind the two image combo boxes. Each editor's change handler pushes the
 * new value into the preview series and re-renders the affected image lists, so the pictures
 * follow the current choices. The caller reads the results afterwards through the public
 * properties, whose setters are private.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;



namespace OMClient
{
    /// <summary>
    /// The WindowRestoreState property is bound to a user setting with OnPropertyChanged updates,
    /// and the settings are saved when the form closes.
    /// </summary>
    public class ChartLineSettings : ZallaLin.Forms.RestorableForm
    {
        #region private fields

        private IContainer components = null;

        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditStyle;
        /// <summary>
        /// Read-only box whose BackColor is the only place the chosen color is stored; clicking it
        /// opens the color dialog, and changing its BackColor re-renders the previews.
        /// </summary>
        private TextBox txtColorIndicator;
        private Button btnCancelAddSeries;
        private Button btnAddSeries;
        private Label lblStyle;
        private Label lblColor;
        private GroupBox groupBoxSettings;
        /// <summary>
        /// Filled at runtime by GetDashStlyeImages; entry i is the picture for combo item i.
        /// </summary>
        private ImageList imageListDashstyles;
        private ColorDialog colorDialog1;
        private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEditMarker;
        private Label lblMarker;
        /// <summary>
        /// Filled at runtime by GetMarkerImages; entry i is the picture for combo item i.
        /// </summary>
        private ImageList imageListMarkers;
        /// <summary>
        /// Holds one line series for each DashStyle name except Empty, in enum order, so combo
        /// index i stands for the style one value above Empty.
        /// </summary>
        private ChartControl _dashStylePreviewChart;
        /// <summary>
        /// Holds one line series for each MarkerKind name, with series i set to (MarkerKind)i, so
        /// combo index equals enum value.
        /// </summary>
        private ChartControl _markerKindPreviewChart;
        private Label lblThickness;
        private NumericUpDown numericUpDownThickness;
        private CheckBox chkShowAlarmBorders;
        private GroupBox groupBoxAdvancedSettings;
        private CheckBox chkShowMin;
        private CheckBox chkShowMax;
        private CheckBox chkShowAverage;
        private ToolTip toolTip;

        #endregion


        /// <summary>
        /// Disposes the designer component container only on explicit disposal and when it was
        /// assigned, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer-generierter Code
        /// <summary>
        /// Designer layout; texts, positions and images come from the resource file. Thickness has
        /// a minimum of 1 and starts at 2, and average starts checked, so the OK button begins
        /// enabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartLineSettings));
            this.imageComboBoxEditStyle = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.txtColorIndicator = new System.Windows.Forms.TextBox();
            this.btnCancelAddSeries = new System.Windows.Forms.Button();
            this.btnAddSeries = new System.Windows.Forms.Button();
            this.lblStyle = new System.Windows.Forms.Label();
            this.lblColor = new System.Windows.Forms.Label();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.numericUpDownThickness = new System.Windows.Forms.NumericUpDown();
            this.imageComboBoxEditMarker = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.lblMarker = new System.Windows.Forms.Label();
            this.lblThickness = new System.Windows.Forms.Label();
            this.chkShowAlarmBorders = new System.Windows.Forms.CheckBox();
            this.imageListDashstyles = new System.Windows.Forms.ImageList();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.imageListMarkers = new System.Windows.Forms.ImageList();
            this.groupBoxAdvancedSettings = new System.Windows.Forms.GroupBox();
            this.chkShowMin = new System.Windows.Forms.CheckBox();
            this.chkShowMax = new System.Windows.Forms.CheckBox();
            this.chkShowAverage = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditStyle.Properties)).BeginInit();
            this.groupBoxSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditMarker.Properties)).BeginInit();
            this.groupBoxAdvancedSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageComboBoxEditStyle
            // 
            resources.ApplyResources(this.imageComboBoxEditStyle, "imageComboBoxEditStyle");
            this.imageComboBoxEditStyle.Name = "imageComboBoxEditStyle";
            this.imageComboBoxEditStyle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEditStyle.Properties.Buttons"))))});
            this.toolTip.SetToolTip(this.imageComboBoxEditStyle, resources.GetString("imageComboBoxEditStyle.ToolTip1"));
            this.imageComboBoxEditStyle.SelectedIndexChanged += new System.EventHandler(this.imageComboBoxEditStyle_SelectedIndexChanged);
            // 
            // txtColorIndicator
            // 
            this.txtColorIndicator.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.txtColorIndicator, "txtColorIndicator");
            this.txtColorIndicator.Name = "txtColorIndicator";
            this.txtColorIndicator.ReadOnly = true;
            this.txtColorIndicator.ShortcutsEnabled = false;
            this.toolTip.SetToolTip(this.txtColorIndicator, resources.GetString("txtColorIndicator.ToolTip"));
            this.txtColorIndicator.Click += new System.EventHandler(this.txtColorIndicator_Click);
            this.txtColorIndicator.BackColorChanged += new System.EventHandler(this.txtColorIndicator_BackColorChanged);
            // 
            // btnCancelAddSeries
            // 
            resources.ApplyResources(this.btnCancelAddSeries, "btnCancelAddSeries");
            this.btnCancelAddSeries.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelAddSeries.Name = "btnCancelAddSeries";
            this.btnCancelAddSeries.UseVisualStyleBackColor = true;
            // 
            // btnAddSeries
            // 
            resources.ApplyResources(this.btnAddSeries, "btnAddSeries");
            this.btnAddSeries.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAddSeries.Name = "btnAddSeries";
            this.btnAddSeries.UseVisualStyleBackColor = true;
            // 
            // lblStyle
            // 
            resources.ApplyResources(this.lblStyle, "lblStyle");
            this.lblStyle.Name = "lblStyle";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            // 
            // groupBoxSettings
            // 
            resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
            this.groupBoxSettings.Controls.Add(this.numericUpDownThickness);
            this.groupBoxSettings.Controls.Add(this.imageComboBoxEditMarker);
            this.groupBoxSettings.Controls.Add(this.imageComboBoxEditStyle);
            this.groupBoxSettings.Controls.Add(this.txtColorIndicator);
            this.groupBoxSettings.Controls.Add(this.lblMarker);
            this.groupBoxSettings.Controls.Add(this.lblStyle);
            this.groupBoxSettings.Controls.Add(this.lblThickness);
            this.groupBoxSettings.Controls.Add(this.lblColor);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.TabStop = false;
            // 
            // numericUpDownThickness
            // 
            resources.ApplyResources(this.numericUpDownThickness, "numericUpDownThickness");
            this.numericUpDownThickness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownThickness.Name = "numericUpDownThickness";
            this.toolTip.SetToolTip(this.numericUpDownThickness, resources.GetString("numericUpDownThickness.ToolTip"));
            this.numericUpDownThickness.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownThickness.ValueChanged += new System.EventHandler(this.numericUpDownThickness_ValueChanged);
            // 
            // imageComboBoxEditMarker
            // 
            resources.ApplyResources(this.imageComboBoxEditMarker, "imageComboBoxEditMarker");
            this.imageComboBoxEditMarker.Name = "imageComboBoxEditMarker";
            this.imageComboBoxEditMarker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEditMarker.Properties.Buttons"))))});
            this.toolTip.SetToolTip(this.imageComboBoxEditMarker, resources.GetString("imageComboBoxEditMarker.ToolTip1"));
            this.imageComboBoxEditMarker.SelectedIndexChanged += new System.EventHandler(this.imageComboBoxEditMarker_SelectedIndexChanged);
            // 
            // lblMarker
            // 
            resources.ApplyResources(this.lblMarker, "lblMarker");
            this.lblMarker.Name = "lblMarker";
            // 
            // lblThickness
            // 
            resources.ApplyResources(this.lblThickness, "lblThickness");
            this.lblThickness.Name = "lblThickness";
            // 
            // chkShowAlarmBorders
            // 
            resources.ApplyResources(this.chkShowAlarmBorders, "chkShowAlarmBorders");
            this.chkShowAlarmBorders.Name = "chkShowAlarmBorders";
            this.chkShowAlarmBorders.UseVisualStyleBackColor = true;
            // 
            // imageListDashstyles
            // 
            this.imageListDashstyles.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListDashstyles, "imageListDashstyles");
            this.imageListDashstyles.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListMarkers
            // 
            this.imageListMarkers.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListMarkers, "imageListMarkers");
            this.imageListMarkers.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBoxAdvancedSettings
            // 
            this.groupBoxAdvancedSettings.Controls.Add(this.chkShowMin);
            this.groupBoxAdvancedSettings.Controls.Add(this.chkShowMax);
            this.groupBoxAdvancedSettings.Controls.Add(this.chkShowAverage);
            this.groupBoxAdvancedSettings.Controls.Add(this.chkShowAlarmBorders);
            resources.ApplyResources(this.groupBoxAdvancedSettings, "groupBoxAdvancedSettings");
            this.groupBoxAdvancedSettings.Name = "groupBoxAdvancedSettings";
            this.groupBoxAdvancedSettings.TabStop = false;
            // 
            // chkShowMin
            // 
            resources.ApplyResources(this.chkShowMin, "chkShowMin");
            this.chkShowMin.Name = "chkShowMin";
            this.toolTip.SetToolTip(this.chkShowMin, resources.GetString("chkShowMin.ToolTip"));
            this.chkShowMin.UseVisualStyleBackColor = true;
            this.chkShowMin.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkShowMax
            // 
            resources.ApplyResources(this.chkShowMax, "chkShowMax");
            this.chkShowMax.Name = "chkShowMax";
            this.toolTip.SetToolTip(this.chkShowMax, resources.GetString("chkShowMax.ToolTip"));
            this.chkShowMax.UseVisualStyleBackColor = true;
            this.chkShowMax.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkShowAverage
            // 
            resources.ApplyResources(this.chkShowAverage, "chkShowAverage");
            this.chkShowAverage.Checked = true;
            this.chkShowAverage.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAverage.Name = "chkShowAverage";
            this.toolTip.SetToolTip(this.chkShowAverage, resources.GetString("chkShowAverage.ToolTip"));
            this.chkShowAverage.UseVisualStyleBackColor = true;
            this.chkShowAverage.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // ChartLineSettings
            // 
            this.AcceptButton = this.btnAddSeries;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelAddSeries;
            this.Controls.Add(this.groupBoxAdvancedSettings);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.btnCancelAddSeries);
            this.Controls.Add(this.btnAddSeries);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "ChartLineSettingsWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChartLineSettings";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.ChartLineSettingsWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChartLineSettings_FormClosed);
            this.Load += new System.EventHandler(this.ChartLineSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditStyle.Properties)).EndInit();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownThickness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEditMarker.Properties)).EndInit();
            this.groupBoxAdvancedSettings.ResumeLayout(false);
            this.groupBoxAdvancedSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #region public properties

        public Color Color
        {
            // The color has no field of its own; setting it changes the indicator's BackColor,
            // which raises BackColorChanged and recolors both previews.
            get { return this.txtColorIndicator.BackColor; }
            private set { this.txtColorIndicator.BackColor = value; }
        }

        public DashStyle DashStyle
        {
            // Combo indexes skip Empty, so index 0 reads as the value after Empty; with no
            // selection the index is -1 and the result is Empty.
            get { return (DashStyle)(this.imageComboBoxEditStyle.SelectedIndex + 1); }
            private set
            {
                // No combo item stands for Empty, so it is shown as Solid instead of producing
                // index -1.
                if (value == DashStyle.Empty) { value = DashStyle.Solid; }
                this.imageComboBoxEditStyle.SelectedIndex = (int)value - 1;
            }
        }
        public MarkerKind MarkerKind
        {
            // Index and enum value coincide because series i was built with (MarkerKind)i.
            get { return (MarkerKind)this.imageComboBoxEditMarker.SelectedIndex; }
            private set { this.imageComboBoxEditMarker.SelectedIndex = (int)value; }
        }
        public int Thickness
        {
            // NumericUpDown holds a decimal; the cast to int drops any fraction.
            get { return (int)this.numericUpDownThickness.Value; }
            // A value outside the control's Minimum and Maximum throws
            // ArgumentOutOfRangeException; in the constructor that is caught, a message is shown,
            // and the settings after it are left unapplied.
            private set { this.numericUpDownThickness.Value = (decimal)value; }
        }
        public bool HighlightAlarms
        {
            get { return this.chkShowAlarmBorders.Checked; }
            private set { this.chkShowAlarmBorders.Checked = value; }
        }
        public bool ShowAverage
        {
            get { return this.chkShowAverage.Checked; }
            private set { this.chkShowAverage.Checked = value; }
        }
        public bool ShowMax
        {
            get { return this.chkShowMax.Checked; }
            private set { this.chkShowMax.Checked = value; }
        }
        public bool ShowMin
        {
            get { return this.chkShowMin.Checked; }
            private set { this.chkShowMin.Checked = value; }
        }

        #endregion



        #region constructors

        /// <summary>
        /// Leaves the designer defaults in place: black color, the first style and marker,
        /// thickness 2 and average checked. The alarm handler is attached last, so no
        /// initialization step can trigger its prompt.
        /// </summary>
        public ChartLineSettings()
        {
            try
            {
                this.InitializeComponent();
                InitializePreviewChart();
                this.chkShowAlarmBorders.CheckedChanged += new EventHandler(checkBoxShowAlarmBorders_CheckedChanged);
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }

        /// <summary>
        /// InitializePreviewChart must run before the property setters, because the combo boxes get
        /// their items there and a SelectedIndex set earlier would have no item to select. Any
        /// exception is shown in a message box, and the form is still created with whatever was
        /// applied up to that point.
        /// </summary>
        public ChartLineSettings(DashStyle dashStyle, Color color, MarkerKind markerKind, int thickness,
            bool xHighlightAlarms, bool xShowAverage, bool xShowMax, bool xShowMin)
        {
            try
            {
                this.InitializeComponent();
                InitializePreviewChart();

                this.Color = color;
                this.DashStyle = dashStyle;
                this.MarkerKind = markerKind;
                this.Thickness = thickness;
                // Re-renders both image lists explicitly, because the Color setter only triggers a
                // re-render when the color differs from the current black.
                GetMarkerImages();
                GetDashStlyeImages();
                // Set directly, before the handler is attached below, so restoring a checked state
                // does not ask for confirmation.
                this.chkShowAlarmBorders.Checked = xHighlightAlarms;
                this.ShowAverage = xShowAverage;
                this.ShowMax = xShowMax;
                this.ShowMin = xShowMin;

                this.chkShowAlarmBorders.CheckedChanged += new EventHandler(checkBoxShowAlarmBorders_CheckedChanged);
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }

        #endregion

        #region general methods
        /// <summary>
        /// Builds both preview charts with a transparent, borderless, text-free legend, so a chart
        /// drawn at legend marker size shows only the line or marker glyph. It then renders the
        /// images and fills both combo boxes with one item per series.
        /// </summary>
        private void InitializePreviewChart()
        {
            // Create a series to show the DashStyle
            _dashStylePreviewChart = new ChartControl();
            _dashStylePreviewChart.Legend.Visible = true;
            _dashStylePreviewChart.BorderOptions.Visible = false;
            _dashStylePreviewChart.Padding.All = 0;
            _dashStylePreviewChart.BackColor = Color.Transparent;
            _dashStylePreviewChart.Legend.Border.Visible = false;
            _dashStylePreviewChart.Legend.Margins.All = 0;
            _dashStylePreviewChart.Legend.Padding.All = 0;
            _dashStylePreviewChart.Legend.TextVisible = false;
            _dashStylePreviewChart.Legend.BackColor = Color.Transparent;
            _dashStylePreviewChart.Legend.VerticalIndent = 0;

            List<string> dashStyleSeriesNames = new List<string>();
            foreach (string dashStyle in Enum.GetNames(typeof(DashStyle)))
            {
                // Empty gets no series or image, which is why the DashStyle property shifts
                // indexes by one.
                if (dashStyle != Enum.GetName(typeof(DashStyle), DashStyle.Empty))
                {
                    dashStyleSeriesNames.Add(dashStyle);
                }
            }

            string[] dashStyleSeriesNameArray = dashStyleSeriesNames.ToArray();
            var dashSeries = new Series[dashStyleSeriesNameArray.Length];
            for (int i = 0; i < dashStyleSeriesNameArray.Length; ++i)
            {
                // Series are named after their enum names, which are unique; GetDashStlyeImages
                // relies on this to show exactly one series in the legend. Each series starts with
                // the indicator's current color.
                dashSeries[i] = new Series(dashStyleSeriesNameArray[i], ViewType.Line);
                ((LineSeriesView)dashSeries[i].View).LineStyle.DashStyle =
                    (DashStyle)Enum.Parse(typeof(DashStyle), dashStyleSeriesNameArray[i]);
                ((LineSeriesView)dashSeries[i].View).Color = this.txtColorIndicator.BackColor;
            }
            _dashStylePreviewChart.Series.AddRange(dashSeries);

            // Render one legend image per series
            this.GetDashStlyeImages();

            // set the comboxes datasource
            this.imageComboBoxEditStyle.Properties.SmallImages = this.imageListDashstyles;

            // Item i uses image i, so combo order, image order and series order stay the same.
            for (int i = 0; i < dashStyleSeriesNameArray.Length; i++)
                this.imageComboBoxEditStyle.Properties.Items.Add(new ImageComboBoxItem() { ImageIndex = i });



            // Create a series to show the MarkerKind
            _markerKindPreviewChart = new ChartControl();
            _markerKindPreviewChart.Legend.Visible = true;
            _markerKindPreviewChart.BorderOptions.Visible = false;
            _markerKindPreviewChart.Padding.All = 0;
            _markerKindPreviewChart.BackColor = Color.Transparent;
            _markerKindPreviewChart.Legend.Border.Visible = false;
            _markerKindPreviewChart.Legend.Margins.All = 0;
            _markerKindPreviewChart.Legend.Padding.All = 0;
            _markerKindPreviewChart.Legend.TextVisible = false;
            _markerKindPreviewChart.Legend.BackColor = Color.Transparent;
            _markerKindPreviewChart.Legend.VerticalIndent = 0;

            string[] markerKindSeriesNameArray = Enum.GetNames(typeof(MarkerKind));
            var markerSeries = new Series[markerKindSeriesNameArray.Length];
            for (int i = 0; i < markerKindSeriesNameArray.Length; ++i)
            {
                // Enum.GetNames lists names in value order; the (MarkerKind)i cast treats the
                // index as the value, matching what the MarkerKind property reads back.
                markerSeries[i] = new Series(markerKindSeriesNameArray[i], ViewType.Line);
                ((LineSeriesView)markerSeries[i].View).LineMarkerOptions.Kind = (MarkerKind)i;
                ((LineSeriesView)markerSeries[i].View).LineStyle.DashStyle = DashStyle.Solid;
                ((LineSeriesView)markerSeries[i].View).Color = this.txtColorIndicator.BackColor;
            }
            _markerKindPreviewChart.Series.AddRange(markerSeries);

            // Render one legend image per series
            this.GetMarkerImages();

            // set the comboxes datasource
            this.imageComboBoxEditMarker.Properties.SmallImages = this.imageListMarkers;

            for (int i = 0; i < markerKindSeriesNameArray.Length; i++)
                this.imageComboBoxEditMarker.Properties.Items.Add(new ImageComboBoxItem() { ImageIndex = i });


            // set initial selected index
            this.imageComboBoxEditStyle.SelectedIndex = 0;
            // Both assignments raise SelectedIndexChanged: the style change re-renders the marker
            // images and this one re-renders the dash images, so they can only run once both
            // charts and image lists exist.
            this.imageComboBoxEditMarker.SelectedIndex = 0;
        }



        /// <summary>
        /// For each series index i, every other series is hidden from the legend, the diagram pane
        /// is hidden, the chart is sized to one legend entry, and the result is drawn into bitmap
        /// i. With five series that means five passes, each going over all five series. The
        /// finished bitmaps then replace the image list contents in the same order.
        /// </summary>
        private void GetDashStlyeImages()
        {
            // create an array with one bitmap per series
            Bitmap[] bitmaps = new Bitmap[this._dashStylePreviewChart.Series.Count];

            // Iterate through the series and save an image of the series as a bitmap
            Series visibleDashSeries = null;
            for (int i = 0; i < this._dashStylePreviewChart.Series.Count; i++)
            {
                // Matching by name leaves exactly one series in the legend per pass, since the
                // names are unique.
                foreach (Series dashSeries in this._dashStylePreviewChart.Series)
                {
                    // show only the current series in the legend
                    if (dashSeries.Name == this._dashStylePreviewChart.Series[i].Name)
                    {
                        visibleDashSeries = dashSeries;
                        dashSeries.ShowInLegend = true;
                    }
                    else
                    {
                        dashSeries.ShowInLegend = false;
                    }
                }

                // resize the chart to fit only the legend and its only color
                if (visibleDashSeries != null)
                {
                    // Hiding the default pane leaves only the legend to be drawn.
                    XYDiagram2D critDiagram = this._dashStylePreviewChart.Diagram as XYDiagram2D;
                    if (critDiagram != null) critDiagram.DefaultPane.Visible = false;

                    SeriesViewColorEachSupportBase colorEachSupportBase = visibleDashSeries.View as SeriesViewColorEachSupportBase;
                    // When ColorEach is on, the legend lists one entry per point, so the height is
                    // scaled by the point count; for example a marker height h with 3 points gives
                    // 3h.
                    if ((colorEachSupportBase != null) && (colorEachSupportBase.ColorEach))
                    {
                        this._dashStylePreviewChart.Size = new Size(this._dashStylePreviewChart.Legend.MarkerSize.Width, this._dashStylePreviewChart.Legend.MarkerSize.Height * visibleDashSeries.Points.Count);
                    }
                    else
                    {
                        this._dashStylePreviewChart.Size = _dashStylePreviewChart.Legend.MarkerSize;
                    }

                    // The 32-bit ARGB format keeps the transparent chart and legend background
                    // transparent in the combo images.
                    bitmaps[i] = new System.Drawing.Bitmap(this._dashStylePreviewChart.Size.Width, this._dashStylePreviewChart.Size.Height, PixelFormat.Format32bppArgb);
                    this._dashStylePreviewChart.DrawToBitmap(bitmaps[i], new Rectangle(Point.Empty, bitmaps[i].Size));
                }
            }

            // clear current images and add the bitmaps to the image list
            this.imageListDashstyles.Images.Clear();
            // The list is cleared and refilled in series order, so each combo item's ImageIndex
            // still points at the matching picture.
            foreach (Bitmap bmp in bitmaps)
            {
                this.imageListDashstyles.Images.Add(bmp);
            }

            // Repaints the combo so it shows the new images at once.
            this.imageComboBoxEditStyle.Refresh();



        }
        /// <summary>
        /// Follows the same per-series legend rendering as GetDashStlyeImages, using the marker
        /// chart, and then repaints both combo boxes.
        /// </summary>
        private void GetMarkerImages()
        {
            // create an array with one bitmap per series
            Bitmap[] bitmaps = new Bitmap[this._markerKindPreviewChart.Series.Count];

            // Iterate through the series and save an image of the series as a bitmap
            Series visibleMarkerSeries = null;
            for (int i = 0; i < this._markerKindPreviewChart.Series.Count; i++)
            {
                foreach (Series markerSeries in this._markerKindPreviewChart.Series)
                {
                    // show only the current series in the legend
                    if (markerSeries.Name == this._markerKindPreviewChart.Series[i].Name)
                    {
                        visibleMarkerSeries = markerSeries;
                        markerSeries.ShowInLegend = true;
                    }
                    else
                    {
                        markerSeries.ShowInLegend = false;
                    }
                }

                // resize the chart to fit only the legend and its only color
                if (visibleMarkerSeries != null)
                {
                    XYDiagram2D critDiagram = this._markerKindPreviewChart.Diagram as XYDiagram2D;
                    if (critDiagram != null) critDiagram.DefaultPane.Visible = false;

                    SeriesViewColorEachSupportBase colorEachSupportBase = visibleMarkerSeries.View as SeriesViewColorEachSupportBase;
                    if ((colorEachSupportBase != null) && (colorEachSupportBase.ColorEach))
                    {
                        this._markerKindPreviewChart.Size = new Size(this._markerKindPreviewChart.Legend.MarkerSize.Width, this._markerKindPreviewChart.Legend.MarkerSize.Height * visibleMarkerSeries.Points.Count);
                    }
                    else
                    {
                        this._markerKindPreviewChart.Size = _markerKindPreviewChart.Legend.MarkerSize;
                    }

                    bitmaps[i] = new System.Drawing.Bitmap(this._markerKindPreviewChart.Size.Width, this._markerKindPreviewChart.Size.Height, PixelFormat.Format32bppArgb);
                    this._markerKindPreviewChart.DrawToBitmap(bitmaps[i], new Rectangle(Point.Empty, bitmaps[i].Size));
                }
            }

            // clear current images and add the bitmaps to the image list
            this.imageListMarkers.Images.Clear();
            foreach (Bitmap bmp in bitmaps)
            {
                this.imageListMarkers.Images.Add(bmp);
            }

            this.imageComboBoxEditStyle.Refresh();
            this.imageComboBoxEditMarker.Refresh();
        }
        #endregion

        #region events

        /// <summary>
        /// Runs on every BackColor change, whether from the color dialog or from the Color setter.
        /// It recolors every series in both previews, then re-renders both image lists so the
        /// pictures use the new color.
        /// </summary>
        private void txtColorIndicator_BackColorChanged(object sender, EventArgs e)
        {
            try
            {
                this.setColor(this.txtColorIndicator.BackColor);

                this.GetDashStlyeImages();
                this.GetMarkerImages();
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }
        /// <summary>
        /// Reads the color from the indicator box, which holds the same value the handler passes
        /// in.
        /// </summary>
        private void setColor(Color color)
        {
            foreach (Series series in _dashStylePreviewChart.Series)
            {
                ((LineSeriesView)series.View).Color = this.txtColorIndicator.BackColor;
            }

            foreach (Series series in _markerKindPreviewChart.Series)
            {
                ((LineSeriesView)series.View).Color =
                    this.txtColorIndicator.BackColor;
            }

        }

        private void txtColorIndicator_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves the color unchanged; an OK result changes BackColor, which raises
                // the re-render handler.
                if (this.colorDialog1.ShowDialog() == DialogResult.OK)
                    this.txtColorIndicator.BackColor = this.colorDialog1.Color;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }

        /// <summary>
        /// Index 0 maps to the style after Empty, matching the DashStyle property. Only the marker
        /// previews take the line style, so only marker images are re-rendered.
        /// </summary>
        private void imageComboBoxEditStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.setDashStyle((DashStyle)((sender as DevExpress.XtraEditors.ImageComboBoxEdit).SelectedIndex + 1));

                this.GetMarkerImages();
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }
        /// <summary>
        /// Gives the marker previews the chosen line style; the dash previews keep their own style
        /// per series.
        /// </summary>
        private void setDashStyle(DashStyle dashStyle)
        {
            foreach (Series series in _markerKindPreviewChart.Series)
            {
                ((LineSeriesView)series.View).LineStyle.DashStyle = dashStyle;
            }
        }

        /// <summary>
        /// The chosen marker is drawn on every dash-style preview, so only the dash images need
        /// re-rendering.
        /// </summary>
        private void imageComboBoxEditMarker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.setMarkers((MarkerKind)((sender as DevExpress.XtraEditors.ImageComboBoxEdit).SelectedIndex));

                this.GetDashStlyeImages();
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }
        /// <summary>
        /// Applies the marker kind to the dash-style series only; each marker series keeps its own
        /// kind.
        /// </summary>
        private void setMarkers(MarkerKind markerKind)
        {
            foreach (Series series in _dashStylePreviewChart.Series)
            {
                ((LineSeriesView)series.View).LineMarkerOptions.Kind = markerKind;
            }
        }

        /// <summary>
        /// Thickness affects the series in both charts, so both image lists are rebuilt.
        /// </summary>
        private void numericUpDownThickness_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.setThickness((int)this.numericUpDownThickness.Value);

                this.GetDashStlyeImages();
                this.GetMarkerImages();
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }
        /// <summary>
        /// Applies the same line thickness to every series in both preview charts.
        /// </summary>
        private void setThickness(int thickness)
        {
            foreach (Series series in _dashStylePreviewChart.Series)
            {
                ((LineSeriesView)series.View).LineStyle.Thickness = thickness;
            }

            foreach (Series series in _markerKindPreviewChart.Series)
            {
                ((LineSeriesView)series.View).LineStyle.Thickness = thickness;
            }
        }

        /// <summary>
        /// Only a change to checked asks for confirmation, with No as the default button. Any
        /// answer other than Yes unchecks the box, which raises this handler again with Checked
        /// false, and that pass does nothing.
        /// </summary>
        private void checkBoxShowAlarmBorders_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if ((sender as CheckBox).Checked == true)
                {
                    StringBuilder strB = new StringBuilder();
                    strB.AppendLine(Properties.Resources.OnlyOneAlarmCanBeHighlightedOnce);
                    strB.AppendLine(Properties.Resources.AllOtherHighlightingsWillBeRemoved);
                    strB.AppendLine();
                    strB.AppendLine(Properties.Resources.DoYouWantToContinue);

                    DialogResult dialogResult = MessageBox.Show(strB.ToString(),
                        Properties.Resources.WarningAllHighlightingsWillBeRemoved,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                    // Unchecking here reverts the user's click, so a declined confirmation leaves
                    // alarm highlighting off.
                    if (dialogResult != System.Windows.Forms.DialogResult.Yes) this.chkShowAlarmBorders.Checked = false;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }

        /// <summary>
        /// Persists all user settings, including the window restore state bound in
        /// InitializeComponent.
        /// </summary>
        private void ChartLineSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.Save();
        }
        #endregion

        #region GUI events

        /// <summary>
        /// Shared by the average, max and min boxes: OK is enabled only while at least one of them
        /// is checked. With all three cleared it is disabled; the alarm box plays no part in this.
        /// </summary>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.chkShowAverage.Checked || this.chkShowMax.Checked || this.chkShowMin.Checked)
                    this.btnAddSeries.Enabled = true;
                else
                    this.btnAddSeries.Enabled = false;
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }

        /// <summary>
        /// Sets the window icon when the form loads; a failure is reported in a message box and
        /// does not stop the dialog.
        /// </summary>
        private void ChartLineSettings_Load(object sender, EventArgs e)
        {
            try { this.Icon = XML.NAMING.ICON; }
            catch (Exception ex) { MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); }
        }
        #endregion
    }
}
