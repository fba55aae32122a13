namespace OMClient
{
    partial class DeleteData
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        ///   Erforderliche Methode für die Designerunterstützung. 
        ///   Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteData));
            this.groupBoxDeleteData = new System.Windows.Forms.GroupBox();
            this.dateTimePickerRangeEnd = new DevExpress.XtraEditors.DateEdit();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxDeleteData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerRangeEnd.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerRangeEnd.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxDeleteData
            // 
            resources.ApplyResources(this.groupBoxDeleteData, "groupBoxDeleteData");
            this.groupBoxDeleteData.Controls.Add(this.dateTimePickerRangeEnd);
            this.groupBoxDeleteData.Name = "groupBoxDeleteData";
            this.groupBoxDeleteData.TabStop = false;
            // 
            // dateTimePickerRangeEnd
            // 
            resources.ApplyResources(this.dateTimePickerRangeEnd, "dateTimePickerRangeEnd");
            this.dateTimePickerRangeEnd.Name = "dateTimePickerRangeEnd";
            this.dateTimePickerRangeEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.dateTimePickerRangeEnd.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("dateTimePickerRangeEnd.Properties.Appearance.Font")));
            this.dateTimePickerRangeEnd.Properties.Appearance.Options.UseFont = true;
            this.dateTimePickerRangeEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateTimePickerRangeEnd.Properties.Buttons"))))});
            this.dateTimePickerRangeEnd.Properties.DisplayFormat.FormatString = "G";
            this.dateTimePickerRangeEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerRangeEnd.Properties.EditFormat.FormatString = "G";
            this.dateTimePickerRangeEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateTimePickerRangeEnd.Properties.Mask.EditMask = resources.GetString("dateTimePickerRangeEnd.Properties.Mask.EditMask");
            this.dateTimePickerRangeEnd.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateTimePickerRangeEnd.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateTimePickerRangeEnd.Properties.NullDate = new System.DateTime(2010, 1, 1, 0, 0, 0, 0);
            this.dateTimePickerRangeEnd.Properties.NullText = resources.GetString("dateTimePickerRangeEnd.Properties.NullText");
            this.dateTimePickerRangeEnd.Properties.ShowWeekNumbers = true;
            this.dateTimePickerRangeEnd.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.False;
            this.dateTimePickerRangeEnd.Properties.VistaEditTime = DevExpress.Utils.DefaultBoolean.False;
            this.dateTimePickerRangeEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // DeleteData
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBoxDeleteData);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "DeleteDataWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeleteData";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.DeleteDataWindowRestoreState;
            this.Load += new System.EventHandler(this.DeleteData_Load);
            this.Shown += new System.EventHandler(this.DeleteData_Shown);
            this.groupBoxDeleteData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerRangeEnd.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimePickerRangeEnd.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxDeleteData;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraEditors.DateEdit dateTimePickerRangeEnd;
    }
}
