namespace OMClient {
    partial class MovingAverageConfiguration {
        /// <summary>
        ///  Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovingAverageConfiguration));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxMovingAverage = new System.Windows.Forms.GroupBox();
            this.numericUpDownEnvelope = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPointsCount = new System.Windows.Forms.NumericUpDown();
            this.cbMovingAverageType = new System.Windows.Forms.ComboBox();
            this.cbMovingAverageKind = new System.Windows.Forms.ComboBox();
            this.lblEnvelope = new System.Windows.Forms.Label();
            this.lblMovingAverageKind = new System.Windows.Forms.Label();
            this.lblPointsCount = new System.Windows.Forms.Label();
            this.lblMovingAverageType = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.groupBoxMovingAverage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnvelope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointsCount)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxMovingAverage
            // 
            resources.ApplyResources(this.groupBoxMovingAverage, "groupBoxMovingAverage");
            this.groupBoxMovingAverage.Controls.Add(this.numericUpDownEnvelope);
            this.groupBoxMovingAverage.Controls.Add(this.numericUpDownPointsCount);
            this.groupBoxMovingAverage.Controls.Add(this.cbMovingAverageType);
            this.groupBoxMovingAverage.Controls.Add(this.cbMovingAverageKind);
            this.groupBoxMovingAverage.Controls.Add(this.lblEnvelope);
            this.groupBoxMovingAverage.Controls.Add(this.lblMovingAverageKind);
            this.groupBoxMovingAverage.Controls.Add(this.lblPointsCount);
            this.groupBoxMovingAverage.Controls.Add(this.lblMovingAverageType);
            this.groupBoxMovingAverage.Name = "groupBoxMovingAverage";
            this.groupBoxMovingAverage.TabStop = false;
            // 
            // numericUpDownEnvelope
            // 
            resources.ApplyResources(this.numericUpDownEnvelope, "numericUpDownEnvelope");
            this.numericUpDownEnvelope.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownEnvelope.Name = "numericUpDownEnvelope";
            this.toolTip.SetToolTip(this.numericUpDownEnvelope, resources.GetString("numericUpDownEnvelope.ToolTip"));
            this.numericUpDownEnvelope.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // numericUpDownPointsCount
            // 
            resources.ApplyResources(this.numericUpDownPointsCount, "numericUpDownPointsCount");
            this.numericUpDownPointsCount.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.numericUpDownPointsCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDownPointsCount.Name = "numericUpDownPointsCount";
            this.toolTip.SetToolTip(this.numericUpDownPointsCount, resources.GetString("numericUpDownPointsCount.ToolTip"));
            this.numericUpDownPointsCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cbMovingAverageType
            // 
            resources.ApplyResources(this.cbMovingAverageType, "cbMovingAverageType");
            this.cbMovingAverageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMovingAverageType.FormattingEnabled = true;
            this.cbMovingAverageType.Name = "cbMovingAverageType";
            this.toolTip.SetToolTip(this.cbMovingAverageType, resources.GetString("cbMovingAverageType.ToolTip"));
            // 
            // cbMovingAverageKind
            // 
            resources.ApplyResources(this.cbMovingAverageKind, "cbMovingAverageKind");
            this.cbMovingAverageKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMovingAverageKind.FormattingEnabled = true;
            this.cbMovingAverageKind.Name = "cbMovingAverageKind";
            this.toolTip.SetToolTip(this.cbMovingAverageKind, resources.GetString("cbMovingAverageKind.ToolTip"));
            // 
            // lblEnvelope
            // 
            resources.ApplyResources(this.lblEnvelope, "lblEnvelope");
            this.lblEnvelope.Name = "lblEnvelope";
            // 
            // lblMovingAverageKind
            // 
            resources.ApplyResources(this.lblMovingAverageKind, "lblMovingAverageKind");
            this.lblMovingAverageKind.Name = "lblMovingAverageKind";
            // 
            // lblPointsCount
            // 
            resources.ApplyResources(this.lblPointsCount, "lblPointsCount");
            this.lblPointsCount.Name = "lblPointsCount";
            // 
            // lblMovingAverageType
            // 
            resources.ApplyResources(this.lblMovingAverageType, "lblMovingAverageType");
            this.lblMovingAverageType.Name = "lblMovingAverageType";
            // 
            // MovingAverageConfiguration
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBoxMovingAverage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "MovingAverageConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MovingAverageConfiguration";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.MovingAverageConfigurationWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MovingAverageConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.MovingAverageConfiguration_Load);
            this.groupBoxMovingAverage.ResumeLayout(false);
            this.groupBoxMovingAverage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnvelope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPointsCount)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxMovingAverage;
        private System.Windows.Forms.NumericUpDown numericUpDownEnvelope;
        private System.Windows.Forms.NumericUpDown numericUpDownPointsCount;
        private System.Windows.Forms.ComboBox cbMovingAverageType;
        private System.Windows.Forms.ComboBox cbMovingAverageKind;
        private System.Windows.Forms.Label lblEnvelope;
        private System.Windows.Forms.Label lblMovingAverageKind;
        private System.Windows.Forms.Label lblPointsCount;
        private System.Windows.Forms.Label lblMovingAverageType;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
