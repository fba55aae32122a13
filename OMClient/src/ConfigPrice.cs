/*
 * A dialog that lets the user set a single or dual tariff price for each usage value read from the
 * database. The constructor keeps the caller's definitions and currency, and the Load handler
 * calls CheckConfig to fill _dt, adds seven tariff columns, binds _dt to the grid and fills each
 * row from a matching definition or a built-in default. While the user edits, the grid handlers
 * keep the tariff boundaries one second apart and block or gray out the dual-only cells on
 * single-tariff rows. OK rebuilds _aPriceDefs from the rows, which callers then read through
 * PriceDefs, so Load must have run before OK.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ServiceModel;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using ZallaLin.DB;
using ZallaLin.GaldeRio;
using ZallaLin.Forms;
using ZallaLin.Extensions;
using PriceDefinitionOfValue = OMClient.SerializableForm.PriceDefinitionOfValue;

namespace OMClient
{
    public partial class ConfigPrice : RestorableForm
    {
        /// <summary>
        /// Holds the caller's definitions until Load, is replaced by CheckConfig when its length
        /// differs from the database row count, and is rebuilt by OK from the grid rows.
        /// </summary>
        PriceDefinitionOfValue[] _aPriceDefs;
        /// <summary>
        /// Usage rows from the database, extended in Load with the tariff columns and the readable
        /// Channel column; it is the grid's data source and the only input btnOK_Click reads.
        /// </summary>
        DataTable _dt;
        /// <summary>
        /// One time editor shared by all four tariff start and end columns, so its ParseEditValue
        /// handler covers each of them.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit TimeEdit;
        /// <summary>
        /// Set while gridView_CellValueChanged writes the partner cell, so that the
        /// CellValueChanged raised by that write does not echo back into the cell the user just
        /// edited.
        /// </summary>
        bool _xFlag;
        /// <summary>
        /// Used only in the two price column captions, shown in square brackets.
        /// </summary>
        string _sCurrency;
        #region access
        /// <summary>
        /// pricing definition
        /// </summary>
        public PriceDefinitionOfValue[] PriceDefs { get { return _aPriceDefs; } }
        #endregion

        #region ctor
        /// <summary>
        /// price configuration
        /// </summary>
        /// <param name="aPricePerUnit">price per unit of energy</param>
        /// <param name="sCurrency">currency</param>
        public ConfigPrice(PriceDefinitionOfValue[] aPricePerUnit, string sCurrency)
        {
            try
            {
                InitializeComponent();

                // The array reference is kept as passed; the values shown in the grid are read
                // from it in Load.
                _aPriceDefs = aPricePerUnit;
                _sCurrency = sCurrency;
            }
            catch (Exception ex)
            {
                // Any failure is only reported, so the form is still built and can be shown.
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region CheckDefinition
        /// <summary>
        /// 計価算定が有効かチェックする
        /// </summary>
        /// <param name="PriceDef">価格</param>
        /// <returns>計価算定の有否</returns>
        bool CheckDefinition(PriceDefinitionOfValue PriceDef)
        {
            bool xReconfigure = false;

            try
            {
                // A dual tariff definition counts as valid only when both prices are set; the
                // start and end times are never checked.
                if (PriceDef.xDualTariff)
                {
                    xReconfigure = (float.IsNaN(PriceDef.fPricePerUnit_Tariff1) == false && float.IsNaN(PriceDef.fPricePerUnit_Tariff2) == false);
                }
                else
                {
                    // With a single tariff, only the first price matters, so a NaN second price
                    // still passes.
                    xReconfigure = float.IsNaN(PriceDef.fPricePerUnit_Tariff1) == false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return xReconfigure;
        }
        #endregion

        #region CheckConfig

        /// <summary>
        /// 計価設定を調査する
        /// </summary>
        void CheckConfig()
        {
            bool xChange = false;
            try
            {
                // Reloaded on every call; if this throws, _dt keeps its previous value, which is
                // null on first load, and the Load handler then fails on its own first use of _dt.
                _dt = DbHandler.Instance.GetUsageValues();

                // A null array or a count mismatch drops every definition passed in, even those
                // whose value IDs still match a row, so those rows then show the default values.
                if (_aPriceDefs == null)
                {
                    xChange = true;
                }
                else if (_aPriceDefs.Length != _dt.Rows.Count)
                {
                    xChange = true;
                }

                if (xChange)
                {
                    // Sized to the row count so that the lengths match from here on; btnOK_Click
                    // later refills it in row order.
                    _aPriceDefs = new PriceDefinitionOfValue[_dt.Rows.Count];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region GetPriceDefinitionOfValue
        /// <summary>
        /// 計価設定を調査する
        /// </summary>
        /// <param name="i32ValueID">値のID</param>
        /// <returns></returns>
        public PriceDefinitionOfValue GetPriceDefinitionOfValue(int i32ValueID)
        {
            // Default used when no stored definition has this value ID: single tariff, both prices
            // 1, tariff 1 from 06:00:00 to 20:00:00 and tariff 2 from 20:00:01 to 05:59:59, which
            // crosses midnight. These times already follow the one-second rule of
            // gridView_CellValueChanged: 20:00:00 plus 1 s gives 20:00:01, and 05:59:59 plus 1 s
            // gives 06:00:00.
            PriceDefinitionOfValue voov =
                new PriceDefinitionOfValue(
                    i32ValueID,         //値のID
                    false,              //２料金
                    1,
                    1,
                    new TimeSpan(06, 00, 00),
                    new TimeSpan(20, 00, 00),
                    new TimeSpan(20, 00, 01),
                    new TimeSpan(05, 59, 59));

            if (_aPriceDefs != null)
            {
                foreach (PriceDefinitionOfValue PriceDef in _aPriceDefs)
                {
                    // The first match wins, so if the array holds the same value ID twice, the
                    // later entries are ignored.
                    if (PriceDef.i32ValueID == i32ValueID)
                    {
                        voov = PriceDef;
                        break;
                    }
                }
            }

            return voov;
        }
        #endregion

        #region IsValid
        /// <summary>
        /// 計価設定を調査する
        /// </summary>
        /// <param name="i32ValueID">値のID</param>
        /// <returns></returns>
        public bool IsValid(int i32ValueID)
        {
            bool xValid = false;

            if (_aPriceDefs != null)
            {
                foreach (PriceDefinitionOfValue PriceDef in _aPriceDefs)
                {
                    if (PriceDef.i32ValueID == i32ValueID)
                    {
                        // Returns false when the array is null or holds no entry with this ID;
                        // otherwise the result depends only on the first matching entry.
                        xValid = CheckDefinition(PriceDef);
                        break;
                    }
                }
            }

            return xValid;
        }
        #endregion

        #region gridViewEdit_ParseEditValue
        void gridViewEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            try
            {
                // The time editor reports a DateTime, but the bound columns hold TimeSpan, so only
                // the time of day is kept; TimeSpan values pass through unchanged.
                if (e.Value.GetType() == typeof(DateTime))
                {
                    e.Value = ((DateTime)e.Value).TimeOfDay;
                }
                // Marks every value as parsed, so the editor does not convert the value again.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region GetSavedPriceDef
        PriceDefinitionOfValue GetSavedPriceDef(int i32ValueID)
        {
            PriceDefinitionOfValue me = new PriceDefinitionOfValue();

            // Needs _aPriceDefs to be non-null. The loop has no break, so unlike
            // GetPriceDefinitionOfValue the last matching entry is returned; with no match the
            // result is a default-constructed definition.
            foreach (PriceDefinitionOfValue PriceDef in _aPriceDefs)
            {
                if (PriceDef.i32ValueID == i32ValueID)
                {
                    me = PriceDef;
                }
            }

            return me;
        }
        #endregion

        #region PriceConfig_FormClosed
        private void PriceConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Writes the settings to disk, including the window restore state that the
                // designer binds to ConfigPriceWindowRestoreState.
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region btnOK_Click
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                // The array is rebuilt in the row order of _dt, so the result follows the grid
                // order and not the order the caller passed in. Because btnOK has DialogResult.OK,
                // the dialog closes unless this loop fails.
                _aPriceDefs = new PriceDefinitionOfValue[_dt.Rows.Count];
                foreach (DataRow dr in _dt.Rows)
                {
                    // The field names match the column names because every tariff column was
                    // created from E_COLUMN_NAME.ToString() in Load.
                    _aPriceDefs[i].xDualTariff = dr.Field<bool>(E_COLUMN_NAME.DUAL_TARIFF.ToString());
                    _aPriceDefs[i].fPricePerUnit_Tariff1 = dr.Field<float>(E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString());
                    _aPriceDefs[i].fPricePerUnit_Tariff2 = dr.Field<float>(E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString());
                    _aPriceDefs[i].tsStart_Tariff1       = dr.Field<TimeSpan> (E_COLUMN_NAME.TARIFF1_START.ToString());
                    _aPriceDefs[i].tsEnd_Tariff1         = dr.Field<TimeSpan>(E_COLUMN_NAME.TARIFF1_END.ToString());
                    _aPriceDefs[i].tsStart_Tariff2       = dr.Field<TimeSpan>(E_COLUMN_NAME.TARIFF2_START.ToString());
                    _aPriceDefs[i].tsEnd_Tariff2         = dr.Field<TimeSpan>(E_COLUMN_NAME.TARIFF2_END.ToString());
                    // valueID comes from the database columns of _dt, not from the grid, so each
                    // definition stays tied to its usage value.
                    _aPriceDefs[i].i32ValueID            = dr.Field<int>("valueID");

                    i++;
                }

            }
            catch (Exception ex)
            {
                // Clearing the result overrides the OK result of the button, so the dialog stays
                // open after the error.
                DialogResult = DialogResult.None;
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region gridView_CellValueChanged

        private void gridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // The four blocks keep the two tariffs back to back: tariff 1 starts one second
                // after tariff 2 ends, and tariff 2 starts one second after tariff 1 ends. Editing
                // either side of a boundary moves the other side.
                if (e.Column.FieldName == E_COLUMN_NAME.TARIFF1_START.ToString() && _xFlag == false)
                {
                    _xFlag = true;
                    // For example, setting tariff 1 start to 06:00:00 sets tariff 2 end to
                    // 05:59:59, and a start of 00:00:00 wraps to 23:59:59.
                    gridView.SetRowCellValue(e.RowHandle, E_COLUMN_NAME.TARIFF2_END.ToString(), WrapDay(((TimeSpan)e.Value).Subtract(new TimeSpan(0, 0, 1))));
                    _xFlag = false;
                }

                if (e.Column.FieldName == E_COLUMN_NAME.TARIFF2_END.ToString() && _xFlag == false)
                {
                    _xFlag = true;
                    // For example, a tariff 2 end of 23:59:59 plus one second gives 24:00:00,
                    // which WrapDay turns into a tariff 1 start of 00:00:00.
                    gridView.SetRowCellValue(e.RowHandle, E_COLUMN_NAME.TARIFF1_START.ToString(), WrapDay(((TimeSpan)e.Value).Add(new TimeSpan(0, 0, 1))));
                    _xFlag = false;
                }

                if (e.Column.FieldName == E_COLUMN_NAME.TARIFF1_END.ToString() && _xFlag == false)
                {
                    _xFlag = true;
                    // For example, a tariff 1 end of 20:00:00 gives a tariff 2 start of 20:00:01.
                    gridView.SetRowCellValue(e.RowHandle, E_COLUMN_NAME.TARIFF2_START.ToString(), WrapDay(((TimeSpan)e.Value).Add(new TimeSpan(0, 0, 1))));
                    _xFlag = false;
                }

                if (e.Column.FieldName == E_COLUMN_NAME.TARIFF2_START.ToString() && _xFlag == false)
                {
                    _xFlag = true;
                    // For example, a tariff 2 start of 20:00:01 gives a tariff 1 end of 20:00:00.
                    gridView.SetRowCellValue(e.RowHandle, E_COLUMN_NAME.TARIFF1_END.ToString(), WrapDay(((TimeSpan)e.Value).Subtract(new TimeSpan(0, 0, 1))));
                    _xFlag = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private static TimeSpan WrapDay(TimeSpan ts)
        {
            // Maps any span into the range 0 to just under 24 h; adding a day before the second
            // modulo handles negative input. For -1 s: -10,000,000 ticks % 864,000,000,000 =
            // -10,000,000, plus a day = 863,990,000,000, % a day = same, which is 23:59:59.
            return TimeSpan.FromTicks(((ts.Ticks % TimeSpan.TicksPerDay) + TimeSpan.TicksPerDay) % TimeSpan.TicksPerDay);
        }
        #endregion

        #region gridView_RowCellStyle

        private void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                // Read for every styled cell; only the five dual-only columns below use it, while
                // the price column of tariff 1 and the check box keep their column color.
                bool xDualTariff = Convert.ToBoolean(gridView.GetRowCellValue(e.RowHandle, E_COLUMN_NAME.DUAL_TARIFF.ToString()));
                if (e.Column.FieldName == E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString() ||
                    e.Column.FieldName == E_COLUMN_NAME.TARIFF1_START.ToString() ||
                    e.Column.FieldName == E_COLUMN_NAME.TARIFF1_END.ToString() ||
                    e.Column.FieldName == E_COLUMN_NAME.TARIFF2_START.ToString() ||
                    e.Column.FieldName == E_COLUMN_NAME.TARIFF2_END.ToString())
                {
                    if (xDualTariff == true)
                    {
                        e.Appearance.BackColor = Color.LemonChiffon;
                        e.Appearance.BackColor2 = Color.LemonChiffon;
                        e.Appearance.ForeColor = Color.Black;
                    }
                    else
                    {
                        // Gray text on a gray background hides the values of single-tariff rows
                        // without removing them, so they are still saved on OK.
                        e.Appearance.BackColor = Color.Gray;
                        e.Appearance.BackColor2 = Color.Gray;
                        e.Appearance.ForeColor = Color.Gray;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region gridView_ShowingEditor

        private void gridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Reads the focused row, which is the row about to be edited when the editor
                // opens.
                if (DualTariff() == false)
                {
                    string sFieldName = gridView.FocusedColumn.FieldName;
                    if (sFieldName == E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString() || 
                        sFieldName == E_COLUMN_NAME.TARIFF1_START.ToString() ||
                        sFieldName == E_COLUMN_NAME.TARIFF1_END.ToString() ||
                        sFieldName == E_COLUMN_NAME.TARIFF2_START.ToString() ||
                        sFieldName == E_COLUMN_NAME.TARIFF2_END.ToString())
                    {
                        // Cancelling stops the in-place editor, so a single-tariff row cannot
                        // change these five columns until its dual tariff box is ticked.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region DualTariff

        bool DualTariff()
        {
            // A null or DBNull cell gives false through Convert.ToBoolean.
            return Convert.ToBoolean(gridView.GetRowCellValue(gridView.FocusedRowHandle, E_COLUMN_NAME.DUAL_TARIFF.ToString()));
        }

        #endregion

        #region definitions

        
        /// <summary>
        /// データグリット定義ね名前
        /// </summary>
        enum E_COLUMN_NAME
        {
            /// <summary>
            /// Each member's ToString() is used as the name of its DataTable and grid column, and
            /// its numeric value as its slot in the coElement array in Load.
            /// </summary>
            DUAL_TARIFF,
            TARIFF1_PRICE_PER_UNIT,
            TARIFF1_START,
            TARIFF1_END,
            TARIFF2_PRICE_PER_UNIT,
            TARIFF2_START,
            TARIFF2_END,
        };
        #endregion

        /// <summary>
        /// PriceConfig_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PriceConfig_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = XML.NAMING.ICON;

                CheckConfig();

                string sCaption = string.Empty;
                // Sized to the number of enum members (seven) and indexed by each member's value,
                // so each slot holds the column of that member.
                DataColumn[] coElement = new DataColumn[Enum.GetValues(typeof(E_COLUMN_NAME)).Length];

                // 計価量
                int i32Index = (int)E_COLUMN_NAME.DUAL_TARIFF;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.DUAL_TARIFF.ToString());
                coElement[i32Index].Caption = Properties.Resources.DualTariff;
                coElement[i32Index].DataType = System.Type.GetType("System.Boolean");
                _dt.Columns.Add(coElement[i32Index]);

                // 計価
                i32Index = (int)E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString());
                // Builds a three-line caption: Tariff resource and the number, then the
                // price-per-unit resource, then the currency in brackets, because {4} is the line
                // break.
                sCaption = string.Format("{0} {1}{4}{2}{4}[{3}]",
                    new string[] {
                        //料
                        Properties.Resources.Tariff,
                        //１
                        1.ToString(),
                        //単価
                        Properties.Resources.PricePerUnit,
                        //通貨
                        _sCurrency,
                        //remarks:改行
                        System.Environment.NewLine});
                coElement[i32Index].Caption = sCaption;
                coElement[i32Index].DataType = Type.GetType("System.Single");
                _dt.Columns.Add(coElement[i32Index]);

                // 計価
                i32Index = (int)E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString());
                sCaption = string.Format("{0} {1}{4}{2}{4}[{3}]",
                    new string[] {
                        //料
                        Properties.Resources.Tariff,
                        //２
                        2.ToString(),
                        //単価
                        Properties.Resources.PricePerUnit,
                        //通貨
                        _sCurrency,
                        //remarks:改行
                        System.Environment.NewLine});
                coElement[i32Index].Caption = sCaption;
                coElement[i32Index].DataType = Type.GetType("System.Single");
                _dt.Columns.Add(coElement[i32Index]);

                // 料金開始
                i32Index = (int)E_COLUMN_NAME.TARIFF1_START;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF1_START.ToString());
                coElement[i32Index].Caption = Properties.Resources.Tariff + " 1 " + Properties.Resources.Start;
                coElement[i32Index].DataType = Type.GetType("System.TimeSpan");
                _dt.Columns.Add(coElement[i32Index]);

                // 料金終了
                i32Index = (int)E_COLUMN_NAME.TARIFF1_END;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF1_END.ToString());
                coElement[i32Index].Caption = Properties.Resources.Tariff + " 1 " + Properties.Resources.End;
                coElement[i32Index].DataType = Type.GetType("System.TimeSpan");
                _dt.Columns.Add(coElement[i32Index]);

                // 料金開始
                i32Index = (int)E_COLUMN_NAME.TARIFF2_START;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF2_START.ToString());
                coElement[i32Index].Caption = Properties.Resources.Tariff + " 2 " + Properties.Resources.Start;
                coElement[i32Index].DataType = Type.GetType("System.TimeSpan");
                _dt.Columns.Add(coElement[i32Index]);

                // 料金終了
                i32Index = (int)E_COLUMN_NAME.TARIFF2_END;
                coElement[i32Index] = new DataColumn(E_COLUMN_NAME.TARIFF2_END.ToString());
                coElement[i32Index].Caption = Properties.Resources.Tariff + " 2 " + Properties.Resources.End;
                coElement[i32Index].DataType = Type.GetType("System.TimeSpan");
                _dt.Columns.Add(coElement[i32Index]);

                // Holds the readable channel text filled in the row loop below; the raw "channel"
                // column it is built from is hidden further down.
                _dt.Columns.Add("Channel", typeof(string));

                // These names must come from GetUsageValues; if one is missing, SetOrdinal throws
                // and the rest of the grid setup is skipped. The five columns are moved to the
                // front in this order.
                _dt.Columns["areaName"].SetOrdinal(0);
                _dt.Columns["deviceName"].SetOrdinal(1);
                _dt.Columns["Channel"].SetOrdinal(2);
                _dt.Columns["valueName"].SetOrdinal(3);
                _dt.Columns["unitnam"].SetOrdinal(4);

                // The gridView.Columns lookups below depend on the view having columns that match
                // the _dt column names after this binding.
                gridControl.DataSource = _dt;
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit re = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                gridView.Columns[E_COLUMN_NAME.DUAL_TARIFF.ToString()].ColumnEdit = re;

                // The ParseEditValue handler turns the DateTime the editor produces into the
                // TimeSpan the columns store.
                TimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                TimeEdit.ParseEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(gridViewEdit_ParseEditValue);
                gridView.Columns[E_COLUMN_NAME.TARIFF1_START.ToString()].ColumnEdit = TimeEdit;
                gridView.Columns[E_COLUMN_NAME.TARIFF1_END.ToString()].ColumnEdit = TimeEdit;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_START.ToString()].ColumnEdit = TimeEdit;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_END.ToString()].ColumnEdit = TimeEdit;

                // IDs and the raw channel value stay in _dt for btnOK_Click and the Channel text,
                // but are hidden from the user.
                gridView.Columns["areaID"].Visible = false;
                gridView.Columns["deviceID"].Visible = false;
                gridView.Columns["valueID"].Visible = false;
                gridView.Columns["unit"].Visible = false;
                gridView.Columns["channel"].Visible = false;

                // F4 shows four decimals, so a price of 0.25 is displayed as 0.2500; the stored
                // float is not rounded.
                gridView.Columns[E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString()].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridView.Columns[E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString()].DisplayFormat.FormatString = "F4";
                gridView.Columns[E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString()].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString()].DisplayFormat.FormatString = "F4";

                gridView.Columns["areaName"].Caption = Properties.Resources.Area;
                gridView.Columns["deviceName"].Caption = Properties.Resources.Device;
                gridView.Columns["Channel"].Caption = Properties.Resources.Channel;
                gridView.Columns["unitnam"].Caption = Properties.Resources.Unit;
                gridView.Columns["valueName"].Caption = Properties.Resources.Value;

                // The descriptive columns are read-only; only the tariff columns can be edited.
                gridView.Columns["areaName"].OptionsColumn.AllowEdit = false;
                gridView.Columns["deviceName"].OptionsColumn.AllowEdit = false;
                gridView.Columns["Channel"].OptionsColumn.AllowEdit = false;
                gridView.Columns["unitnam"].OptionsColumn.AllowEdit = false;
                gridView.Columns["valueName"].OptionsColumn.AllowEdit = false;

                // Base color of the editable columns; gridView_RowCellStyle overrides it per row
                // for the five dual-only columns.
                gridView.Columns[E_COLUMN_NAME.DUAL_TARIFF.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF1_START.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF1_END.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_START.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_END.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;
                gridView.Columns[E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString()].AppearanceCell.BackColor = Color.LemonChiffon;

                int i32ValueID;
                PriceDefinitionOfValue PriceDef;

                foreach (DataRow dr in _dt.Rows)
                {
                    i32ValueID = dr.Field<int>("valueID");
                    // Rows without a stored definition get the default from
                    // GetPriceDefinitionOfValue, so every row is filled before the grid is shown.
                    PriceDef = GetPriceDefinitionOfValue(i32ValueID);

                    dr.SetField<bool>(E_COLUMN_NAME.DUAL_TARIFF.ToString(), PriceDef.xDualTariff);
                    dr.SetField<float>(E_COLUMN_NAME.TARIFF1_PRICE_PER_UNIT.ToString(), PriceDef.fPricePerUnit_Tariff1);
                    dr.SetField<float>(E_COLUMN_NAME.TARIFF2_PRICE_PER_UNIT.ToString(), PriceDef.fPricePerUnit_Tariff2);
                    dr.SetField<TimeSpan>(E_COLUMN_NAME.TARIFF1_START.ToString(), PriceDef.tsStart_Tariff1);
                    dr.SetField<TimeSpan>(E_COLUMN_NAME.TARIFF1_END.ToString(), PriceDef.tsEnd_Tariff1);
                    dr.SetField<TimeSpan>(E_COLUMN_NAME.TARIFF2_START.ToString(), PriceDef.tsStart_Tariff2);
                    dr.SetField<TimeSpan>(E_COLUMN_NAME.TARIFF2_END.ToString(), PriceDef.tsEnd_Tariff2);
                    // The stored channel is read as a DS500Def.E_CHANNEL value and shown through
                    // its description text.
                    dr.SetField<string>("Channel", dr.Field<DS500Def.E_CHANNEL>("channel").ToDescription());
                }

                // Run after the rows are filled so the widths fit the loaded values and the
                // multi-line captions.
                gridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
