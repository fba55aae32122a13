// Stand-in for the DevExpress controls (here: the grid of DevExpress.XtraGrid), which no registry serves.
// Plain Windows Forms code with only the types and members the client uses: the grid shows the rows of a bound
// DataTable through a DataGridView and writes edits back to the table.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A grid control: binds a DataTable (or DataView) and shows it through its main view.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        private object _oDataSource;
        private BaseView _mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
            // The menu is shown for this control, so that its SourceControl is the grid control.
            Grid.MouseUp += (sender, e) =>
            {
                if (e.Button == MouseButtons.Right && ContextMenuStrip != null)
                {
                    ContextMenuStrip.Show(this, e.Location);
                }
            };
            Controls.Add(Grid);
        }

        /// <summary>
        /// The bound DataTable or DataView, or null; assigning it rebuilds the columns of the
        /// main view.
        /// </summary>
        public object DataSource
        {
            get { return _oDataSource; }
            // Anything other than a DataTable, a DataView or null throws NotSupportedException
            // here, whereas the DevExpress grid also binds other lists such as an IList or a
            // BindingSource.
            set
            {
                if (value != null && !(value is DataTable) && !(value is DataView))
                {
                    throw new NotSupportedException("The grid stand-in binds a DataTable or a DataView only.");
                }
                _oDataSource = value;
                (_mainView as GridView)?.Bind();
            }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    var view = value as GridView;
                    if (view != null)
                    {
                        view.Attach();
                        view.Bind();
                    }
                }
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        internal DataGridView Grid { get; }

        public void BeginUpdate()
        {
            Grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            Grid.ResumeLayout();
            Grid.Invalidate();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Comparisons of a <see cref="StyleFormatCondition"/>.
    /// </summary>
    public enum FormatConditionEnum
    {
        /// <summary>
        /// The DevExpress enumeration also has Between, NotBetween and Expression, which use a
        /// second value or an expression. This one has only single-value comparisons, and the
        /// condition class has no Value2.
        /// </summary>
        None,
        Equal,
        NotEqual,
        Greater,
        GreaterOrEqual,
        Less,
        LessOrEqual
    }

    /// <summary>
    /// Colours a cell, or its whole row, when the value of a column meets a comparison with
    /// Value1.
    /// </summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition()
        {
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object oTag, object oValue1)
        {
            Condition = condition;
            Column = column;
            Tag = oTag;
            Value1 = oValue1;
        }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public object Tag { get; set; }
        public object Value1 { get; set; }
        public bool ApplyToRow { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        internal bool IsMet(object oValue)
        {
            if (oValue == null || oValue is DBNull || Value1 == null)
            {
                return false;
            }
            int i32Compare = IsNumber(oValue) && IsNumber(Value1)
                ? Convert.ToDouble(oValue, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(Value1, CultureInfo.InvariantCulture))
                : String.CompareOrdinal(Convert.ToString(oValue, CultureInfo.InvariantCulture), Convert.ToString(Value1, CultureInfo.InvariantCulture));
            switch (Condition)
            {
                case FormatConditionEnum.Equal:
                    return i32Compare == 0;
                case FormatConditionEnum.NotEqual:
                    return i32Compare != 0;
                case FormatConditionEnum.Greater:
                    return i32Compare > 0;
                case FormatConditionEnum.GreaterOrEqual:
                    return i32Compare >= 0;
                case FormatConditionEnum.Less:
                    return i32Compare < 0;
                case FormatConditionEnum.LessOrEqual:
                    return i32Compare <= 0;
                default:
                    return false;
            }
        }

        private static bool IsNumber(object oValue)
        {
            return oValue is IConvertible && !(oValue is string) && !(oValue is DateTime) && !(oValue is char);
        }
    }
}

namespace DevExpress.XtraGrid.StyleFormatConditions
{
    /// <summary>
    /// Keeps this namespace, which FrmDataControl_SeriesOperations.cs imports without using a type from it.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A grid column shown for one column of the bound table.
    /// </summary>
    public class GridColumn
    {
        private string _sCaption;
        private bool _xVisible = true;
        internal DataGridViewColumn _gridColumn;

        internal GridColumn(DataColumn dataColumn)
        {
            FieldName = dataColumn.ColumnName;
            Name = dataColumn.ColumnName;
            _sCaption = dataColumn.Caption;
            DataType = dataColumn.DataType;
        }

        /// <summary>
        /// The name of the bound table column.
        /// </summary>
        public string FieldName { get; }

        /// <summary>
        /// The column name; the stand-in names a column after its field.
        /// </summary>
        public string Name { get; }

        public string Caption
        {
            get { return _sCaption; }
            set
            {
                _sCaption = value;
                Apply();
            }
        }

        public bool Visible
        {
            get { return _xVisible; }
            set
            {
                _xVisible = value;
                Apply();
            }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        internal Type DataType { get; }

        internal void Apply()
        {
            if (_gridColumn != null)
            {
                _gridColumn.Name = FieldName;
                _gridColumn.HeaderText = Caption;
                _gridColumn.Visible = Visible;
                _gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            }
        }
    }

    /// <summary>
    /// The columns of a grid view in the order of the bound table.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        /// <summary>
        /// The column of that field (exact name), or null.
        /// </summary>
        public GridColumn this[string sFieldName]
        {
            get { return Items.FirstOrDefault(column => column.FieldName == sFieldName); }
        }

        /// <summary>
        /// The column of that name, or null.
        /// </summary>
        public GridColumn ColumnByName(string sName)
        {
            return Items.FirstOrDefault(column => column.Name == sName);
        }

        internal void Fill(IEnumerable<GridColumn> columns)
        {
            base.ClearItems();
            foreach (GridColumn column in columns)
            {
                Items.Add(column);
            }
            _view.RebuildGridColumns();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _view.RebuildGridColumns();
        }
    }

    /// <summary>
    /// Options of a single column.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of a grid control.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public GridControl GridControl { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            OnEndInit();
        }

        internal virtual void OnEndInit()
        {
        }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>
    /// Data of <see cref="GridView.CellValueChanged"/>.
    /// </summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int i32RowHandle, GridColumn column, object oValue)
        {
            RowHandle = i32RowHandle;
            Column = column;
            Value = oValue;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// The table view of a grid control. Row handles are the indexes of the rows as shown
    /// (after the user sorted by a column header); the rows are the rows of the bound table.
    /// </summary>
    public class GridView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;
        private DataView _dataView;
        private int _i32FocusedRow = InvalidRowHandle;
        private GridColumn _focusedColumn;
        private bool _xAttached;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns { get; }
        public List<StyleFormatCondition> FormatConditions { get; } = new List<StyleFormatCondition>();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public int BestFitMaxRowCount { get; set; }
        public int ColumnPanelRowHeight { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>
        /// The row filter of the shown rows; the stand-in offers no filter editor, so it stays "".
        /// </summary>
        public string ActiveFilterString
        {
            get { return _dataView != null ? _dataView.RowFilter : ""; }
        }

        public int RowCount
        {
            get { return _dataView != null ? _dataView.Count : 0; }
        }

        public int SelectedRowsCount
        {
            get { return GetSelectedRows().Length; }
        }

        public int FocusedRowHandle
        {
            get { return _i32FocusedRow; }
            set
            {
                _i32FocusedRow = value;
                ShowFocus();
            }
        }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set
            {
                _focusedColumn = value;
                ShowFocus();
            }
        }

        public event RowCellStyleEventHandler RowCellStyle;
        public event CancelEventHandler ShowingEditor;
        public event CellValueChangedEventHandler CellValueChanged;
        public event RowClickEventHandler RowClick;

        /// <summary>
        /// Raised with this view as sender when a mouse button goes down over the grid.
        /// </summary>
        public event MouseEventHandler MouseDown;

        private DataGridView Grid
        {
            get { return GridControl != null ? GridControl.Grid : null; }
        }

        /// <summary>
        /// Makes one column for each column of the bound table, in table order.
        /// </summary>
        public void PopulateColumns()
        {
            Columns.Fill(_dataView != null ? _dataView.Table.Columns.Cast<DataColumn>().Select(dc => new GridColumn(dc)) : Enumerable.Empty<GridColumn>());
        }

        /// <summary>
        /// Sizes columns over all cells and ignores BestFitMaxRowCount, which in DevExpress limits
        /// how many rows the best fit measures.
        /// </summary>
        public void BestFitColumns()
        {
            if (Grid != null && Grid.Columns.Count > 0)
            {
                Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            }
        }

        /// <summary>
        /// The selected rows in ascending order; without a selection, the focused row.
        /// </summary>
        public int[] GetSelectedRows()
        {
            if (Grid != null && Grid.SelectedRows.Count > 0)
            {
                return Grid.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(i => i).ToArray();
            }
            return IsDataRow(_i32FocusedRow) ? new[] { _i32FocusedRow } : new int[0];
        }

        public void SelectRow(int i32RowHandle)
        {
            if (Grid != null && i32RowHandle >= 0 && i32RowHandle < Grid.RowCount)
            {
                Grid.Rows[i32RowHandle].Selected = true;
            }
        }

        /// <summary>
        /// The value of a field in a row, or null for an unknown row or field.
        /// </summary>
        public object GetRowCellValue(int i32RowHandle, string sFieldName)
        {
            return IsDataRow(i32RowHandle) && _dataView.Table.Columns.Contains(sFieldName) ? _dataView[i32RowHandle][sFieldName] : null;
        }

        /// <summary>
        /// Writes a value into the bound table and raises <see cref="CellValueChanged"/>.
        /// </summary>
        public void SetRowCellValue(int i32RowHandle, string sFieldName, object oValue)
        {
            if (IsDataRow(i32RowHandle))
            {
                _dataView[i32RowHandle].Row[sFieldName] = oValue ?? DBNull.Value;
                CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(i32RowHandle, Columns[sFieldName], oValue));
            }
        }

        public DataRow GetDataRow(int i32RowHandle)
        {
            return IsDataRow(i32RowHandle) ? _dataView[i32RowHandle].Row : null;
        }

        /// <summary>
        /// The row of the focused row, or null when the grid has none.
        /// </summary>
        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(_i32FocusedRow);
        }

        public int GetVisibleRowHandle(int i32VisibleIndex)
        {
            return i32VisibleIndex;
        }

        /// <summary>
        /// Always false: the stand-in does not group rows.
        /// </summary>
        public bool IsGroupRow(int i32RowHandle)
        {
            // In DevExpress, group rows have negative handles and this returns true for them. Here
            // no handle is ever a group row.
            return false;
        }

        /// <summary>
        /// What lies under a point given in grid control coordinates.
        /// </summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo hit = Grid != null ? Grid.HitTest(pt.X, pt.Y) : DataGridView.HitTestInfo.Nowhere;
            bool xInRow = hit.Type == DataGridViewHitTestType.Cell && IsDataRow(hit.RowIndex);
            GridColumn column = hit.ColumnIndex >= 0 && hit.ColumnIndex < Columns.Count ? Columns[hit.ColumnIndex] : null;
            return new ViewInfo.GridHitInfo(xInRow, xInRow ? hit.RowIndex : InvalidRowHandle, column);
        }

        /// <summary>
        /// Header and rows of the visible columns as displayed, for printing.
        /// </summary>
        internal List<string[]> GetDisplayRows()
        {
            List<GridColumn> ltColumns = Columns.Where(column => column.Visible).ToList();
            var ltRows = new List<string[]> { ltColumns.Select(column => column.Caption).ToArray() };
            for (int i = 0; i < RowCount; i++)
            {
                ltRows.Add(ltColumns.Select(column => column.DisplayFormat.Format(GetRowCellValue(i, column.FieldName))).ToArray());
            }
            return ltRows;
        }

        internal override void OnEndInit()
        {
            if (Grid != null)
            {
                Grid.MultiSelect = OptionsSelection.MultiSelect;
            }
        }

        /// <summary>
        /// Wires the view to the DataGridView of its grid control.
        /// </summary>
        internal void Attach()
        {
            DataGridView grid = Grid;
            if (_xAttached || grid == null)
            {
                return;
            }
            _xAttached = true;
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CellFormatting += OnCellFormatting;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            grid.CellMouseClick += (sender, e) => OnRowClick(e, 1);
            grid.CellMouseDoubleClick += (sender, e) => OnRowClick(e, 2);
            grid.MouseDown += (sender, e) => MouseDown?.Invoke(this, e);
        }

        /// <summary>
        /// Takes the data source of the grid control, rebuilds the columns and focuses the first
        /// row.
        /// </summary>
        internal void Bind()
        {
            if (_dataView != null)
            {
                _dataView.ListChanged -= OnListChanged;
            }
            object oSource = GridControl != null ? GridControl.DataSource : null;
            var table = oSource as DataTable;
            _dataView = oSource as DataView ?? (table != null ? new DataView(table) : null);
            if (_dataView != null)
            {
                _dataView.ListChanged += OnListChanged;
            }
            OnEndInit();
            PopulateColumns();
            _i32FocusedRow = RowCount > 0 ? 0 : InvalidRowHandle;
        }

        internal void RebuildGridColumns()
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return;
            }
            grid.RowCount = 0;
            grid.Columns.Clear();
            foreach (GridColumn column in Columns)
            {
                column._gridColumn = column.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Apply();
                grid.Columns.Add(column._gridColumn);
            }
            UpdateRowCount();
        }

        private bool IsDataRow(int i32RowHandle)
        {
            return i32RowHandle >= 0 && i32RowHandle < RowCount;
        }

        private void UpdateRowCount()
        {
            DataGridView grid = Grid;
            if (grid != null)
            {
                grid.RowCount = grid.Columns.Count > 0 ? RowCount : 0;
                grid.Invalidate();
            }
        }

        private void ShowFocus()
        {
            DataGridView grid = Grid;
            int i32Column = _focusedColumn != null ? Columns.IndexOf(_focusedColumn) : -1;
            if (i32Column < 0 || !_focusedColumn.Visible)
            {
                GridColumn firstVisible = Columns.FirstOrDefault(column => column.Visible);
                i32Column = firstVisible != null ? Columns.IndexOf(firstVisible) : -1;
            }
            if (grid != null && grid.IsHandleCreated && i32Column >= 0 && _i32FocusedRow >= 0 && _i32FocusedRow < grid.RowCount)
            {
                grid.CurrentCell = grid[i32Column, _i32FocusedRow];
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateRowCount();
            if (!IsDataRow(_i32FocusedRow))
            {
                _i32FocusedRow = RowCount > 0 ? Math.Max(0, Math.Min(_i32FocusedRow, RowCount - 1)) : InvalidRowHandle;
            }
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (IsDataRow(e.RowIndex) && e.ColumnIndex < Columns.Count)
            {
                GridColumn column = Columns[e.ColumnIndex];
                object oValue = _dataView[e.RowIndex][column.FieldName];
                e.Value = column._gridColumn is DataGridViewCheckBoxColumn ? oValue is bool && (bool)oValue : (object)column.DisplayFormat.Format(oValue);
            }
        }

        /// <summary>
        /// Stores an edited cell: a time editor yields a DateTime, the column editor's
        /// ParseEditValue may convert the value, otherwise it is converted to the column type.
        /// </summary>
        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (!IsDataRow(e.RowIndex) || e.ColumnIndex >= Columns.Count)
            {
                return;
            }
            GridColumn column = Columns[e.ColumnIndex];
            try
            {
                object oValue = e.Value;
                if (column.ColumnEdit is RepositoryItemTimeEdit && oValue is string)
                {
                    oValue = DateTime.Parse((string)oValue, CultureInfo.CurrentCulture);
                }
                bool xHandled = false;
                if (column.ColumnEdit != null)
                {
                    var args = column.ColumnEdit.OnParseEditValue(oValue);
                    oValue = args.Value;
                    xHandled = args.Handled;
                }
                SetRowCellValue(e.RowIndex, column.FieldName, xHandled ? oValue : ConvertTo(oValue, column.DataType));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, column.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static object ConvertTo(object oValue, Type type)
        {
            if (oValue == null || oValue is DBNull || (oValue is string && ((string)oValue).Length == 0 && type != typeof(string)))
            {
                return DBNull.Value;
            }
            if (type.IsInstanceOfType(oValue))
            {
                return oValue;
            }
            return oValue is string
                ? TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.CurrentCulture, (string)oValue)
                : Convert.ChangeType(oValue, type, CultureInfo.CurrentCulture);
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn column = e.ColumnIndex < Columns.Count ? Columns[e.ColumnIndex] : null;
            if (column == null || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit)
            {
                e.Cancel = true;
                return;
            }
            _i32FocusedRow = e.RowIndex;
            _focusedColumn = column;
            var args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Applies the cell appearance, the format conditions and the RowCellStyle handlers.
        /// </summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (!IsDataRow(e.RowIndex) || e.ColumnIndex < 0 || e.ColumnIndex >= Columns.Count)
            {
                return;
            }
            GridColumn column = Columns[e.ColumnIndex];
            var appearance = new AppearanceObject { BackColor = column.AppearanceCell.BackColor, ForeColor = column.AppearanceCell.ForeColor };
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column != null && (condition.ApplyToRow || condition.Column.FieldName == column.FieldName)
                    && condition.IsMet(GetRowCellValue(e.RowIndex, condition.Column.FieldName)))
                {
                    appearance.BackColor = condition.Appearance.BackColor.IsEmpty ? appearance.BackColor : condition.Appearance.BackColor;
                    appearance.ForeColor = condition.Appearance.ForeColor.IsEmpty ? appearance.ForeColor : condition.Appearance.ForeColor;
                }
            }
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, column, appearance));
            if (!appearance.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = appearance.BackColor;
            }
            if (!appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = appearance.ForeColor;
            }
            switch (column.AppearanceCell.TextOptions.HAlignment)
            {
                case HorzAlignment.Near:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    break;
                case HorzAlignment.Center:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    break;
                case HorzAlignment.Far:
                    e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    break;
            }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            DataGridViewCell cell = Grid.CurrentCell;
            if (cell != null && cell.ColumnIndex < Columns.Count)
            {
                _i32FocusedRow = cell.RowIndex;
                _focusedColumn = Columns[cell.ColumnIndex];
            }
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (_dataView == null || e.ColumnIndex >= Columns.Count)
            {
                return;
            }
            string sColumn = "[" + Columns[e.ColumnIndex].FieldName.Replace("]", "\\]") + "]";
            _dataView.Sort = _dataView.Sort == sColumn + " ASC" ? sColumn + " DESC" : sColumn + " ASC";
            Grid.Invalidate();
        }

        private void OnRowClick(DataGridViewCellMouseEventArgs e, int i32Clicks)
        {
            if (IsDataRow(e.RowIndex))
            {
                RowClick?.Invoke(this, new RowClickEventArgs(e.Button, i32Clicks, e.X, e.Y, e.RowIndex));
            }
        }
    }

    /// <summary>
    /// The appearances of the parts of a grid view; the stand-in keeps them.
    /// </summary>
    public class GridViewAppearances
    {
        /// <summary>
        /// OnCellFormatting reads only the column's AppearanceCell and the format conditions, so
        /// none of these appearances is ever drawn, unlike DevExpress, which paints those parts of
        /// the view with them.
        /// </summary>
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
        public AppearanceObject FixedLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject RowSeparator { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Editing options of a grid view.
    /// </summary>
    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// Customization options of a grid view.
    /// </summary>
    public class GridOptionsCustomization
    {
        public bool AllowGroup { get; set; } = true;
    }

    /// <summary>
    /// Print options of a grid view.
    /// </summary>
    public class GridOptionsPrint
    {
        public bool PrintFilterInfo { get; set; }
    }

    /// <summary>
    /// Selection options of a grid view.
    /// </summary>
    public class GridOptionsSelection
    {
        /// <summary>
        /// Read only by OnEndInit, which runs at EndInit and at every Bind, so a change made later
        /// reaches the DataGridView only at the next binding. In DevExpress the option acts as soon
        /// as it is set.
        /// </summary>
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    /// <summary>
    /// Display options of a grid view.
    /// </summary>
    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>
    /// How the focus is drawn.
    /// </summary>
    public enum DrawFocusRectStyle
    {
        CellFocus,
        RowFocus
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Data of <see cref="GridView.RowCellStyle"/>: a handler may change the appearance.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(int i32RowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = i32RowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>
    /// Data of <see cref="GridView.RowClick"/>; Clicks is 2 for a double click.
    /// </summary>
    public class RowClickEventArgs : MouseEventArgs
    {
        internal RowClickEventArgs(MouseButtons button, int i32Clicks, int x, int y, int i32RowHandle)
            : base(button, i32Clicks, x, y, 0)
        {
            RowHandle = i32RowHandle;
        }

        public int RowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// What lies under a point of a grid view.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(bool xInRow, int i32RowHandle, GridColumn column)
        {
            InRow = xInRow;
            RowHandle = i32RowHandle;
            Column = column;
        }

        public bool InRow { get; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
}
