namespace OMClient
{
    partial class ExportSelectionScreen
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBoxExportSelectionScreen;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.RadioButton rbWeek;
        private System.Windows.Forms.RadioButton rbDay;
        private System.Windows.Forms.RadioButton rbHour;
        private System.Windows.Forms.RadioButton rbNone;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSelectionScreen));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxExportSelectionScreen = new System.Windows.Forms.GroupBox();
            this.rbNone = new System.Windows.Forms.RadioButton();
            this.rbWeek = new System.Windows.Forms.RadioButton();
            this.rbDay = new System.Windows.Forms.RadioButton();
            this.rbHour = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxExportSelectionScreen.SuspendLayout();
            this.SuspendLayout();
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
            // groupBoxExportSelectionScreen
            // 
            resources.ApplyResources(this.groupBoxExportSelectionScreen, "groupBoxExportSelectionScreen");
            this.groupBoxExportSelectionScreen.Controls.Add(this.rbNone);
            this.groupBoxExportSelectionScreen.Controls.Add(this.rbWeek);
            this.groupBoxExportSelectionScreen.Controls.Add(this.rbDay);
            this.groupBoxExportSelectionScreen.Controls.Add(this.rbHour);
            this.groupBoxExportSelectionScreen.Name = "groupBoxExportSelectionScreen";
            this.groupBoxExportSelectionScreen.TabStop = false;
            // 
            // rbNone
            // 
            resources.ApplyResources(this.rbNone, "rbNone");
            this.rbNone.Name = "rbNone";
            this.rbNone.TabStop = true;
            this.rbNone.UseVisualStyleBackColor = true;
            // 
            // rbWeek
            // 
            resources.ApplyResources(this.rbWeek, "rbWeek");
            this.rbWeek.Name = "rbWeek";
            this.rbWeek.TabStop = true;
            this.rbWeek.UseVisualStyleBackColor = true;
            // 
            // rbDay
            // 
            resources.ApplyResources(this.rbDay, "rbDay");
            this.rbDay.Name = "rbDay";
            this.rbDay.TabStop = true;
            this.rbDay.UseVisualStyleBackColor = true;
            // 
            // rbHour
            // 
            resources.ApplyResources(this.rbHour, "rbHour");
            this.rbHour.Checked = true;
            this.rbHour.Name = "rbHour";
            this.rbHour.TabStop = true;
            this.rbHour.UseVisualStyleBackColor = true;
            // 
            // ExportSelectionScreen
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBoxExportSelectionScreen);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSelectionScreen";
            this.Load += new System.EventHandler(this.ExportSelectionScreen_Load);
            this.groupBoxExportSelectionScreen.ResumeLayout(false);
            this.groupBoxExportSelectionScreen.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
