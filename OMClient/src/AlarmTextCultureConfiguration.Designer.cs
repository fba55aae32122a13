namespace OMClient
{
    partial class AlarmTextCultureConfiguration
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBoxCultures;
        private System.Windows.Forms.ComboBox cbCultures;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmTextCultureConfiguration));
            this.groupBoxCultures = new System.Windows.Forms.GroupBox();
            this.cbCultures = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxCultures.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCultures
            // 
            resources.ApplyResources(this.groupBoxCultures, "groupBoxCultures");
            this.groupBoxCultures.Controls.Add(this.cbCultures);
            this.groupBoxCultures.Name = "groupBoxCultures";
            this.groupBoxCultures.TabStop = false;
            // 
            // cbCultures
            // 
            resources.ApplyResources(this.cbCultures, "cbCultures");
            this.cbCultures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCultures.FormattingEnabled = true;
            this.cbCultures.Name = "cbCultures";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AlarmTextCultureConfiguration
            // 
            this.AcceptButton = this.btnAdd;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.groupBoxCultures);
            this.DataBindings.Add(new System.Windows.Forms.Binding("WindowRestoreState", global::OMClient.Properties.Settings.Default, "AlarmTextCultureConfigurationWindowRestoreState", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlarmTextCultureConfiguration";
            this.WindowRestoreState = global::OMClient.Properties.Settings.Default.AlarmTextCultureConfigurationWindowRestoreState;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AlarmTextCultureConfiguration_FormClosed);
            this.Load += new System.EventHandler(this.AlarmTextCultureConfiguration_Load);
            this.groupBoxCultures.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
