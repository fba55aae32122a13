/*
 * Lets the user choose consumption values from an area, device, channel and value tree, move them
 * into a target tree, pick a week, month, year or custom period, and turn them into DevExpress
 * reports. The constructor restores the control state and both trees from stored settings, then
 * UpdateTreeviews matches the trees against the values currently in the database. A report run
 * calls FillCompleteTable once per loop pass. For every target channel, and for every shift when
 * shift reporting is on, it fills one row array through FillTableWithHeaderData and then
 * FillTableWithData, which splits the period into day, week or month slots and calls ReadSQLData
 * for each slot. Counter readings come from linear interpolation between stored points, and tariff
 * or shift consumption comes from CalcConsumption. The price and shift definition fields are
 * edited through the ConfigPrice and ConfigShift dialogs and are saved with the form state on
 * close or in a file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Extensions;
using ZallaLin.Forms;
using ZallaLin.GaldeRio;
using OMClient.Reports;
using OMClient.SerializableForm;
using System.Globalization;
using System.Threading;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Windows.Forms;

namespace OMClient
{
    public partial class Analysis : RestorableForm
    {
        /// <summary>
        /// btnReport_Click and IsWeekReport cast or compare cbCustomTyp.SelectedIndex directly
        /// against this enum, so Week = 0, Month = 1 and Year = 2 must follow the item order of
        /// that combo box.
        /// </summary>
        private enum E_ANALYSIS_TYPE : ushort
        {
            Week,
            Month,
            Year
        }

        /// <summary>
        /// In CalcPoint this amount is added to the later point's first column when that value lies
        /// more than 10000 below the earlier point's.
        /// </summary>
        private const long _CNT_MAX = 999999999;

        /// <summary>
        /// Stride between period slots in the row array; ReadSQLData writes seven fields per slot
        /// (start count, end count, two tariff sums, min, max, avg), so field F of slot N sits at
        /// index F + N * 7, e.g. ValMin of slot 3 at ValMin + 21.
        /// </summary>
        private const int _NUM_VALS = 7;

        /// <summary>
        /// Column name for each tree depth: level 0 nodes carry an areaID in Tag, level 1 a
        /// deviceID, level 2 a channel and level 3 a valueID; the pruning methods build
        /// DataTable.Select filters from the entry for their depth.
        /// </summary>
        private readonly string[] TreeLayout = new[] { "areaID", "deviceID", "channel", "valueID" };

        /// <summary>
        /// Handed to GetConsumptionValues, whose result decides which values can appear in the
        /// trees.
        /// </summary>
        private readonly AccessData _access;

        /// <summary>
        /// May be null or empty, and then UpdateCheckboxView disables the shift checkbox; when
        /// shift reporting is on, FillCompleteTable writes one row per entry.
        /// </summary>
        private List<ShiftDefinition> _aShiftDef;
        /// <summary>
        /// Passed into every ConfigPrice instance and replaced by its PriceDefs afterwards,
        /// including from GetPriceDef in the middle of a report run.
        /// </summary>
        private PriceDefinitionOfValue[] _aPriceDef;

        /// <summary>
        /// Full path of the last analysis file; it seeds the Open and Save As dialogs and decides
        /// whether Save overwrites directly.
        /// </summary>
        private string _sLastFileSaveLocation;

        /// <summary>
        /// The defaults set in the first lines, such as a custom range covering the last seven
        /// days, come before Restore so that stored state overrides them.
        /// </summary>
        public Analysis(ref AccessData access)
        {
            try
            {
                InitializeComponent();
                cbCustomTyp.SelectedIndex = 0;
                cbMonth.SelectedIndex = 0;
                dateTimePickerFrom.DateTime = DateTime.Now.AddDays(-7);
                dateTimePickerTo.DateTime = DateTime.Now;
                // Stays disabled until Restore, through UpdateCheckboxView, finds at least one
                // shift definition.
                cbShiftReport.Enabled = false;
                
                _access = access;

                _sLastFileSaveLocation = Properties.Settings.Default.AnalysisLastFileSaveLocation;
                // With no stored state the argument is null and Restore leaves the defaults above
                // in place.
                Restore(Properties.ExtendedSettings.Settings.SerializedAnalysis);

                if (Properties.ExtendedSettings.Settings.SerializedAnalysisTrees != null)
                {
                    var ms = Properties.ExtendedSettings.Settings.SerializedAnalysisTrees as MemoryStream;
                    var formatterTree = new BinaryFormatter();
                    // The stream is rewound before each tree is read, so both deserializer calls
                    // start at the beginning of the stored data.
                    ms.Position = 0;
                    TreeViewSerializer.Deserialize(ms, formatterTree, ref treeViewSrc);
                    ms.Position = 0;
                    TreeViewSerializer.Deserialize(ms, formatterTree, ref treeViewTarget);
                }

                // Removes restored nodes whose IDs no longer exist, adds values that appear in
                // neither tree to the source tree, and refreshes node texts.
                UpdateTreeviews();
                // Both trees empty after the update means the database offered no consumption
                // value, so reporting is blocked.
                if (treeViewSrc.Nodes.Count == 0 && treeViewTarget.Nodes.Count == 0)
                {
                    btnReport.Enabled = false;
                    MessageBox.Show(Properties.Resources.NoValidDeviceFoundForAnalysisPleaseAddAVal, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                // Runs last inside the try, so an exception in any earlier step skips it and only
                // shows the message box.
                DbHandler.Instance.createTableAnalysis();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Used by File New: both trees are emptied and the source tree is rebuilt from every
        /// available value, discarding the user's selection.
        /// </summary>
        private void LoadTreeviews()
        {
            // BeginUpdate/EndUpdate suspend redrawing while many nodes are removed and added.
            treeViewSrc.BeginUpdate();
            treeViewTarget.BeginUpdate();

            treeViewSrc.Nodes.Clear();
            treeViewTarget.Nodes.Clear();

            FillSrcTree(GetAvailableChannels());

            treeViewSrc.EndUpdate();
            treeViewTarget.EndUpdate();
        }

        /// <summary>
        /// Rows carry areaID, areaName, deviceID, deviceName, channel, chname, Typ, valueID,
        /// valueName and unitnam, which the tree builders read by name.
        /// </summary>
        private DataTable GetAvailableChannels()
        {
            return DbHandler.Instance.GetConsumptionValues(_access);
        }

        /// <summary>
        /// Pruning of both trees must come before AddMissingTreeNodes, because the pruning passes
        /// collect the value IDs that still exist in either tree, and only values missing from that
        /// list get added to the source tree.
        /// </summary>
        private void UpdateTreeviews()
        {
            treeViewSrc.BeginUpdate();
            treeViewTarget.BeginUpdate();

            var consumptionValues = GetAvailableChannels();
            // One list is shared by both trees, so a value kept in the target tree is not added
            // again to the source tree.
            var valueIDs = new List<int>();

            RemoveNodes(treeViewSrc, consumptionValues, ref valueIDs);
            RemoveNodes(treeViewTarget, consumptionValues, ref valueIDs);
            AddMissingTreeNodes(consumptionValues, valueIDs);
            UpdateDescriptions(consumptionValues);

            treeViewSrc.EndUpdate();
            treeViewTarget.EndUpdate();
        }

        /// <summary>
        /// Walks the area level; an area whose ID has no row in the table is removed, and the i--
        /// after RemoveAt keeps the index on the node that slid into the freed slot.
        /// </summary>
        private void RemoveNodes(TreeView treeView, DataTable consumptionValues, ref List<int> valueIDs)
        {
            for(var i = 0; i < treeView.Nodes.Count; i++)
            {
                var id = Convert.ToInt32(treeView.Nodes[i].Tag);
                // An empty table gives an empty match array, so every area is removed.
                var rows = consumptionValues.Rows.Count > 0 ? 
                    consumptionValues.Select(string.Format("{0} = {1}", TreeLayout[0], id)) : new DataRow[0];
                if (rows.Length == 0)
                {
                    treeView.Nodes.RemoveAt(i);
                    i--;
                    continue;
                }

                // Prunes devices, channels and values below every area on each pass of the outer
                // loop; later passes find the same nodes again, and the Contains check keeps
                // valueIDs free of repeats.
                foreach (TreeNode node in treeView.Nodes)
                    RemoveSubNodes(node, consumptionValues, 1, ref valueIDs);

                // An area left without devices after pruning is dropped as well.
                if(treeView.Nodes[i].Nodes.Count < 1)
                {
                    treeView.Nodes.RemoveAt(i);
                    i--;
                }
            }
        }

        /// <summary>
        /// Depth 1 holds devices, 2 channels and 3 values; the filter tests a node's ID against the
        /// whole table rather than against its parent's rows.
        /// </summary>
        private void RemoveSubNodes(TreeNode superNode, DataTable consumptionValues, int i32Depth, ref List<int> valueIDs)
        {
            for (var i = 0; i < superNode.Nodes.Count; i++)
            {
                var id = Convert.ToInt32(superNode.Nodes[i].Tag);
                var rows = consumptionValues.Select(string.Format("{0} = {1}", TreeLayout[i32Depth], id));
                if (rows.Length == 0)
                {
                    superNode.Nodes.RemoveAt(i);
                    i--;
                    continue;
                }

                // Above the last level the method recurses one depth deeper; at depth 3 the node
                // is a value and its ID is recorded once.
                if (i32Depth + 1 < TreeLayout.Length)
                {
                    foreach (TreeNode node in superNode.Nodes)
                        RemoveSubNodes(node, consumptionValues, i32Depth + 1, ref valueIDs);
                }
                else if(!valueIDs.Contains(id))
                    valueIDs.Add(id);
            }
        }

        /// <summary>
        /// Builds a filter that excludes every value ID already present in a tree and puts the
        /// remaining rows into the source tree.
        /// </summary>
        private void AddMissingTreeNodes(DataTable consumptionValues, List<int> valueIDs)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var nValueID in valueIDs)
            {
                // With IDs 5 and 8 the text becomes "valueID <> 5 AND valueID <> 8 AND ".
                sb.Append(string.Format("{0} <> {1} AND ", TreeLayout.Last(), nValueID));
            }
            var sRows = sb.ToString();
            DataRow[] rows;

            if (!string.IsNullOrEmpty(sRows))
            {
                // Cuts the trailing " AND " (five characters), leaving "valueID <> 5 AND valueID
                // <> 8".
                sRows = sRows.Remove(sRows.Length - 5);
                rows = consumptionValues.Select(sRows);
                // An empty result means every available value already sits in one of the trees.
                if (rows.Length > 0)
                {
                    //There are missing tree nodes
                    var dt = rows.CopyToDataTable();
                    FillSrcTree(dt);
                }
            }
            else
            {
                // No surviving IDs, as on a first start or with both trees emptied, so the whole
                // table is added.
                FillSrcTree(consumptionValues);
            }
        }

        /// <summary>
        /// Nodes are keyed by their display text, so Nodes[key] finds an existing area, device or
        /// channel of the same name and reuses it; Tag receives the numeric ID that RemoveNodes and
        /// FillTableWithHeaderData read back.
        /// </summary>
        private void FillSrcTree(DataTable dt)
        {
            try
            {
                foreach (DataRow row in dt.Rows)
                {
                    var sArea = row["areaName"].ToString();
                    var sDevice = row["deviceName"].ToString();
                    TreeNode area = treeViewSrc.Nodes[sArea];
                    if (area == null)
                    {
                        area = treeViewSrc.Nodes.Add(sArea, sArea);
                        area.Tag = Convert.ToInt32(row["areaID"]);
                    }
                    
                    TreeNode device = area.Nodes[sDevice];
                    if (device == null)
                    {
                        device = area.Nodes.Add(sDevice, sDevice);
                        device.Tag = Convert.ToInt32(row["deviceID"]);
                    }

                    string sChannel;
                    // Typ 0 labels the channel with the E_CHANNEL_TYPE description; any other Typ
                    // uses the DS500Def.E_CHANNEL description followed by chname.
                    if (Convert.ToByte(row["Typ"]) == 0)
                    {
                        sChannel = ((E_CHANNEL_TYPE)row["channel"]).ToDescription();
                    }
                    else
                    {
                        sChannel = ((DS500Def.E_CHANNEL)row["channel"]).ToDescription() + " " + row["chname"];
                    }

                    TreeNode channel = device.Nodes[sChannel];
                    if (channel == null)
                    {
                        channel = device.Nodes.Add(sChannel, sChannel);
                        channel.Tag = Convert.ToInt32(row["channel"]);
                    }

                    // The value node is added without a lookup, so callers pass only rows whose
                    // values are not yet shown, as AddMissingTreeNodes does; the text shows the
                    // unit in brackets, e.g. "Flow [m³/h]".
                    TreeNode valueNode = channel.Nodes.Add(row["valueName"].ToString(),
                        string.Format("{0} [{1}]", row["valueName"], row["unitnam"]));
                    valueNode.Tag = Convert.ToInt32(row["valueID"]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Moves a node between the trees and merges it into branches of the same name there; the
        /// branch taken depends on depth: area (no parent), device (parent is an area) or channel
        /// (grandparent is an area). A value node, one level deeper, matches none of the branches
        /// and stays where it is.
        /// </summary>
        private void moveNode(TreeNodeCollection targetTree, TreeNode selectedNode)
        {
            try
            {
                var parentNode = selectedNode.Parent;
                if (parentNode == null)
                {
                    // A node must be detached from its current collection before it can be added
                    // to another tree.
                    selectedNode.Remove();

                    // Lookup by Name, which is the text given at creation, not the current Text
                    // refreshed by UpdateDescriptions.
                    var target = targetTree.Find(selectedNode.Name, false);
                    if (target.Length > 0)
                    {
                        // If the target tree already holds this area, devices are merged one by
                        // one: a device that exists there receives the moved device's channels,
                        // any other device is moved over whole.
                        foreach (TreeNode valuesNode in selectedNode.Nodes)
                        {
                            var source = target[0].Nodes.Find(valuesNode.Name, false);
                            if (source.Length > 0)
                            {
                                foreach (TreeNode copyValueNode in valuesNode.Nodes)
                                    source[0].Nodes.Add(copyValueNode);
                            }
                            else
                                target[0].Nodes.Add(valuesNode);
                        }
                    }
                    else
                        targetTree.Add(selectedNode);
                }
                else if (parentNode.Parent == null)
                {
                    // Device case: the device goes under the same-named area in the other tree,
                    // merging its channels into an existing device of that name.
                    selectedNode.Remove();

                    var target = targetTree.Find(parentNode.Name, false);
                    if (target.Length > 0)
                    {
                        var source = target[0].Nodes.Find(selectedNode.Name, false);
                        if (source.Length > 0)
                        {
                            foreach (TreeNode copyValueNode in selectedNode.Nodes)
                                source[0].Nodes.Add(copyValueNode);
                        }
                        else
                            target[0].Nodes.Add(selectedNode);
                    }
                    else
                    {
                        // Clone copies the area's children too, so its Nodes are cleared to keep
                        // only name, text and Tag before the moved device is added under it.
                        var copyChannelNode = (TreeNode) parentNode.Clone();
                        copyChannelNode.Nodes.Clear();
                        targetTree.Add(copyChannelNode);
                        copyChannelNode.Nodes.Add(selectedNode);
                    }

                    // An area emptied by the move is removed from its tree.
                    if(parentNode.Nodes.Count == 0)
                        parentNode.Remove();
                }
                else if (parentNode.Parent.Parent == null)
                {
                    // Channel case: the channel needs both its area and its device in the other
                    // tree; missing ancestors are cloned with their children cleared.
                    selectedNode.Remove();

                    var target = targetTree.Find(parentNode.Parent.Name, false);
                    if (target.Length > 0)
                    {
                        var source = target[0].Nodes.Find(parentNode.Name, false);
                        if (source.Length > 0)
                            source[0].Nodes.Add(selectedNode);
                        else
                        {
                            var copyDeviceNode = (TreeNode) parentNode.Clone();
                            copyDeviceNode.Nodes.Clear();
                            copyDeviceNode.Nodes.Add(selectedNode);
                            target[0].Nodes.Add(copyDeviceNode);
                        }
                    }
                    else
                    {
                        var copyAreaNode = (TreeNode) parentNode.Parent.Clone();
                        var copyDeviceNode = (TreeNode)parentNode.Clone();
                        copyAreaNode.Nodes.Clear();
                        copyDeviceNode.Nodes.Clear();

                        copyAreaNode.Nodes.Add(copyDeviceNode);
                        copyDeviceNode.Nodes.Add(selectedNode);
                        targetTree.Add(copyAreaNode);
                    }
                    
                    // When the move empties the device, its area is removed if that device was its
                    // last child, otherwise just the device is removed.
                    if (parentNode.Nodes.Count == 0)
                    {
                        if (parentNode.Parent.Nodes.Count <= 1)
                            parentNode.Parent.Remove();
                        else
                            parentNode.Remove();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Swaps the node with the one before it by removing it and inserting it at index i - 1; a
        /// node already first stays put.
        /// </summary>
        private void MoveUp(TreeNode node)
        {
            try
            {
                var parentNode = node.Parent;
                var tree = node.TreeView;
                if (parentNode != null)
                {
                    var i = parentNode.Nodes.IndexOf(node);
                    if (i > 0)
                    {
                        parentNode.Nodes.RemoveAt(i);
                        parentNode.Nodes.Insert(i - 1, node);
                        // The moved node is re-selected so repeated clicks keep moving the same
                        // node.
                        tree.SelectedNode = node;
                    }
                }
                else if (tree != null && tree.Nodes.Contains(node))
                {
                    var i = tree.Nodes.IndexOf(node);
                    if (i > 0)
                    {
                        tree.Nodes.RemoveAt(i);
                        tree.Nodes.Insert(i - 1, node);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Mirror of MoveUp: moves the node one place down, and the last node in its list stays
        /// put.
        /// </summary>
        private void MoveDown(TreeNode node)
        {
            try
            {
                var parentNode = node.Parent;
                var tree = node.TreeView;
                if (parentNode != null)
                {
                    var i = parentNode.Nodes.IndexOf(node);
                    if (i < parentNode.Nodes.Count - 1)
                    {
                        parentNode.Nodes.RemoveAt(i);
                        parentNode.Nodes.Insert(i + 1, node);
                        tree.SelectedNode = node;
                    }
                }
                else if (tree != null && node.TreeView.Nodes.Contains(node))
                {
                    var i = tree.Nodes.IndexOf(node);
                    if (i < tree.Nodes.Count - 1)
                    {
                        tree.Nodes.RemoveAt(i);
                        tree.Nodes.Insert(i + 1, node);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }
        #region events

        /// <summary>
        /// Double-clicking a source node moves it, with its subtree, into the target tree.
        /// </summary>
        private void treeViewSrc_NodeMouseDoubleClick(object sender, 
            TreeNodeMouseClickEventArgs e)
        {
            try
            {
                moveNode(treeViewTarget.Nodes, e.Node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Double-clicking a target node moves it back into the source tree.
        /// </summary>
        private void treeViewTarget_NodeMouseDoubleClick(object sender,
            TreeNodeMouseClickEventArgs e)
        {
            try
            {
                moveNode(treeViewSrc.Nodes, e.Node);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewSrc.SelectedNode != null)
                    moveNode(treeViewTarget.Nodes, treeViewSrc.SelectedNode);
                else
                    MessageBox.Show(Properties.Resources.NoItemInTreeViewSelected,Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewTarget.SelectedNode != null)
                    moveNode(treeViewSrc.Nodes, treeViewTarget.SelectedNode);
                else
                    MessageBox.Show(Properties.Resources.NoItemInTreeViewSelected,Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Ordering applies only to the target tree, whose node order FillCompleteTable follows
        /// when it writes rows.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewTarget.SelectedNode != null)
                    MoveUp(treeViewTarget.SelectedNode);
                else
                    MessageBox.Show(Properties.Resources.NoItemInTreeViewSelected, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewTarget.SelectedNode != null)
                    MoveDown(treeViewTarget.SelectedNode);
                else
                    MessageBox.Show(Properties.Resources.NoItemInTreeViewSelected, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the control state and both trees in the extended settings; the trees are written
        /// one after the other into a single MemoryStream, which the constructor reads back on the
        /// next start.
        /// </summary>
        private void Analysis_FormClosed(object sender, FormClosedEventArgs e)
        {
            
            try
            {
                Properties.ExtendedSettings.Settings.SerializedAnalysis = SerialAnalysisObj;
                var formatterTree = new BinaryFormatter();
                var ms = new MemoryStream();
                TreeViewSerializer.Serialize(ms, formatterTree, ref treeViewSrc);
                TreeViewSerializer.Serialize(ms, formatterTree, ref treeViewTarget);
                Properties.ExtendedSettings.Settings.SerializedAnalysisTrees = ms;
                Properties.ExtendedSettings.Settings.Save();
                Properties.Settings.Default.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        /// <summary>
        /// Each pass of the loop below fills one report's table and shows it; a range longer than
        /// one report period produces several reports in turn.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            try
            {
                if (treeViewTarget.Nodes.Count <= 0)
                {
                    MessageBox.Show(Properties.Resources.PleaseSelectAtLeastOneDeviceForReport, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);                    
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                // The database name and its data time range, used as the report's FileName; it is
                // empty when the configured schema is not found.
                string sFileName = GetFileName();
                
                E_ANALYSIS_TYPE eAnalysisType;
                DateTime dtStartTS, dtEndTS, dtAct;
                GetAnalysisSelection(out eAnalysisType, out dtStartTS, out dtEndTS);
                dtAct = dtStartTS;
                // dtAct carries the start of the next chunk; FillCompleteTable sets it to the
                // default value once a chunk reaches dtEndTS.
                do
                {
                    dtStartTS = dtAct;
                    DateTime dtActEnd;
                    // dtActEnd is the end of the chunk just filled, e.g. a custom Week range from
                    // a Monday to the Wednesday of the next week gives a first chunk ending Sunday
                    // 23:59:59.999 and a second one starting the next Monday.
                    DataTable dtConsumptionSQL = FillCompleteTable(eAnalysisType, dtStartTS, dtEndTS, out dtAct, out dtActEnd);

                    // Custom ranges that are empty or reversed end the run without a report; equal
                    // endpoints end it silently.
                    if (tabControlTimeSpan.SelectedTab == tabPageCustom)
                    {
                        if (dateTimePickerFrom.DateTime == dateTimePickerTo.DateTime)
                            return;

                        if (dateTimePickerFrom.DateTime > dateTimePickerTo.DateTime)
                        {
                            MessageBox.Show(Properties.Resources.SelectTimeSpan, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    // A table without columns comes from the version-check or error paths of
                    // FillCompleteTable.
                    if (dtConsumptionSQL.Columns.Count == 0)
                        return;

                    switch (eAnalysisType)
                    {
                        case E_ANALYSIS_TYPE.Week:
                            var xr1 = new XtraReportAnalysisWeek {DataSource = dtConsumptionSQL};
                            xr1.TimeOfRunningReport = DateTime.Now;
                            var iWeek = DateTimeUtil.GetWeekOfYear(dtStartTS);
                            // The week report's Timespan is the first day of the week that
                            // contains the chunk start, as computed by DateTimeUtil.
                            xr1.Timespan = DateTimeUtil.GetFirstDateOfWeek(dtStartTS.Year, iWeek);
                            xr1.Start = dtStartTS;
                            xr1.End = dtActEnd;
                            xr1.FileName = sFileName;
                            xr1.Custom = tabControlTimeSpan.SelectedTab == tabPageCustom;
                            xr1.Currency = txtCurrency.Text;
                            xr1.RequestParameters = false;
                            xr1.ShowPreview();
                            ReportPrintTool pt = new ReportPrintTool(xr1);
                            pt.PrintingSystem.ExecCommand((PrintingSystemCommand)48);
                            break;
                        case E_ANALYSIS_TYPE.Month:
                            var xr2 = new XtraReportAnalysisMonth();
                            xr2.DataSource = dtConsumptionSQL;
                            xr2.TimeOfRunningReport = DateTime.Now;
                            // Month reports label the chunk by the first day of its month.
                            xr2.Timespan = new DateTime(dtStartTS.Year, dtStartTS.Month, 1);
                            xr2.Start = dtStartTS;
                            xr2.End = dtActEnd;
                            xr2.FileName = sFileName;
                            xr2.Custom = tabControlTimeSpan.SelectedTab == tabPageCustom;
                            xr2.Currency = txtCurrency.Text;
                            xr2.RequestParameters = false;
                            xr2.ShowPreview();
                            ReportPrintTool pt2 = new ReportPrintTool(xr2);
                            pt2.PrintingSystem.ExecCommand((PrintingSystemCommand)48);
                            break;
                        case E_ANALYSIS_TYPE.Year:
                            var xr3 = new XtraReportAnalysisYear();
                            xr3.DataSource = dtConsumptionSQL;
                            xr3.TimeOfRunningReport = DateTime.Now;
                            // Year reports label the chunk by its calendar year.
                            xr3.Year = Convert.ToInt32(dtStartTS.Year);
                            xr3.Start = dtStartTS;
                            xr3.End = dtActEnd;
                            xr3.FileName = sFileName;
                            xr3.Custom = tabControlTimeSpan.SelectedTab == tabPageCustom;
                            xr3.Currency = txtCurrency.Text;
                            xr3.RequestParameters = false;
                            xr3.ShowPreview();
                            ReportPrintTool pt3 = new ReportPrintTool(xr3);
                            pt3.PrintingSystem.ExecCommand((PrintingSystemCommand)48);
                            break;
                        default:
                            break;
                    }
                } while (dtAct != default(DateTime));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the loop.
                Cursor.Current = Cursors.Default;
            }
        }
        
        #endregion

        /// <summary>
        /// Returns one row per target channel (or per channel and shift) and passes out the next
        /// chunk start (default when the range is done) and the end of the chunk filled.
        /// </summary>
        private DataTable FillCompleteTable(E_ANALYSIS_TYPE eAnalysisType, DateTime dtStartTS, DateTime dtEndTS, out DateTime dtNext, out DateTime dtActEnd)
        {
            DataTable dt = new DataTable();
            dtNext = new DateTime();
            dtActEnd = new DateTime();

            try
            {
                // The row length must equal the column count of the analysis table; a mismatch
                // shows a version conflict and returns an empty table.
                object[] array = new object[109];
                int iTreeArea = 0;
                // iTreeDevice is not reset per area, so device sort IDs number the devices across
                // the whole target tree in display order.
                int iTreeDevice = 0;

                dt = DbHandler.Instance.GetAnalysisData();
                if (array.Length != dt.Columns.Count)
                {
                    MessageBox.Show(Properties.Resources.VersionConfliktReloadDataFromDevice, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return new DataTable();
                }

                foreach (TreeNode Area in treeViewTarget.Nodes)
                {
                    foreach (TreeNode Device in Area.Nodes)
                    {
                        foreach (TreeNode Channel in Device.Nodes)
                        {
                            if (cbShiftReport.Checked && cbShiftReport.Enabled)
                            {
                                // Shift mode: every shift definition gives its own row for the
                                // channel.
                                foreach (ShiftDefinition shift in _aShiftDef)
                                {
                                    FillTableWithHeaderData(ref array, Area, iTreeArea, Device, iTreeDevice, Channel, shift);
                                    FillTableWithData(ref array, eAnalysisType, dtStartTS, dtEndTS, out dtNext, out dtActEnd, shift);
                                    // The same array is reused for every row; Rows.Add copies its
                                    // values into a new row.
                                    dt.Rows.Add(array);
                                }
                            }
                            else
                            {
                                // Without shifts, one whole-day pseudo shift with ID 0, 00:00:00
                                // to 23:59:59 and no day offsets stands in, which
                                // FillTableWithHeaderData writes with an empty shift name.
                                ShiftDefinition df = new ShiftDefinition(0, "", new TimeSpan(0, 0, 0), new TimeSpan(23, 59, 59), 0, 0);
                                FillTableWithHeaderData(ref array, Area, iTreeArea, Device, iTreeDevice, Channel, df);
                                FillTableWithData(ref array, eAnalysisType, dtStartTS, dtEndTS, out dtNext, out dtActEnd, df);
                                dt.Rows.Add(array);
                            }
                        }
                        // dtNext and dtActEnd keep the values of the last FillTableWithData call;
                        // every channel uses the same period, so the last call gives the same
                        // chunk boundaries.
                        iTreeDevice++;
                    }
                    iTreeArea++;
                }
            }
            catch(IndexOutOfRangeException)
            {
                // FillTableWithHeaderData reads a second value row for the channel; a channel with
                // only one value raises IndexOutOfRangeException, and the rows written so far are
                // returned.
                MessageBox.Show("The Consumption for the channel will not be calculated.\n For the calculation are 2 values needed:\n 1.) the flow value (e.g. m³/h).\n 2.) the cumulated value (e.g. m³).\n Use the OMServerGUI to add a value that matches.");
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }

            return dt;
        }

        /// <summary>
        /// True for the usage value of a channel (its flow or power, e.g. m³/h, kW), false for its counter
        /// (VA5xxDef.aConsumptUnits, e.g. m³, kWh): the counter becomes ValueID, which is counted and priced
        /// (ConfigPrice lists the counters), the usage value ValueID_usage, which gives min/max/avg.
        /// </summary>
        private bool IsUsage(ZallaLin.GaldeRio.E_UNIT_IDX eUnit)
        {
            // Any unit missing from the consumption unit list counts as a usage unit.
            if (!VA5xxDef.aConsumptUnits.Contains(eUnit))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Turns the selected tab into a report type and an inclusive range that ends one
        /// millisecond before the next period starts.
        /// </summary>
        private void GetAnalysisSelection(out E_ANALYSIS_TYPE eAnalysisType, out DateTime dtStartTS, out DateTime dtEndTS)
        {
            if (tabControlTimeSpan.SelectedTab == tabPageYear)
            {
                eAnalysisType = E_ANALYSIS_TYPE.Year;
                // Year: January 1 00:00 to the last millisecond of December 31.
                dtStartTS = new DateTime((int)numericUpDownYYear.Value, 1, 1);
                dtEndTS = dtStartTS.AddMonths(12);
                dtEndTS = dtEndTS.AddMilliseconds(-1);
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageMonth)
            {
                eAnalysisType = E_ANALYSIS_TYPE.Month;
                // cbMonth index 0 is January, hence the + 1.
                dtStartTS = new DateTime((int)numericUpDownMonthYear.Value, cbMonth.SelectedIndex + 1, 1);
                dtEndTS = dtStartTS.AddMonths(1);
                dtEndTS = dtEndTS.AddMilliseconds(-1);
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageCalendarWeek)
            {
                eAnalysisType = E_ANALYSIS_TYPE.Week;
                // Week: the first day of the selected week as given by DateTimeUtil, plus seven
                // days minus one millisecond.
                dtStartTS = DateTimeUtil.GetFirstDateOfWeek((int)numericUpDownCalendarWeekYear.Value, (int)numericUpDownCalendarWeek.Value);
                dtEndTS = dtStartTS.AddDays(7);
                dtEndTS = dtEndTS.AddMilliseconds(-1);
            }
            else if (tabControlTimeSpan.SelectedTab == tabPageCustom)
            {
                // Custom: the pickers' values are used as they are, with no rounding to period
                // boundaries.
                eAnalysisType = (E_ANALYSIS_TYPE)cbCustomTyp.SelectedIndex;
                dtStartTS = dateTimePickerFrom.DateTime;
                dtEndTS = dateTimePickerTo.DateTime;

            }
            else
            {
                // Fallback when no known tab is selected: Week with two default DateTimes.
                eAnalysisType = E_ANALYSIS_TYPE.Week;
                dtStartTS = new DateTime();
                dtEndTS = new DateTime();
            }
        }

        /// <summary>
        /// Calculates the y-axis(value) based of the time py-axis(time).
        /// </summary>
        /// <param name="dtPoint1">The left boundary point (found in the database)</param>
        /// <param name="dtPoint2">The right boundary point (found in the database)</param>
        /// <param name="dtTime">The time of the unknown point.(x-axis)</param>
        /// <returns></returns>
        private double CalcPoint(DataTable dtPoint1, DataTable dtPoint2, DateTime dtTime)
        {
            DataTable dt = new DataTable();

            double Counter_t1 = double.NaN;
            double Counter_t2 = double.NaN;
            double Timestamp_t1 = double.NaN;
            double Timestamp_t2 = double.NaN;

            double Counter_tNew = double.NaN;
            double Timestamp_tNew = double.NaN;

            if (dtPoint1.Rows.Count > 0)
            {
                Counter_t1 = Convert.ToDouble(dtPoint1.Rows[0][1]);
                Timestamp_t1 = Convert.ToDouble(dtPoint1.Rows[0][0]);
            }

            if (dtPoint2.Rows.Count > 0)
            {
                Counter_t2 = Convert.ToDouble(dtPoint2.Rows[0][1]);
                Timestamp_t2 = Convert.ToDouble(dtPoint2.Rows[0][0]);
            }

            Timestamp_tNew = Convert.ToDouble(dtTime.Ticks);


            /*
             * The counter has here its maximum of 99999999.9 and starts over again.
             * In order to calculate correctly, we have to define one counter value gretaer
             * than the other.
             */ 
            if (Timestamp_t2 < Timestamp_t1)
            {
                // The later point's first column is lifted by _CNT_MAX only when it lies more than
                // 10000 below the earlier point's.
                if (Timestamp_t1 - Timestamp_t2 > 10000)
                {
                    Timestamp_t2 += _CNT_MAX;
                }
            }

            if ((dtPoint1.Rows.Count > 0) && (dtPoint2.Rows.Count > 0) && (Timestamp_t2 != Timestamp_t1))
                Counter_tNew = (Timestamp_t2 - Timestamp_t1) / (Counter_t2 - Counter_t1) * (Timestamp_tNew - Counter_t1) + Timestamp_t1;
            else if (dtPoint1.Rows.Count > 0)
                Counter_tNew = Convert.ToDouble(dtPoint1.Rows[0][0]);
            else if (dtPoint2.Rows.Count > 0)
                Counter_tNew = Convert.ToDouble(dtPoint2.Rows[0][0]);

            return Counter_tNew;
        }

        /// <summary>
        /// Fills the seven fields of slot i32Cnt for the period dtStart to dtEnd, reading the
        /// counter value ID and tariff settings that FillTableWithHeaderData placed in the array
        /// earlier.
        /// </summary>
        private void ReadSQLData(ref object[] array, int i32Cnt, DateTime dtStart, DateTime dtEnd, ShiftDefinition shift)
        {
            bool bCalcSucceeded = true;
            /*
             * In case of a duale tariff report, we have to calculate the consumption seperatley for each of the tariff.
             * To be able to calculate the total usage, each single usage adds up here.
             */
            double dfConsumptionTariff1 = double.NaN;
            // NaN marks "no data yet"; GetConsumptionOfTimespan replaces it with the first amount
            // and adds later amounts to it.
            double dfConsumptionTariff2 = double.NaN;

            // Despite the names, dtMaxDateTime starts ten days after the end and shrinks to the
            // earliest shifted start, and dtMinDateTime starts ten days before the start and grows
            // to the latest shifted end.
            DateTime dtMinDateTime = new DateTime();
            DateTime dtMaxDateTime = new DateTime();

            /*
             * Read DualTariff Settings
             */
            bool bDualTariffUsed = Convert.ToBoolean(array[(int)ArrayIdx.E_ARRAY_IDX.DUALTARIFF]);

            /*
             * Generell: Calculate the consumption seperately for each day. NOTE THAT THE OBJECT array contains the values(period) for one value ID!
             * IF we analyse more than one value, we will hit the following loop more than once.
             */
            if (bDualTariffUsed || (cbShiftReport.Checked && cbShiftReport.Enabled))
            {
                // Without dual tariff both tariff windows span the whole day, so only the shift
                // limits the calculation.
                TimeSpan tsTariff1Start = new TimeSpan(0, 0, 0);
                TimeSpan tsTariff2Start = new TimeSpan(0, 0, 0);
                TimeSpan tsTariff1End = new TimeSpan(23, 59, 59);
                TimeSpan tsTariff2End = new TimeSpan(23, 59, 59);

                // read start/end settings of the two tariffs
                if (bDualTariffUsed)
                {
                    tsTariff1Start = (TimeSpan)array[(int)ArrayIdx.E_ARRAY_IDX.Tariff1_Start];
                    tsTariff2Start = (TimeSpan)array[(int)ArrayIdx.E_ARRAY_IDX.Tariff2_Start];
                    tsTariff1End = (TimeSpan)array[(int)ArrayIdx.E_ARRAY_IDX.Tariff1_End];
                    tsTariff2End = (TimeSpan)array[(int)ArrayIdx.E_ARRAY_IDX.Tariff2_End];
                }
                DateTime dtTemp = dtStart;
                // The loop runs Days + 1 times: a day slot ending 23:59:59.999 gives 0 + 1 = 1
                // pass, a 31-day month slot gives 30 + 1 = 31.
                TimeSpan tsDiff = dtEnd.Subtract(dtStart);
                dtMaxDateTime = dtEnd.AddDays(10);
                dtMinDateTime = dtStart.AddDays(-10);

                // handle each day seperately
                for (int i = 0; i < tsDiff.Days + 1; i++)
                {
                    // CalcConsumption's out parameters overwrite dtStart and dtEnd with the
                    // shifted limits for that day; bCalcSucceeded keeps the result of the most
                    // recent call.
                    bCalcSucceeded = CalcConsumption(Convert.ToInt32(array[(int)ArrayIdx.E_ARRAY_IDX.ValueID]), dtTemp, shift, tsTariff1Start, tsTariff1End, out dtStart, out dtEnd, ref dfConsumptionTariff1);
                    if (dtStart < dtMaxDateTime)
                        dtMaxDateTime = dtStart;

                    if (dtEnd > dtMinDateTime)
                        dtMinDateTime = dtEnd;

                    if (bDualTariffUsed)
                    {
                        bCalcSucceeded = CalcConsumption(Convert.ToInt32(array[(int)ArrayIdx.E_ARRAY_IDX.ValueID]), dtTemp, shift, tsTariff2Start, tsTariff2End, out dtStart, out dtEnd, ref dfConsumptionTariff2);
                        if (dtStart < dtMaxDateTime)
                            dtMaxDateTime = dtStart;

                        if (dtEnd > dtMinDateTime)
                            dtMinDateTime = dtEnd;
                    }
                    // dtTemp, not the overwritten dtStart, drives the day sequence.
                    dtTemp = dtTemp.AddDays(1);
                }
                // The counters and min/max/avg below use the widest span covered by any shift or
                // tariff call, so extremes at the edges stay inside it.
                dtStart = dtMaxDateTime;
                dtEnd = dtMinDateTime;
            }
            else
            {
                // Single tariff, no shifts: consumption is the counter difference over the whole
                // slot, and tariff 2 stays NaN.
                GetConsumptionOfTimespan(Convert.ToInt32(array[(int)ArrayIdx.E_ARRAY_IDX.ValueID]), dtStart, dtEnd, ref dfConsumptionTariff1);
            }

            /*
             * Get Counter Value
             */
            double dfCounterStart;
            // Counters are interpolated at both ends of the slot, or of the widened span in the
            // tariff or shift path.
            double dfCounterEnd;
            GetCounterValues(Convert.ToInt32(array[(int)ArrayIdx.E_ARRAY_IDX.ValueID]), dtStart, dtEnd, out dfCounterStart, out dfCounterEnd);
            // A failed calculation (a custom range outside the shift) blanks counters and
            // consumption, so those fields become DBNull below.
            if (bCalcSucceeded == false)
            {
                dfCounterStart = double.NaN;
                dfCounterEnd = double.NaN;
                dfConsumptionTariff1 = double.NaN;
                dfConsumptionTariff2 = double.NaN;
            }

            /*
             * Consumption value for shift reports other than weekly
             * Counter value for all the others
             */
            if (cbShiftReport.Checked && cbShiftReport.Enabled && !IsWeekReport())
            {
                // Shift reports other than weekly write 0 as the start count and the summed tariff
                // consumption as the end count, e.g. 12.5 and NaN give 0 and 12.5; both NaN gives
                // DBNull.
                double sum = 0;
                if(double.IsNaN(dfConsumptionTariff1) && double.IsNaN(dfConsumptionTariff2)) sum = double.NaN;
                if (!double.IsNaN(dfConsumptionTariff1)) sum += dfConsumptionTariff1;
                if (!double.IsNaN(dfConsumptionTariff2)) sum += dfConsumptionTariff2;

                if (!double.IsNaN(sum))
                {
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + i32Cnt * _NUM_VALS] = 0; 
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + i32Cnt * _NUM_VALS] = sum;
                }
                else
                {
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + i32Cnt * _NUM_VALS] = System.DBNull.Value;
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + i32Cnt * _NUM_VALS] = System.DBNull.Value;
                }
            }
            else
            {
                // Other reports store the interpolated counter readings, with NaN written as
                // DBNull.
                if (!double.IsNaN(dfCounterStart))
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + i32Cnt * _NUM_VALS] = dfCounterStart;
                else
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + i32Cnt * _NUM_VALS] = System.DBNull.Value;

                if (!double.IsNaN(dfCounterEnd))
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + i32Cnt * _NUM_VALS] = dfCounterEnd;
                else
                    array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + i32Cnt * _NUM_VALS] = System.DBNull.Value;
            }

            /*
             * Sum
             */
            if (!double.IsNaN(dfConsumptionTariff1))
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff1 + i32Cnt * _NUM_VALS] = dfConsumptionTariff1;
            else
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff1 + i32Cnt * _NUM_VALS] = 0;

            // A missing tariff sum is written as 0 while the other has data; only when both are
            // NaN do both become DBNull.
            if (!double.IsNaN(dfConsumptionTariff2))
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff2 + i32Cnt * _NUM_VALS] = dfConsumptionTariff2;
            else
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff2 + i32Cnt * _NUM_VALS] = 0;

            if (double.IsNaN(dfConsumptionTariff1) && double.IsNaN(dfConsumptionTariff2))
            {
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff1 + i32Cnt * _NUM_VALS] = System.DBNull.Value;
                array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff2 + i32Cnt * _NUM_VALS] = System.DBNull.Value;
            }

            /*
             * MinMaxAvg
             */
            var analysisType = DbHandler.Instance.GetDataMinMaxAvg(
                (int)array[(int)ArrayIdx.E_ARRAY_IDX.ValueID_usage], dtStart, dtEnd);
            // Min, max and avg come from the usage value, not the counter, taken from columns 0, 1
            // and 2 of the first result row over the same span; a failed calculation blanks them.
            if (analysisType.Rows.Count > 0 && bCalcSucceeded != false)
                array[(int)ArrayIdx.E_ARRAY_IDX.ValMin + i32Cnt * _NUM_VALS] = analysisType.Rows[0][0];
            else
                array[(int)ArrayIdx.E_ARRAY_IDX.ValMin + i32Cnt * _NUM_VALS] = System.DBNull.Value;
            if (analysisType.Rows.Count > 0 && bCalcSucceeded != false)
                array[(int)ArrayIdx.E_ARRAY_IDX.ValMax + i32Cnt * _NUM_VALS] = analysisType.Rows[0][1];
            else
                array[(int)ArrayIdx.E_ARRAY_IDX.ValMax + i32Cnt * _NUM_VALS] = System.DBNull.Value;

            if (analysisType.Rows.Count > 0 && bCalcSucceeded != false)
                array[(int)ArrayIdx.E_ARRAY_IDX.ValAvg + i32Cnt * _NUM_VALS] = analysisType.Rows[0][2];
            else
                array[(int)ArrayIdx.E_ARRAY_IDX.ValAvg + i32Cnt * _NUM_VALS] = System.DBNull.Value;
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Built fresh on every read from the current controls and fields; the selected tab is
        /// stored by name, which Restore passes to SelectTab.
        /// </summary>
        internal SerializableAnalysis SerialAnalysisObj
        {
            get
            {
                return new SerializableAnalysis(tabControlTimeSpan.SelectedTab.Name,
                                                   (int)numericUpDownCalendarWeek.Value,
                                                   (int)numericUpDownCalendarWeekYear.Value,
                                                   cbMonth.SelectedIndex,
                                                   (int)numericUpDownMonthYear.Value,
                                                   (int)numericUpDownYYear.Value,
                                                   cbCustomTyp.SelectedIndex,
                                                   dateTimePickerFrom.DateTime,
                                                   dateTimePickerTo.DateTime,
                                                   cbShiftReport.Checked,
                                                   txtCurrency.Text,
                                                   _aPriceDef,
                                                   _aShiftDef,
                                                   _sLastFileSaveLocation);
            }
        }

        /// <summary>
        /// Writes the form state and then the source and target trees into one file, the order in
        /// which Open reads them, and records the path in the settings.
        /// </summary>
        private void Save(string sFileName)
        {
            treeViewSrc.BeginUpdate();
            treeViewTarget.BeginUpdate();

            using (var fs = new FileStream(sFileName, FileMode.Create))
            {
                var formatter = new BinaryFormatter();
                SerializableAnalysis obj = SerialAnalysisObj;
                formatter.Serialize(fs, obj);
                TreeViewSerializer.Serialize(fs, formatter, ref treeViewSrc);
                TreeViewSerializer.Serialize(fs, formatter, ref treeViewTarget);
                Properties.Settings.Default.AnalysisLastFileSaveLocation = sFileName;
                Properties.Settings.Default.Save();
                fs.Close();
            }

            treeViewSrc.EndUpdate();
            treeViewTarget.EndUpdate();
        }

        /// <summary>
        /// A null argument leaves the controls unchanged; UpdateCheckboxView runs after _aShiftDef
        /// is set so the shift checkbox matches the restored definitions.
        /// </summary>
        private void Restore(SerializableAnalysis serializableAnalysis)
        {
            if (serializableAnalysis != null)
            {
                tabControlTimeSpan.SelectTab(serializableAnalysis.TabControlTimeSpanTabSelectedTab);
                numericUpDownCalendarWeek.Value = serializableAnalysis.CalendarWeekWeek;
                numericUpDownCalendarWeekYear.Value = serializableAnalysis.CalendarWeekYear;
                cbMonth.SelectedIndex = serializableAnalysis.MonthMonthIndex;
                numericUpDownMonthYear.Value = serializableAnalysis.MonthYear;
                numericUpDownYYear.Value = serializableAnalysis.YearYear;
                txtCurrency.Text = serializableAnalysis.Currency;
                cbCustomTyp.SelectedIndex = serializableAnalysis.CustomReportType;
                dateTimePickerFrom.DateTime = serializableAnalysis.CustomStart;
                dateTimePickerTo.DateTime = serializableAnalysis.CustomEnd;
                cbShiftReport.Checked = serializableAnalysis.ShiftReport;
                _sLastFileSaveLocation = serializableAnalysis.LastFileSaveLocation;
                _aPriceDef = serializableAnalysis.PricePerUnitDualTariff;
                _aShiftDef = serializableAnalysis.ShiftDef;
                UpdateCheckboxView();
            }
        }

        /// <summary>
        /// Deserialization resolves types through SerializableTypeBinder; the stream is rewound
        /// before each tree read as in the constructor, and UpdateTreeviews afterwards reconciles
        /// the loaded trees with the database.
        /// </summary>
        private void Open(string sFilename)
        {
            try
            {
                using (var fs = new FileStream(sFilename, FileMode.Open))
                {
                    var formatter = new BinaryFormatter { Binder = new SerializableTypeBinder() };
                    // The "as" cast yields null for an object of another type, and Restore then
                    // leaves the controls as they are.
                    var obj = formatter.Deserialize(fs) as SerializableAnalysis;
                    fs.Position = 0;
                    TreeViewSerializer.Deserialize(fs, formatter, ref treeViewSrc);
                    fs.Position = 0;
                    TreeViewSerializer.Deserialize(fs, formatter, ref treeViewTarget);
                    Restore(obj);
                }
                UpdateTreeviews();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            try
            {
                var opendialogtest = new OpenFileDialog();
                // With no stored path the index is 0, and with no backslash it is -1; both fall
                // back to the default name in the Documents folder, while "dir\name.csua" splits
                // into "dir" and "name.csua".
                int tmpIndex = (_sLastFileSaveLocation != null) ? _sLastFileSaveLocation.LastIndexOf('\\') : 0;
                string defaultFilename;
                string defaultPath;
                if (tmpIndex <= 0)
                {
                    defaultFilename = Properties.Resources.InitialAnalysisFileName;
                    defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    defaultFilename = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf('\\') + 1);
                    defaultPath = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf('\\'));
                }
                opendialogtest.FileName = defaultFilename; // Default file name
                opendialogtest.InitialDirectory = defaultPath;
                opendialogtest.Title = Properties.Resources.Open;
                opendialogtest.Filter = " (*.csua)|*.csua"; // Filter files by extension
                if (opendialogtest.ShowDialog() == DialogResult.OK && !opendialogtest.FileName.Equals(String.Empty))
                {
                    // The path is stored before opening, so a failing Open still changes the
                    // default for the next dialog.
                    _sLastFileSaveLocation = opendialogtest.FileName;
                    Open(opendialogtest.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // A known, existing file is overwritten without a dialog; a null path passes the
                // first test, but File.Exists returns false for it, so Save As opens instead.
                if (_sLastFileSaveLocation != String.Empty && File.Exists(_sLastFileSaveLocation))
                {
                    Save(_sLastFileSaveLocation);
                }
                else
                {
                    mnuSaveAs_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        private void mnuSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                var savedialogtest = new SaveFileDialog();
                string defaultFilename;
                string defaultPath;
                // Same default rule as the Open dialog: no path, or one without a backslash past
                // position 0, falls back to the default name in Documents.
                if (String.IsNullOrEmpty(_sLastFileSaveLocation) || _sLastFileSaveLocation.LastIndexOf('\\') <= 0)
                {
                    defaultFilename = Properties.Resources.InitialAnalysisFileName;
                    defaultPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else
                {
                    defaultFilename = _sLastFileSaveLocation.Substring(_sLastFileSaveLocation.LastIndexOf('\\') + 1);
                    defaultPath = _sLastFileSaveLocation.Substring(0, _sLastFileSaveLocation.LastIndexOf('\\'));
                }
                savedialogtest.FileName = defaultFilename; // Default file name
                savedialogtest.InitialDirectory = defaultPath; // Default file path
                savedialogtest.Title = Properties.Resources.SaveAs;
                // CreatePrompt makes the dialog ask before it creates a file that does not exist
                // yet.
                savedialogtest.CreatePrompt = true;
                savedialogtest.Filter = " (*.csua)|*.csua"; // Filter files by extension
                if (savedialogtest.ShowDialog() == DialogResult.OK && !savedialogtest.FileName.Equals(String.Empty))
                {
                    _sLastFileSaveLocation = savedialogtest.FileName;
                    Save(savedialogtest.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tspFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                mnuOpen_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tspFileSave_Click(object sender, EventArgs e)
        {
            try
            {
                mnuSave_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resets the trees and the month selection only; price and shift definitions and the other
        /// period controls keep their values.
        /// </summary>
        private void mnuFileNew_Click(object sender, EventArgs e)
        {
            try
            {
                cbMonth.SelectedIndex = 0;
                treeViewSrc.Nodes.Clear();
                treeViewTarget.Nodes.Clear();
                LoadTreeviews();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }
        }

        private void tspFileNew_Click(object sender, EventArgs e)
        {
            try
            {
                mnuFileNew_Click(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuExtrasConfigPrice_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigPrice frm = new ConfigPrice(_aPriceDef, txtCurrency.Text);
                frm.ShowDialog();
                // The dialog's PriceDefs replace the field however the dialog was closed.
                _aPriceDef = frm.PriceDefs;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuExtrasConfigShift_Click(object sender, EventArgs e)
        {
            try
            {
                ConfigShift frm = new ConfigShift(_aShiftDef);
                frm.ShowDialog();
                // The new list decides right away whether the shift checkbox can be used.
                _aShiftDef = frm.ShiftDefs;
                UpdateCheckboxView();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The checkbox is enabled only with at least one shift definition; its Checked state is
        /// kept, but the report code requires both Checked and Enabled.
        /// </summary>
        private void UpdateCheckboxView()
        {
            if (_aShiftDef != null)
            {
                if (_aShiftDef.Count == 0)
                {
                    cbShiftReport.Enabled = false;
                    return;
                }
                else
                {
                    cbShiftReport.Enabled = true;
                }
            }
            else
            {
                cbShiftReport.Enabled = false;
            }
        }

        private void Analysis_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = XML.NAMING.ICON;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes area, device, channel, value, price and shift columns into the row array from the
        /// usage values of the channel's device; sort IDs come from the caller's tree order.
        /// </summary>
        private void FillTableWithHeaderData(
            ref object[] array,
            TreeNode area,
            int i32AreaSortID,
            TreeNode device, 
            int i32DeviceSortID, 
            TreeNode channel, 
            ShiftDefinition shift)
        {
            // The lookup must return at least two rows, one usage value and one counter value, for
            // the Rows[1] reads below.
            DataTable dtHeaderData = DbHandler.Instance.GetUsageValuesOfDeviceChannel(Convert.ToInt32(device.Tag), (DS500Def.E_CHANNEL)(byte)(Convert.ToInt32(channel.Tag)));
            
            array[(int)ArrayIdx.E_ARRAY_IDX.AreaID] = dtHeaderData.Rows[0]["areaID"];
            array[(int)ArrayIdx.E_ARRAY_IDX.AreaSortID] = i32AreaSortID;
            array[(int)ArrayIdx.E_ARRAY_IDX.AreaName] = dtHeaderData.Rows[0]["areaName"];
            array[(int)ArrayIdx.E_ARRAY_IDX.DeviceID] = dtHeaderData.Rows[0]["deviceID"];
            array[(int)ArrayIdx.E_ARRAY_IDX.DeviceSortID] = i32DeviceSortID;
            array[(int)ArrayIdx.E_ARRAY_IDX.DeviceName] = dtHeaderData.Rows[0]["deviceName"];
            array[(int)ArrayIdx.E_ARRAY_IDX.IPAddress] = dtHeaderData.Rows[0]["IPAddress"];
            array[(int)ArrayIdx.E_ARRAY_IDX.ModbusID] = dtHeaderData.Rows[0]["modbusID"];
            array[(int)ArrayIdx.E_ARRAY_IDX.channel] = dtHeaderData.Rows[0]["channel"];
            array[(int)ArrayIdx.E_ARRAY_IDX.chname] = dtHeaderData.Rows[0]["chname"];
            // The unit of row 0 decides the roles: a usage unit makes row 0 ValueID_usage and row
            // 1 ValueID, otherwise the other way round; unit_usage takes the unit name of the row
            // that becomes ValueID.
            if (IsUsage((E_UNIT_IDX)(byte)Convert.ToInt32(dtHeaderData.Rows[0]["unit"])))
            {
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueID_usage] = dtHeaderData.Rows[0]["valueID"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueName_usage] = dtHeaderData.Rows[0]["valueName"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueID] = dtHeaderData.Rows[1]["valueID"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueName] = dtHeaderData.Rows[1]["valueName"];
                array[(int)ArrayIdx.E_ARRAY_IDX.unit_usage] = dtHeaderData.Rows[1]["unitnam"];
            }
            else
            {
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueID_usage] = dtHeaderData.Rows[1]["valueID"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueName_usage] = dtHeaderData.Rows[1]["valueName"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueID] = dtHeaderData.Rows[0]["valueID"];
                array[(int)ArrayIdx.E_ARRAY_IDX.ValueName] = dtHeaderData.Rows[0]["valueName"];
                array[(int)ArrayIdx.E_ARRAY_IDX.unit_usage] = dtHeaderData.Rows[0]["unitnam"];
            }

            // The price definition of the counter value; GetPriceDef may open the price dialog
            // until that value is valid.
            PriceDefinitionOfValue pdef = GetPriceDef(Convert.ToInt32(array[(int)ArrayIdx.E_ARRAY_IDX.ValueID]));
            array[(int)ArrayIdx.E_ARRAY_IDX.DUALTARIFF] = pdef.xDualTariff;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff1_Start] = pdef.tsStart_Tariff1;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff1_End] = pdef.tsEnd_Tariff1;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff1_PricePerUnit] = pdef.fPricePerUnit_Tariff1;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff2_Start] = pdef.tsStart_Tariff2;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff2_End] = pdef.tsEnd_Tariff2;
            array[(int)ArrayIdx.E_ARRAY_IDX.Tariff2_PricePerUnit] = pdef.fPricePerUnit_Tariff2;

            // ID 0 is the whole-day pseudo shift and gets an empty name; other shifts get their
            // name with the times, e.g. "Early (06:00:00-14:00:00)".
            if (shift.i16ShiftID == 0)
            {
                array[(int)ArrayIdx.E_ARRAY_IDX.Shift] = 0;
                array[(int)ArrayIdx.E_ARRAY_IDX.ShiftName] = string.Empty;
            }
            else
            {
                array[(int)ArrayIdx.E_ARRAY_IDX.Shift] = shift.i16ShiftID;
                array[(int)ArrayIdx.E_ARRAY_IDX.ShiftName] = shift.sShiftname + string.Format(" ({0}-{1})", shift.tsStart.ToString(), shift.tsEnd.ToString());
            }
        }

        /// <summary>
        /// Splits the range into slots, calls ReadSQLData per slot, and reports through dtNext
        /// where the next chunk starts if the range goes past what this report type can hold.
        /// </summary>
        private void FillTableWithData(ref object[] array, E_ANALYSIS_TYPE eAnalysisType, DateTime dtStartTS, DateTime dtEndTS, out DateTime dtNext, out DateTime dtActEnd, ShiftDefinition shift)
        {
            dtNext = new DateTime();
            dtActEnd = new DateTime();

            switch (eAnalysisType)
            {
                case E_ANALYSIS_TYPE.Year:
                    DateTime dtYStart = dtStartTS;
                    DateTime dtYEnd = dtEndTS;
                    // Year slots are months: slot index is month - 1, so a range starting in March
                    // begins at slot 2 and the loop stops after December.
                    for (int i = dtYStart.Month - 1; i < 12; i++)
                    {
                        dtYEnd = dtYStart.AddMonths(1);
                        // For a start that is not at midnight on the 1st, AddMonths lands
                        // mid-month and is cut back to the 1st, e.g. 15 March 10:30 becomes 15
                        // April 10:30 and then 1 April 00:00, and after the next step 31 March
                        // 23:59:59.999.
                        if ((dtYEnd.Day != 1) || (dtYEnd.Hour != 0) || (dtYEnd.Minute != 0) || (dtYEnd.Second != 0))
                        {
                            dtYEnd = dtYEnd.AddMilliseconds(-dtYEnd.Millisecond);
                            dtYEnd = dtYEnd.AddSeconds(-dtYEnd.Second);
                            dtYEnd = dtYEnd.AddMinutes(-dtYEnd.Minute);
                            dtYEnd = dtYEnd.AddHours(-dtYEnd.Hour);
                            dtYEnd = dtYEnd.AddDays(-dtYEnd.Day + 1);
                        }
                        dtYEnd = dtYEnd.AddMilliseconds(-1);
                        // The last slot is clipped to the range end, and the loop stops once that
                        // end is reached.
                        if (dtYEnd > dtEndTS)
                            dtYEnd = dtEndTS;

                        ReadSQLData(ref array, i, dtYStart, dtYEnd, shift);
                        if (dtYEnd >= dtEndTS)
                        {
                            break;
                        }
                        dtYStart = dtYEnd.AddMilliseconds(1);
                    }
                    // A range running past December leaves dtYStart at January 1 of the next year,
                    // which becomes the next chunk's start.
                    if (dtYEnd < dtEndTS)
                    {
                        dtNext = dtYStart;
                        dtActEnd = dtYEnd;
                    }
                    else dtActEnd = dtEndTS;
                    break;

                // Month slots are weeks bounded by the culture's first day of week and by the
                // month end, at most six per month.
                case E_ANALYSIS_TYPE.Month:
                    DateTime dtMStart = dtStartTS;
                    DateTime dtMStart1 = new DateTime(dtMStart.Year, dtMStart.Month, 1);
                    DateTime dtMEnd = dtEndTS;

                    int iWeekThisMonth = DateTimeUtil.GetWeekOfYear(dtMStart1);
                    int iWeek = DateTimeUtil.GetWeekOfYear(dtMStart);
                    DayOfWeek eDayOfWeek = dtMStart.DayOfWeek;
                    DayOfWeek eFirstDayOfWeek = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;

                    // End of the start's week: with Monday first, a Wednesday 10:00 start adds 7 -
                    // 2 = 5 days to Monday 10:00, and a Sunday start adds 1 - 0 = 1 day; the
                    // truncation below then gives the Sunday 23:59:59.999 before.
                    if (eDayOfWeek >= eFirstDayOfWeek)
                        dtMEnd = dtMStart.AddDays(7 - (eDayOfWeek - eFirstDayOfWeek));
                    else
                        dtMEnd = dtMStart.AddDays(eFirstDayOfWeek - eDayOfWeek);

                    dtMEnd = dtMEnd.AddMilliseconds(-dtMEnd.Millisecond);
                    dtMEnd = dtMEnd.AddSeconds(-dtMEnd.Second);
                    dtMEnd = dtMEnd.AddMinutes(-dtMEnd.Minute);
                    dtMEnd = dtMEnd.AddHours(-dtMEnd.Hour);
                    dtMEnd = dtMEnd.AddMilliseconds(-1);
                    // Slot index of the start week within the month; when the 1st still belongs to
                    // the previous year's last week, e.g. week 52 and a start in week 2, 2 - 52 =
                    // -50 becomes -50 + 52 = 2.
                    int iWeeksInThisMonthBeforeTimeSpanSelection = iWeek - iWeekThisMonth;
                    if (iWeeksInThisMonthBeforeTimeSpanSelection < 0)
                        iWeeksInThisMonthBeforeTimeSpanSelection += iWeekThisMonth;
                    int iWeekIdx = iWeeksInThisMonthBeforeTimeSpanSelection;
                    for (; iWeekIdx < 6; iWeekIdx++)
                    {
                        if (dtMEnd > dtEndTS)
                            dtMEnd = dtEndTS;

                        ReadSQLData(ref array, iWeekIdx, dtMStart, dtMEnd, shift);
                        if (dtEndTS == dtMEnd)
                        {
                            iWeekIdx++;
                            break;
                        }

                        dtMStart = dtMEnd.AddMilliseconds(1);
                        // Stepping past the month end closes the month even when the range
                        // continues.
                        if (dtMStart.Month != dtStartTS.Month)
                        {
                            iWeekIdx++;
                            break;
                        }

                        dtMEnd = dtMStart.AddDays(7);
                        dtMEnd = dtMEnd.AddMilliseconds(-1);

                        // A week running into the next month is cut at the month's last
                        // millisecond.
                        if (dtMEnd.Month > dtStartTS.Month || dtMEnd.Month < dtStartTS.Month)
                        {
                            dtMEnd = new DateTime(dtStartTS.Year, dtStartTS.Month, 1);
                            dtMEnd = dtMEnd.AddMonths(1);
                            dtMEnd = dtMEnd.AddMilliseconds(-1);
                        }
                    }
                    // Slots not used by this month are set to DBNull up to slot 11, because the
                    // array is reused from the previous row.
                    for (; iWeekIdx < 12; iWeekIdx++)
                    {
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff1 + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff2 + iWeekIdx * _NUM_VALS] = System.DBNull.Value;

                        array[(int)ArrayIdx.E_ARRAY_IDX.ValMin + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValMax + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValAvg + iWeekIdx * _NUM_VALS] = System.DBNull.Value;
                    }
                    // A range going past the month hands the next month's first moment to the
                    // caller as the next chunk start.
                    if (dtMEnd < dtEndTS)
                    {
                        dtNext = dtMStart;
                        dtActEnd = dtMEnd;
                    }
                    else dtActEnd = dtEndTS;

                    break;

                // Week slots are days, indexed by position in the culture's week.
                case E_ANALYSIS_TYPE.Week:
                    DateTime dtWStart = dtStartTS;
                    DateTime dtWEnd = dtEndTS;
                    DayOfWeek dtStartTSDow = dtWStart.DayOfWeek;
                    DayOfWeek dtFirstDayOfRegion = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;
                    // E.g. with Monday (1) first and a Sunday (0) start, (0 - 1 + 7) % 7 = 6, the
                    // last slot.
                    int iWDayPosition = (dtStartTSDow - dtFirstDayOfRegion + 7) % 7;
                    for (; iWDayPosition < 7; iWDayPosition++)
                    {
                        dtWEnd = dtWStart.AddDays(1);
                        // A start with a time of day makes the slot end at that day's last
                        // millisecond rather than 24 hours later.
                        if ((dtWEnd.Hour != 0) || (dtWEnd.Minute != 0) || (dtWEnd.Second != 0))
                        {
                            dtWEnd = dtWEnd.AddMilliseconds(-dtWEnd.Millisecond);
                            dtWEnd = dtWEnd.AddSeconds(-dtWEnd.Second);
                            dtWEnd = dtWEnd.AddMinutes(-dtWEnd.Minute);
                            dtWEnd = dtWEnd.AddHours(-dtWEnd.Hour);
                        }
                        dtWEnd = dtWEnd.AddMilliseconds(-1);
                        if (dtWEnd > dtEndTS)
                            dtWEnd = dtEndTS;

                        ReadSQLData(ref array, iWDayPosition, dtWStart, dtWEnd, shift);
                        if (dtWEnd == dtEndTS)
                        {
                            iWDayPosition++;
                            break;
                        }
                        // Later days start at midnight, whatever the time of the first start.
                        dtWStart = dtWStart.AddMilliseconds(-dtWStart.Millisecond);
                        dtWStart = dtWStart.AddSeconds(-dtWStart.Second);
                        dtWStart = dtWStart.AddMinutes(-dtWStart.Minute);
                        dtWStart = dtWStart.AddHours(-dtWStart.Hour);
                        dtWStart = dtWStart.AddDays(1);
                    }
                    // Remaining slots up to 11 are set to DBNull, since the array carries values
                    // from the previous row.
                    for (; iWDayPosition < 12; iWDayPosition++)
                    {
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageStartCnt + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageEndCnt + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff1 + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValUsageSumTariff2 + iWDayPosition * _NUM_VALS] = System.DBNull.Value;

                        array[(int)ArrayIdx.E_ARRAY_IDX.ValMin + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValMax + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                        array[(int)ArrayIdx.E_ARRAY_IDX.ValAvg + iWDayPosition * _NUM_VALS] = System.DBNull.Value;
                    }
                    // A range longer than the week hands the next day's midnight to the caller,
                    // which starts another report.
                    if (dtWEnd < dtEndTS)
                    {
                        dtNext = dtWStart;
                        dtActEnd = dtWEnd;
                    }
                    else dtActEnd = dtEndTS;
                    break;
            }
        }

        /// <summary>
        /// Shows the price dialog again as long as IsValid reports false for the value, so the
        /// report waits until a usable definition exists.
        /// </summary>
        private PriceDefinitionOfValue GetPriceDef(int i32ValueID)
        {
            var priceDefinitionOfValue = default(PriceDefinitionOfValue);
            var frmCfg = new ConfigPrice(_aPriceDef, string.Empty);
            priceDefinitionOfValue = frmCfg.GetPriceDefinitionOfValue(i32ValueID);
            while (!frmCfg.IsValid(i32ValueID))
            {
                frmCfg.ShowDialog();
                _aPriceDef = frmCfg.PriceDefs;
                priceDefinitionOfValue = frmCfg.GetPriceDefinitionOfValue(i32ValueID);
            }

            return priceDefinitionOfValue;
        }

        /// <summary>
        /// Interpolates counters at both ends only when the value has data inside the slot;
        /// otherwise both come back NaN.
        /// </summary>
        private void GetCounterValues(int i32ValueID, DateTime dtStart, DateTime dtEnd, out double dfCntStart, out double dfCntEnd)
        {
            if (DbHandler.Instance.GetDataStart(i32ValueID, dtStart, dtEnd).Rows.Count > 0)
            {
                GetLinearValue(i32ValueID, dtStart, dtEnd - dtStart, out dfCntStart);
                GetLinearValue(i32ValueID, dtEnd, dtEnd - dtStart, out dfCntEnd);
            }
            else
            {
                dfCntStart = double.NaN;
                dfCntEnd = double.NaN;
            }
        }

        private bool IsWeekReport() 
        { 
            bool isWeek = false;
            if (tabControlTimeSpan.SelectedTab == tabPageCustom && (ushort)cbCustomTyp.SelectedIndex == (ushort)E_ANALYSIS_TYPE.Week)               
                isWeek = true;

            if (tabControlTimeSpan.SelectedTab == tabPageCalendarWeek)
                isWeek = true;
            
            return isWeek;
        }

        /// <summary>
        /// The search window on each side equals the slot length but at least one day, e.g. one day
        /// for a one-hour shift; the last point before and the first point after dtPoint feed
        /// CalcPoint.
        /// </summary>
        private void GetLinearValue(int i32ValueID, DateTime dtPoint, TimeSpan tsDiff, out double dfValue)
        {
            DataTable PointBefore = new DataTable();
            DataTable PointAfter = new DataTable();

            if (tsDiff < new TimeSpan(1, 0, 0, 0))
                tsDiff = new TimeSpan(1, 0, 0, 0);
            PointBefore = DbHandler.Instance.GetDataEnd(i32ValueID, dtPoint.Add(-tsDiff), dtPoint);
            PointAfter = DbHandler.Instance.GetDataStart(i32ValueID, dtPoint, dtPoint.Add(tsDiff));

            dfValue = CalcPoint(PointBefore, PointAfter, dtPoint);
        }

        /// <summary>
        /// Adds the interpolated end reading minus the start reading to dfConsumption, e.g. 112.5 -
        /// 100.0 adds 12.5; with no data in the span dfConsumption is left as it was.
        /// </summary>
        private void GetConsumptionOfTimespan(int i32ValueID, DateTime dtStart, DateTime dtEnd, ref double dfConsumption)
        {
            double dfStartValue = double.NaN;

            if (DbHandler.Instance.GetDataStart(i32ValueID, dtStart, dtEnd).Rows.Count > 0)
            {
                GetLinearValue(i32ValueID, dtStart, dtEnd - dtStart, out dfStartValue);
                double dfEndValue = double.NaN;
                GetLinearValue(i32ValueID, dtEnd, dtEnd - dtStart, out dfEndValue);

                var dfConsumptionTmp = dfEndValue - dfStartValue;
                if (double.IsNaN(dfConsumption))
                    dfConsumption = dfConsumptionTmp;
                else
                    dfConsumption = dfConsumption + dfConsumptionTmp;
            }
        }

        /// <summary>
        /// Checks if the starttime and endtime is out of bounderies. Start and
        /// end value is adapted with the shift, if any, and then it is calculated
        /// For the complete method you should consider the way we handle DST.
        /// </summary>
        /// <param name="i32ValueID">The valueID we want to calculate the 2 days consumption(multiple tariff, shift report)</param>
        /// <param name="dtDay">The day we want to calculate the consumption, for a shift report may differ from the values start and end time</param>
        /// <param name="shift">The Shift we need this consumption</param>
        /// <param name="tsTarifStart">The starttime of the switch of the tariff</param>
        /// <param name="tsTarifEnd">The endtime of the switch of the tariff</param>
        /// <param name="dtEnd">The expanded/altered endtime
        /// We need this date for the minmaxavg getter as we do not want to lose
        /// the extrem values of the period, just because we are using shifts.
        /// For a 2nd tariff value we adapt this to earlier start or latest end.
        /// </param>
        /// <param name="dtStart">The expanded/altered starttime</param>
        /// <param name="dfConsumption">returns the consumption for the period</param>
        /// <returns></returns>
        private bool CalcConsumption(int i32ValueID, DateTime dtDay, ShiftDefinition shift,
                                        TimeSpan tsTarifStart, TimeSpan tsTarifEnd, out DateTime dtStart, out DateTime dtEnd, ref double dfConsumption)
        {
            // The shift's day offsets and times move the day onto the shift; the default shift
            // gives 00:00:00 to 23:59:59 on dtDay itself, and an offset of -1 with a 22:00 start
            // would begin on the evening before.
            dtStart = dtDay;
            dtEnd = dtDay;

            bool bInTimespan1 = false;
            bool bInTimespan2 = false;
            bool bTariffMiddleNight = false;
            DateTime dtTarifStart, dtTarifEnd;


            // recalculate days if needed
            dtStart = dtStart.AddDays(shift.i16DayDiffStart);
            dtStart = dtStart.AddHours(shift.tsStart.Hours - dtStart.Hour);
            dtStart = dtStart.AddMinutes(shift.tsStart.Minutes - dtStart.Minute);
            dtStart = dtStart.AddSeconds(shift.tsStart.Seconds - dtStart.Second);
            dtStart = dtStart.AddMilliseconds(shift.tsStart.Milliseconds - dtStart.Millisecond);
            dtEnd = dtEnd.AddDays(shift.i16DayDiffEnd);
            dtEnd = dtEnd.AddHours(shift.tsEnd.Hours - dtEnd.Hour);
            dtEnd = dtEnd.AddMinutes(shift.tsEnd.Minutes - dtEnd.Minute);
            dtEnd = dtEnd.AddSeconds(shift.tsEnd.Seconds - dtEnd.Second);
            dtEnd = dtEnd.AddMilliseconds(shift.tsEnd.Milliseconds - dtEnd.Millisecond);

            // Custom reports clip the shift to the picker range; a shift entirely outside it
            // returns false, which makes ReadSQLData blank the slot.
            if (tabControlTimeSpan.SelectedTab == tabPageCustom)
            {
                if (dateTimePickerFrom.DateTime > dtStart && dateTimePickerFrom.DateTime > dtEnd)
                {
                    return false;
                }
                else if (dateTimePickerFrom.DateTime > dtStart && dateTimePickerFrom.DateTime <= dtEnd)
                {
                    dtStart = dateTimePickerFrom.DateTime;                   
                }

                if (dateTimePickerTo.DateTime < dtStart && dateTimePickerTo.DateTime < dtEnd)
                {
                    return false;
                }
                else if (dateTimePickerTo.DateTime > dtStart && dateTimePickerTo.DateTime <= dtEnd)
                {
                    dtEnd = dateTimePickerTo.DateTime;
                }
            }

            // calculate tariff start/end timepoint times.
            // if tariff starts at 16:00 and ends at 06:00. The consumption goes to 23:59:59 for day x, then starts at 00:00:00 till appox 6 for day x+1.
            // therefore checks if tariff start time is greater than end time
            if (tsTarifStart.Hours > tsTarifEnd.Hours)
            {
                // Only the hours are compared, so 16:30 to 16:00 does not count as crossing
                // midnight.
                bTariffMiddleNight = true;
            }
            else
            {
                bTariffMiddleNight = false;
            }
            dtTarifStart = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, tsTarifStart.Hours, tsTarifStart.Minutes, tsTarifStart.Seconds);
            dtTarifEnd = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, tsTarifEnd.Hours, tsTarifEnd.Minutes, tsTarifEnd.Seconds);
            if (bTariffMiddleNight)
                dtTarifEnd = dtTarifEnd.AddDays(1);

            // Starting from the previous day's window, the three passes below test the previous,
            // current and next day's tariff windows against the shift.
            dtTarifStart = dtTarifStart.AddDays(-1);
            dtTarifEnd = dtTarifEnd.AddDays(-1);

            // do for 3 times because of strange times in data
            for (int i = 0; i < 3; i++)
            {
                // Four overlap cases: only the start inside takes start to tariff end, only the
                // end inside takes tariff start to end, both inside takes the whole shift, and a
                // window lying fully inside the shift takes the window; no overlap adds nothing.
                // E.g. tariff 16:00-06:00 over a whole day adds 00:00-06:00 in pass 1 and
                // 16:00-23:59:59 in pass 2.
                bInTimespan1 = bInTimespan2 = false;

                bInTimespan1 = IsInTimespan(dtTarifStart, dtTarifEnd, dtStart);
                bInTimespan2 = IsInTimespan(dtTarifStart, dtTarifEnd, dtEnd);

                if (bInTimespan1 && bInTimespan2 == false)
                {
                    GetConsumptionOfTimespan(i32ValueID, dtStart, dtTarifEnd, ref dfConsumption);
                }
                else if (bInTimespan1 == false && bInTimespan2)
                {
                    GetConsumptionOfTimespan(i32ValueID, dtTarifStart, dtEnd, ref dfConsumption);
                }
                else if (bInTimespan1 && bInTimespan2)
                {
                    GetConsumptionOfTimespan(i32ValueID, dtStart, dtEnd, ref dfConsumption);
                }
                else if (bInTimespan1 == false && bInTimespan2 == false && dtStart < dtTarifStart && dtEnd > dtTarifEnd)
                {
                    GetConsumptionOfTimespan(i32ValueID, dtTarifStart, dtTarifEnd, ref dfConsumption);
                }

                dtTarifStart = dtTarifStart.AddDays(1);
                dtTarifEnd = dtTarifEnd.AddDays(1);
            }

            return true;
        }

        /// <summary>
        /// Both limits are inclusive, so a time equal to the tariff start or end counts as inside.
        /// </summary>
        private bool IsInTimespan(DateTime dtStart, DateTime dtEnd, DateTime dtTimepoint)
        {
            bool bInside = false;

            if ((dtTimepoint >= dtStart) && (dtTimepoint <= dtEnd))
                bInside = true;
            else
                bInside = false;

            return bInside;
        }

        /// <summary>
        /// Refreshes the Text of devices from the device table and of channels and values from the
        /// consumption rows, matched by Tag IDs; node Names stay as created, and channels of Typ
        /// other than 0 get the enum description without the chname that FillSrcTree appends.
        /// </summary>
        private void UpdateTreeViewsDescription(TreeNode treeNode, DataTable consumptionValues, DataTable devices)
        {
            foreach (TreeNode deviceNode in treeNode.Nodes)
            {
                foreach (DataRow row in devices.Rows)
                {
                    if (Convert.ToInt32(row["deviceID"]) == (int)deviceNode.Tag)
                    {
                        deviceNode.Text = row["name"].ToString();
                        foreach (TreeNode channelNode in deviceNode.Nodes)
                        {
                            foreach (TreeNode valueNode in channelNode.Nodes)
                            {
                                foreach (DataRow dataRow in consumptionValues.Rows)
                                {
                                    if (Convert.ToInt32(dataRow["ValueID"]) == (int)valueNode.Tag)
                                    {
                                        string sChannel;
                                        if (Convert.ToByte(dataRow["Typ"]) == 0)
                                        {
                                            sChannel = ((E_CHANNEL_TYPE)dataRow["channel"]).ToDescription();
                                        }
                                        else
                                        {
                                            sChannel = ((DS500Def.E_CHANNEL)dataRow["channel"]).ToDescription();
                                        }

                                        string sValueNode = dataRow["valueName"] + " [" + dataRow["unitnam"] + "]";
                                        valueNode.Text = sValueNode;
                                        channelNode.Text = sChannel;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The device table is loaded once and applied to both trees; area texts are not changed.
        /// </summary>
        private void UpdateDescriptions(DataTable consumptionValues)
        {
            DataTable devices = DbHandler.Instance.GetDevice();
            
            foreach (TreeNode areaNode in treeViewSrc.Nodes)
            {
                UpdateTreeViewsDescription(areaNode, consumptionValues, devices);
            }

            foreach (TreeNode areaNode in treeViewTarget.Nodes)
            {
                UpdateTreeViewsDescription(areaNode, consumptionValues, devices);
            }
        }

        private string GetFileName()
        {
            String sAddInfo = String.Empty;
            try
            {
                // Called off the UI thread, the method posts itself to the UI thread and returns
                // an empty string without waiting for that call.
                if ( base.InvokeRequired )
                {
                    var clientThreadMethodInvoker = new MethodInvoker(() => GetFileName());
                    base.BeginInvoke(clientThreadMethodInvoker);
                }
                else
                {
                    DateTime dtStart = new DateTime();
                    DateTime dtEnd = new DateTime();

                    List<String> lSchemas = DbHandler.Instance.GetSchemas();
                    // Text such as "dbname (start - end)" is built only when the configured schema
                    // exists, with both times in the UI culture's general "g" format.
                    if ((lSchemas != null) && (lSchemas.Contains(Properties.Settings.Default.sDbName)))
                    {
                        DbHandler.Instance.GetDBStartEnd(ref dtStart, ref dtEnd);
                        DateTimeFormatInfo dtFormat = new DateTimeFormatInfo();
                        dtFormat = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                        sAddInfo = dtStart.ToString("g", dtFormat) + " - " + dtEnd.ToString("g", dtFormat);
                        sAddInfo = Properties.Settings.Default.sDbName + " (" + sAddInfo + ")";
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sAddInfo;
        }
    }
}
