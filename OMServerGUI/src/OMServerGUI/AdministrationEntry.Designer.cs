namespace OMServerGUI
{
    partial class AdministrationEntry
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEntry;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblNumber;
        private System.Windows.Forms.Label lblChoice;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.NumericUpDown numUpDownNumber;
        private System.Windows.Forms.ComboBox cbChoice;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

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
            this.tableLayoutPanelEntry = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblNumber = new System.Windows.Forms.Label();
            this.lblChoice = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.numUpDownNumber = new System.Windows.Forms.NumericUpDown();
            this.cbChoice = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanelEntry.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownNumber)).BeginInit();
            this.flowLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelEntry
            // 
            this.tableLayoutPanelEntry.AutoSize = true;
            this.tableLayoutPanelEntry.ColumnCount = 2;
            this.tableLayoutPanelEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanelEntry.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelEntry.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanelEntry.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanelEntry.Controls.Add(this.lblDescription, 0, 1);
            this.tableLayoutPanelEntry.Controls.Add(this.txtDescription, 1, 1);
            this.tableLayoutPanelEntry.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanelEntry.Controls.Add(this.txtPassword, 1, 2);
            this.tableLayoutPanelEntry.Controls.Add(this.lblNumber, 0, 3);
            this.tableLayoutPanelEntry.Controls.Add(this.numUpDownNumber, 1, 3);
            this.tableLayoutPanelEntry.Controls.Add(this.lblChoice, 0, 4);
            this.tableLayoutPanelEntry.Controls.Add(this.cbChoice, 1, 4);
            this.tableLayoutPanelEntry.Controls.Add(this.flowLayoutPanelButtons, 0, 5);
            this.tableLayoutPanelEntry.SetColumnSpan(this.flowLayoutPanelButtons, 2);
            this.tableLayoutPanelEntry.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelEntry.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelEntry.Name = "tableLayoutPanelEntry";
            this.tableLayoutPanelEntry.Padding = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanelEntry.RowCount = 6;
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelEntry.Size = new System.Drawing.Size(292, 177);
            this.tableLayoutPanelEntry.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDescription.AutoSize = true;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPassword.AutoSize = true;
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password:";
            this.lblPassword.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Visible = false;
            // 
            // lblNumber
            // 
            this.lblNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblNumber.AutoSize = true;
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.TabIndex = 6;
            this.lblNumber.Visible = false;
            // 
            // numUpDownNumber
            // 
            this.numUpDownNumber.Name = "numUpDownNumber";
            this.numUpDownNumber.Size = new System.Drawing.Size(80, 20);
            this.numUpDownNumber.TabIndex = 7;
            this.numUpDownNumber.Visible = false;
            // 
            // lblChoice
            // 
            this.lblChoice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChoice.AutoSize = true;
            this.lblChoice.Name = "lblChoice";
            this.lblChoice.TabIndex = 8;
            this.lblChoice.Visible = false;
            // 
            // cbChoice
            // 
            this.cbChoice.DisplayMember = "Value";
            this.cbChoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChoice.Name = "cbChoice";
            this.cbChoice.TabIndex = 9;
            this.cbChoice.Visible = false;
            // 
            // flowLayoutPanelButtons
            // 
            this.flowLayoutPanelButtons.AutoSize = true;
            this.flowLayoutPanelButtons.Controls.Add(this.btnCancel);
            this.flowLayoutPanelButtons.Controls.Add(this.btnOk);
            this.flowLayoutPanelButtons.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.flowLayoutPanelButtons.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.flowLayoutPanelButtons.Size = new System.Drawing.Size(162, 35);
            this.flowLayoutPanelButtons.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // AdministrationEntry
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 177);
            this.Controls.Add(this.tableLayoutPanelEntry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdministrationEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AdministrationEntry_Load);
            this.tableLayoutPanelEntry.ResumeLayout(false);
            this.tableLayoutPanelEntry.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDownNumber)).EndInit();
            this.flowLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
