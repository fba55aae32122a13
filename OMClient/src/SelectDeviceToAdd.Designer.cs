namespace OMClient
{
    partial class SelectDeviceToAdd
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl grdControlDevice;
        private DevExpress.XtraGrid.Views.Grid.GridView grdViewDevice;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectDeviceToAdd));
            this.grdControlDevice = new DevExpress.XtraGrid.GridControl();
            this.grdViewDevice = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // grdControlDevice
            // 
            resources.ApplyResources(this.grdControlDevice, "grdControlDevice");
            this.grdControlDevice.MainView = this.grdViewDevice;
            this.grdControlDevice.Name = "grdControlDevice";
            this.grdControlDevice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewDevice});
            // 
            // grdViewDevice
            // 
            this.grdViewDevice.BestFitMaxRowCount = 20;
            this.grdViewDevice.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grdViewDevice.GridControl = this.grdControlDevice;
            this.grdViewDevice.Name = "grdViewDevice";
            this.grdViewDevice.OptionsBehavior.Editable = false;
            this.grdViewDevice.OptionsCustomization.AllowGroup = false;
            this.grdViewDevice.OptionsView.ShowGroupPanel = false;
            this.grdViewDevice.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.grdViewDevice_RowClick);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectDeviceToAdd
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grdControlDevice);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "SelectDeviceToAddWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.MinimizeBox = false;
            this.Name = "SelectDeviceToAdd";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.SelectDeviceToAddWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SelectDeviceToAdd_FormClosed);
            this.Load += new System.EventHandler(this.SelectDeviceToAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewDevice)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
