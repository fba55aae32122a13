namespace OMServerGUI.Modbus
{
    partial class ModbusValuesFrom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModbusValuesFrom));
            this.btnOK = new System.Windows.Forms.Button();
            this.rbDeviceDS300 = new System.Windows.Forms.RadioButton();
            this.rbDeviceOther = new System.Windows.Forms.RadioButton();
            this.grpSelect = new System.Windows.Forms.GroupBox();
            this.rbVA5xx = new System.Windows.Forms.RadioButton();
            this.grpSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(111, 143);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 28);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // rbDeviceDS300
            // 
            this.rbDeviceDS300.AutoSize = true;
            this.rbDeviceDS300.Checked = true;
            this.rbDeviceDS300.Location = new System.Drawing.Point(21, 23);
            this.rbDeviceDS300.Margin = new System.Windows.Forms.Padding(4);
            this.rbDeviceDS300.Name = "rbDeviceDS300";
            this.rbDeviceDS300.Size = new System.Drawing.Size(72, 21);
            this.rbDeviceDS300.TabIndex = 1;
            this.rbDeviceDS300.TabStop = true;
            this.rbDeviceDS300.Text = "DS300";
            this.rbDeviceDS300.UseVisualStyleBackColor = true;
            // 
            // rbDeviceOther
            // 
            this.rbDeviceOther.AutoSize = true;
            this.rbDeviceOther.Location = new System.Drawing.Point(21, 52);
            this.rbDeviceOther.Margin = new System.Windows.Forms.Padding(4);
            this.rbDeviceOther.Name = "rbDeviceOther";
            this.rbDeviceOther.Size = new System.Drawing.Size(119, 21);
            this.rbDeviceOther.TabIndex = 2;
            this.rbDeviceOther.Text = "DS400/DS500";
            this.rbDeviceOther.UseVisualStyleBackColor = true;
            // 
            // grpSelect
            // 
            this.grpSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSelect.Controls.Add(this.rbVA5xx);
            this.grpSelect.Controls.Add(this.rbDeviceOther);
            this.grpSelect.Controls.Add(this.rbDeviceDS300);
            this.grpSelect.Location = new System.Drawing.Point(16, 15);
            this.grpSelect.Margin = new System.Windows.Forms.Padding(4);
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.Padding = new System.Windows.Forms.Padding(4);
            this.grpSelect.Size = new System.Drawing.Size(289, 120);
            this.grpSelect.TabIndex = 3;
            this.grpSelect.TabStop = false;
            // 
            // rbVA5xx
            // 
            this.rbVA5xx.AutoSize = true;
            this.rbVA5xx.Location = new System.Drawing.Point(21, 81);
            this.rbVA5xx.Margin = new System.Windows.Forms.Padding(4);
            this.rbVA5xx.Name = "rbVA5xx";
            this.rbVA5xx.Size = new System.Drawing.Size(67, 21);
            this.rbVA5xx.TabIndex = 3;
            this.rbVA5xx.Text = "VA5xx";
            this.rbVA5xx.UseVisualStyleBackColor = true;
            // 
            // ModbusValuesFrom
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 186);
            this.Controls.Add(this.grpSelect);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModbusValuesFrom";
            this.Text = "Select values from device ...";
            this.Load += new System.EventHandler(this.ModbusValuesFrom_Load);
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbDeviceDS300;
        private System.Windows.Forms.RadioButton rbDeviceOther;
        private System.Windows.Forms.GroupBox grpSelect;
        private System.Windows.Forms.RadioButton rbVA5xx;
    }
}
