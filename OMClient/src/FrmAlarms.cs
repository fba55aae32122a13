/*
 * A window with three tabs: current alarms, alarm history and server messages. Each tab is a
 * read-only DevExpress grid filled from DbHandler. The constructor subscribes to two static server
 * callback events, Load fills all grids, and FormClosed saves the settings and removes the
 * handlers. Every reload is posted to the UI thread and then rebinds a grid, formats its date
 * columns, hides its ID column and sizes the columns. A flag holds back alarm reloads while the
 * right-click menu is open, and that menu acknowledges the focused alarm through the server.
 * Export builds a report from the visible rows of the selected tab, then previews and prints it.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using OMClient.Properties;
using OMClient.Reports;
using ZallaLin.Access;
using ZallaLin.DB;
using ZallaLin.Forms;
using ZallaLin.WCF;
using System.Collections.Generic;

#endregion

namespace OMClient
{
    /// <summary>
    ///   Form for showing alarms
    ///   Form für das anzeigen von Alarmen
    /// </summary>
    public class FrmAlarms : RestorableForm
    {
        #region Designer members

        /// <summary>
        /// Container for components that need disposing, such as the context menu, which is created
        /// with it; Dispose releases it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private TabControl tabControlAlarms;
        private TabPage tabPageAlarmAct;
        private TabPage tabPageAlarm;
        private GridControl gridControlActualAlarms;
        private GridView gridViewActualAlarms;
        private GridControl gridControlAlarmHistory;
        private GridView gridViewAlarmHistory;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        /// <summary>
        /// Context menu for the current alarms grid. Its Opening, Opened and Closed handlers decide
        /// whether it may open and whether alarm reloads are held back while it is shown.
        /// </summary>
        private ContextMenuStrip contextMenuStripGridViewAlarmAct;
        private ToolStripMenuItem quittierenToolStripMenuItem;
        private ToolStripMenuItem exportCurrentViewToolStripMenuItem;
        private TabPage tabPageServerError;
        private GridControl gridControlServerMessages;
        private GridView gridViewServerMessages;
        private ToolStripSeparator toolStripSeparator1;

        #endregion

        //Locks
        #region Private members

        private volatile bool _xBlockUpdate;

        /// <summary>
        /// Supplies the user name for every alarm query and for each acknowledgement, so each
        /// reload and each acknowledgement reads it through _access.user.
        /// </summary>
        private readonly AccessData _access;

        /// <summary>
        /// Set once in the constructor and handed to every report as its FileName; it stays empty
        /// if the database check in GetFileName fails.
        /// </summary>
        private string _sFileName;
        #endregion

        /// <summary>
        /// Overridden dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only when Dispose() is called explicitly, so the designer
            // components are released on that path and not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class releases the form's own resources whichever path called this.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Intialises all designer components
        /// </summary>
        private void InitializeComponent()
        {

            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAlarms));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCurrentViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlAlarms = new System.Windows.Forms.TabControl();
            this.tabPageAlarmAct = new System.Windows.Forms.TabPage();
            this.gridControlActualAlarms = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStripGridViewAlarmAct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.quittierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewActualAlarms = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageAlarm = new System.Windows.Forms.TabPage();
            this.gridControlAlarmHistory = new DevExpress.XtraGrid.GridControl();
            this.gridViewAlarmHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPageServerError = new System.Windows.Forms.TabPage();
            this.gridControlServerMessages = new DevExpress.XtraGrid.GridControl();
            this.gridViewServerMessages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.menuStrip1.SuspendLayout();
            this.tabControlAlarms.SuspendLayout();
            this.tabPageAlarmAct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActualAlarms)).BeginInit();
            this.contextMenuStripGridViewAlarmAct.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActualAlarms)).BeginInit();
            this.tabPageAlarm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAlarmHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAlarmHistory)).BeginInit();
            this.tabPageServerError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlServerMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewServerMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportCurrentViewToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exportCurrentViewToolStripMenuItem
            // 
            this.exportCurrentViewToolStripMenuItem.Name = "exportCurrentViewToolStripMenuItem";
            resources.ApplyResources(this.exportCurrentViewToolStripMenuItem, "exportCurrentViewToolStripMenuItem");
            this.exportCurrentViewToolStripMenuItem.Click += new System.EventHandler(this.exportCurrentViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // tabControlAlarms
            // 
            this.tabControlAlarms.Controls.Add(this.tabPageAlarmAct);
            this.tabControlAlarms.Controls.Add(this.tabPageAlarm);
            this.tabControlAlarms.Controls.Add(this.tabPageServerError);
            resources.ApplyResources(this.tabControlAlarms, "tabControlAlarms");
            this.tabControlAlarms.Name = "tabControlAlarms";
            this.tabControlAlarms.SelectedIndex = 0;
            // 
            // tabPageAlarmAct
            // 
            this.tabPageAlarmAct.Controls.Add(this.gridControlActualAlarms);
            resources.ApplyResources(this.tabPageAlarmAct, "tabPageAlarmAct");
            this.tabPageAlarmAct.Name = "tabPageAlarmAct";
            this.tabPageAlarmAct.UseVisualStyleBackColor = true;
            // 
            // gridControlActualAlarms
            // 
            this.gridControlActualAlarms.ContextMenuStrip = this.contextMenuStripGridViewAlarmAct;
            resources.ApplyResources(this.gridControlActualAlarms, "gridControlActualAlarms");
            this.gridControlActualAlarms.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControlActualAlarms.MainView = this.gridViewActualAlarms;
            this.gridControlActualAlarms.Name = "gridControlActualAlarms";
            this.gridControlActualAlarms.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewActualAlarms});
            // 
            // contextMenuStripGridViewAlarmAct
            // 
            this.contextMenuStripGridViewAlarmAct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.quittierenToolStripMenuItem});
            this.contextMenuStripGridViewAlarmAct.Name = "contextMenuStripGridViewAlarmAct";
            resources.ApplyResources(this.contextMenuStripGridViewAlarmAct, "contextMenuStripGridViewAlarmAct");
            this.contextMenuStripGridViewAlarmAct.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripGridViewAlarmAct_Closed);
            this.contextMenuStripGridViewAlarmAct.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripGridViewAlarmAct_Opening);
            this.contextMenuStripGridViewAlarmAct.Opened += new System.EventHandler(this.contextMenuStripGridViewAlarmAct_Opened);
            // 
            // quittierenToolStripMenuItem
            // 
            this.quittierenToolStripMenuItem.Name = "quittierenToolStripMenuItem";
            resources.ApplyResources(this.quittierenToolStripMenuItem, "quittierenToolStripMenuItem");
            this.quittierenToolStripMenuItem.Click += new System.EventHandler(this.quittierenToolStripMenuItem_Click);
            // 
            // gridViewActualAlarms
            // 
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButton.BackColor2")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButton.GradientMode")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActualAlarms.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.Empty.BackColor")));
            this.gridViewActualAlarms.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.EvenRow.BackColor")));
            this.gridViewActualAlarms.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.EvenRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterCloseButton.BackColor")));
            this.gridViewActualAlarms.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewActualAlarms.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewActualAlarms.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewActualAlarms.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActualAlarms.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewActualAlarms.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterPanel.BackColor")));
            this.gridViewActualAlarms.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FilterPanel.ForeColor")));
            this.gridViewActualAlarms.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FixedLine.BackColor")));
            this.gridViewActualAlarms.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FocusedCell.BackColor")));
            this.gridViewActualAlarms.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FocusedCell.ForeColor")));
            this.gridViewActualAlarms.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FocusedRow.BackColor")));
            this.gridViewActualAlarms.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FocusedRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FooterPanel.BackColor")));
            this.gridViewActualAlarms.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FooterPanel.BackColor2")));
            this.gridViewActualAlarms.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FooterPanel.BorderColor")));
            this.gridViewActualAlarms.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.FooterPanel.ForeColor")));
            this.gridViewActualAlarms.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActualAlarms.Appearance.FooterPanel.GradientMode")));
            this.gridViewActualAlarms.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupButton.BackColor")));
            this.gridViewActualAlarms.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupButton.BorderColor")));
            this.gridViewActualAlarms.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupButton.ForeColor")));
            this.gridViewActualAlarms.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupFooter.BackColor")));
            this.gridViewActualAlarms.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupFooter.BorderColor")));
            this.gridViewActualAlarms.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupFooter.ForeColor")));
            this.gridViewActualAlarms.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupPanel.BackColor")));
            this.gridViewActualAlarms.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupPanel.ForeColor")));
            this.gridViewActualAlarms.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupRow.BackColor")));
            this.gridViewActualAlarms.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupRow.BorderColor")));
            this.gridViewActualAlarms.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridViewActualAlarms.Appearance.GroupRow.Font")));
            this.gridViewActualAlarms.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.GroupRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewActualAlarms.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HeaderPanel.BackColor")));
            this.gridViewActualAlarms.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HeaderPanel.BackColor2")));
            this.gridViewActualAlarms.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HeaderPanel.BorderColor")));
            this.gridViewActualAlarms.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HeaderPanel.ForeColor")));
            this.gridViewActualAlarms.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewActualAlarms.Appearance.HeaderPanel.GradientMode")));
            this.gridViewActualAlarms.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewActualAlarms.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HideSelectionRow.BackColor")));
            this.gridViewActualAlarms.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.HorzLine.BackColor")));
            this.gridViewActualAlarms.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.OddRow.BackColor")));
            this.gridViewActualAlarms.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.OddRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.Preview.BackColor")));
            this.gridViewActualAlarms.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.Preview.ForeColor")));
            this.gridViewActualAlarms.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.Row.BackColor")));
            this.gridViewActualAlarms.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.Row.ForeColor")));
            this.gridViewActualAlarms.Appearance.Row.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.Row.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.RowSeparator.BackColor")));
            this.gridViewActualAlarms.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.SelectedRow.BackColor")));
            this.gridViewActualAlarms.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.SelectedRow.ForeColor")));
            this.gridViewActualAlarms.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewActualAlarms.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewActualAlarms.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewActualAlarms.Appearance.VertLine.BackColor")));
            this.gridViewActualAlarms.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewActualAlarms.BestFitMaxRowCount = 25;
            this.gridViewActualAlarms.GridControl = this.gridControlActualAlarms;
            this.gridViewActualAlarms.Name = "gridViewActualAlarms";
            this.gridViewActualAlarms.OptionsBehavior.Editable = false;
            this.gridViewActualAlarms.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewActualAlarms.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewActualAlarms.OptionsView.ShowGroupPanel = false;
            this.gridViewActualAlarms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewActualAlarms_MouseDown);
            // 
            // tabPageAlarm
            // 
            this.tabPageAlarm.Controls.Add(this.gridControlAlarmHistory);
            resources.ApplyResources(this.tabPageAlarm, "tabPageAlarm");
            this.tabPageAlarm.Name = "tabPageAlarm";
            this.tabPageAlarm.UseVisualStyleBackColor = true;
            // 
            // gridControlAlarmHistory
            // 
            resources.ApplyResources(this.gridControlAlarmHistory, "gridControlAlarmHistory");
            this.gridControlAlarmHistory.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControlAlarmHistory.MainView = this.gridViewAlarmHistory;
            this.gridControlAlarmHistory.Name = "gridControlAlarmHistory";
            this.gridControlAlarmHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAlarmHistory});
            // 
            // gridViewAlarmHistory
            // 
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButton.BackColor2")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButton.GradientMode")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.Empty.BackColor")));
            this.gridViewAlarmHistory.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.EvenRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.EvenRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterCloseButton.BackColor")));
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterPanel.BackColor")));
            this.gridViewAlarmHistory.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FilterPanel.ForeColor")));
            this.gridViewAlarmHistory.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FixedLine.BackColor")));
            this.gridViewAlarmHistory.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FocusedCell.BackColor")));
            this.gridViewAlarmHistory.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FocusedCell.ForeColor")));
            this.gridViewAlarmHistory.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FocusedRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FocusedRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FooterPanel.BackColor")));
            this.gridViewAlarmHistory.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FooterPanel.BackColor2")));
            this.gridViewAlarmHistory.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FooterPanel.BorderColor")));
            this.gridViewAlarmHistory.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.FooterPanel.ForeColor")));
            this.gridViewAlarmHistory.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewAlarmHistory.Appearance.FooterPanel.GradientMode")));
            this.gridViewAlarmHistory.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupButton.BackColor")));
            this.gridViewAlarmHistory.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupButton.BorderColor")));
            this.gridViewAlarmHistory.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupButton.ForeColor")));
            this.gridViewAlarmHistory.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupFooter.BackColor")));
            this.gridViewAlarmHistory.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupFooter.BorderColor")));
            this.gridViewAlarmHistory.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupFooter.ForeColor")));
            this.gridViewAlarmHistory.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupPanel.BackColor")));
            this.gridViewAlarmHistory.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupPanel.ForeColor")));
            this.gridViewAlarmHistory.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupRow.BorderColor")));
            this.gridViewAlarmHistory.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupRow.Font")));
            this.gridViewAlarmHistory.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.GroupRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewAlarmHistory.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HeaderPanel.BackColor")));
            this.gridViewAlarmHistory.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HeaderPanel.BackColor2")));
            this.gridViewAlarmHistory.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HeaderPanel.BorderColor")));
            this.gridViewAlarmHistory.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HeaderPanel.ForeColor")));
            this.gridViewAlarmHistory.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewAlarmHistory.Appearance.HeaderPanel.GradientMode")));
            this.gridViewAlarmHistory.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewAlarmHistory.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HideSelectionRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.HorzLine.BackColor")));
            this.gridViewAlarmHistory.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.OddRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.OddRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.Preview.BackColor")));
            this.gridViewAlarmHistory.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.Preview.ForeColor")));
            this.gridViewAlarmHistory.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.Row.BackColor")));
            this.gridViewAlarmHistory.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.Row.ForeColor")));
            this.gridViewAlarmHistory.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.Row.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.RowSeparator.BackColor")));
            this.gridViewAlarmHistory.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.SelectedRow.BackColor")));
            this.gridViewAlarmHistory.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.SelectedRow.ForeColor")));
            this.gridViewAlarmHistory.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAlarmHistory.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewAlarmHistory.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewAlarmHistory.Appearance.VertLine.BackColor")));
            this.gridViewAlarmHistory.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewAlarmHistory.BestFitMaxRowCount = 25;
            this.gridViewAlarmHistory.GridControl = this.gridControlAlarmHistory;
            this.gridViewAlarmHistory.Name = "gridViewAlarmHistory";
            this.gridViewAlarmHistory.OptionsBehavior.Editable = false;
            this.gridViewAlarmHistory.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAlarmHistory.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAlarmHistory.OptionsView.ShowGroupPanel = false;
            // 
            // tabPageServerError
            // 
            this.tabPageServerError.Controls.Add(this.gridControlServerMessages);
            resources.ApplyResources(this.tabPageServerError, "tabPageServerError");
            this.tabPageServerError.Name = "tabPageServerError";
            this.tabPageServerError.UseVisualStyleBackColor = true;
            // 
            // gridControlServerMessages
            // 
            resources.ApplyResources(this.gridControlServerMessages, "gridControlServerMessages");
            this.gridControlServerMessages.LookAndFeel.SkinName = "Office 2007 Blue";
            this.gridControlServerMessages.MainView = this.gridViewServerMessages;
            this.gridControlServerMessages.Name = "gridControlServerMessages";
            this.gridControlServerMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewServerMessages});
            // 
            // gridViewServerMessages
            // 
            this.gridViewServerMessages.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButton.BackColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButton.BackColor2")));
            this.gridViewServerMessages.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButton.BorderColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButton.ForeColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButton.GradientMode")));
            this.gridViewServerMessages.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewServerMessages.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.Empty.BackColor")));
            this.gridViewServerMessages.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.EvenRow.BackColor")));
            this.gridViewServerMessages.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.EvenRow.ForeColor")));
            this.gridViewServerMessages.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterCloseButton.BackColor")));
            this.gridViewServerMessages.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterCloseButton.BackColor2")));
            this.gridViewServerMessages.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterCloseButton.BorderColor")));
            this.gridViewServerMessages.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterCloseButton.ForeColor")));
            this.gridViewServerMessages.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewServerMessages.Appearance.FilterCloseButton.GradientMode")));
            this.gridViewServerMessages.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterPanel.BackColor")));
            this.gridViewServerMessages.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FilterPanel.ForeColor")));
            this.gridViewServerMessages.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FixedLine.BackColor")));
            this.gridViewServerMessages.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FocusedCell.BackColor")));
            this.gridViewServerMessages.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FocusedCell.ForeColor")));
            this.gridViewServerMessages.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FocusedRow.BackColor")));
            this.gridViewServerMessages.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FocusedRow.ForeColor")));
            this.gridViewServerMessages.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FooterPanel.BackColor")));
            this.gridViewServerMessages.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FooterPanel.BackColor2")));
            this.gridViewServerMessages.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FooterPanel.BorderColor")));
            this.gridViewServerMessages.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.FooterPanel.ForeColor")));
            this.gridViewServerMessages.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewServerMessages.Appearance.FooterPanel.GradientMode")));
            this.gridViewServerMessages.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupButton.BackColor")));
            this.gridViewServerMessages.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupButton.BorderColor")));
            this.gridViewServerMessages.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupButton.ForeColor")));
            this.gridViewServerMessages.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupFooter.BackColor")));
            this.gridViewServerMessages.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupFooter.BorderColor")));
            this.gridViewServerMessages.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupFooter.ForeColor")));
            this.gridViewServerMessages.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupPanel.BackColor")));
            this.gridViewServerMessages.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupPanel.ForeColor")));
            this.gridViewServerMessages.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupRow.BackColor")));
            this.gridViewServerMessages.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupRow.BorderColor")));
            this.gridViewServerMessages.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gridViewServerMessages.Appearance.GroupRow.Font")));
            this.gridViewServerMessages.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.GroupRow.ForeColor")));
            this.gridViewServerMessages.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewServerMessages.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HeaderPanel.BackColor")));
            this.gridViewServerMessages.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HeaderPanel.BackColor2")));
            this.gridViewServerMessages.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HeaderPanel.BorderColor")));
            this.gridViewServerMessages.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HeaderPanel.ForeColor")));
            this.gridViewServerMessages.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridViewServerMessages.Appearance.HeaderPanel.GradientMode")));
            this.gridViewServerMessages.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewServerMessages.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HideSelectionRow.BackColor")));
            this.gridViewServerMessages.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HideSelectionRow.ForeColor")));
            this.gridViewServerMessages.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.HorzLine.BackColor")));
            this.gridViewServerMessages.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.OddRow.BackColor")));
            this.gridViewServerMessages.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.OddRow.ForeColor")));
            this.gridViewServerMessages.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.OddRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.Preview.BackColor")));
            this.gridViewServerMessages.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.Preview.ForeColor")));
            this.gridViewServerMessages.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.Row.BackColor")));
            this.gridViewServerMessages.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.Row.ForeColor")));
            this.gridViewServerMessages.Appearance.Row.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.Row.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.RowSeparator.BackColor")));
            this.gridViewServerMessages.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.SelectedRow.BackColor")));
            this.gridViewServerMessages.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.SelectedRow.ForeColor")));
            this.gridViewServerMessages.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewServerMessages.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewServerMessages.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewServerMessages.Appearance.VertLine.BackColor")));
            this.gridViewServerMessages.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewServerMessages.BestFitMaxRowCount = 25;
            this.gridViewServerMessages.GridControl = this.gridControlServerMessages;
            this.gridViewServerMessages.Name = "gridViewServerMessages";
            this.gridViewServerMessages.OptionsBehavior.Editable = false;
            this.gridViewServerMessages.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewServerMessages.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewServerMessages.OptionsView.ShowGroupPanel = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlAlarms);
            this.Controls.Add(this.menuStrip1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "FrmAlarmsWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmAlarms";
            this.ShowInTaskbar = false;
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.FrmAlarmsWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAlarms_FormClosed);
            this.Load += new System.EventHandler(this.FrmAlarms_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControlAlarms.ResumeLayout(false);
            this.tabPageAlarmAct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlActualAlarms)).EndInit();
            this.contextMenuStripGridViewAlarmAct.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewActualAlarms)).EndInit();
            this.tabPageAlarm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAlarmHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAlarmHistory)).EndInit();
            this.tabPageServerError.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlServerMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewServerMessages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        ///   Gets or sets the culture informations
        ///   Gibt die Culture zurück bzw. setzt es
        /// </summary>
        public string Culture { get; set; }

        /// <summary>
        ///   Constructor Window Alarms
        ///   Konstruktor 
        /// </summary>
        public FrmAlarms(AccessData access)
        {
            // If InitializeComponent, GetFileName or the culture query throws, the remaining steps
            // are skipped: _access stays null and no server events are subscribed, but the form is
            // still created.
            try
            {
                InitializeComponent();
                // Runs before the window handle exists, so GetFileName takes its direct branch and
                // the name is computed only once, for the life of the form.
                _sFileName = GetFileName();
                
                _xBlockUpdate = false;
                // A null access makes every alarm reload throw, because each reload reads
                // _access.user.sUserName.
                _access = access;

                // Alarm texts are fetched in the UI culture only if the alarm definitions contain
                // that culture's name. Otherwise "en" is used. The match is a Contains on the
                // returned value, so only the full name, such as "de-DE", is tested.
                var culture = DbHandler.Instance.GetAlarmdefCulture();
                if (culture.Contains(CultureInfo.CurrentUICulture.Name))
                {
                    Culture = CultureInfo.CurrentUICulture.Name;
                }
                else
                {
                    Culture = "en";
                }

                // These are static events, so the form stays referenced by them until FormClosed
                // removes the handlers. Both handlers can be raised on a non-UI thread.
                WcfCommunicationCallback.AlarmUpdatedEvent += WcfCommunicationCallback_AlarmUpdatedEvent;
                WcfCommunicationCallback.ServerError += WcfCommunicationCallback_ServerError;
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace, instead of just the
                // message.
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///   Eventhandler for notification of server error
        ///   Ereignishandler für eine Serverfehler Meldung
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void WcfCommunicationCallback_ServerError(object sender, ServerExceptionEventArgs e)
        {
            // The event arguments are not used. Every server error notification reloads the whole
            // server message list.
            try
            {
                UpdateServerMessagesFromDB();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///   Eventhandler for notification of database changes
        ///   Ereignishandler für eine Alarmänderung
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void WcfCommunicationCallback_AlarmUpdatedEvent(object sender, EventArgs e)
        {
            // This covers only a failure inside the handler. A failure in a reload posted with
            // BeginInvoke is raised later, on the UI thread.
            try
            {
                UpdateAlarmsFromDB();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        ///   Läd die Daten aus der Datenbank neu und lässt sie anzeigen.
        /// </summary>
        private void UpdateAlarmsFromDB()
        {
            // Server callbacks arrive off the UI thread. The reload is posted to the UI thread
            // with BeginInvoke, so the caller does not wait and an exception inside the reload is
            // raised on the UI thread, not inside the handler's try block.
            if (InvokeRequired)
            {
                // The lambda calls this same method again. On the UI thread InvokeRequired is
                // false, so the second call takes the else branch and reloads.
                MethodInvoker method = () => UpdateAlarmsFromDB();
                // BeginInvoke needs the form's window handle, so a notification that arrives
                // before the handle exists or after it is destroyed throws here and ends in the
                // handler's message box.
                BeginInvoke(method);
            }
            else
            {
                // The lock object is the history grid control itself. Every caller that reaches
                // this branch runs on the UI thread.
                lock (gridControlAlarmHistory)
                {
                    // While the context menu of the current alarms is open, the reload is skipped
                    // so the focused row under the menu keeps pointing at the same alarm. A
                    // notification skipped this way is not replayed later; the grids stay as they
                    // are until the next notification.
                    if (_xBlockUpdate == false)
                    {
                        // Reassigning DataSource rebuilds the columns. The format, the hidden ID
                        // column and the widths must therefore be applied again after every load,
                        // in this order: the columns must exist before they can be formatted or
                        // hidden, and the best fit runs last so hidden columns take no width.
                        gridControlAlarmHistory.DataSource = DbHandler.Instance.GetAlarm(Culture, _access.user.sUserName);
                        // Both queries are filtered by the chosen alarm text culture and the
                        // logged-in user name. The history is bound first, then the current
                        // alarms, and both are formatted together afterwards.
                        gridControlActualAlarms.DataSource = DbHandler.Instance.GetAlarmAct(Culture, _access.user.sUserName);

                        SetAlarmsDatetimeFormat();
                        HideAlarmIDColumn();
                        AlarmsBestFit();
                    }
                }
            }
        }

        /// <summary>
        ///   Läd die Systemfehler Daten aus der Datenbank neu und lässt sie anzeigen.
        /// </summary>
        private void UpdateServerMessagesFromDB()
        {
            // Same pattern as the alarm reload: a call from another thread is posted to the UI
            // thread, and only the UI thread rebinds the grid.
            if (InvokeRequired)
            {
                MethodInvoker method = () => UpdateServerMessagesFromDB();
                BeginInvoke(method);
            }
            else
            {
                // The lock object here is the server messages view, a different object from the
                // one used for the alarm grids, so the two reloads never lock each other.
                lock (gridViewServerMessages)
                {
                    // GetServerMessages takes no culture and no user, so every user sees the same
                    // list. This reload does not check the block flag, so it also runs while the
                    // alarm context menu is open.
                    gridControlServerMessages.DataSource = DbHandler.Instance.GetServerMessages();
                    SetServerMessageDatetimeFormat();
                    HideServerMessageErrorIDColumn();
                    ServerMessagesBestFit();
                }
            }
        }

        /// <summary>
        ///   Make all columns the correct width.
        ///   Einstellen der Spaltenbreite auf "Standard".
        /// </summary>
        private void AlarmsBestFit()
        {
            // BestFitColumns sizes each column to fit its content. The designer sets
            // BestFitMaxRowCount to 25, so at most 25 rows are measured per column, however many
            // rows are loaded.
            gridViewActualAlarms.BestFitColumns();
            gridViewAlarmHistory.BestFitColumns();
        }

        /// <summary>
        ///   Make all columns the correct width.
        ///   Einstellen der Spaltenbreite auf "Standard".
        /// </summary>
        private void ServerMessagesBestFit()
        {
            gridViewServerMessages.BestFitColumns();
        }

        /// <summary>
        ///   Hide column alarmID
        ///   Verstecken der Spalte alarmID
        /// </summary>
        private void HideAlarmIDColumn()
        {
            // The views expose the columns of the bound table by name. If a query no longer
            // returns a column named "alarmID", the indexer gives null and this line throws.
            gridViewActualAlarms.Columns["alarmID"].Visible = false;
            // The history view needs the same "alarmID" column as the current view, or this line
            // throws after the current view's column is already hidden.
            gridViewAlarmHistory.Columns["alarmID"].Visible = false;
        }

        /// <summary>
        ///   Hide column error id 
        ///   Verstecken der Spalte error id
        /// </summary>
        private void HideServerMessageErrorIDColumn()
        {
            // Hiding only affects the display. The column stays in the bound table, so exported
            // reports still include it, because they copy whole rows.
            gridViewServerMessages.Columns["Error ID"].Visible = false;
        }

        /// <summary>
        ///  set datetime format
        ///  Stellt das Format der Datentypen datum,zeit ein 
        /// </summary>
        private void SetAlarmsDatetimeFormat()
        {
            // Custom makes the grid treat FormatString as a custom date pattern, which the next
            // lines set from the current culture.
            gridViewActualAlarms.Columns["Time Set"].DisplayFormat.FormatType = FormatType.Custom;
            gridViewActualAlarms.Columns["Time Reset"].DisplayFormat.FormatType = FormatType.Custom;
            gridViewActualAlarms.Columns["Time Quit"].DisplayFormat.FormatType = FormatType.Custom;

            // Date and time are joined with " - ". With de-DE this gives a pattern like
            // "dd.MM.yyyy - HH:mm:ss". The current alarms take the thread's UI culture, while the
            // history takes Application.CurrentCulture, so the two tabs can show different
            // formats.
            gridViewActualAlarms.Columns["Time Set"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern,
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongTimePattern);

            gridViewActualAlarms.Columns["Time Reset"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern,
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongTimePattern);

            gridViewActualAlarms.Columns["Time Quit"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.ShortDatePattern,
                                      Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongTimePattern);
           //
           // AlarmHistory
           //
            gridViewAlarmHistory.Columns["Time Set"].DisplayFormat.FormatType = FormatType.Custom;
            // Same three columns in the history view. A missing column gives a null entry here and
            // throws, and this method has no catch of its own.
            gridViewAlarmHistory.Columns["Time Reset"].DisplayFormat.FormatType = FormatType.Custom;
            gridViewAlarmHistory.Columns["Time Quit"].DisplayFormat.FormatType = FormatType.Custom;

            gridViewAlarmHistory.Columns["Time Set"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                Application.CurrentCulture.DateTimeFormat.ShortDatePattern,
                                Application.CurrentCulture.DateTimeFormat.LongTimePattern);

            gridViewAlarmHistory.Columns["Time Reset"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                Application.CurrentCulture.DateTimeFormat.ShortDatePattern,
                                Application.CurrentCulture.DateTimeFormat.LongTimePattern);

            gridViewAlarmHistory.Columns["Time Quit"].DisplayFormat.FormatString = string.Format("{0} - {1}", 
                                Application.CurrentCulture.DateTimeFormat.ShortDatePattern,
                                Application.CurrentCulture.DateTimeFormat.LongTimePattern);
        }

        /// <summary>
        ///  set systemmessage datetime format
        ///  Stellt das Format der Datentypen datum,zeit ein 
        /// </summary>
        private void SetServerMessageDatetimeFormat()
        {
            try
            {
                // Only the "Time Set" column is formatted here. Unlike the alarm formatter, this
                // method catches its own exceptions.
                gridViewServerMessages.Columns["Time Set"].DisplayFormat.FormatType = FormatType.Custom;
                

                // Server messages use the short time pattern, so seconds are not shown here,
                // unlike the alarm tabs.
                gridViewServerMessages.Columns["Time Set"].DisplayFormat.FormatString = string.Format("{0} - {1}",
                                    Application.CurrentCulture.DateTimeFormat.ShortDatePattern,
                                    Application.CurrentCulture.DateTimeFormat.ShortTimePattern);

                //
                // setzen des Zentrum für die Spalten
                //
                gridViewServerMessages.Columns["Error ID"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                // Center alignment for the short columns. The message column below is aligned to
                // the start of the cell, for long text.
                gridViewServerMessages.Columns["Time Set"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridViewServerMessages.Columns["Error Kind"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                gridViewServerMessages.Columns["Error Message"].AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;

            }
            catch (Exception ex)
            {
                // A missing column is reported here and the reload goes on, so the hide and
                // best-fit steps still run.
                MessageBox.Show(ex.ToString(), ex.HelpLink);
            }

        }

        /// <summary>
        /// Handles close click event 
        /// Ereignishandler für einen Klick auf "Schließen".
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which saves the settings and removes the static event
            // handlers.
            Close();
        }

        /// <summary>
        /// Select a grid row on right mouse click so that the context menu is applicable to the row.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void gridViewActualAlarms_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Left clicks are ignored here, so normal row selection works as usual.
                if (e.Button == MouseButtons.Right)
                {
                    var view = sender as GridView;
                    if (view != null)
                    {
                        // Only a right click on a data row moves the focus and opens the menu.
                        // That way, acknowledging acts on the row that was clicked and not on a
                        // row that was focused earlier.
                        GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
                        // CalcHitInfo reports whether the point lies on a row. Clicks on headers
                        // or empty space leave the focus unchanged and open no menu from here.
                        if (hitInfo.InRow)
                        {
                            // The clicked column is focused as well, so the focused cell matches
                            // the click.
                            view.FocusedColumn = hitInfo.Column;
                            view.FocusedRowHandle = hitInfo.RowHandle;
                            // Before the menu appears, the Opening handler runs and checks again
                            // that a data row is focused.
                            contextMenuStripGridViewAlarmAct.Show();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles click event on context menu item quittieren.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void quittierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The focused row is the one set by the right click, and it is not replaced by a
                // reload while the menu is open.
                var row = gridViewActualAlarms.GetFocusedDataRow();
                // GetFocusedDataRow gives null when the focus is on no data row, for example a
                // group row, and then nothing is sent.
                if (row != null)
                {
                    // The row indexer is used here, not the grid column, and it is read with the
                    // spelling "AlarmID". A DBNull value passes the null check and makes
                    // Convert.ToInt32 throw, which ends in the message box.
                    var alarmId = row["AlarmID"];
                    if (alarmId != null)
                    {
                        // Updates are allowed again before the server call, so the notification
                        // sent after the acknowledgement can reload the grids. The Closed handler
                        // clears the flag as well.
                        _xBlockUpdate = false;
                        // Convert.ToInt32 accepts any numeric type the query returns, such as long
                        // or decimal. A value that is not numeric throws and ends in the message
                        // box.
                        var id = Convert.ToInt32(alarmId);

                        // The grid is not changed here. The new state only appears after the
                        // server raises AlarmUpdatedEvent.
                        WcfQueryServer.Instance.ReceiptAlarm(id, _access.user.sUserName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When context menu in grid view is opened.
        /// Wenn Kontextmenu im Grid offen ist.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void contextMenuStripGridViewAlarmAct_Opened(object sender, EventArgs e)
        {
            try
            {
                // Set on Opened and cleared on Closed, so reloads are held back only while the
                // menu is actually shown. A menu cancelled in Opening never sets the flag.
                _xBlockUpdate = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When context menu in grid view is closed.
        /// Wenn Kontextmenu im Grid geschlossen ist.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void contextMenuStripGridViewAlarmAct_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            try
            {
                // Cleared however the menu closes, whether by clicking an item or by dismissing
                // it, so reloads resume at once.
                _xBlockUpdate = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Prevent context menu from opening when mouse does not belong to any datarow.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void contextMenuStripGridViewAlarmAct_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Without a focused data row, such as in an empty grid, the menu is cancelled so
                // that acknowledging can never run without a row.
                if (gridViewActualAlarms.GetFocusedDataRow() == null)
                {
                    // Cancelling here means the menu never appears, so Opened does not run and the
                    // block flag stays false.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles Load event.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void FrmAlarms_Load(object sender, EventArgs e)
        {
            try
            {
                Icon = XML.NAMING.ICON;

                // These run on the UI thread, so the grids are filled at once, without waiting for
                // a server notification.
                UpdateAlarmsFromDB();
                // The server messages are loaded after the alarms. If the alarm load throws, the
                // catch below is reached and this line does not run.
                UpdateServerMessagesFromDB();
            }
            catch (Exception ex)
            {
                // Only the message is shown here, not the stack trace that most other handlers
                // show.
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
               
        /// <summary>
        /// Save user settings after form is closed.
        /// Save user settings after form is closed.
        /// </summary>
        /// <param name = "sender"></param>
        /// <param name = "e"></param>
        private void FrmAlarms_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Saves the window restore state bound to the settings through DataBindings, and
                // any other changed settings.
                Settings.Default.Save();

                // Removing the handlers releases the static events' references to the form. A
                // reload already posted with BeginInvoke can still arrive.
                WcfCommunicationCallback.AlarmUpdatedEvent -= WcfCommunicationCallback_AlarmUpdatedEvent;
                WcfCommunicationCallback.ServerError -= WcfCommunicationCallback_ServerError;
            }
            catch (Exception ex)
            {
                // Shows only the message, as in Load. If saving throws, the handlers below stay
                // subscribed.
                MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        ///   Wird das Ereignis aufgerufen, so wird je nach Tab der aktuelle Tab in eine externe Datei exportiert
        ///   Wird das Ereignis aufgerufen, so wird je nach Tab der aktuelle Tab in eine externe Datei exportiert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportCurrentViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tab is compared by reference with the three known pages, so a tab added later
            // exports nothing until it gets a branch of its own.
            try
            {
                // Only one report is produced, for the selected tab. With any other tab nothing
                // happens.
                if (tabPageAlarmAct == tabControlAlarms.SelectedTab)
                {
                    GenerateActualAlarmsReport();
                }

                else if (tabPageAlarm == tabControlAlarms.SelectedTab)
                {
                    GenerateAlarmHistoryReport();
                }

                else if (tabPageServerError == tabControlAlarms.SelectedTab)
                {
                    GenerateSystemAlarmReport();
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region ALARM_REPORTS

        /// <summary>
        ///   Generiert den Aktuellen Alarm Report und zeigt diesen an
        ///   Generiert den Aktuellen Alarm Report und zeigt diesen an
        /// </summary>
        private void GenerateActualAlarmsReport()
        {
            // A new, empty typed table is created for each export. It is filled only from the
            // grid, so the database is not queried again.
            DataTable alarmActReportTable = new OMAlarmDataSet.alarmact_viewDataTable();

            // RowCount counts the visible rows only, group rows included, so the report holds
            // exactly the filtered rows in their on-screen order. GetVisibleRowHandle turns the
            // index into a row handle, and group rows are skipped because they have no DataRow
            // behind them.
            for (int i = 0; i < gridViewActualAlarms.RowCount; i++)
            {
                int rowhandle = gridViewActualAlarms.GetVisibleRowHandle(i);
                if (gridViewActualAlarms.IsGroupRow(rowhandle) == false)
                {
                    // dr.ItemArray holds every column of the bound row, including those hidden in
                    // the grid, such as "alarmID".
                    DataRow dr = gridViewActualAlarms.GetDataRow(rowhandle);
                    // The values are copied by position into the typed table, so the order of the
                    // query's columns has to match the order of the dataset table's columns.
                    alarmActReportTable.Rows.Add(dr.ItemArray);
                }
            }

            // The file name is the database description built once in the constructor, for example
            // "plant1 (3/1/2020 6:00 AM - 3/2/2020 6:00 AM)", or empty.
            var report = new XtraReportActAlarm {FileName = _sFileName};
            // The active grid filter is passed on as text so the report can show which filter
            // produced its rows.
            var reportFilterOption = GetReportFilterOptions(gridViewActualAlarms.ActiveFilterString);
            // Load receives the copied rows and the readable filter text, for example "Time Set >
            // #2020-01-01#".
            report.Load(alarmActReportTable, reportFilterOption);
            // The execution time is the local time when the report is made, not the time range of
            // the data.
            report.ExecutionTime.Value = DateTime.Now;
            report.FileName = _sFileName;
            // Turning off RequestParameters keeps the preview from asking the user for parameter
            // values, since they are set here in code.
            report.RequestParameters = false;
            // The preview is shown first, and the print command runs after it, through a separate
            // print tool.
            report.ShowPreview();

            var tool = new ReportPrintTool(report);
            // The print command runs on a new print tool for the same report, after the preview
            // has been opened.
            tool.PrintingSystem.ExecCommand(DevExpress.XtraPrinting.PrintingSystemCommand.Print);
        }
        #endregion

        #region HISTORY_REPORTS

        /// <summary>
        ///   Generiert den History Alarm Report
        ///   Generiert den History Alarm Report
        /// </summary>
        private void GenerateAlarmHistoryReport()
        {
            // Same steps as the current alarm report, but with the history view and the alarm_view
            // table, whose column order must match the history query.
            DataTable alarmReportTable = new OMAlarmDataSet.alarm_viewDataTable();

            for (int i = 0; i < gridViewAlarmHistory.RowCount; i++)
            {
                int rowhandle = gridViewAlarmHistory.GetVisibleRowHandle(i);
                if (gridViewAlarmHistory.IsGroupRow(rowhandle) == false)
                {
                    DataRow dr = gridViewAlarmHistory.GetDataRow(rowhandle);
                    alarmReportTable.Rows.Add(dr.ItemArray);
                }
            }

            // Here the file name is set only in the initializer, which has the same effect as
            // setting it again.
            var report = new XtraReportAlarm {FileName = _sFileName};
            var reportFilterOption = GetReportFilterOptions(gridViewAlarmHistory.ActiveFilterString);
            report.Load(alarmReportTable, reportFilterOption);
            report.ExecutionTime.Value = DateTime.Now;
            // No parameter prompt, as in the other two reports.
            report.RequestParameters = false;
            report.ShowPreview();

            var tool = new ReportPrintTool(report);
            tool.PrintingSystem.ExecCommand(DevExpress.XtraPrinting.PrintingSystemCommand.Print);
        }

        #endregion

        #region SERVER_MSG_REPORTS
        /// <summary>
        ///   Generiert den Server Message Alarm Report
        ///   Generiert den Server Message Alarm Report
        /// </summary>
        private void GenerateSystemAlarmReport()
        {
            // The server message export copies the rows of the server messages view into the
            // server_messages typed table, by position.
            DataTable systemReportTable = new OMAlarmDataSet.server_messagesDataTable();

            for (int i = 0; i < gridViewServerMessages.RowCount; i++)
            {
                int rowhandle = gridViewServerMessages.GetVisibleRowHandle(i);
                if (gridViewServerMessages.IsGroupRow(rowhandle) == false)
                {
                    DataRow dr = gridViewServerMessages.GetDataRow(rowhandle);
                    systemReportTable.Rows.Add(dr.ItemArray);
                }
            }

            // Uses the system report class with the same file name and the same filter handling as
            // the alarm reports.
            var report = new XtraReportSysAlarm {FileName = _sFileName};
            var reportFilterOption = GetReportFilterOptions(gridViewServerMessages.ActiveFilterString);
            report.Load(systemReportTable, reportFilterOption);
            report.ExecutionTime.Value = DateTime.Now;
            report.FileName = _sFileName;
            report.RequestParameters = false;
            report.ShowPreview();

            var tool = new ReportPrintTool(report);
            tool.PrintingSystem.ExecCommand(DevExpress.XtraPrinting.PrintingSystemCommand.Print);
        }
        #endregion

        /// <summary>
        ///   Konvertiert die Report Optionen in eine lesbare Variante für das Reporting
        ///   Konvertiert die Report Optionen in eine lesbare Variante für das Reporting
        /// </summary>
        /// <param name="sGridFilterOptions"> Filter Optionen in DevExpress Gridview Syntax </param>
        /// <returns> Filter Optionen </returns>
        private string GetReportFilterOptions(string sGridFilterOptions)
        {
            // Only the column brackets are removed. For example, "[Time Set] > #2020-01-01#"
            // becomes "Time Set > #2020-01-01#". The rest of the filter syntax is kept as it is.
            sGridFilterOptions = sGridFilterOptions.Replace("[", "");
            // Every bracket is removed, including any inside a filter value, so a text value
            // written as "[A]" ends up as "A". An empty filter string stays empty.
            sGridFilterOptions = sGridFilterOptions.Replace("]", "");

            // The text is only meant to be read in the report. It is not passed back to the grid
            // as a filter.
            return sGridFilterOptions;
        }

        /// <summary>
        ///   Erstellt den abgekürzten Dateinamen anhand des Anlagennamens und den DBStart und Endzeiten + Datumsformat
        ///   Erstellt den abgekürzten Dateinamen anhand des Anlagennamens und den DBStart und Endzeiten + Datumsformat
        /// </summary>
        /// <returns>Dateiname</returns>
        private string GetFileName()
        {
            // This empty default is returned when the schema check fails, and when the call runs
            // off the UI thread.
            string sComDescription = string.Empty;

            // When called off the UI thread, the lambda runs again through BeginInvoke and its
            // result is discarded, so the caller gets the empty string. From the constructor the
            // form has no window handle yet, so InvokeRequired is false and the direct branch
            // runs.
            MethodInvoker method = () => GetFileName();
            try
            {
                // Only the direct branch computes a name. The posted call runs later and its
                // result is not stored anywhere.
                if (InvokeRequired)
                {
                    BeginInvoke(method);
                }

                else
                {
                    try
                    {
                        // Both values start as DateTime.MinValue and are filled by reference in
                        // GetDBStartEnd.
                        DateTime tTime = new DateTime();
                        DateTime tEndTime = new DateTime();

                        //select database feed
                        List<string> lstSchemas = DbHandler.Instance.GetSchemas();
                        // The description is filled only when the configured database name is
                        // among the returned schemas. Otherwise it stays empty, and the reports
                        // get an empty FileName.
                        if (lstSchemas != null && lstSchemas.Contains(Settings.Default.sDbName) == true)
                        {
                            DbHandler.Instance.GetDBStartEnd(ref tTime, ref tEndTime);

                            var transString = string.Empty;
                            var df = new DateTimeFormatInfo();
                            // The UI culture's date format is used, the same culture as the
                            // current alarms tab.
                            df = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
                            // The "g" pattern is the culture's short date plus short time. With
                            // en-US and a database named plant1 this gives a value like "plant1
                            // (3/1/2020 6:00 AM - 3/2/2020 6:00 AM)".
                            transString = tTime.ToString("g", df) + " - " + tEndTime.ToString("g", df);

                            // The configured database name comes first, followed by the time range
                            // in parentheses.
                            sComDescription = Settings.Default.sDbName + " (" + transString + ")";
                        }
                    }
                    catch (Exception)
                    {
                        // Errors are passed up unchanged. From the constructor they reach its
                        // catch, which shows them and skips the rest of the setup.
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            // The result is either the full description or the empty string. No partial value is
            // returned, because any failure throws instead.
            return sComDescription;

        }
    }
}
