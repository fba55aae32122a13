/*
 * Edits up to five shift definitions in a DevExpress grid bound to a DataTable. Load copies the
 * list passed to the constructor into the table and infers the day mapping from the first shift.
 * The counter adds or removes rows at the end of the table, using bNumberOfShiftsOld as the
 * previous count. OK turns the rows back into ShiftDefinition objects and works out each shift's
 * start and end day offsets from the mapping and from times that fall back. The close that follows
 * is checked by IsDataValid in FormClosing, and ShiftDefs exposes whichever list results.
 */
namespace OMClient
{
    using ZallaLin.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that edits a list of shift definitions in a grid and only lets the form close once
    /// the rebuilt list passes IsDataValid.
    /// </summary>
    public class ConfigShift : RestorableForm
    {
        private IContainer components = null;
        private Label lblCntOfShifts;
        private NumericUpDown numericUpDownShift;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        /// <summary>
        /// The row count the counter last applied; ValueChanged compares the new Value with it to
        /// decide how many rows to add or remove.
        /// </summary>
        private Byte bNumberOfShiftsOld;
        /// <summary>
        /// Starts as the caller's list, which may be null (Load and IsDataValid then treat it as no
        /// shifts), and is replaced by a new list in btnOK_Click.
        /// </summary>
        private List<OMClient.SerializableForm.ShiftDefinition> _aShiftDefs;
        /// <summary>
        /// The grid's data source, built in Load; btnOK_Click reads its rows in order to rebuild
        /// the shift list.
        /// </summary>
        private DataTable _dt;
        private Label lblMapping;
        private ComboBox cbMapping;
        /// <summary>
        /// Created in Load and shared by the start and end columns, so one ParseEditValue handler
        /// serves both.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit TimeEdit;
        private Button btnOK;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Besides layout, this caps the counter at 5, makes the mapping combo a drop-down list
        /// with two items, and binds WindowRestoreState to the settings. Only the Cancel button
        /// carries a DialogResult; OK sets it in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigShift));
            this.lblCntOfShifts = new System.Windows.Forms.Label();
            this.numericUpDownShift = new System.Windows.Forms.NumericUpDown();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.lblMapping = new System.Windows.Forms.Label();
            this.cbMapping = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShift)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCntOfShifts
            // 
            resources.ApplyResources(this.lblCntOfShifts, "lblCntOfShifts");
            this.lblCntOfShifts.Name = "lblCntOfShifts";
            // 
            // numericUpDownShift
            // 
            resources.ApplyResources(this.numericUpDownShift, "numericUpDownShift");
            this.numericUpDownShift.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownShift.Name = "numericUpDownShift";
            this.numericUpDownShift.ValueChanged += new System.EventHandler(this.numericUpDownShift_ValueChanged);
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "gridControl");
            this.gridControl.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor")));
            this.gridView.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BackColor2")));
            this.gridView.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.BorderColor")));
            this.gridView.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButton.ForeColor")));
            this.gridView.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.ColumnFilterButton.GradientMode")));
            this.gridView.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridView.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridView.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridView.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridView.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridView.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridView.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridView.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Empty.BackColor")));
            this.gridView.Appearance.Empty.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.BackColor")));
            this.gridView.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.EvenRow.ForeColor")));
            this.gridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridView.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterCloseButton.BackColor")));
            this.gridView.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterCloseButton.BackColor2")));
            this.gridView.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterCloseButton.BorderColor")));
            this.gridView.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterCloseButton.ForeColor")));
            this.gridView.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.FilterCloseButton.GradientMode")));
            this.gridView.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterPanel.BackColor")));
            this.gridView.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FilterPanel.ForeColor")));
            this.gridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FixedLine.BackColor")));
            this.gridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedCell.BackColor")));
            this.gridView.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedCell.ForeColor")));
            this.gridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.BackColor")));
            this.gridView.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FocusedRow.ForeColor")));
            this.gridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FooterPanel.BackColor")));
            this.gridView.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FooterPanel.BackColor2")));
            this.gridView.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FooterPanel.BorderColor")));
            this.gridView.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.FooterPanel.ForeColor")));
            this.gridView.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.FooterPanel.GradientMode")));
            this.gridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridView.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupButton.BackColor")));
            this.gridView.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupButton.BorderColor")));
            this.gridView.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupButton.ForeColor")));
            this.gridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridView.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupFooter.BackColor")));
            this.gridView.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupFooter.BorderColor")));
            this.gridView.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupFooter.ForeColor")));
            this.gridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupPanel.BackColor")));
            this.gridView.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupPanel.ForeColor")));
            this.gridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BackColor")));
            this.gridView.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.BorderColor")));
            this.gridView.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridView.Appearance.GroupRow.Font")));
            this.gridView.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.GroupRow.ForeColor")));
            this.gridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridView.Appearance.GroupRow.Options.UseFont = true;
            this.gridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HeaderPanel.BackColor")));
            this.gridView.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HeaderPanel.BackColor2")));
            this.gridView.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HeaderPanel.BorderColor")));
            this.gridView.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HeaderPanel.ForeColor")));
            this.gridView.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView.Appearance.HeaderPanel.GradientMode")));
            this.gridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.BackColor")));
            this.gridView.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HideSelectionRow.ForeColor")));
            this.gridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.HorzLine.BackColor")));
            this.gridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.BackColor")));
            this.gridView.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.OddRow.ForeColor")));
            this.gridView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Preview.BackColor")));
            this.gridView.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Preview.ForeColor")));
            this.gridView.Appearance.Preview.Options.UseBackColor = true;
            this.gridView.Appearance.Preview.Options.UseForeColor = true;
            this.gridView.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Row.BackColor")));
            this.gridView.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.Row.ForeColor")));
            this.gridView.Appearance.Row.Options.UseBackColor = true;
            this.gridView.Appearance.Row.Options.UseForeColor = true;
            this.gridView.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.RowSeparator.BackColor")));
            this.gridView.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.BackColor")));
            this.gridView.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.SelectedRow.ForeColor")));
            this.gridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView.Appearance.VertLine.BackColor")));
            this.gridView.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView.BestFitMaxRowCount = 25;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsPrint.PrintFilterInfo = true;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridView.OptionsView.EnableAppearanceOddRow = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView_CellValueChanged);
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // lblMapping
            // 
            resources.ApplyResources(this.lblMapping, "lblMapping");
            this.lblMapping.Name = "lblMapping";
            // 
            // cbMapping
            // 
            this.cbMapping.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbMapping.FormattingEnabled = true;
            this.cbMapping.Items.AddRange(new object[] {
            resources.GetString("cbMapping.Items"),
            resources.GetString("cbMapping.Items1")});
            resources.ApplyResources(this.cbMapping, "cbMapping");
            this.cbMapping.Name = "cbMapping";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigShift
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbMapping);
            this.Controls.Add(this.lblMapping);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.numericUpDownShift);
            this.Controls.Add(this.lblCntOfShifts);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "ConfigShiftWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "ConfigShift";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.ConfigShiftWindowRestoreState;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigShift_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfigShift_FormClosed);
            this.Load += new System.EventHandler(this.ConfigShift_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShift)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// This holds the list rebuilt by OK, or the list given to the constructor if OK was never
        /// clicked.
        /// </summary>
        public List<OMClient.SerializableForm.ShiftDefinition> ShiftDefs
        {
            get { return _aShiftDefs; }
        }

        /// <summary>
        /// The list reference is kept as given; nothing is read from it until Load runs.
        /// </summary>
        public ConfigShift(List<OMClient.SerializableForm.ShiftDefinition> aShiftDef)
        {
            this.InitializeComponent();
            _aShiftDefs = aShiftDef; 
        }

        private void gridViewEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            try
            {
                // A null edit value makes GetType throw, so the catch shows the error and Handled
                // stays false.
                if (e.Value.GetType() == typeof(DateTime))
                {
                    // The time editor returns a DateTime, but the grid columns are typed TimeSpan.
                    // Only the time of day is kept.
                    e.Value = ((DateTime)e.Value).TimeOfDay;
                }
                // Handled is set for every non-null value, DateTime or not, so the editor takes
                // e.Value as left here.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the table columns, binds the grid, attaches the time editor, loads the rows and
        /// then syncs the counter and mapping combo without triggering extra rows.
        /// </summary>
        private void ConfigShift_Load(object sender, EventArgs e)
        {

            try
            {
                this.Icon = OMClient.XML.NAMING.ICON;
                _dt = new DataTable();
                int i16NumberOfShifts;
                // Array slots follow the enum order, so each iCnt value matches the enum member
                // whose name it uses.
                DataColumn[] dcShiftMgnt = new DataColumn[Enum.GetValues(typeof(E_COLUMN_NAME)).Length];
                int iCnt = 0;
                dcShiftMgnt[iCnt] = new DataColumn(E_COLUMN_NAME.SHIFT_NR.ToString());
                dcShiftMgnt[iCnt].Caption = Properties.Resources.Number;
                dcShiftMgnt[iCnt].DataType = System.Type.GetType("System.Int16");
                _dt.Columns.Add(dcShiftMgnt[iCnt]);
                iCnt = 1;
                dcShiftMgnt[iCnt] = new DataColumn(E_COLUMN_NAME.SHIFT_NAME.ToString());
                dcShiftMgnt[iCnt].Caption = Properties.Resources.ShiftName;
                dcShiftMgnt[iCnt].DataType = System.Type.GetType("System.String");
                _dt.Columns.Add(dcShiftMgnt[iCnt]);
                iCnt = 2;
                dcShiftMgnt[iCnt] = new DataColumn(E_COLUMN_NAME.SHIFT_START.ToString());
                dcShiftMgnt[iCnt].Caption = Properties.Resources.Start;
                dcShiftMgnt[iCnt].DataType = System.Type.GetType("System.TimeSpan");
                _dt.Columns.Add(dcShiftMgnt[iCnt]);
                iCnt = 3;
                dcShiftMgnt[iCnt] = new DataColumn(E_COLUMN_NAME.SHIFT_END.ToString());
                dcShiftMgnt[iCnt].Caption = Properties.Resources.End;
                dcShiftMgnt[iCnt].DataType = System.Type.GetType("System.TimeSpan");
                _dt.Columns.Add(dcShiftMgnt[iCnt]);

                // The grid column lookups below use the DataTable column names, so they come after
                // this binding.
                gridControl.DataSource = _dt;
                //TimeEdit
                TimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                TimeEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.gridViewEdit_ParseEditValue);

                gridView.Columns[E_COLUMN_NAME.SHIFT_START.ToString()].ColumnEdit = TimeEdit;
                gridView.Columns[E_COLUMN_NAME.SHIFT_END.ToString()].ColumnEdit = TimeEdit;

                if (_aShiftDefs != null)
                {
                    i16NumberOfShifts = _aShiftDefs.Count;
                    foreach (OMClient.SerializableForm.ShiftDefinition ShiftDef in _aShiftDefs)
                    {
                        // Values go in the table's column order, and the stored shift numbers are
                        // kept as they are rather than renumbered.
                        _dt.Rows.Add(ShiftDef.i16ShiftID, ShiftDef.sShiftname, ShiftDef.tsStart, ShiftDef.tsEnd);
                    }
                }
                else
                {
                    i16NumberOfShifts = 0;
                }
                if (i16NumberOfShifts > 0)
                {
                    cbMapping.Enabled = true;
                    // The mapping is not stored on its own. It is inferred from the first shift's
                    // start offset, which btnOK_Click sets to -1 only for NextDay, unless a
                    // rollover on that row raised it.
                    if (_aShiftDefs[0].i16DayDiffStart == -1)
                    {
                        cbMapping.SelectedIndex = (int)OMClient.SerializableForm.E_MAPPING_SHIFT.NextDay;
                    }
                    else
                    {
                        cbMapping.SelectedIndex = (int)OMClient.SerializableForm.E_MAPPING_SHIFT.ActualDay;
                    }
                }
                else
                {
                    // With no shifts the combo shows ActualDay but cannot be changed until the
                    // counter goes above zero.
                    cbMapping.Enabled = false;
                    cbMapping.SelectedIndex = (int)OMClient.SerializableForm.E_MAPPING_SHIFT.ActualDay;
                }
                // The baseline is set before Value. The ValueChanged this assignment raises then
                // sees no difference and does not add rows on top of the loaded ones.
                bNumberOfShiftsOld = (byte)i16NumberOfShifts;
                numericUpDownShift.Value = i16NumberOfShifts;
                // Shift numbers come only from the counter logic and cannot be edited in the grid.
                gridView.Columns[E_COLUMN_NAME.SHIFT_NR.ToString()].OptionsColumn.AllowEdit = false;
                // Sizes the columns to the loaded content; gridView_CellValueChanged repeats this
                // after each edit.
                gridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Keeps the table's row count equal to the counter. With the counter raised from 2 to 4
        /// and the last row numbered 2, the loop runs twice, adding rows 3 and 4, each named with
        /// the Shift resource plus its number and set to 00:00-00:00.
        /// </summary>
        private void numericUpDownShift_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                OMClient.SerializableForm.ShiftDefinition sSD;
                sSD = new OMClient.SerializableForm.ShiftDefinition();
                if (bNumberOfShiftsOld < numericUpDownShift.Value)
                {
                    // One ShiftDefinition object is reused for every new row; its values are
                    // copied into the row, so the reuse does not link the rows.
                    for (int i = 0; i < (numericUpDownShift.Value - bNumberOfShiftsOld); i++)
                    {
                        if (_dt.Rows.Count > 0)
                        {
                            // Column 0 is SHIFT_NR. A new shift takes the last row's number plus
                            // one, or 1 when the table is empty.
                            sSD.i16ShiftID = Convert.ToInt16(_dt.Rows[_dt.Rows.Count - 1][0]);
                        }
                        else
                        {
                            sSD.i16ShiftID = 0;
                        }
                        sSD.i16ShiftID++;
                        sSD.sShiftname = Properties.Resources.Shift + " " + sSD.i16ShiftID;
                        sSD.tsStart = new TimeSpan();
                        sSD.tsEnd = new TimeSpan();

                        _dt.Rows.Add(sSD.i16ShiftID, sSD.sShiftname, sSD.tsStart, sSD.tsEnd);
                    }
                }
                // With the counter lowered from 4 to 1, the loop removes three rows, leaving only
                // the first.
                if (bNumberOfShiftsOld > numericUpDownShift.Value)
                {
                    for (int i = 0; i < (bNumberOfShiftsOld - numericUpDownShift.Value); i++)
                    {
                        // Shrinking always drops rows from the end, so the shifts kept are the
                        // first ones.
                        _dt.Rows.Remove(_dt.Rows[_dt.Rows.Count - 1]);
                    }
                }

                // The byte cast holds because the control's Maximum is 5.
                bNumberOfShiftsOld = (Byte)numericUpDownShift.Value;

                // The combo keeps its selection while disabled, so raising the count again
                // restores the earlier mapping.
                if (numericUpDownShift.Value > 0)
                {
                    cbMapping.Enabled = true;
                }
                else
                {
                    cbMapping.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ConfigShift_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // This persists the window restore state bound to the settings in
                // InitializeComponent.
                Properties.Settings.Default.Save();
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // DialogResult.OK is set at the end of this handler and not on the button (Mono closes
                // the dialog as soon as its DialogResult is set), so the close runs after this list is
                // built: FormClosing therefore validates this freshly built list and not the one passed
                // to the constructor.
                _aShiftDefs = new List<OMClient.SerializableForm.ShiftDefinition>();
                OMClient.SerializableForm.ShiftDefinition sShD;
                bool bStart = true;
                // These carry state from row to row: i16DayDiff is the running day offset and
                // tsPastEnd is the previous row's end time.
                Int16 i16DayDiff = 0;
                TimeSpan tsPastEnd = new TimeSpan();
                foreach (DataRow dr in _dt.Rows)
                {
                    sShD = new OMClient.SerializableForm.ShiftDefinition();
                    sShD.i16ShiftID = dr.Field<Int16>(E_COLUMN_NAME.SHIFT_NR.ToString());
                    sShD.sShiftname = dr.Field<string>(E_COLUMN_NAME.SHIFT_NAME.ToString());
                    sShD.tsStart = dr.Field<TimeSpan>(E_COLUMN_NAME.SHIFT_START.ToString());
                    sShD.tsEnd = dr.Field<TimeSpan>(E_COLUMN_NAME.SHIFT_END.ToString());
                    if (bStart)
                    {
                        // Seeding the previous end with the first start means the first row can
                        // never trigger the rollover increment.
                        tsPastEnd = sShD.tsStart;
                        // The combo index is cast straight to E_MAPPING_SHIFT, and Load sets the
                        // index from the same enum, so the combo's item order must match the
                        // enum's values.
                        switch ((OMClient.SerializableForm.E_MAPPING_SHIFT)cbMapping.SelectedIndex)
                        {
                            case OMClient.SerializableForm.E_MAPPING_SHIFT.ActualDay:
                                i16DayDiff = 0;
                                break;
                            case OMClient.SerializableForm.E_MAPPING_SHIFT.NextDay:
                                // With the next-day mapping, the first shift is counted from the
                                // day before, so offsets start at -1 instead of 0.
                                i16DayDiff = -1;
                                break;
                            default:
                                i16DayDiff = 0;
                                break;
                        }
                        bStart = false;
                    }
                    // A start earlier than the previous end means the day rolled over, so this
                    // shift and all later ones move one day on. For 06-14, 14-22, 22-06 no start
                    // falls back, so every start offset stays 0.
                    if (tsPastEnd > sShD.tsStart)
                    { i16DayDiff++; } 
                    sShD.i16DayDiffStart = i16DayDiff; 
                    // A shift whose end is earlier than its start crosses midnight, so its end
                    // lands one day after its start. In 22-06 the start offset is 0 and the end
                    // offset is 1, and any following shift inherits the 1.
                    if (sShD.tsStart > sShD.tsEnd)
                    { i16DayDiff++; } 
                    // With NextDay and shifts 22-06, 06-14, 14-22, the first row gets start -1 and
                    // end 0, and the other two stay at 0 and 0; Load later reads that -1 back as
                    // NextDay.
                    sShD.i16DayDiffEnd = i16DayDiff;
                    _aShiftDefs.Add(sShD);
                    tsPastEnd = sShD.tsEnd;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This line is reached only when every row converted; the catch returns early, so a
            // failed conversion leaves the dialog open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Refits the columns after any cell edit so that longer names or times stay visible.
        /// </summary>
        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                gridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Places each shift on a fixed calendar using its times and day offsets, then checks three
        /// things in order: no shift starts before the previous one ends, each shift ends after it
        /// starts, and the whole set spans at most one day. A null or empty list passes. For
        /// 22:00-06:00 with offsets 0 and 1, the start is day 1 at 22:00 and the end is day 2 at
        /// 06:00, so the shift passes.
        /// </summary>
        private bool IsDataValid()
        {
            // bValid is never changed, so the method returns false only through the early returns.
            bool bValid = true;
            bool bStarted = false;
            DateTime dtStart = new DateTime(2012, 1, 1);
            DateTime dtNowStart = new DateTime(2012, 1, 1);
            DateTime dtNowEnd = new DateTime(2012, 1, 1);
            DateTime dtEnd = new DateTime(2012, 1, 1);

            if (_aShiftDefs != null)
            {
                foreach (OMClient.SerializableForm.ShiftDefinition ShiftDef in _aShiftDefs)
                {
                    // Any fixed anchor date would do here, because only the differences between
                    // the built dates are compared.
                    dtNowStart = new DateTime(2012, 1, 1);
                    dtNowStart += ShiftDef.tsStart;
                    dtNowStart = dtNowStart.AddDays(ShiftDef.i16DayDiffStart);

                    dtNowEnd = new DateTime(2012, 1, 1);
                    dtNowEnd += ShiftDef.tsEnd;
                    dtNowEnd = dtNowEnd.AddDays(ShiftDef.i16DayDiffEnd);

                    if(!bStarted)
                    {
                        dtStart = dtNowStart;
                        dtEnd = dtNowEnd;
                        bStarted = true;
                    }
                    else
                    {
                        // A start before the previous shift's end is an overlap. A start equal to
                        // that end is allowed, so back-to-back shifts pass.
                        if(dtNowStart < dtEnd)
                        { return false; }
                    }
                    // For a list built by OK this cannot happen, because the end offset is raised
                    // whenever the end time is earlier than the start. The check still applies to
                    // a list passed in through the constructor.
                    if(dtNowStart > dtNowEnd)
                    { return false; }
                    // Zero-length shifts are rejected. Rows added by the counter start as
                    // 00:00-00:00, so they must be edited before the dialog can close.
                    if(dtNowStart == dtNowEnd)
                    { return false; }

                    dtEnd = dtNowEnd;
                }
                // The span runs from the first shift's start to the last shift's end. Exactly one
                // day is allowed, so 06:00 to 06:00 on the next day passes and one minute more
                // fails.
                TimeSpan tsSpanStartEnd = dtEnd - dtStart;
                if (tsSpanStartEnd > new TimeSpan(1, 0, 0, 0))
                { return false; }
            }

            // The list is null or every shift passed, and the total span is at most one day.
            return bValid;
        }

        /// <summary>
        /// This runs on every close, not just after OK, and checks whatever _aShiftDefs holds at
        /// that point. If the check throws, the catch shows the error and the close goes ahead,
        /// because e.Cancel stays false.
        /// </summary>
        private void ConfigShift_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!IsDataValid())
                {
                    // An OK-only message box returns OK, so an invalid definition always keeps the
                    // form open, whichever button closed it.
                    if (DialogResult.OK == MessageBox.Show(Properties.Resources.InvalidShiftDef, Properties.Resources.Error, MessageBoxButtons.OK))
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The member names serve as both the DataTable column names and the grid column keys. The
        /// last two members have no column, and Load only uses the member count to size its array.
        /// </summary>
        private enum E_COLUMN_NAME
        {
            SHIFT_NR = 0,
            SHIFT_NAME,
            SHIFT_START,
            SHIFT_END,
            SHIFT_DAYS_DIFF_START,
            SHIFT_DAYS_DIFF_END,
        } 
    }
}
